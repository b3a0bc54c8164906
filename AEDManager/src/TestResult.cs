/*
 * Test outcome, where Pass is 0, so a default value reads as Pass.
 */
namespace AEDManager
{
    public enum TestResult
    {
        Pass,
        Fail,
    }
}
