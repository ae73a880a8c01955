/*
 * Declares an empty public MoTranslationManager class in Utiles.Gettext.
 */
namespace Utiles.Gettext
{
	public class MoTranslationManager
	{

	}
}
