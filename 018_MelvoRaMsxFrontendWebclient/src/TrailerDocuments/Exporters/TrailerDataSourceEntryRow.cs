/*
 * Holds one name/value cell tagged with a user identifier; the column name extractor reads the
 * Name of these rows to build its list of columns.
 */
namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments.Exporters 
{
    public sealed class TrailerDataSourceEntryRow
    {
        public TrailerDataSourceEntryRow(string userIdentifier, string name, string value)
        {
            UserIdentifier = userIdentifier;
            Name = name;
            Value = value;
        }

        public string UserIdentifier { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
