/*
 * Extends ResourceManager with two culture-keyed lookups, base to translated and translated to
 * base; both return null.
 */
using System.Globalization;
using System.Resources;

namespace Utiles.Gettext
{
	public class GettextResourceManagerEx: ResourceManager {
		public string GetString (CultureInfo cultureInfo, string baseString)
		{
			return null;
		}
		public string GetBaseString (CultureInfo cultureInfo, string translatedString)
		{
			string resultado = null;
			return resultado;
		}
	}
}
