/*
 * Contract for a background task controlled through Start and Stop, each returning an
 * AsyncOperationResult, whose status changes are published through an event.
 */
using System.Windows.Forms;
using Utiles;
using Utiles.Log;

namespace Utiles
{
    public interface IBackgroundProcess
    {
        AsyncOperationResult Start();
        AsyncOperationResult Stop();
        BackgroundProcessInfo BackgroundProcessInfo { get; }
        ILogSource Log { get; set; }
        event OnBackgroundProcessInfoChangedEventHandler OnBackgroundProcessInfoChanged;
    }
}
