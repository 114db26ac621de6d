namespace TC.Poco
{
    /// <summary>
    /// Each member's number is set explicitly, so reordering the members does not change stored
    /// numbers.
    /// </summary>
    public enum OverrideOption
    {
        /// <summary>
        /// The original data
        /// </summary>
        OriginalData = 0,
        /// <summary>
        /// The override data
        /// </summary>
        OverrideData = 1,
    }
}
