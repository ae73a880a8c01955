using Utiles.Log;

namespace JalleLiaConfig
{
    /// <summary>
    /// Constantes del proyecto
    /// </summary>
    public static class JalleLiaConfigConstants
    {
        #region Other
        /// <summary>
        /// Cadena que determina la subcarpeta de las imágenes
        /// </summary>
        public const string StringFormatRelativeDirectoryImages = "Images";
        /// <summary>
        /// Valor por defecto del nivel de log
        /// </summary>
        public const MaximumLogLevel DefaultLogLevel = MaximumLogLevel.All;
        /// <summary>
        /// Valor por defecto del código del idioma
        /// </summary>
        public const string DefaultLanguageCode = "";
        #endregion

        #region Configuration
        /// <summary>
        /// Valor de la opción Url para la sección About de configuración
        /// </summary>
        public const string JalleLiaConfigAboutUrl = "http://www.vendor.example";
        /// <summary>
        /// Texto de la opción Url para la sección About de configuración
        /// </summary>
        public const string JalleLiaConfigAboutUrlText = "www.vendor.example";
        /// <summary>
        /// Cadena (para string.Format) que determina la subcarpeta de configuración del usuario
        /// </summary>
        public const string StringFormatRelativeConfigFolder = "GalreRix!{0}JalleLia Config";
        /// <summary>
        /// Nombre del archivo ini para los parámetros de configuración
        /// </summary>
        public const string StringConfigFilename = "JalleLiaConfig.ini";
        /// <summary>
        /// Extensión de los archivos de firmware (versión 2)
        /// </summary>
        public const string JalleLiaFirmwarev2Extension = ".bjoyfirmware";
        /// <summary>
        /// Extensión de los archivos de configuración (versión 5)
        /// </summary>
        public const string JalleLiaConfigurationV5Extension = ".bjoyconfig";
        #endregion

        #region Command line arguments
        /// <summary>
        /// Valor del comando para el modo inicio (para lanzar el programa desde el driver con el modo init).
        /// </summary>
        public const string StringArgumentInitMode = "init";
        /// <summary>
        /// Valor del comando para el modo debug (para lanzar el programa desde el driver con el modo debug).
        /// </summary>
        public const string StringArgumentDebugMode = "debug";

        /// <summary>
        /// Argumento que sigue el programa para optimizar el lanzamiento de la aplicación al inicio (<see cref="StringArgumentInitMode"/>).
        /// </summary>
        public const string StringArgumentShowInit = "showInit";
        /// <summary>
        /// Argumento que sigue el programa para optimizar el cierre de la aplicación al inicio (<see cref="StringArgumentInitMode"/>).
        /// </summary>
        public const string StringArgumentShowShutdown = "showShutdown";

        /// <summary>
        /// Argumento que sigue el programa para optimizar el lanzamiento de la aplicación para calibración (<see cref="StringArgumentDebugMode"/>).
        /// </summary>
        public const string StringArgumentShowCalibration = "showCalibration";
        /// <summary>
        /// Argumento que sigue el programa para optimizar el lanzamiento de la aplicación para aceleración (<see cref="StringArgumentDebugMode"/>).
        /// </summary>
        public const string StringArgumentShowAcceleration = "showAcceleration";
        /// <summary>
        /// Argumento que sigue el programa para optimizar el lanzamiento de la aplicación para Sonidos (<see cref="StringArgumentDebugMode"/>).
        /// </summary>
        public const string StringArgumentShowSounds = "showSounds";
        /// <summary>
        /// Argumento que sigue el programa para optimizar el lanzamiento de la aplicación para calibración manual (<see cref="StringArgumentDebugMode"/>).
        /// </summary>
        public const string StringArgumentShowManualCalibration = "showManualCalibration";
        #endregion

        #region Calibration
        /// <summary>
        /// Valor por defecto de la capacidad del buffer de calibración.
        /// </summary>
        public const int DefaultCalibrationValuesBufferCapacity = 300;
        /// <summary>
        /// Valor por defecto para la máxima dispersión horizontal de la calibración.
        /// </summary>
        public const int DefaultCalibrationMaxDispersionHorizontal = 30;
        /// <summary>
        /// Valor por defecto para la máxima dispersión vertical de la calibración.
        /// </summary>
        public const int DefaultCalibrationMaxDispersionVertical = 30;
        /// <summary>
        /// valor por defecto para la distancia mínima al centro horizontal que se considera como centrado y que por tanto hay que calibrar.
        /// </summary>
        public const int DefaultCalibrationMinDistanceCenterHorizontal = 85;
        /// <summary>
        /// valor por defecto para la distancia mínima al centro vertical que se considera como centrado y que por tanto hay que calibrar.
        /// </summary>
        public const int DefaultCalibrationMinDistanceCenterVertical = 85;
        /// <summary>
        /// Valor por defecto del Valor Y mínimo para seguir usando una calibración.
        /// </summary>
        public const int DefaultCalibrationMinKeepUsingY = 150;
        /// <summary>
        /// Valor por defecto del Valor Y máximo para seguir usando una calibración.
        /// </summary>
        public const int DefaultCalibrationMaxKeepUsingY = 800;
        #endregion

