public enum CampType
{
    /// <summary>
    /// None is 1, not 0, so default(CampType) is not None.
    /// </summary>
    None=1,
    Alliance,
    Tribe
}
