/// <summary>
/// Holder of the wing request action codes. They are assigned to the action field without a cast,
/// so they are int constants; no caller shows the numbers, so they take their own block 9501-9505, in order.
/// </summary>
public class Protocal
{
    public static class EU_ACTION_TYPE
    {
        public const int AXON_DEVOUR_LIFT_ORDER = 9501;
        public const int AXEN_E_SWITCHING = 9502;
        public const int AXON_SKIN_SWITCHING = 9503;
        public const int AXEN_E_REQUEST_INFO = 9504;
        public const int AXON_SKIN_PROMOTE = 9505;
    }
}
