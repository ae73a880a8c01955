namespace JalleLiaConfig
{
    #region using
    using System;
    using System.Windows.Forms;
    using Utiles;
    using Utiles.JalleLia;

    using Utiles.Log;
    using Utiles.SourceGrid;
    using Utiles.Gettext;
    using System.Net;
    using System.Threading;
    using Utiles.Hid;
    #endregion

    public partial class FormMain : Form
    {
        /// <summary>
        /// Resultado de la comprobación de actualizaciones
        /// </summary>
        private class CheckForUpdatesResult
        {
            /// <summary>
            /// Petición realizada
            /// </summary>
            internal readonly HttpWebRequest Request;
            /// <summary>
            /// Indica si se ha encontrado una actualización
            /// </summary>
            internal bool FoundUpdate;
            /// <summary>
            /// Número de versión encontrada
            /// </summary>
            internal string VersionNumber;
            /// <summary>
            /// Enlace de descarga
            /// </summary>
            internal string DownloadLink;
            /// <summary>
            /// Error producido
            /// </summary>
            internal Exception Error;
            /// <summary>
            /// Evento que se señala al obtener el resultado
            /// </summary>
            internal readonly ManualResetEvent ResultWaitHandle;

            /// <summary>
            /// Holds one update-check request and its outcome. The wait handle starts unsignalled,
            /// so a waiter blocks until the result or error fields have been filled and the handle
            /// is set.
            /// </summary>
            internal CheckForUpdatesResult(HttpWebRequest request)
            {
                Request = request;
                // A ManualResetEvent stays signalled once set, so every waiter sees the result,
                // including one that starts waiting after it arrived.
                ResultWaitHandle = new ManualResetEvent(false);
            }
        }

        /// <summary>
        /// Eje de movimiento
        /// </summary>
        private enum Axis
        {
            /// <summary>
            /// Eje X
            /// </summary>
            X,
            /// <summary>
            /// Eje Y
            /// </summary>
            Y,
            /// <summary>
            /// Eje Z
            /// </summary>
            Z,
        }

        /// <summary>
        /// Estado de la calibración
        /// </summary>
        private enum CalibrationStatus
        {
            /// <summary>
            /// No iniciada
            /// </summary>
            None,
            /// <summary>
            /// Solicitando detección de reposo
            /// </summary>
            RestPoint,
            /// <summary>
            /// Solicitando posición a la derecha
            /// </summary>
            Right,
            /// <summary>
            /// Solicitando posición a la izquierda
            /// </summary>
            Left,
            /// <summary>
            /// Solicitando posición arriba
            /// </summary>
            Up,
            /// <summary>
            /// Solicitando posción abajo
            /// </summary>
            Down,
        }

        /// <summary>
        /// Indica que datos se refrescan en la ventana
        /// </summary>
        [Flags]
        public enum TimerState
        {
            /// <summary>
            /// No refrescar nada
            /// </summary>
            None = 0,
            /// <summary>
            /// Refrescar la posición de los datos
            /// </summary>
            Status  = 0x1,
            /// <summary>
            /// Rrefrescar la posición de la calibración
            /// </summary>
            Calibration = 0x2
        }
    }
}
