/*
 * Initial call prompt choice, where None is the last value, 2.
 */
namespace AEDManager
{
    public enum InitPromptOption
    {
        Call_911,
        Call_Emergency_Services,
        None
    }
}
