/*
 * Pairs a Section string with a Key string, and both default to null.
 */
namespace AEDManager
{
    public struct SectionPair
    {
        public string Section;
        public string Key;
    };
}
