using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace JalleLiaConfig.Tests
{
    /// <summary>
    /// The catalogues the build writes into bin/locale, read through the program's TranslationManager.
    /// </summary>
    public class TranslationTests
    {
        /// <summary>
        /// TranslationManager is pointed at bin/locale, the current culture kept.
        /// </summary>
        static TranslationTests()
        {
            string bin = Path.GetDirectoryName(new Uri(typeof(TranslationTests).Assembly.CodeBase).LocalPath);
            TranslationManager.ChangeLanguage(TranslationManager.CurrentCultureInfo, Path.Combine(bin, "locale"), "JalleLiaConfig", true);
        }

        [Fact]
        public void SpanishCatalogueIsOfferedAndTranslatesTheMainWindow()
        {
            Assert.Equal(new[] { "en", "es" }, TranslationManager.ListLanguageCodes().OrderBy(c => c));
            var es = new CultureInfo("es");
            Assert.Equal("&Archivo", TranslationManager.T(es, "&File"));
            Assert.Equal("Rápida", TranslationManager.TC(es, "Fast", "Pointer speed"));
        }

        [Fact]
        public void CultureWithoutFolderFallsBackToItsParentOrTheSourceText()
        {
            Assert.Equal("&Archivo", TranslationManager.T(new CultureInfo("es-MX"), "&File"));
            Assert.Equal("&File", TranslationManager.T(new CultureInfo("fr"), "&File"));
        }
    }
}