        #region Check for updates
        /// <summary>
        /// Intervalo por defecto que se espera entre cada comprobación de actualizaciones.
        /// </summary>
        public const int DefaultCheckForUpdatesIntervalDays = 0;
        /// <summary>
        /// Url de comprobación de actualizaciones por defecto.
        /// </summary>
        public const string DefaultCheckForUpdatesUrl = "http://update.vendor.example/JALLELIA/version.php";
        /// <summary>
        /// Clave con el nombre de la aplicación para las peticiones a la comprobación de actualizaciones.
        /// </summary>
        public const string CheckForUpdatesKeyAppName = "appName";
        /// <summary>
        /// Valor del nombre de la aplicación para las peticiones a la comprobación de actualizaciones.
        /// </summary>
        public const string CheckForUpdatesValueAppName = "JalleLiaConfig";
        /// <summary>
        /// Clave con la versión de la aplicación para las peticiones a la comprobación de actualizaciones.
        /// </summary>
        public const string CheckForUpdatesKeyAppVersion = "appVersion";
        /// <summary>
        /// Claves para las peticiones a la comprobación de actualizaciones.
        /// </summary>
        public const string CheckForUpdatesKeyAppLanguage = "appLanguage";
        /// <summary>
        /// Claves para las peticiones a la comprobación de actualizaciones.
        /// </summary>
        public const string CheckForUpdatesKeyInstallerVersion = "installerVersion";
        /// <summary>
        /// Etiqueta XML para obtener el valor del contenedor raíz de la respuesta a la comprobación de actualizaciones
        /// </summary>
        public const string CheckForUpdatesXmlElement = "checkForUpdatesResponse";
        /// <summary>
        /// Etiqueta XML para obtener el valor de la nueva versión disponible
        /// </summary>
        public const string CheckForUpdatesUpdatedVersionNumberXmlElement = "updatedVersionNumber";
        /// <summary>
        /// Etiqueta XML para obtener el valor del changelog de la nueva versión disponible
        /// </summary>
        public const string CheckForUpdatesUpdatedVersionChangelogXmlElement = "updatedVersionChangelog";
        /// <summary>
        /// Etiqueta XML para obtener el valor de la url del instalador de la nueva versión disponible
        /// </summary>
        public const string CheckForUpdatesUpdatedVersionInstallerXmlElement = "updatedVersionInstaller";
        #endregion

        #region Configuration

        /// <summary>
        /// Número máximo de reintentos de comandos con respuesta.
        /// </summary>
        public const int DefaultRfMaxRetries = 3;

        /// <summary>
        /// Número máximo de reintentos al guardar la configuración.
        /// </summary>
        public const int DefaultRfMaxSaveConfigurationRetries = 10;

        /// <summary>
        /// Tiempo en milisegundos que hay que esperar entre cada comprobación de estado cuando se conecta.
        /// </summary>
        public const int DefaultStatusIntervalMilliseconds = 5000;

        /// <summary>
        /// Número máximo de reintentos para los comandos de estado.
        /// </summary>
        public const int DefaultRfStatusMaxRetries = 1;

        /// <summary>
        /// Número de fallos de comandos de estado tras lo cual se desconecta automáticamente.
        /// </summary>
        public const int DefaultRfLostStatusBeforeDisconnect = 2;

        /// <summary>
        /// Elemento de la configuración del programa
        /// </summary>
        public const string XmlElementNameConfiguration = "configuration";

        /// <summary>
        /// Versión de la edición de la configuración
        /// </summary>
        public const string XmlElementNameConfigurationVersion = "version";

        /// <summary>
        /// Firmware probado de la configuración
        /// </summary>
        public const string XmlElementNameFirmwareVersion = "FirmwareVersion";

        /// <summary>
        /// Serial del dispositivo del que proceden los valores
        /// </summary>
        public const string XmlElementNameSerial = "Serial";

        /// <summary>
        /// Modelo de dispositivo
        /// </summary>
        public const string XmlElementNameModel = "Model";

        /// <summary>
        /// Velocidad del puntero
        /// </summary>
        public const string XmlElementNamePointerSpeed = "PointerSpeed";
        #endregion
    }
}
