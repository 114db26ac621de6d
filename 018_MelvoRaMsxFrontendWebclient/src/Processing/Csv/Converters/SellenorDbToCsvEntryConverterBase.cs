/*
 * Default CSV export for database entities: every persistent property, ordered by column name,
 * each value written as text, with invalid dates and nulls becoming empty cells. Subclasses supply
 * the matching header and may override Convert to drop columns.
 */
using System;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.IO;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
namespace MelvoRa.Msx.Frontend.Webclient.Processing.Csv.Converters
{
    public abstract class SellenorDbToCsvEntryConverterBase<T>: IToCsvEntryConverter<T> where T: SellenorDBEntity
    {
        public abstract string HeaderForType { get; }
        public virtual string Convert(T entity)
        {
            return StringTools.EncodeCsv(
                entity.Schema.PropertyElements
                    .Where(p => p.IsPersistantProp())
                    .OrderBy(p => p.ColumnName)
                    .Select(p => p.GetData(entity)).Select(p =>
                    {
                        if (p is SellenorDateTime date)
                        {
                            return date.IsInvalid? string.Empty:date.AsString(); 
                        }
                        return p?.ToString() ?? string.Empty;
                    }));
        }
    }
}
