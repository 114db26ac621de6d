/*
 * Turns per-user license entities into CSV lines and back, using the license strings service so
 * the license column holds a display name in the file and the internal license name on the entity.
 * The export and the header both use the persistent schema properties, minus the user identifier,
 * user display name, ID, master ID and last modification date, sorted by column name, so each data
 * line lines up with the header. On import, a header passed to SetCurrentHeader sets the column
 * order. Without one, the same sorted list is assumed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.IO;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Licensing;
using DBSchema;
namespace MelvoRa.Msx.Frontend.Webclient.Processing.Csv.Converters
{
    public class PerUserLicenseCsvEntryConverter : SellenorDbToCsvEntryConverterBase<PerUserLicense>,
        IFromCsvEntryConverter<PerUserLicense>
    {
        /// <summary>
        /// Optional; when null, imported entities are created standalone through the POCO services
        /// rather than inside this database context.
        /// </summary>
        private readonly SellenorDBContext? _context;
        private readonly ILicenseStringsService _licenseStringsService;
        /// <summary>
        /// Decoded header of the CSV being imported, set by SetCurrentHeader; until that call it is
        /// null and Convert(string) uses the generated column list instead.
        /// </summary>
        private IList<string> _headerFromCsv;
        public PerUserLicenseCsvEntryConverter(ILicenseStringsService licenseStringsService, SellenorDBContext? context = null)
        {
            _licenseStringsService = licenseStringsService ?? throw new ArgumentNullException(nameof(licenseStringsService));
            _context = context;
        }
        /// <summary>
        /// Skips the same properties as GetColumnNames and sorts the same way, so the value order
        /// matches HeaderForType; a change to the exclusion list has to be made in both places.
        /// </summary>
        public override string Convert(PerUserLicense entity)
        {
            return StringTools.EncodeCsv(
                entity.Schema.PropertyElements
                    .Where(p => p.IsPersistantProp() &&
                                p != PerUserLicense.MemberSchema.UserIdentifier &&
                                p != SellenorDBEntity.MemberSchema.LastModDate &&
                                p != SellenorDBEntity.MemberSchema.ID &&
                                p != SellenorDBEntity.MemberSchema.MasterID &&
                                p != PerUserLicense.MemberSchema.UserDisplayName)
                    .OrderBy(p => p.ColumnName)
                    .Select(p =>
                    {
                        var data = p.GetData(entity);
                        // Invalid dates and null values both export as empty cells.
                        if (data is SellenorDateTime date)
                        {
                            return date.IsInvalid? string.Empty:date.AsString(); 
                        }
                        if (data == null)
                        {
                            return string.Empty;
                        }
                        // The stored license name is replaced by the display name the service
                        // returns for it.
                        if (p == PerUserLicense.MemberSchema.LicenseName)
                        {
                            return _licenseStringsService.Get(data.ToString()!).DisplayName;
                        }
                        return data.ToString();
                    }));
        }
        
        public override string HeaderForType =>
            StringTools.EncodeCsv(GetColumnNames());
        
        private static IEnumerable<string> GetColumnNames()
        {
            return PerUserLicense.ClassSchema.PropertyElements
                .Where(p => p.IsPersistantProp() &&
                            p != PerUserLicense.MemberSchema.UserIdentifier &&
                            p != SellenorDBEntity.MemberSchema.LastModDate &&
                            p != SellenorDBEntity.MemberSchema.ID &&
                            p != SellenorDBEntity.MemberSchema.MasterID &&
                            p != PerUserLicense.MemberSchema.UserDisplayName)
                .Select(p => p.ColumnName)
                .OrderBy(p => p);
        }
        public PerUserLicense Convert(string entity)
        {
            var perUserLicense = _context == null
                ? DBSchema.Poco.Services.CreateEntity<PerUserLicense>()
                : Contexts.CreateInstance<PerUserLicense>(_context);
            using (new SellenorDBEntity.KeepModificationDate(perUserLicense))
            {
                // An empty decoded header counts as no header, so the default column order is
                // used.
                IList<string> columnNames =  _headerFromCsv is null || !_headerFromCsv.Any() 
                    ?  GetColumnNames().ToList() 
                    : _headerFromCsv;
                var split = StringTools.DecodeCsv(entity, true);
                // Extra values or extra header columns are ignored: with header "A,B,C" and a line
                // of two values, only A and B are set.
                for (int i = 0; i < Math.Min(columnNames.Count, split.Count); i++)
                {
                    var columnName = columnNames[i];
                    
                    // Columns that resolve to no schema element, and auto-increment columns, are
                    // skipped and keep the value the new entity was created with.
                    if (PerUserLicense.ClassSchema.SchemaElementsByName[columnName] is not { } element || element.Is(NUM.PRP_AUTOINCREMENT) )
                        continue;
                    var entityValue = split[i];
                    if (element == PerUserLicense.MemberSchema.LicenseName)
                    {
                        // Reverses the export mapping by matching the display name
                        // case-insensitively; a value with no match is stored as an empty license
                        // name.
                        var licenseString = _licenseStringsService.GetAll()
                            .FirstOrDefault(p =>
                                string.Equals(p.DisplayName, entityValue, StringComparison.InvariantCultureIgnoreCase));
                        
                        entityValue = licenseString?.LicenseName ?? string.Empty;
                    }
                    element.SetData(perUserLicense, entityValue, false);
                }
            }
            return perUserLicense;
        }
        /// <summary>
        /// Call this before converting rows whose column order differs from the generated header;
        /// the header line is decoded the same way as data lines.
        /// </summary>
        public void SetCurrentHeader(string currentHeader)
        {
            _headerFromCsv =  StringTools.DecodeCsv(currentHeader, true);
        }
    }
}
