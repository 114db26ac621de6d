/*
 * Static helpers that turn trailer data source values into plain strings. A data source's ObjectID
 * in decimal text is the key its entries are filtered by. A user's email addresses are the
 * identifiers matched against entries. A sort column name picks which field is used as the text to
 * sort by.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MelvoRa.Cymerel.Resolver;
using MelvoRa.Gemini;
using OBDALIA.Poco;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Serializing;
using Microsoft.Extensions.Caching.Memory;
using ObjAccess;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments;

public class TrailerDataSourceHelper
{
    public static string CreateDataSourceKey(long id)
    {
        return id.ToString();
    }

    public static List<string> CreateUserIdentifiers(User user)
    {
        return user.AllEmail.ToList();
    }

    /// <summary>
    /// Column names are compared case-insensitively. A missing schema name, category or date gives
    /// an empty string, and any other column name falls back to DisplayName.
    /// </summary>
    public static string GetSortingString(TrailerDataSource trailerDataSource, string sortColumn)
    {
        if (string.Equals(sortColumn, "_SchemaName", StringComparison.InvariantCultureIgnoreCase))
        {
            return trailerDataSource._SchemaName ?? string.Empty;
        }

        if (string.Equals(sortColumn, "CategoryDisplayName", StringComparison.InvariantCultureIgnoreCase))
        {
            return trailerDataSource.Database_Ref?.DisplayName ?? string.Empty;
        }

        if (string.Equals(sortColumn, "LastModDate", StringComparison.InvariantCultureIgnoreCase))
        {
            // The round-trip "o" format writes fixed-width, most-significant-first fields, so
            // string order follows time order for values of the same kind and offset.
            return trailerDataSource.LastModDate?.ToString("o", CultureInfo.InvariantCulture) ?? string.Empty;
        }

        return trailerDataSource.DisplayName;
    }
}
