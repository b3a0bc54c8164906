/*
 * Three prompting levels in declaration order: Basic 0, Standard 1, Advanced 2.
 */
namespace AEDManager
{
    public enum PromptingLevel
    {
        Basic,
        Standard,
        Advanced,
    }
}
