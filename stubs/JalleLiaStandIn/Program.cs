// Stand-in JalleLia device for running the program without hardware: this start installs the
// stand-in devices (--wired, the default, --receiver, --transmitter, --v4; one device per kind
// given) and runs JalleLiaConfig.exe from the same folder in this process, so that the
// program's own switches (-debug, -init, ...) still reach it.
using System;
using System.Collections.Generic;
using System.IO;

namespace JalleLiaStandIn
{
	static class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
			var kinds = new List<StandInKind>();
			var programArgs = new List<string>();
			foreach (var arg in args)
			{
				StandInKind kind;
				if (arg.StartsWith("--") && Enum.TryParse(arg.Substring(2), true, out kind))
					kinds.Add(kind);
				else
					programArgs.Add(arg);
			}
			StandInDeviceList.Install(kinds.Count == 0 ? new[] { StandInKind.Wired } : kinds.ToArray());
			return AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "JalleLiaConfig.exe"), programArgs.ToArray());
		}
	}
}
