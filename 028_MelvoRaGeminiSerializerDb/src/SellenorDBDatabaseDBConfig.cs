using System;

using MelvoRa.Cymerel.Logging;

namespace MelvoRa.Gemini.Serializer.Db
{
    /// <summary>
    /// Settings shared by all database kinds; the SQL Server subclass adds its own defaults.
    /// </summary>
    public abstract class SellenorDBDatabaseDBConfig
    {
        /// <summary>
        ///     Flag allowing to interpret date stored in MS SQL Server's datetime as local time instead of UTC.
        /// </summary>
        /// <value>
        ///     True means that the database does store local time.
        /// </value>
        /// <remarks>
        ///     If flag is set then DateTime read from DataReader is marked as local time
        ///     by setting DateTimeKind to DateTimeKind.Local
        /// </remarks>
        public bool DbTimezoneIsLocal { get; set; }
        /// <summary>
        ///     Flag allowing strings to be limited according to the maximum field length supported by db
        /// </summary>
        /// <remarks>
        ///     If flag is set to true, fields will be truncated so that string data do not exceed maximium
        ///     supported by the field rather than maximum defined for the serialized property, in this case,
        ///     a warning will appear in the log. If set to false, exception will be thrown on insertion.
        /// </remarks>
        public bool EnforceStringSizeForDB { get; set; }

        /// <summary>
        ///     Flag allowing to use only updated fields in UPDATE statement
        /// </summary>
        /// <remarks>
        ///     Setting this flag to true will optimize sql performance, with the advantage that only updated fields
        ///     are included in update.This will also save checking of scheme compatibility between schema in database
        ///     and current version of our schema, so that missing fields are trimmed automatically.
        /// </remarks>
        public bool ChangedOnly { get; set; }

        /// <summary>
        ///     Flag allowing writing of duration fields with milliseconds
        /// </summary>
        /// <remarks>
        ///     If flag is set then on writing (not reading) duration will wrote as millisecons
        ///     in milliseconds portion requres string of fixed 8ch
        /// </remarks>
        public bool DurationWithMillis { get; set; }

        /// <summary>
        ///     Flag allowing writing of duration fields with days
        /// </summary>
        /// <remarks>
        ///     If flag is set then on writing (not reading) duration will wrote as days with milliseconds
        ///     in days and milliseconds portion requres string of fixed 13ch
        /// </remarks>
        public bool DurationWithDays { get; set; }

        /// <summary>
        /// A password in this string is removed before it is put into error messages.
        /// </summary>
        public string ConnectionString { get; set; }

        public bool NeedEncodingForBinary { get; set; }

        public bool UseParameterNames { get; set; }

        /// <summary>
        /// True by default, so master-ID columns are not read on load unless this is turned off.
        /// </summary>
        public bool IgnoreMasterId { get; set; } = true;

        /// <summary>
        /// Must be set if any schema element is a sql field, since loading calls it without a null
        /// check.
        /// </summary>
        public ISqlFieldSerializer SqlFieldSerializer { get; set; }

        /// <summary>
        /// Implementations must escape the quote and wildcard syntax of their own database.
        /// </summary>
        public abstract string EscapeSqlParameter(string str);
    }
}
