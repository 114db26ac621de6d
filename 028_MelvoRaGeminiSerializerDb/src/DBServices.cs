using System;
using System.Data.Common;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Timer;
using MelvoRa.Gemini;

// ReSharper disable once CheckNamespace
namespace MelvoRa.Gemini.Serializer.Db;

/// <summary>
/// Services for the serializer Db
/// </summary>
internal static class DBServices
{
    /// <summary>
    /// Sets the value of the specified schema element to the data
    /// </summary>
    /// <param name="se">The schema element</param>
    /// <param name="entity">The entity</param>
    /// <param name="crypt">The crypt object</param>
    /// <param name="value">the data</param>
    /// <param name="dateAsLocal">Should we treat date as local or utc</param>
    public static void SetData(SellenorRFLSchemaElement se, SellenorDBEntity entity, SellenorDBICrypt crypt, object value,
        bool dateAsLocal)
    {
        // A null value throws here, so callers must pass DBNull.Value for database nulls.
        var valueType = value.GetType();

        if (valueType == typeof(DateTime))
        {
            var isDateLocal = dateAsLocal;
            // A schema element with an enforced time zone overrides the caller's dateAsLocal; only
            // Unspecified falls back to it.
            if (se.EnforcedTimeZone != DateTimeKind.Unspecified)
            {
                isDateLocal = DateTimeKind.Local == se.EnforcedTimeZone;
            }

            value = new SellenorDateTime((DateTime) value, isDateLocal);
        }
        else if (valueType == typeof(string) && se.Type == typeof(bool))
        {
            // PostgreSQL's ODBC driver reads BOOLEAN as the text "1" or "0" unless the connection says BoolsAsChar=0.
            value = (string) value != "0";
        }
        else if (valueType == typeof(string))
        {
            if (se.Type == typeof(byte[]))
            {
                // This reverses the Base64 encoding ConvertData applies to binary data when
                // NeedEncodingForBinary is set.
                value = Convert.FromBase64String((string) value);
            }
            else
            {
                var str = (string) value;
                // Empty strings skip decryption, matching ConvertData, which never encrypts an
                // empty string.
                if (!string.IsNullOrEmpty(str) && se.Crypted && crypt != null)
                {
                    crypt.Decrypt(ref str);
                }

                value = str;
            }
        }
        else if (valueType == typeof(short) && se.Type == typeof(bool))
        {
            // MariaDB's BOOLEAN is a TINYINT, which its ODBC driver reads as Int16.
            value = (short) value != 0;
        }
        else if (valueType == typeof(DBNull))
        {
            // DBNull becomes an empty default only for these types; any other type is passed to
            // SetData as DBNull.
            if (se.Type == typeof(SellenorWStringArray))
            {
                value = SellenorWStringArray.Empty;
            }
            else if (se.Type == typeof(SellenorTimer))
            {
                value = new SellenorTimer((string) null);
            }
            else if (se.Type == typeof(string))
            {
                value = "";
            }
            else if (se.Type == typeof(SellenorDateTime))
            {
                value = SellenorDateTime.InvalidDateTime;
            }
            else if (se.Type == typeof(SellenorDuration))
            {
                value = SellenorDuration.Zero;
            }
            else if (se.Type == typeof(byte[]))
            {
                value = Array.Empty<byte>();
            }
        }

        se.SetData(entity, value);
    }

    /// <summary>
    /// Gets the type of the schema element
    /// </summary>
    /// <param name="se">The schema element</param>
    /// <param name="entity">the entity</param>
    /// <param name="crypt">the crypt object</param>
    /// <param name="config">the db config</param>
    /// <param name="value">the result</param>
    public static void GetData(SellenorRFLSchemaElement se, SellenorDBEntity entity, SellenorDBICrypt crypt,
        SellenorDBDatabaseDBConfig config, out object value)
    {
        // Relations are returned as read, without conversion.
        if (se.IsRelation())
        {
            value = se.GetData(entity);
            return;
        }

        // Get the data
        se.GetData(entity, out value);
        // A null value is returned as null and never reaches ConvertData, which would throw on it.
        if (value is null)
        {
            return;
        }

        ConvertData(se, crypt, config, ref value);
    }

