/*
 * Chooses whether the default or the alternate language is primary.
 */
namespace AEDManager
{
    public enum PrimaryLanguageOption
    {
        Default_Language,
        Alternate_Language
    }
}
