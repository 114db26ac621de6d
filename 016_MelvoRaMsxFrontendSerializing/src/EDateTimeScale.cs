namespace MelvoRa.Msx.Frontend.Serializing
{
    /// <summary>
    /// Represents all options for grouping numbers by date time scale.
    /// </summary>
    public enum EDateTimeScale
    {
        /// <summary>
        /// Value 0 and the default, meaning no grouping by time. Hourly is 1 and All is 5, so
        /// reordering the members would change the numbers sent.
        /// </summary>
        None,
        /// <summary>
        /// Group numbers by hour
        /// </summary>
        Hourly,
        /// <summary>
        /// Group numbers by day
        /// </summary>
        Daily,
        /// <summary>
        /// Group numbers by week
        /// </summary>
        Weekly,
        /// <summary>
        /// Group numbers by month
        /// </summary>
        Monthly,
        /// <summary>
        /// Group numbers by the whole time range included in the report
        /// </summary>
        All
    }
}
