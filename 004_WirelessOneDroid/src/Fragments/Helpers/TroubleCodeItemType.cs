/*
 * Marks a trouble code item as pending or active.
 */
namespace WirelessOneDroid.Fragments.Helpers
{
    public enum TroubleCodeItemType
    {
        Pending,
        Active
    }
}
