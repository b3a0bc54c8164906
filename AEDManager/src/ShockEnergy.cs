/*
 * Shock energy levels in order: Ultra_Low 0, Low 1, High 2.
 */
namespace AEDManager
{
    public enum ShockEnergy
    {
        Ultra_Low,
        Low,
        High,
    }
}
