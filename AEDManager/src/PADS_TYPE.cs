/*
 * Pad types, where NUM_PADS_TYPES is 5, the count of the members before it.
 */
namespace AEDManager
{
    public enum PADS_TYPE
    {
        PADS_TYPE_INVALID,
        PADS_TYPE_UNKNOWN,
        PADS_TYPE_ADULT,
        PADS_TYPE_PEDIATRIC,
        PADS_TYPE_ADAPTER,

        NUM_PADS_TYPES
    }

}
