namespace st.net.NetBase
{
    /// <summary>
    /// Message numbers; PtSmallAbyss is the hex suffix of pt_abyss_box_d198, which its handler reads.
    /// </summary>
    public enum ProtoID
    {
        PtSmallAbyss = 0xd198,
    }
}
