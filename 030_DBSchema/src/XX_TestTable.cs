/*
 * Defines a test entity with six typed values, each exposed through a property whose setter passes
 * the old and new value to SetChanged before storing the new one. Its RFL schema is built lazily
 * and once. InitSchema creates it with the CreateRFL factory, links it under the SellenorDBEntity
 * schema and registers one schema element per property. Each element is kept in a static
 * MemberSchema slot that the setters pass to SetChanged. Clone works through CloneRFL and the copy
 * constructor.
 */
using System.Diagnostics;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Cymerel;
using DBSchema;

namespace DBSchema
{
 public class XX_TestTable : SellenorDBEntity
    {
        #region  Properties
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorWStringArray m_warrArrayValue;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte[] m_binBinaryValue;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnBoolValue;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorDateTime m_datDateValue;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngLongValue;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrStringValue;
    
        /// <summary>
        /// SetChanged runs before the field is updated, so it sees the previous value. The
        /// MemberSchema elements stay null until InitSchema has completed the schema, so a setter
        /// used earlier passes a null element.
        /// </summary>
        public SellenorWStringArray ArrayValue { get { return m_warrArrayValue; } set { SetChanged(MemberSchema.ArrayValue, m_warrArrayValue, value); m_warrArrayValue = value; } }
        public byte[] BinaryValue { get { return m_binBinaryValue; } set { SetChanged(MemberSchema.BinaryValue, m_binBinaryValue, value); m_binBinaryValue = value; } }
        public bool BoolValue { get { return m_blnBoolValue; } set { SetChanged(MemberSchema.BoolValue, m_blnBoolValue, value); m_blnBoolValue = value; } }
        public SellenorDateTime DateValue { get { return m_datDateValue; } set { SetChanged(MemberSchema.DateValue, m_datDateValue, value); m_datDateValue = value; } }
        public long LongValue { get { return m_lngLongValue; } set { SetChanged(MemberSchema.LongValue, m_lngLongValue, value); m_lngLongValue = value; } }
        public string StringValue { get { return m_wstrStringValue; } set { SetChanged(MemberSchema.StringValue, m_wstrStringValue, value); m_wstrStringValue = value; } }
        #endregion
        #region  Constructors
        /// <summary>
        /// Defaults are written to the fields rather than through the properties, so construction
        /// records no changes. DateValue starts as SellenorDateTime.InvalidDateTime and BinaryValue
        /// as null.
        /// </summary>
        public XX_TestTable() {
            m_warrArrayValue = SellenorWStringArray.Empty;
            m_binBinaryValue = null;
            m_blnBoolValue = false;
            m_datDateValue = SellenorDateTime.InvalidDateTime;
            m_lngLongValue = 0;
            m_wstrStringValue = "";
        }
        public XX_TestTable(XX_TestTable other)
                     : base(other) { 
            // Fields are assigned directly, which bypasses SetChanged. Afterwards the byte array
            // is the same object in both instances.
            m_warrArrayValue = other.m_warrArrayValue;
            m_binBinaryValue = other.m_binBinaryValue;
            m_blnBoolValue = other.m_blnBoolValue;
            m_datDateValue = other.m_datDateValue;
            m_lngLongValue = other.m_lngLongValue;
            m_wstrStringValue = other.m_wstrStringValue;
        }
        #endregion

        #region  RFL-Implementation
        #region  Fields
        private static SellenorRFLSchema _schema;
        #endregion
        #region  Member classes
        public class MemberSchema: SellenorDBEntity.MemberSchema {
            /// <summary>
            /// These static slots are filled once by InitSchema. The internal setter keeps code
            /// outside the assembly from replacing them.
            /// </summary>
            public static SellenorRFLSchemaElement ArrayValue {get; internal set;}
            public static SellenorRFLSchemaElement BinaryValue {get; internal set;}
            public static SellenorRFLSchemaElement BoolValue {get; internal set;}
            public static SellenorRFLSchemaElement DateValue {get; internal set;}
            public static SellenorRFLSchemaElement LongValue {get; internal set;}
            public static SellenorRFLSchemaElement StringValue {get; internal set;}
        }
        #endregion
    
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "xxtst", "XX_TestTable", "urn:schemas:group-ag:content-classes:xx_testtable", "XX_TestTable", typeof(DBSchema.XX_TestTable).Namespace);
            }

            // Completion runs at most once, because Complete is set only after the parent, the tag
            // and all six elements have been added.
            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = SellenorDBEntity.GetRFLClassSchema(false);

                _schema.Tags["classkey"] = "xxtst";
                 MemberSchema.ArrayValue = _schema.AddSchemaElement(typeof(SellenorWStringArray), "ArrayValue", 0);
                 MemberSchema.BinaryValue = _schema.AddSchemaElement(typeof(byte[]), "BinaryValue", 0);
                 MemberSchema.BoolValue = _schema.AddSchemaElement(typeof(bool), "BoolValue", 0);
                 MemberSchema.DateValue = _schema.AddSchemaElement(typeof(SellenorDateTime), "DateValue", 0);
                 MemberSchema.LongValue = _schema.AddSchemaElement(typeof(long), "LongValue", 0);
                 MemberSchema.StringValue = _schema.AddSchemaElement(typeof(string), "StringValue", 0);

                _schema.Complete = true;
            }
        }
        

        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }

        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        public override SellenorRFLSchema Schema
        {
            get
            {
                // Like Whitelist.Schema, this returns the field without calling InitSchema.
                return _schema;
            }
        }

        
        /// <summary>
        /// Creates an deep-copy clone of this instance.
        /// </summary>
        public new XX_TestTable Clone()
        {
            return (XX_TestTable)CloneRFL();
        }

        public override SellenorReflection CloneRFL()
        {
            return new XX_TestTable(this);
        }

        private static SellenorReflection CreateRFL()
        {
            // Factory handed to SellenorRFLSchema.Create. The instance it returns starts with the
            // constructor's default values.
            return new XX_TestTable();
        }
        #endregion
    }
}
