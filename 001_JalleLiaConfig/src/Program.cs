/*
 * Starts the configuration tool. A static constructor sends unhandled exceptions to message boxes
 * and creates the shared configuration and device list before Main runs. Main then builds logging,
 * loads settings and hooks the log-level, log-file and language settings to handlers that reapply
 * them on later changes. Each setting is also applied once right away, a UI language is chosen,
 * and the main form runs on the STA thread. Settings are loaded before anything reads them, and
 * Log exists before any handler writes to it.
 */
namespace JalleLiaConfig
{
    using System;
    using System.Windows.Forms;
    using Utiles.JalleLia;
    using Utiles.Log;
    using Utiles.Gettext;
    using System.IO;
    using System.Collections.Generic;
    using Utiles;
    using JalleLiaConfig.Properties;
    using System.Threading;
    using System.Globalization;

    static class Program
    {
        static Program()
        {
            // The mode must be set before any window is created, and the static constructor runs
            // before Main creates FormMain. CatchException sends UI-thread exceptions to
            // ApplicationThreadException instead of ending the process.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new ThreadExceptionEventHandler(ApplicationThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomainUnhandledException);
            // These fields are readonly, so this is the only place they can be assigned.
            ConfiguracionJalleLia = new ConfiguracionJalleLiaConfig();
            CurrentJalleLiaList = new List<JalleLia>();
        }

        /// <summary>
        /// Punto de entrada principal de la aplicación.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                // Logging comes first so that the configuration load and every handler below can
                // write to Log.
                LogManager = new LogManager();
                LogManager.DefaultLogLevel = MaximumLogLevel.Debug;
                LogManager.AddTextLogSink(new DebugLogSink());
                Log = new DefaultLogSource(LogManager, "JalleLiaConfig");
                // Load must run before LogLevel, LogFile and LanguageCode are read below.
                ConfiguracionJalleLia.Load();
                ConfiguracionJalleLia.LogLevelChanged += delegate
                {
                    Log.CurrentMaximumLogLevel = ConfiguracionJalleLia.LogLevel;
                };
                // The event only fires on later changes, so the loaded level is applied once here;
                // the log file gets the same treatment through the call two lines down.
                Log.CurrentMaximumLogLevel = ConfiguracionJalleLia.LogLevel;
                ConfiguracionJalleLia.LogFileChanged += new Utiles.ConfiguracionBase.CambioConfiguracionEventHandler(ConfiguracionGui_FicheroLogCambiado);
                ConfiguracionGui_FicheroLogCambiado();
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // If the new code is not a valid culture name, CultureInfo throws and the failure
                // is logged as critical instead of escaping the settings change.
                ConfiguracionJalleLia.LanguageCodeChanged += delegate
                {
                    try
                    {
                        var cultureInfo = new CultureInfo(ConfiguracionJalleLia.LanguageCode);
                        TranslationManager.ChangeLanguage(cultureInfo, true);

                        if (!cultureInfo.Name.Equals(TranslationManager.CurrentCultureInfo.Name))
                        {
                            Log.WriteEvent(
                                EventLevel.Warning,
                                "Switch lo language fallback",
                                "Trying to change language to " + cultureInfo.Name + " falling back to " +
                                TranslationManager.CurrentCultureInfo.Name);
                        }
                    }
                    catch
                    {
                        Log.WriteEvent(
                            EventLevel.Critical,
                            "Problem switching language",
                            "Can't change language language to " + ConfiguracionJalleLia.LanguageCode);
                    }
                };

