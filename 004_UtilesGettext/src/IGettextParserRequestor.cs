/*
 * Receives key and value pairs, one pair per Handle call.
 */
namespace Utiles.Gettext
{
	public interface IGettextParserRequestor {
		void Handle (string key, string value);
	}
}
