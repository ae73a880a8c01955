/*
 * Declares a firmware file type with a version string and a UTC date, both settable only from
 * inside the class.
 */
using System;

namespace JalleLiaConfig
{
    public class JalleLiaFirmwareFile
    {
        #region Constructores

        public JalleLiaFirmwareFile(string path)
        {
        }

        #endregion

        #region Public properties

        public string FirmwareVersionget { get; private set; }
        public DateTime FirmwareDateUtc { get; private set; }

        #endregion

        #region Public methods
        public static void CreateFirmwareFile(string targetPath, string hexPath, string xmlFile)
        {
        }

        #endregion
    }
}
