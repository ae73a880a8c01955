// Stand-in installer, served by stubs/UpdateServer for trying the update check without the real
// server: it installs nothing and only records that it ran, in StandInInstaller.ran in the temp folder.
using System;
using System.IO;

static class Program
{
	static void Main()
	{
		File.WriteAllText(Path.Combine(Path.GetTempPath(), "StandInInstaller.ran"), DateTime.Now.ToString("o") + Environment.NewLine);
	}
}
