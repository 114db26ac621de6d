/*
 * Stores a serialized object as a persisted entity: a schema name, a numeric object ID and an
 * XmlData string, all held as plain fields behind change-tracking properties. The static schema is
 * created on the first request and, on a call with ignoreInitialization false, completed once with
 * the SellenorDBEntityTC schema as parent and three member handles. SerFailedEntity derives from
 * this class and reuses its members, its schema as parent and its copy constructor.
 */
using System;
using System.Diagnostics;
using MelvoRa.Gemini;
using TC;

///<summary>
///Autogenerierte Klasse(TC.SerializedEntity)
///</summary>

namespace TC
{
    public class SerializedEntity : SellenorDBEntityTC
    {
        #region Attributes
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrSchemaName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_lngSerializedObjectId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrXmlData;
        #endregion
        #region Schema
        private static SellenorRFLSchema _schema = null;
        /// <summary>
        /// Unlike the other entities here, it adds no relation, only three plain members; its
        /// ignore_language tag matches the one SerFailedEntity sets.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create((SellenorRFLSchema.GeminiFactory)CreateRFL, "sent", "SerializedEntity", "urn:schemas:group-ag:content-classes:serializedentity", "SerializedEntity", typeof(SerializedEntity).Namespace);
            }

            if (!ignoreInitialization & !_schema.Complete)
            {
                // The base schema is completed with false before it is linked as parent.
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "sent";
                _schema.Tags["ignore_language"] = "vb";
                #region MemberSchema
                MemberSchema.SchemaName = _schema.AddSchemaElement(typeof(string), "SchemaName");
                MemberSchema.SerializedObjectId = _schema.AddSchemaElement(typeof(long), "SerializedObjectId");
                MemberSchema.XmlData = _schema.AddSchemaElement(typeof(string), "XmlData");
                #endregion
                // Set last, so a derived schema that requests this one with false does not cause
                // the elements to be added again.
                _schema.Complete = true;
            }
        }
        #endregion
        #region Attribute-Accessors
        public string SchemaName
        {
            get
            {
                return m_wstrSchemaName;
            }
            set
            {
                // SetChanged runs while the field still holds the old name, so it can compare the
                // old value with the new one.
                SetChanged(MemberSchema.SchemaName, m_wstrSchemaName, value);
                m_wstrSchemaName = value;
            }
        }
        public long SerializedObjectId
        {
            get
            {
                return m_lngSerializedObjectId;
            }
            set
            {
                SetChanged(MemberSchema.SerializedObjectId, m_lngSerializedObjectId, value);
                m_lngSerializedObjectId = value;
            }
        }
        public string XmlData
        {
            get
            {
                return m_wstrXmlData;
            }
            set
            {
                SetChanged(MemberSchema.XmlData, m_wstrXmlData, value);
                m_wstrXmlData = value;
            }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Strings start empty rather than null, so a fresh entity reads SchemaName and XmlData as
        /// "" and SerializedObjectId as 0.
        /// </summary>
        public SerializedEntity() 
        {
            m_wstrSchemaName = "";
            m_lngSerializedObjectId = 0;
            m_wstrXmlData = "";
        }
        /// <summary>
        /// Copies all three fields; SerFailedEntity's copy constructor calls this one for its base
        /// part.
        /// </summary>
        public SerializedEntity(SerializedEntity other) : base((SellenorDBEntityTC)other)
        {
            m_wstrSchemaName = other.m_wstrSchemaName;
            m_lngSerializedObjectId = other.m_lngSerializedObjectId;
            m_wstrXmlData = other.m_wstrXmlData;
        }
        #endregion
        #region RFL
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
        /// <summary>
        /// Returns the static field as is; only ClassSchema and GetRFLClassSchema run InitSchema.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }
        public new SerializedEntity Clone()
        {
            return (SerializedEntity)CloneRFL();
        }
        /// <summary>
        /// SerFailedEntity overrides this, so a clone made through a SerializedEntity reference
        /// keeps the derived type.
        /// </summary>
        public override SellenorReflection CloneRFL()
        {
            return new SerializedEntity(this);
        }
        /// <summary>
        /// Given to SellenorRFLSchema.Create as the factory, so the schema can create blank
        /// instances with empty strings and ID 0.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new SerializedEntity();
        }
        /// <summary>
        /// The handles are assigned once in InitSchema and stay null before then.
        /// </summary>
        public new class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            public static SellenorRFLSchemaElement SchemaName { get; internal set; }
            public static SellenorRFLSchemaElement SerializedObjectId { get; internal set; }
            public static SellenorRFLSchemaElement XmlData { get; internal set; }
        }
        #endregion
    }
}
