/*
 * An element counts as an SQL field when its tags contain "sqlfield". That tag's value is the
 * column name under which such elements are grouped.
 */
using System.Data.Common;

namespace MelvoRa.Gemini.Serializer.Db.Extensions;

public static class SellenorRFLSchemaElementExtensions
{
    public static bool IsSqlField(this SellenorRFLSchemaElement se)
        => se.Tags.HasTag("sqlfield");

    public static string GetSqlFieldValue(this SellenorRFLSchemaElement se)
        => se.Tags.GetTagValue("sqlfield", null);
}
