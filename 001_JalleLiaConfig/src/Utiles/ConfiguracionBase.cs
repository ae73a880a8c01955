/*
 * Base for settings kept in an INI file under the machine-wide application data folder, with all
 * values in one "global" section. Load reads the file and hands that section to the subclass's
 * OnLoad; when the file does not exist it calls Save instead. Save builds a fresh source, lets
 * OnGuardar fill it, creates the directory and writes the file. Failures in both are only traced.
 * NotificarCambioConfiguracion raises CambioConfiguracion for subscribers.
 */
using System;
using System.Diagnostics;
using System.IO;
using Nini.Config;

namespace Utiles
{
    internal abstract class ConfiguracionBase
    {
        #region Constantes
        
        private const string ApartadoConfiguracion = "global";
        
        #endregion

        #region Campos
       
        public readonly string DirectorioCompletoConfiguracion;

        private readonly string _nombreCompletoFicheroConfiguracion;
        
        #endregion

        #region Constructores

        /// <summary>
        /// Both paths are fixed at construction: the relative directory goes under the common
        /// application data folder, and the file name goes inside that directory.
        /// </summary>
        protected ConfiguracionBase(string directorioRelativoConfiguracion, string nombreFicheroConfiguracion)
        {
            DirectorioCompletoConfiguracion = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), directorioRelativoConfiguracion);
            _nombreCompletoFicheroConfiguracion = Path.Combine(DirectorioCompletoConfiguracion, nombreFicheroConfiguracion);
        }

        #endregion

        #region Métodos públicos

        public void Load()
        {
            try
            {
                // A missing file is not read: Save writes the subclass's current values instead,
                // and OnLoad is not called.
                if (File.Exists(_nombreCompletoFicheroConfiguracion))
                {
                    var configuracion = new IniConfigSource(_nombreCompletoFicheroConfiguracion) { CaseSensitive = false };
                    var section = configuracion.Configs[ApartadoConfiguracion];
                    // When the global section is absent, every section is dropped and an empty
                    // global section is added, so OnLoad always receives a non-null section.
                    if (section == null)
                    {
                        configuracion.Configs.Clear();
                        section = configuracion.Configs.Add(ApartadoConfiguracion);
                    }

                    OnLoad(section);
                }
                else
                {
                    Save();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown by OnLoad, is only traced, so the caller sees
                // no exception.
                Trace.WriteLine("Error cargando configuración " + ex);
            }
        }

        public void Save()
        {
            try
            {
                // Starting from an empty source means the file is rewritten with only what
                // OnGuardar puts in the global section; other sections in an existing file are not
                // kept.
                var configuracion = new IniConfigSource();
                var section = configuracion.Configs.Add(ApartadoConfiguracion);
                OnGuardar(section);

                //Garantizar la correcta creación del directorio base de configuración.
                string directoryBase = Path.GetDirectoryName(_nombreCompletoFicheroConfiguracion);
                if (directoryBase != null && directoryBase.Length > 0)
                {
                    if (!Directory.Exists(directoryBase))
                    {
                        Directory.CreateDirectory(directoryBase);
                    }
                }

                configuracion.Save(_nombreCompletoFicheroConfiguracion);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error en SaveConfiguration " + ex);
            }
        }

        public void NotificarCambioConfiguracion()
        {
            // Copying the delegate first keeps the null check and the call on the same value if a
            // handler is removed in between.
            var handler = CambioConfiguracion;
            if (handler != null) handler();
        }

        #endregion

        #region Métodos Privados

        protected abstract void OnLoad(IConfig config);
        protected abstract void OnGuardar(IConfig config);

        #endregion

        #region Eventos

        public delegate void CambioConfiguracionEventHandler();

        public event CambioConfiguracionEventHandler CambioConfiguracion;

        #endregion
    }
}
