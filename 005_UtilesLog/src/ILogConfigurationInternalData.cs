/*
 * Writable log configuration whose properties hide the read-only ones of the base.
 */
namespace Utiles.Log
{
	public interface ILogConfigurationInternalData: ILogConfiguration
	{
		new string LogFileName { get; set; }
		new MaximumLogLevel LogMaxLevel { get; set; }
		new MaximumLogLevel DefaultLogMaxLevel { get; set; }
	}
}
