/*
 * Read-only view of the log file name and level limits.
 */
namespace Utiles.Log
{
    public interface ILogConfiguration
    {
        string LogFileName { get; }
        MaximumLogLevel LogMaxLevel { get; }
        MaximumLogLevel DefaultLogMaxLevel { get; }
    }
}
