namespace MelvoRa.Cymerel.IO
{
    /// <summary>
    /// Turns an object into one CSV line and gives the header line for its type.
    /// </summary>
    public interface IToCsvEntryConverter<in T>
    {
        string HeaderForType { get; }

        string Convert(T entity);
    }

    /// <summary>
    /// Turns one CSV line into an object; the header line read last tells the column order.
    /// </summary>
    public interface IFromCsvEntryConverter<out T>
    {
        T Convert(string entity);

        void SetCurrentHeader(string currentHeader);
    }
}
