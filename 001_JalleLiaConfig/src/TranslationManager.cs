namespace JalleLiaConfig
{
    using System.Globalization;
    using System.Collections.Generic;
    using Utiles;
    using Utiles.JalleLia;
    using Utiles.Gettext;
    using Utiles.Log;
    using System;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// Loads gettext .mo catalogues from "&lt;locale folder&gt;/&lt;culture&gt;/&lt;domain&gt;.mo"
    /// and keeps one translator per culture name. When no catalogue is found, the original text is
    /// returned.
    /// </summary>
    internal static class TranslationManager
    {
        #region Constantes
        /// <summary>
        /// Looked for next to the assembly. If this folder is missing, catalogues are read from the
        /// assembly folder itself.
        /// </summary>
        private const string RelativeLocaleFolder = "locale";
        #endregion

        #region Campos
        /// <summary>
        /// Informcación cultura actual
        /// </summary>
        private static CultureInfo _currentCultureInfo;

        /// <summary>
        /// Traductores por código de cultura
        /// </summary>
        private static readonly Dictionary<string, ITranslator> _translatorCache;

        /// <summary>
        /// Carpeta donde están las traducciones
        /// </summary>
        private static string _baseDirectory = null;

        /// <summary>
        /// Dominio por defecto
        /// </summary>
        private static string _defaultDomain;
        #endregion

        #region Constructores y destructores
        /// <summary>
        /// Inicializa los campos estáticos de la clase
        /// </summary>
        static TranslationManager()
        {
            // The cache must exist before ChangeLanguage runs, because LoadLanguage fills it. The
            // 2 is only the starting capacity.
            _translatorCache = new Dictionary<string, ITranslator>(2);
            // Starts with the thread culture so T works before any explicit change. If no
            // catalogue matches, CurrentTranslationLanguageName stays null.
            ChangeLanguage(System.Threading.Thread.CurrentThread.CurrentCulture, true);
        }
        #endregion

        #region Métodos públicos

        /// <summary>
        /// Obtiene los códigos de idiomas soportados
        /// </summary>
        public static string[] ListLanguageCodes()
        {
            // Every subfolder counts as a language code, whether or not it holds a .mo file.
            var directoriesAux = Directory.GetDirectories(_baseDirectory);
            for (int i = 0; i < directoriesAux.Length; ++i)
            {
                directoriesAux[i] = Path.GetFileName(directoriesAux[i]);
            }

            return directoriesAux;
        }

        /// <summary>
        /// Cambia el dominio por defecto
        /// </summary>
        /// <param name="domain">Nombre del dominio</param>
        public static void SetDefaultDomain(string domain)
        {
        }

        /// <summary>
        /// Establece la información del nuevo idioma
        /// </summary>
        /// <param name="newCultureInfo">Nueva cultura</param>
        /// <param name="searchFallback">Indica si hay que buscar traducciones "padres" si no se encuentran para esa cultura exacta</param>
        public static void ChangeLanguage(System.Globalization.CultureInfo newCultureInfo, bool searchFallback)
        {
            // The folder and domain are worked out only once. The domain is the assembly's simple
            // name, so for culture "es" the file is "locale/es/<assembly name>.mo".
            if (_baseDirectory == null)
            {
                Assembly currentAssembly = Assembly.GetExecutingAssembly();
                _defaultDomain = currentAssembly.GetName().Name;
                String dllDirectory = Path.GetDirectoryName(currentAssembly.Location);
                _baseDirectory = Path.Combine(dllDirectory, TranslationManager.RelativeLocaleFolder);
                if (!Directory.Exists(_baseDirectory))
                    _baseDirectory = dllDirectory;
            }

            ChangeLanguage(newCultureInfo, _baseDirectory, _defaultDomain, searchFallback);
        }

        /// <summary>
        /// Establece la información del nuevo idioma
        /// </summary>
        /// <param name="newCultureInfo">Nueva cultura</param>
        /// <param name="fullLocaleFolder">Carpeta donde se encuentra el .mo</param>
        /// <param name="defaultDomain">Dominio por defecto de traducción</param>
        /// <param name="searchFallback">Indica si hay que buscar traducciones "padres" si no se encuentran para esa cultura exacta</param>
        public static void ChangeLanguage(
            System.Globalization.CultureInfo newCultureInfo,
            string fullLocaleFolder,
            string defaultDomain,
            bool searchFallback)
        {
            // These replace the folder and domain for all later lookups. The culture is set even
            // when no catalogue exists for it; T then returns originals.
            _baseDirectory = fullLocaleFolder;
            _defaultDomain = defaultDomain;
            _currentCultureInfo = newCultureInfo;

            LoadLanguage(newCultureInfo.Name, searchFallback, true);
        }

        /// <summary>
        /// Carga un idoma como información por defecto
        /// </summary>
        /// <param name="languageName">Nombre del lenguaje</param>
        /// <param name="searchFallback">Indica si hay que buscar traducciones "padres" si no se encuentran para esa cultura exacta</param>
        /// <param name="asDefault">IInformacion por de fecto</param>
        public static ITranslator LoadLanguage(string languageName, bool searchFallback, bool asDefault)
        {
            ITranslator loadedTranslator = null;
            var moFile = Path.Combine(Path.Combine(_baseDirectory, languageName), _defaultDomain + ".mo");

            if (File.Exists(moFile))
            {
                var mor = new MoReader();
                mor.Read(moFile);

                // Every cache access takes this lock. The first translator stored under a name is
                // kept, and a reader loaded again for that name is discarded.
                lock (_translatorCache)
                {
                    if (!_translatorCache.ContainsKey(languageName))
                        _translatorCache.Add(languageName, mor);
                    loadedTranslator = _translatorCache[languageName];
                }

                if (asDefault)
                    CurrentTranslationLanguageName = languageName;
            }
            else
            {
                // Parent lookup uses the text before the first '-': "es-MX" tries "es", and
                // "zh-Hant-TW" tries "zh". A name without '-', or one starting with it, gets no
                // parent lookup, nor does any name without searchFallback.
                var locationSeparatorIndex = languageName.IndexOf('-');
                if (searchFallback && locationSeparatorIndex > 0)
                {
                    var runtimeGenericLanguageName = languageName.Substring(0, locationSeparatorIndex);
                    moFile = Path.Combine(Path.Combine(_baseDirectory, runtimeGenericLanguageName), _defaultDomain + ".mo");
                    if (File.Exists(moFile))
                    {
                        var gettext = new MoReader();
                        gettext.Read(moFile);
                        lock (_translatorCache)
                        {
                            // The parent catalogue is cached under the full requested name, so
                            // later calls for "es-MX" hit the cache.
                            // CurrentTranslationLanguageName records the folder actually used
                            // ("es").
                            if (!_translatorCache.ContainsKey(languageName))
                                _translatorCache.Add(languageName, gettext);
                            loadedTranslator = _translatorCache[languageName];
                        }
                        if (asDefault)
                            CurrentTranslationLanguageName = runtimeGenericLanguageName;
                    }
                }
            }

            // Null when neither file exists. Nothing is cached then, so each later call for that
            // culture searches the files again.
            return loadedTranslator;
        }

        /// <summary>
        /// Obtiene un dominio en concreto
        /// </summary>
        /// <param name="domainName">Nombre del dominio</param>
        public static Dictionary<string, string> GetDomain(string domainName)
        {
            return GetDomain(_currentCultureInfo.Name, domainName);
        }

        /// <summary>
        /// Obtiene un dominio en concreto
        /// </summary>
        /// <param name="folderName">Subcarpeta</param>
        /// <param name="domainName">Nombre del dominio</param>
        public static Dictionary<string, string> GetDomain(string folderName, string domainName)
        {
            // Each call reads the file again. The result is not cached.
            var moFile = Path.Combine(Path.Combine(_baseDirectory, folderName), domainName + ".mo");

            var gettext = new MoReader();
            gettext.Read(moFile);

            return gettext.traduccion;
        }

        /// <summary>
        /// Sustituye la cadena en el idioma actual
        /// </summary>
        /// <param name="original">Cadena original</param>
        public static string T(string original)
        {
            return T(_currentCultureInfo, original);
        }

        /// <summary>
        /// Sustituye la cadena en el idioma indicado
        /// </summary>
        /// <param name="original">Cadena original</param>
        /// <param name="cultureInfo">Cultura buscada</param>
        public static string T(CultureInfo cultureInfo, string original)
        {
            ITranslator translateValues;
            
            lock (_translatorCache)
            {
                // On a cache miss the catalogue is loaded with asDefault false, so
                // CurrentTranslationLanguageName is not changed.
                _translatorCache.TryGetValue(cultureInfo.Name, out translateValues);
            }

            if (translateValues == null)
                translateValues = LoadLanguage(cultureInfo.Name, true, false);

            if (translateValues != null)
                return translateValues.T(original);

            // Without a catalogue, the original text is returned untranslated.
            return original;
        }

        /// <summary>
        /// Sustituye la cadena en el idioma actual
        /// </summary>
        /// <param name="original">Cadena original</param>
        /// <param name="parameters">Parámetros de la cadena</param>
        public static string T(string original, params object[] parameters)
        {
            // Formatting happens after translation. A translated string with a placeholder index
            // beyond the parameters makes string.Format throw FormatException. For example, "{1}"
            // with one parameter throws.
            return string.Format(T(original), parameters);
        }

        /// <summary>
        /// Sustituye la cadena en el idioma indicado
        /// </summary>
        /// <param name="original">Cadena original</param>
        /// <param name="parameters">Parámetros de la cadena</param>
        /// <param name="cultureInfo">Cultura buscada</param>
        public static string T(CultureInfo cultureInfo, string original, params object[] parameters)
        {
            return string.Format(T(cultureInfo, original), parameters);
        }

        /// <summary>
        /// Sustituye la cadena original por la cadena del idioma actual
        /// </summary>
        /// <param name="domain">Dominio de la translation</param>
        /// <param name="original">Cadena original</param>
        public static string TD(string domain, string original)
        {
            string translated;
            var moFile = Path.Combine(Path.Combine(_baseDirectory, _currentCultureInfo.Name), domain + ".mo");
            if (File.Exists(moFile) && GetDomain(domain).TryGetValue(original, out translated))
                return translated;
            // Without the domain's catalogue, the original text is returned untranslated.
            return original;
        }

        /// <summary>
        /// Sustituye la cadena original por la cadena del idioma actual
        /// </summary>
        /// <param name="original">Cadena original</param>
        /// <param name="context">Contexto</param>
        public static string TC(string original, string context)
        {
            return TC(_currentCultureInfo, original, context);
        }

        /// <summary>
        /// Sustituye la cadena original por la cadena del idioma actual
        /// </summary>
        /// <param name="original">Cadena original</param>
        /// <param name="context">Contexto</param>
        /// <param name="cultureInfo">Cultura buscada</param>
        public static string TC(CultureInfo cultureInfo, string original, string context)
        {
            ITranslator translateValues;
            
            lock (_translatorCache)
            {
                // Same lookup as T, but the translator matches on both the original and the
                // context.
                _translatorCache.TryGetValue(cultureInfo.Name, out translateValues);
            }

            if (translateValues == null)
            {
                translateValues = LoadLanguage(cultureInfo.Name, true, false);
            }

            if (translateValues != null)
                return translateValues.TC(original, context);

            return original;
        }

        /// <summary>
        /// Sustituye la cadena original por la cadena del idioma actual
        /// </summary>
        /// <param name="original">Cadena original</param>
        /// <param name="context">Contexto</param>
        /// <param name="parameters">Parámetros de la cadena</param>
        public static string TC(string original, string context, params object[] parameters)
        {
            return TC(_currentCultureInfo, original, context, parameters);
        }

        /// <summary>
        /// Sustituye la cadena original por la cadena del idioma actual
        /// </summary>
        /// <param name="original">Cadena original</param>
        /// <param name="context">Contexto</param>
        /// <param name="parameters">Parámetros de la cadena</param>
        /// <param name="cultureInfo">Cultura buscada</param>
        public static string TC(CultureInfo cultureInfo, string original, string context, params object[] parameters)
        {
            return string.Format(TC(cultureInfo, original, context), parameters);
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// Obtiene el dominio actual de traducción
        /// </summary>
        public static string CurrentDomain { get; set; }

        /// <summary>
        /// Obtiene el lenguaje actual de traducción
        /// </summary>
        public static string CurrentTranslationLanguageName { get; private set; }

        /// <summary>
        /// Obtiene la cultura actual de traducción
        /// </summary>
        public static CultureInfo CurrentCultureInfo
        {
            get
            {
                return _currentCultureInfo;
            }
        }
        #endregion

        internal struct Translator
        {
            private ITranslator t;
        }
    }
}
