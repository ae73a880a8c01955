/*
 * Reset causes a device can report, with Unknown as zero.
 */
namespace Utiles.JalleLia
{
	public enum JalleLiaLastResetReason
	{
		Unknown = 0,
		PowerOn,
		Mclr,
		MclrRun,
		MclrIdleSleep,
		Wdt,
		ResetInstruction,
		PowerDown,
		BrownOut,
		ConfigurationMismatch,
		StackOverflow,
		StackUnderflow
	};
}
