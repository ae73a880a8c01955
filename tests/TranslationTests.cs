/*
 * Checks gettext-style lookups against the built catalogues: which languages are offered, plain
 * and context lookups, and named domains. It also checks fallback from a specific culture to its
 * neutral parent or to the source text. TranslationManager holds its language and folder
 * statically, so a test that changes them restores them afterwards.
 */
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
            // Exactly the two languages that have a catalogue, sorted so the test does not rely on
            // the listing order.
            Assert.Equal(new[] { "en", "es" }, TranslationManager.ListLanguageCodes().OrderBy(c => c));
            var es = new CultureInfo("es");
            Assert.Equal("&Archivo", TranslationManager.T(es, "&File"));
            // The second argument is a context, so the same source word can be translated
            // differently where the context differs.
            Assert.Equal("Rápida", TranslationManager.TC(es, "Fast", "Pointer speed"));
        }

        [Fact]
        public void CultureWithoutFolderFallsBackToItsParentOrTheSourceText()
        {
            Assert.Equal("&Archivo", TranslationManager.T(new CultureInfo("es-MX"), "&File"));
            // No fr catalogue exists, so the source text comes back unchanged.
            Assert.Equal("&File", TranslationManager.T(new CultureInfo("fr"), "&File"));
        }

        [Fact]
        public void DomainTextsComeFromTheDomainsCatalogue()
        {
            string bin = Path.GetDirectoryName(new Uri(typeof(TranslationTests).Assembly.CodeBase).LocalPath);
            string locale = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(locale, "es"));
            // The Spanish catalogue is copied under the domain name Otro, so its translations must
            // be found through that domain and none through Ninguno, which has no file.
            File.Copy(Path.Combine(bin, "locale", "es", "JalleLiaConfig.mo"), Path.Combine(locale, "es", "Otro.mo"));
            var culture = TranslationManager.CurrentCultureInfo;
            try
            {
                TranslationManager.ChangeLanguage(new CultureInfo("es"), locale, "JalleLiaConfig", true);
                Assert.Equal("&Archivo", TranslationManager.TD("Otro", "&File"));
                Assert.Equal("&File", TranslationManager.TD("Ninguno", "&File"));
            }
            finally
            {
                // Puts back the captured culture and bin/locale for the other tests before the
                // temporary folder is removed.
                TranslationManager.ChangeLanguage(culture, Path.Combine(bin, "locale"), "JalleLiaConfig", true);
                Directory.Delete(locale, true);
            }
        }
    }
}
