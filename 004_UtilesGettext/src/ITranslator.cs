/*
 * Translation contract: T translates a string, and TC translates it within a context.
 */
namespace Utiles.Gettext
{
	public interface ITranslator
	{
		string  T (string original);
		string TC (string original, string context);
	}
}
