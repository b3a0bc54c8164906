/*
 * Two states, where Enabled is 0 and Disabled is 1 by declaration order.
 */
namespace AEDManager
{
    public enum EnabledDisabled
    {
        Enabled,
        Disabled,
    }
}
