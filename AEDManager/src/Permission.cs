/*
 * Access levels with explicit values 0 through 3, independent of declaration order.
 */
namespace AEDManager
{
    public enum Permission
    {
        USER = 0,
        FACTORY = 1,
        ADMINISTRATOR = 2,
        READ_ONLY = 3
    }
}
