/*
 * Holds this program's settings: language, log level and file, calibration thresholds, RF retry
 * and status timing, and the update-check schedule. All values live in one InternalData struct
 * that is guarded by lock(this). OnLoad reads each key from a Nini IConfig section, falling back
 * to a default when the key is missing, and stores the result through ActualData. OnGuardar writes
 * every field back to the section. Replacing the data through the ActualData setter compares the
 * old and new values and raises change events for the language, log level and log file after the
 * lock is released.
 */
using System;
using System.Text;
using Utiles;
using Nini.Config;
using Utiles.Log;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace JalleLiaConfig
{
    internal class ConfiguracionJalleLiaConfig : ConfiguracionBase
    {

        /// <summary>
        /// Format pattern with three placeholders; for example, String.Format with "C:\help\",
        /// "App" and "en" yields "C:\help\App_en.chm".
        /// </summary>
        public const string HelpFilePatttern = @"{0}{1}_{2}.chm";

        /// <summary>
        /// Value type, so each read through ActualData hands the caller an independent copy. The
        /// setter's Equals call compares it field by field.
        /// </summary>
        [Serializable()]
        public struct InternalData
        {
            public string LanguageCode;
            public MaximumLogLevel LogLevel;
            public string LogFile;
            public int CalibrationMaxDispersionHorizontal;
            public int CalibrationMaxDispersionVertical;
            public int CalibrationMinDistanceCenterHorizontal;
            public int CalibrationMinDistanceCenterVertical;
            public int CalibrationMinKeepUsingY;
            public int CalibrationMaxKeepUsingY;
            public int CalibrationValuesBufferCapacity;
            public int RfMaxRetries;
            public int RfMaxSaveConfigurationRetries;
            public int StatusIntervalMilliseconds;
            public int RfMaxStatusRetries;
            public int RfLostStatusBeforeDisconnect;
            /// <summary>
            /// Persisted as a tick count rather than as text.
            /// </summary>
            public DateTime CheckForUpdatesLastUtc;
            public int CheckForUpdatesIntervalDays;
            public string CheckForUpdatesUrl;
        }

        private const string KeyInstallerVersion = "InstallerVersion";
        private const string KeyLanguageCode = "LanguageCode";
        private const string KeyLogLevel = "LogLevel";
        private const string KeyLogFile = "LogFile";

        private const string KeyCalibrationMaxDispersionHorizontal = "CalibrationMaxDispersionHorizontal";
        private const string KeyCalibrationMaxDispersionVertical = "CalibrationMaxDispersionVertical";
        private const string KeyCalibrationMinDistanceCenterHorizontal = "CalibrationMinDistanceCenterHorizontal";
        private const string KeyCalibrationMinDistanceCenterVertical = "CalibrationMinDistanceCenterVertical";
        private const string KeyCalibrationMinKeepUsingY = "CalibrationMinKeepUsingY";
        private const string KeyCalibrationMaxKeepUsingY = "CalibrationMaxKeepUsingY";
        private const string KeyCalibrationValuesBufferCapacity = "CalibrationValuesBufferCapacity";

        private const string KeyRfMaxRetries = "RfMaxRetries";
        private const string KeyRfMaxSaveConfigurationRetries = "RfMaxSaveConfigurationRetries";
        private const string KeyRfMaxStatusRetries = "RfMaxStatusRetries";
        private const string KeyStatusIntervalMilliseconds = "StatusIntervalMilliseconds";
        private const string KeyRfLostStatusBeforeDisconnect = "RfLostStatusBeforeDisconnect";

        private const string KeyCheckForUpdatesUrl = "CheckForUpdatesUrl";
        private const string KeyCheckForUpdatesLastUtc = "CheckForUpdatesLastUtc";
        private const string KeyCheckForUpdatesIntervalDays = "CheckForUpdatesIntervalDays";

        /// <summary>
        /// Every getter and the ActualData setter read or write this field only inside lock(this).
        /// </summary>
        private InternalData _data;
        /// <summary>
        /// Read from the file in OnLoad and written back unchanged in OnGuardar; nothing else here
        /// changes it.
        /// </summary>
        private string _installerVersion;

        /// <summary>
        /// These events are raised only by the ActualData setter, and only when the corresponding
        /// field actually differs.
        /// </summary>
        public event CambioConfiguracionEventHandler LanguageCodeChanged;
        public event CambioConfiguracionEventHandler LogLevelChanged;
        public event CambioConfiguracionEventHandler LogFileChanged;

        /// <summary>
        /// The base receives a two-level folder name, joined with the platform separator, and the
        /// ini file name.
        /// </summary>
        internal ConfiguracionJalleLiaConfig()
            : base("BJLive!" + Path.DirectorySeparatorChar + "JalleLia Config", "JalleLiaConfig.ini")
        {
            // These defaults stay in effect until OnLoad assigns loaded values.
            _data.LanguageCode = String.Empty;
            _data.LogLevel = MaximumLogLevel.MaximumLevel;
            _data.LogFile = String.Empty;

            _data.CalibrationMaxDispersionHorizontal = 30;
            _data.CalibrationMaxDispersionVertical = 30;
            _data.CalibrationMinDistanceCenterHorizontal = 85;
            _data.CalibrationMinDistanceCenterVertical = 85;
            _data.CalibrationValuesBufferCapacity = 300;
            _data.CalibrationMinKeepUsingY = 150;
            _data.CalibrationMaxKeepUsingY = 800;

            _data.RfMaxRetries = 3;
            _data.StatusIntervalMilliseconds = 5000;
            _data.RfMaxStatusRetries = 1;
            _data.RfLostStatusBeforeDisconnect = 2;
            _data.RfMaxSaveConfigurationRetries = 10;

            // MinValue marks that no update check has been recorded.
            _data.CheckForUpdatesLastUtc = DateTime.MinValue;
            _data.CheckForUpdatesIntervalDays = 0;
            _data.CheckForUpdatesUrl = "http://updates.example/version.php";

            _installerVersion = String.Empty;
        }

        /// <summary>
        /// Every key falls back to a default when it is absent. Values are gathered in a local
        /// struct and assigned once, so listeners fire at most once per event and only ever see a
        /// complete set.
        /// </summary>
        protected override void OnLoad(IConfig config)
        {
            _installerVersion = config.GetString(KeyInstallerVersion, String.Empty);

            // C# requires every field of newData to be assigned before the struct is used whole,
            // so a field added to InternalData needs a matching line here or the code will not
            // compile.
            InternalData newData;

            newData.LanguageCode = config.GetString(KeyLanguageCode, _data.LanguageCode);

            // Stored as an integer. For example, if the file holds 99 and no MaximumLogLevel
            // member has that value, the current level is kept.
            int logLevelVal = config.GetInt(KeyLogLevel, (int)_data.LogLevel);
            if (!Enum.IsDefined(typeof(MaximumLogLevel), logLevelVal))
                logLevelVal = (int)_data.LogLevel;

            newData.LogLevel = (MaximumLogLevel)logLevelVal;
            newData.LogFile = config.GetString(KeyLogFile, _data.LogFile);

            newData.CalibrationMaxDispersionHorizontal = config.GetInt(KeyCalibrationMaxDispersionHorizontal, 30);
            newData.CalibrationMaxDispersionVertical = config.GetInt(KeyCalibrationMaxDispersionVertical, 30);
            newData.CalibrationMaxKeepUsingY = config.GetInt(KeyCalibrationMaxKeepUsingY, 800);
            newData.CalibrationMinKeepUsingY = config.GetInt(KeyCalibrationMinKeepUsingY, 150);
            newData.CalibrationMinDistanceCenterHorizontal = config.GetInt(KeyCalibrationMinDistanceCenterHorizontal, 85);
            newData.CalibrationMinDistanceCenterVertical = config.GetInt(KeyCalibrationMinDistanceCenterVertical, 85);
            newData.CalibrationValuesBufferCapacity = config.GetInt(KeyCalibrationValuesBufferCapacity, 300);

            newData.RfMaxRetries = config.GetInt(KeyRfMaxRetries, 3);
            newData.RfMaxSaveConfigurationRetries = config.GetInt(KeyRfMaxSaveConfigurationRetries, 10);
            newData.RfMaxStatusRetries = config.GetInt(KeyRfMaxStatusRetries, 1);
            newData.StatusIntervalMilliseconds = config.GetInt(KeyStatusIntervalMilliseconds, 5000);
            newData.RfLostStatusBeforeDisconnect = config.GetInt(KeyRfLostStatusBeforeDisconnect, 2);

            newData.CheckForUpdatesIntervalDays = config.GetInt(KeyCheckForUpdatesIntervalDays, 0);

            // GetLong can throw on non-numeric text, and the DateTime constructor throws for ticks
            // outside its range, such as a negative value. Either case falls back to MinValue.
            try
            {
                newData.CheckForUpdatesLastUtc = new DateTime(config.GetLong(KeyCheckForUpdatesLastUtc, DateTime.MinValue.Ticks));
            }
            catch
            {
                newData.CheckForUpdatesLastUtc = DateTime.MinValue;
            }

            newData.CheckForUpdatesUrl = config.GetString(KeyCheckForUpdatesUrl, "http://updates.example/version.php");

            // Assigned through the property rather than _data so that change detection and events
            // run.
            ActualData = newData;
        }

        /// <summary>
        /// Takes one locked snapshot so that all fields written belong to the same state, even if
        /// another thread replaces the data while the keys are being set.
        /// </summary>
        protected override void OnGuardar(IConfig config)
        {
            InternalData data = ActualData;
            config.Set(KeyLanguageCode, data.LanguageCode);
            config.Set(KeyLogLevel, (int)data.LogLevel);
            config.Set(KeyLogFile, data.LogFile);

            config.Set(KeyCalibrationMaxDispersionHorizontal, data.CalibrationMaxDispersionHorizontal);
            config.Set(KeyCalibrationMaxDispersionVertical, data.CalibrationMaxDispersionVertical);
            config.Set(KeyCalibrationMaxKeepUsingY, data.CalibrationMaxKeepUsingY);
            config.Set(KeyCalibrationMinKeepUsingY, data.CalibrationMinKeepUsingY);
            config.Set(KeyCalibrationMinDistanceCenterHorizontal, data.CalibrationMinDistanceCenterHorizontal);
            config.Set(KeyCalibrationMinDistanceCenterVertical, data.CalibrationMinDistanceCenterVertical);
            config.Set(KeyCalibrationValuesBufferCapacity, data.CalibrationValuesBufferCapacity);

            config.Set(KeyRfMaxRetries, data.RfMaxRetries);
            config.Set(KeyRfMaxSaveConfigurationRetries, data.RfMaxSaveConfigurationRetries);
            config.Set(KeyRfMaxStatusRetries, data.RfMaxStatusRetries);
            config.Set(KeyStatusIntervalMilliseconds, data.StatusIntervalMilliseconds);
            config.Set(KeyRfLostStatusBeforeDisconnect, data.RfLostStatusBeforeDisconnect);

            config.Set(KeyCheckForUpdatesIntervalDays, data.CheckForUpdatesIntervalDays);
            // Round-trips with OnLoad's new DateTime(ticks); the DateTimeKind is not stored, so a
            // loaded value comes back as Unspecified.
            config.Set(KeyCheckForUpdatesLastUtc, data.CheckForUpdatesLastUtc.Ticks);

            config.Set(KeyCheckForUpdatesUrl, data.CheckForUpdatesUrl);

            // Written last, with the value loaded from the file.
            config.Set(KeyInstallerVersion, _installerVersion);
        }

        /// <summary>
        /// Replaces the data first, so change events fire before the base Save is called.
        /// </summary>
        public void SaveData(InternalData newData)
        {
            ActualData = newData;
            Save();
        }

        internal string InstallerVersion
        {
            get { return _installerVersion; }
        }

        /// <summary>
        /// Each getter locks so that it never reads a struct halfway through replacement.
        /// </summary>
        public string LanguageCode
        {
            get { lock (this) { return _data.LanguageCode; } }
        }

        public MaximumLogLevel LogLevel
        {
            get { lock (this) { return _data.LogLevel; } }
        }

        public string LogFile
        {
            get { lock (this) { return _data.LogFile; } }
        }

        internal int CalibrationValuesBufferCapacity
        {
            get { lock (this) { return _data.CalibrationValuesBufferCapacity; } }
        }

        internal int CalibrationMaxDispersionHorizontal
        {
            get { lock (this) { return _data.CalibrationMaxDispersionHorizontal; } }
        }

        internal int CalibrationMaxDispersionVertical
        {
            get { lock (this) { return _data.CalibrationMaxDispersionVertical; } }
        }

        /// <summary>
        /// The property name differs from the struct field; it returns
        /// CalibrationMinDistanceCenterHorizontal.
        /// </summary>
        internal int MinDistanceCenterHorizontal
        {
            get { lock (this) { return _data.CalibrationMinDistanceCenterHorizontal; } }
        }

        internal int MinDistanceCenterVertical
        {
            get { lock (this) { return _data.CalibrationMinDistanceCenterVertical; } }
        }

        /// <summary>
        /// Returns CalibrationMinKeepUsingY; MaxUseY below returns CalibrationMaxKeepUsingY.
        /// </summary>
        internal int MinUseY
        {
            get { lock (this) { return _data.CalibrationMinKeepUsingY; } }
        }

        internal int MaxUseY
        {
            get { lock (this) { return _data.CalibrationMaxKeepUsingY; } }
        }

        internal int RfMaxRetries
        {
            get { lock (this) { return _data.RfMaxRetries; } }
        }

        internal int RfMaxSaveConfigurationRetries
        {
            get { lock (this) { return _data.RfMaxSaveConfigurationRetries; } }
        }

        internal int RfMaxStatusRetries
        {
            get { lock (this) { return _data.RfMaxStatusRetries; } }
        }

        internal int StatusIntervalMilliseconds
        {
            get { lock (this) { return _data.StatusIntervalMilliseconds; } }
        }

        /// <summary>
        /// Returns the RfLostStatusBeforeDisconnect field under a different name.
        /// </summary>
        internal int RfStatusFailBeforeDisconnect
        {
            get { lock (this) { return _data.RfLostStatusBeforeDisconnect; } }
        }

        internal int CheckForUpdatesIntervalDays
        {
            get { lock (this) { return _data.CheckForUpdatesIntervalDays; } }
        }

        internal DateTime CheckForUpdatesLastUtc
        {
            get { lock (this) { return _data.CheckForUpdatesLastUtc; } }
        }

        internal string CheckForUpdatesUrl
        {
            get { lock (this) { return _data.CheckForUpdatesUrl; } }
        }

        /// <summary>
        /// The getter returns a copy, so changing the returned struct has no effect until it is
        /// passed to SaveData.
        /// </summary>
        public InternalData ActualData
        {
            get
            {
                lock (this)
                {
                    return _data;
                }
            }

            // Private, so data changes come only through OnLoad and SaveData. The flags are
            // computed inside the lock, but the events are raised after it is released, so other
            // threads are not blocked while handlers run.
            private set
            {
            	bool notifyLang = false;
            	bool notifyLogLevel = false;
            	bool notifyLogFile = false;
            	
                lock (this)
                {
                    // Si no hay cambios, no notifica
                    if (_data.Equals(value))
                        return;

                    // Language codes are compared ignoring case: changing "ES" to "es" stores the
                    // new value but raises no event. Log file paths are compared case-sensitively.
                    notifyLang = !String.Equals(_data.LanguageCode, value.LanguageCode, StringComparison.OrdinalIgnoreCase);
                    notifyLogLevel = _data.LogLevel != value.LogLevel;
                    notifyLogFile = !String.Equals(_data.LogFile, value.LogFile, StringComparison.Ordinal);

                    _data = value;
                }
                
                if (notifyLang)
                {
                	// The delegate is copied to a local before the null check, so a handler
                	// removed between the check and the call cannot leave a null to invoke.
                	CambioConfiguracionEventHandler ev = LanguageCodeChanged;
                	if (ev != null)
                		ev();
                }
                
                if (notifyLogLevel)
                {
                	// Same local-copy pattern as for the language event.
                	CambioConfiguracionEventHandler ev = LogLevelChanged;
                	if (ev != null)
                		ev();
                }
                
                if (notifyLogFile)
                {
                	// Same local-copy pattern; this event is raised last, after the language and
                	// log level events.
                	CambioConfiguracionEventHandler ev = LogFileChanged;
                	if (ev != null)
                		ev();
                }
            }
        }
    }
    
}
