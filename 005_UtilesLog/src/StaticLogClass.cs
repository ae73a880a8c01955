/*
 * Process-wide logging entry point: one LogManager, one DefaultLogSource feeding it, and an
 * optional file sink that ActualizarFicheroLog creates, repoints or removes.
 */
namespace Utiles.Log
{
    using System.IO;
    using System.Reflection;

	public static class StaticLogClass
	{
        public static ILogSource Log;
	    public static LogManager LogManager;
        private static FileLogSink _fileLogSink;

		static StaticLogClass()
		{
            // The manager limit is DisableLog (0) and Log stays at MaximumLogLevel.Default, so Log
            // defers to that limit and no level passes until one of the two limits is raised.
            LogManager = new LogManager
                             {
                                 DefaultLogLevel = MaximumLogLevel.DisableLog
                             };
		    var ass = Assembly.GetCallingAssembly();
            // The source identifier is the name of the assembly that Assembly.GetCallingAssembly
            // reports when the type is initialized.
            Log = new DefaultLogSource(LogManager,ass.GetName().Name);
		}

        /// <summary>
        /// Actualización de los datos de configuración del fichero de log
        /// </summary>
        /// <param name="directorioBase">Directorio base, necesario si el fichero es relativo</param>
        /// <param name="ficheroLog">Fichero de log</param>
        /// <param name="maxFicherosLog">Máximo número de ficheros de log</param>
        public static void ActualizarFicheroLog(string directorioBase, string ficheroLog, int maxFicherosLog)
        {
            string fl = ficheroLog;
            if (fl != null && fl.Length > 0)
            {
                // Relative names are combined with directorioBase; rooted ones are used as given.
                if (!Path.IsPathRooted(fl))
                    fl = Path.Combine(directorioBase, fl);
                // An existing sink only changes path; maxFicherosLog is used only when the sink is
                // first created.
                if (_fileLogSink != null)
                {
                    _fileLogSink.FilePath = fl;
                }
                else
                {
                    _fileLogSink = new FileLogSink(fl, maxFicherosLog);
                    LogManager.AddTextLogSink(_fileLogSink);
                }
            }
            else
            {
                // A null or empty name detaches the sink from the manager before closing it, so no
                // further lines reach it.
                if (_fileLogSink != null)
                {
                    LogManager.RemoveTextLogSink(_fileLogSink);
                    _fileLogSink.Close();
                    _fileLogSink = null;
                }
            }
        }
	}
}
