/*
 * Interface languages; Unset is zero, and Arabic is an alias of ARABIC.
 */
namespace Common
{
	public enum ApplicationLanguage
	{
		Unset,
		ARABIC,
		ENGLISH,
		Hebrew,
		Arabic = ARABIC
	}
}