                try
                {
                    // With no saved code, the language that TranslationManager chose from the
                    // thread culture when it first loaded is saved. For example, thread culture
                    // "es-MX" with only an "es" catalogue saves "es". If no catalogue was found,
                    // that name stays null and nothing is saved.
                    if (string.IsNullOrEmpty(ConfiguracionJalleLia.LanguageCode))
                    {
                        var currentThreadCultureInfo = CultureInfo.CurrentCulture;
                        Log.WriteTextLine(MessageLogLevel.Info, "Find matching translation, threadCultureInfo=" + currentThreadCultureInfo.Name + ", translatorCultureInfo=" + TranslationManager.CurrentCultureInfo);
                        if (!string.IsNullOrEmpty(TranslationManager.CurrentTranslationLanguageName))
                        {
                            // The object returned by ActualData is edited and then passed to
                            // SaveData.
                            var copiaSeguraDatosMenuGui = ConfiguracionJalleLia.ActualData;
                            copiaSeguraDatosMenuGui.LanguageCode =
                                TranslationManager.CurrentTranslationLanguageName;
                            ConfiguracionJalleLia.SaveData(copiaSeguraDatosMenuGui);
                        }
                    }
                    else if (!string.Equals(TranslationManager.CurrentCultureInfo.Name, ConfiguracionJalleLia.LanguageCode, StringComparison.OrdinalIgnoreCase))
                    {
                        // A saved code that differs from the current culture, compared ignoring
                        // case, is applied here. An invalid code is logged as critical, and
                        // startup continues with the language chosen at load.
                        try
                        {
                            var culture = new CultureInfo(ConfiguracionJalleLia.LanguageCode);
                            TranslationManager.ChangeLanguage(culture, true);
                            DateTime.Now.ToShortDateString();
                        }
                        catch (Exception ex)
                        {
                            Log.WriteEvent(
                                EventLevel.Critical,
                                "Problem switching language",
                                " Can't load languagecode " + ConfiguracionJalleLia.LanguageCode + ex);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any other failure while choosing the language is logged at Info level and
                    // does not stop startup.
                    Log.WriteTextLine(MessageLogLevel.Info, TranslationManager.T("Error loading language: {0}", e.ToString()));
                }

                // Blocks until the main form closes.
                Application.Run(new FormMain());
            }
            catch (Exception e)
            {
                // Exceptions thrown during setup, or ones that escape Application.Run, end here in
                // a fatal-error box.
                MessageBox.Show(TranslationManager.T("Application error: " + e), TranslationManager.T("Fatal error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Applies the LogFile setting. A relative path is resolved against
        /// DirectorioCompletoConfiguracion, so "jallelia.log" lands in the settings folder. An existing
        /// sink is pointed at the new path rather than added again, so only one file sink is ever
        /// registered. An empty path removes and closes it.
        /// </summary>
        private static void ConfiguracionGui_FicheroLogCambiado()
        {
            var logFilePath = ConfiguracionJalleLia.LogFile ;
            if (!string.IsNullOrEmpty(logFilePath))
            {
                if (!Path.IsPathRooted(logFilePath))
                    logFilePath = Path.Combine(ConfiguracionJalleLia.DirectorioCompletoConfiguracion, logFilePath);
                
                if (FileLogSink != null)
                    FileLogSink.FilePath = logFilePath;
                else
                {
                    FileLogSink = new FileLogSink(logFilePath, 1);
                    LogManager.AddTextLogSink(FileLogSink);
                }
            }
            else if (FileLogSink != null)
            {
                // The sink is removed before it is closed, so the manager stops using it first.
                // Setting it to null lets a later non-empty path create a new sink.
                LogManager.RemoveTextLogSink(FileLogSink);
                FileLogSink.Close();
                FileLogSink = null;
            }
        }

        private static void ApplicationThreadException(
            Object sender,
            ThreadExceptionEventArgs e)
        {
            // Under CatchException mode the application keeps running after this box is dismissed.
            MessageBox.Show(e.Exception.ToString(), TranslationManager.T("Unexpected error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        static void CurrentDomainUnhandledException(Object sender, UnhandledExceptionEventArgs e)
        {

            // This handler receives exceptions that are not caught on the UI thread, such as those
            // raised on other threads.
            MessageBox.Show(e.ExceptionObject.ToString(), TranslationManager.T("Fatal error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        internal static readonly ConfiguracionJalleLiaConfig ConfiguracionJalleLia;
        
        internal static readonly List<JalleLia> CurrentJalleLiaList;
        internal static ILogSource Log;
        internal static LogManager LogManager;
        /// <summary>
        /// Null until LogFile holds a path; ConfiguracionGui_FicheroLogCambiado creates, retargets
        /// and removes it.
        /// </summary>
        internal static FileLogSink FileLogSink;
    }
}
