/*
 * Writes prepared log text to a file, opening the StreamWriter lazily on the first WriteText after
 * construction, after Close or after a change of FilePath. With MaxLogFiles above one it writes to
 * numbered files such as path.0 and path.1, keeps adding to the newest of them, and moves
 * cyclically to the next number once that file grows past the size limit. WriteText and Close
 * share one lock on the instance, and any failure while writing is swallowed so the caller never
 * sees it.
 */
namespace Utiles.Log
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using UtilesLog;

    public class FileLogSink: NonExpiringMarshalByRefObject, ITextLogSink
    {
        /// <summary>
        /// Open writer, or null until the next WriteText opens a file.
        /// </summary>
        private StreamWriter _writer;
        private string _filePath;
        private long _maxBytesFile;
        private int _maxFiles;
        private TipoLogFichero _tipoLogFichero;

        /// <summary>
        /// Goes through the FilePath setter, so a null or empty path throws here as well; the sink
        /// starts in single-file mode.
        /// </summary>
        public FileLogSink(string filePath, int maxFiles)
        {
            FilePath = filePath;
            _tipoLogFichero = TipoLogFichero.FicheroUnico;
            _maxFiles = maxFiles;
            _maxBytesFile = long.MaxValue;
        }

        public string FilePath
        {
            get
            {
                return _filePath;
            }
            set
            {
                // An ordinally equal path keeps the open file; any other path closes the writer so
                // the next write opens the new one.
                if (value == null || value.Length == 0)
                    throw new ArgumentException("path no puede ser null");
                if (String.CompareOrdinal(_filePath, value) == 0)
                    return;
                _filePath = value;
                Close();
            }
        }

        public void Close()
        {
            lock (this)
            {
                // Calling Close again, or before any write, does nothing.
                if (_writer == null)
                    return;
                _writer.Close();
                _writer = null;
            }
        }

        public void WriteText(string text)
        {
            try
            {
                lock (this)
                {
                    // A file is chosen when no writer is open, or in single-file mode when the
                    // write position has passed the size limit.
                    if (_writer == null || (_tipoLogFichero == TipoLogFichero.FicheroUnico && _writer.BaseStream.Position > _maxBytesFile))
                    {
                        String pathtemp;
                        bool truncate = false;
                        if (_maxFiles > 1)
                        {
                            // Matches path plus one character, so only single-digit suffixes
                            // qualify. This is why MaxLogFiles is limited to 9. A bare file name
                            // is looked for in the current folder.
                            List<String> ficheros = new List<String>(
                                Directory.GetFiles(Path.GetDirectoryName(Path.GetFullPath(_filePath)),
                                                       Path.GetFileName(_filePath) + ".?"));

                            // Eliminar la copia de seguridad
                            ficheros.RemoveAll(delegate(String x)
                                                   {
                                                       return !Char.IsDigit(x, x.Length - 1);
                                                   });
                            // Sorted oldest to newest by last write time, so the last entry is the
                            // file most recently written.
                            ficheros.Sort(delegate(String x, String y)
                                              {
                                                  return DateTime.Compare(System.IO.File.GetLastWriteTimeUtc(x),
                                                                          System.IO.File.GetLastWriteTimeUtc(y));
                                              });
                            // With no numbered file present, writing starts at suffix 0.
                            char cifichero = '0';
                            if (ficheros.Count > 0)
                            {
                                String nombrefichero = ficheros[ficheros.Count - 1];
                                FileInfo fichero = new FileInfo(nombrefichero);
                                // If the newest file is over the limit, the suffix wraps modulo
                                // MaxLogFiles: with 3 files and newest path.2, (2 + 1) % 3 gives
                                // path.0, which is then truncated. Otherwise the newest file's own
                                // suffix is reused.
                                if (fichero.Length > _maxBytesFile)
                                {
                                    // Se calcula el siguiente nombre del fichero de log
                                    int ciclico = (nombrefichero[nombrefichero.Length - 1] - '0' + 1) % _maxFiles;
                                    cifichero = (char)(ciclico + '0');
                                    truncate = true;
                                }
                                else
                                    cifichero = nombrefichero[nombrefichero.Length - 1];
                            }
                            pathtemp = _filePath + '.' + cifichero;
                        }
                        else
                            pathtemp = _filePath;

                        FileMode fm;
                        // Truncation applies only to a file that already exists; Append opens an
                        // existing file at its end or creates a new one.
                        if (truncate && File.Exists(pathtemp))
                            fm = FileMode.Truncate;
                        else
                            fm = FileMode.Append;

                        // FileShare.Read lets others read the file while it is open, and AutoFlush
                        // empties the writer after every Write.
                        _writer = new StreamWriter(new FileStream(pathtemp, fm, FileAccess.Write, FileShare.Read, 8, FileOptions.SequentialScan), Encoding.Default, 8)
                                                       {AutoFlush = true};
                    }
                    _writer.Write(text);
                }
            }
            catch
            {
            }
        }

        public int MaxLogFiles
        {
            get
            {
                return _maxFiles;
            }
            set
            {
                if (value == _maxFiles)
                    return;
                // Only 1 to 9 is accepted; the new value takes effect the next time WriteText
                // chooses a file.
                if (value < 1 || value > 9)
                    throw new Exception("La cantidad de ficheros debe estar entre 1 y 9");
                _maxFiles = value;
            }
        }
    }
}
