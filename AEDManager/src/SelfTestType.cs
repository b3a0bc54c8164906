/*
 * Self-test kinds: three periodic intervals, then power-on, power-off and operating.
 */
namespace AEDManager
{
    public enum SelfTestType
    {
        Periodic_Daily,
        Periodic_Weekly,
        Periodic_Monthly,
        Power_On,
        Power_Off,
        Operating,
    }
}
