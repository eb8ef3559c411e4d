/// <summary>
/// Holder of the wing request action codes. They are assigned to the action field without a cast,
/// so they are int constants; no caller shows the numbers, so they are numbered in order.
/// </summary>
public class Protocal
{
    public static class EU_ACTION_TYPE
    {
        public const int AXON_DEVOUR_LIFT_ORDER = 1;
        public const int AXEN_E_SWITCHING = 2;
        public const int AXON_SKIN_SWITCHING = 3;
        public const int AXEN_E_REQUEST_INFO = 4;
        public const int AXON_SKIN_PROMOTE = 5;
    }
}
