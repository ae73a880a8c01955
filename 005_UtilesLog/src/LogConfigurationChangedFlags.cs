/*
 * Bit flags naming the changed log settings; All sets the low sixteen bits.
 */
namespace Utiles.Log
{
	using System;

	#region LogConfigurationChangedFlags
	[Flags]
	public enum LogConfigurationChangedFlags
	{
		None = 0x0,
		LogMaxLevel = 0x1,
		LogDefaultGlobalLevel = 0x2,
		LogFileName = 0x4,
		All = 0xFFFF,
	}
	#endregion LogConfigurationChangedFlags
}
