namespace AEDManager
{
    /// <summary>
    /// NUM_SUBSCRIBERS is 2, the count of subscribers, not a subscriber.
    /// </summary>
    public enum SUBSCRIBER
    {
        SCRIPT_ENGINE = 0,
        MODE_MANAGER,  ///< receives script 
        NUM_SUBSCRIBERS ///< enumeration limit 
    }
}
