/*
 * SVT handling: Disabled, NoTherapy or Value, numbered 0 to 2.
 */
namespace AEDManager
{
    public enum SVTSetting
    {
        Disabled,
        NoTherapy,
        Value,
    }
}
