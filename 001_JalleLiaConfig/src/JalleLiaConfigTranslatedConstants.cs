/*
 * Supplies translated user-facing text: FirmwareFilesFilter passes the firmware file filter label
 * through TranslationManager.T each time it is read.
 */
using Utiles;

namespace JalleLiaConfig
{
    public sealed class JalleLiaConfigTranslatedConstants
    {
        #region Constructores

        public JalleLiaConfigTranslatedConstants()
        {
        }

        #endregion

        public static string FirmwareFilesFilter { get { return TranslationManager.T("JalleLia firmware files"); } }
    }
}