    /// <summary>
    /// Converts the given value to DB format
    /// </summary>
    /// <param name="se">the schema element</param>
    /// <param name="crypt">the crypt object</param>
    /// <param name="config">the db config</param>
    /// <param name="value">the value</param>
    public static void ConvertData(SellenorRFLSchemaElement se, SellenorDBICrypt crypt, SellenorDBDatabaseDBConfig config,
        ref object value)
    {
        var add = value.GetType();
        if (add.IsEnum)
        {
            // Unboxing to int works only for int-backed enums; an enum with another underlying
            // type throws InvalidCastException here.
            value = (long) (int) value;
        }
        else if (add == ComplexType.SellenorDateTime)
        {
            // DbTimezoneIsLocal decides whether the stored value is local or UTC time.
            var dateTime = config.DbTimezoneIsLocal
                ? ((SellenorDateTime) value).AsLOCAL().DateTime
                : ((SellenorDateTime) value).AsUTC().DateTime;
            // remove the last seven digits
            // Necessary as those cause a problem when we store them in the database, the last digits get 
            // removed and we wont find the data when running the bridge select. So we do the cut already here.
            value = dateTime - TimeSpan.FromTicks(dateTime.Ticks % TimeSpan.TicksPerSecond);
        }
        else if (add == typeof(string))
        {
            var decryptTemp = (string) value;

            // The size limit is applied to the plain text before encryption, and EnforceSize skips
            // encrypted elements entirely.
            decryptTemp = EnforceSize(decryptTemp, se, config);
            if (!string.IsNullOrEmpty(decryptTemp) && se.Crypted && crypt != null)
            {
                crypt.Encrypt(ref decryptTemp);
            }

            value = decryptTemp;
        }
        else if (add == ComplexType.SellenorTimer)
        {
            // Timers are encrypted even when the string is empty, unlike plain strings.
            var toStore = ((SellenorTimer) value).AsString(config.DurationWithMillis, config.DurationWithDays);

            if (se.Crypted && crypt != null)
            {
                crypt.Encrypt(ref toStore);
            }

            value = toStore;
        }
        else if (add == ComplexType.SellenorDuration)
        {
            var toStore =
                ((SellenorDuration) value).AsString(config.DurationWithMillis, config.DurationWithDays);

            if (se.Crypted && crypt != null)
            {
                crypt.Encrypt(ref toStore);
            }

            value = toStore;
        }
        else if (add == ComplexType.SellenorWStringArray)
        {
            var sa = (SellenorWStringArray) value;
            if (sa is null)
            {
                sa = SellenorWStringArray.Empty;
            }

            // SplitChar joins the items, so reading the value back needs the same separator.
            var toStore = sa.AsString(se.SplitChar);

            if (se.Crypted && crypt != null)
            {
                crypt.Encrypt(ref toStore);
            }

            value = toStore;
        }
        else if (add == typeof(byte[]))
        {
            // Without NeedEncodingForBinary, the raw byte array is passed through unchanged.
            if (config.NeedEncodingForBinary)
            {
                value = Convert.ToBase64String((byte[]) value);
            }
        }
        else if (typeof(SellenorDBEntity).IsAssignableFrom(add))
        {
            // We actually are a serializer, because we do not do it as all our entities have a OID
            // This way we can have a flat serializer instead a recursive one
            value = ((SellenorDBEntity) value).ObjectID;
        }
    }

    /// <summary>
    /// Enforces the data size of the string from the schema element
    /// </summary>
    /// <param name="data">The string to enforce size</param>
    /// <param name="pSE">the schema element</param>
    /// <param name="config">the db config</param>
    /// <returns>the enforece string</returns>
    private static string EnforceSize(string data, SellenorRFLSchemaElement pSE, SellenorDBDatabaseDBConfig config)
    {
        var toRet = data;

        var size = pSE.DBSize;

        // A DBSize of zero or less means no limit.
        if (size <= 0)
        {
            return toRet;
        }

        if (data.Length <= size)
        {
            return toRet;
        }

        // Encrypted elements are never truncated here.
        if (pSE.Crypted)
        {
            return toRet;
        }

        // Truncation needs either the element's own DBSizeEnforce or the global
        // EnforceStringSizeForDB. Otherwise, over-long strings pass through unchanged.
        if (!pSE.DBSizeEnforce && !config.EnforceStringSizeForDB)
        {
            return toRet;
        }

        // Example: DBSize 5 turns "abcdefgh" into "abcde".
        return data.Substring(0, size);
    }

    /// <summary>
    /// Remove the password from the connection string
    /// </summary>
    /// <param name="connectionString"> The connection string with password</param>
    /// <returns>the string without password</returns>
    internal static string RemovePasswordFromConnectionString(string connectionString)
    {
        // DbConnectionStringBuilder keys are case-insensitive, so both common spellings are
        // removed. Removing an absent key returns false without throwing.
        var cd = new DbConnectionStringBuilder {ConnectionString = connectionString};
        cd.Remove("Password");
        cd.Remove("Pwd");
        return cd.ConnectionString;
    }

    /// <summary>
    /// Complex type definitions
    /// </summary>
    internal static class ComplexType
    {
        /// <summary>
        /// Type from SellenorDateTime
        /// </summary>
        public static readonly Type SellenorDateTime = typeof(SellenorDateTime);

        /// <summary>
        /// Type from Duration
        /// </summary>
        public static readonly Type SellenorDuration = typeof(SellenorDuration);

        /// <summary>
        /// Type from Timer
        /// </summary>
        public static readonly Type SellenorTimer = typeof(SellenorTimer);

        /// <summary>
        /// Type from SellenorSWStringArray
        /// </summary>
        public static readonly Type SellenorWStringArray = typeof(SellenorWStringArray);
    }
}
