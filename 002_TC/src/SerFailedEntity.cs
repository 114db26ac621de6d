/*
 * Extends SerializedEntity with a reason string, a numeric status and a reference to a
 * CfgManip_Response. Its schema takes the fully built SerializedEntity schema as parent, so the
 * schema name, object ID and XML data members come from there. It also carries the ignore_language
 * tag set to vb. Setters record each change through SetChanged before storing the value, and
 * copies carry the reason, the status and the base fields, but not the response reference.
 */
using System;
using System.Diagnostics;
using MelvoRa.Gemini;
using TC;

///<summary>
///Autogenerierte Klasse(TC.SerFailedEntity)
///</summary>

namespace TC
{
    public class SerFailedEntity : SerializedEntity
    {
        #region Attributes
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrReason;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_lngStatus;
        /// <summary>
        /// ID of the linked CfgManip_Response. The multi reverse tag lets several failed entities
        /// point at one response.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refResponse;
        #endregion
        #region Schema
        private static SellenorRFLSchema _schema = null;
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create((SellenorRFLSchema.GeminiFactory)CreateRFL, "sfent", "SerFailedEntity", "urn:schemas:group-ag:content-classes:serfailedentity", "SerFailedEntity", typeof(SerFailedEntity).Namespace);
            }

            if (!ignoreInitialization & !_schema.Complete)
            {
                // The parent is completed first with false, and its own InitSchema in turn
                // completes the SellenorDBEntityTC schema above it.
                _schema.Parent = SerializedEntity.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "sfent";
                _schema.Tags["ignore_language"] = "vb";
                #region MemberSchema
                MemberSchema.Reason = _schema.AddSchemaElement(typeof(string), "Reason");
                MemberSchema.Status = _schema.AddSchemaElement(typeof(long), "Status");
                // The response schema is fetched with true, so only that schema object must exist.
                // "FailedEntities" fills the argument that SandboxCloudCfg sets to its
                // oppositereferencename value.
                MemberSchema.Response = _schema.AddRelationSchemaElement(typeof(CfgManip_Response), "Response_RefID", CfgManip_Response.GetRFLClassSchema(true), "FailedEntities");
                // Among the relations in these entities, only this one is tagged
                // gemini::generated.
                MemberSchema.Response.Tags["gemini::generated"] = "true";
                MemberSchema.Response.Tags["gemini::reftype"] = "single";
                MemberSchema.Response.Tags["gemini::reversereftype"] = "multi";
                #endregion
                _schema.Complete = true;
            }
        }
        #endregion
        #region Attribute-Accessors
        public string Reason
        {
            get
            {
                return m_wstrReason;
            }
            set
            {
                SetChanged(MemberSchema.Reason, m_wstrReason, value);
                m_wstrReason = value;
            }
        }
        public long Status
        {
            get
            {
                return m_lngStatus;
            }
            set
            {
                SetChanged(MemberSchema.Status, m_lngStatus, value);
                m_lngStatus = value;
            }
        }
        #endregion
        #region Reference-Accessors
        public CfgManip_Response Response
        {
            get
            {
                // Resolves the response from the stored ID in this entity's DBContext each time it
                // is read.
                return Contexts.GetInstance<CfgManip_Response>(DBContext, m_refResponse);
            }
            set
            {
                // Converts the object to an ID and reports the change under the same member handle
                // that Response_RefID uses.
                var newRefID = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Response, m_refResponse, newRefID);
                m_refResponse = newRefID;
            }
        }
        public long Response_RefID
        {
            get
            {
                return m_refResponse;
            }
            set
            {
                SetChanged(MemberSchema.Response, m_refResponse, value);
                m_refResponse = value;
            }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// The base SerializedEntity constructor runs first, setting an empty schema name, object
        /// ID 0 and empty XML data; then the reason, status and response ID start out empty or 0.
        /// </summary>
        public SerFailedEntity() 
        {
            m_wstrReason = "";
            m_lngStatus = 0;
            m_refResponse = 0;
        }
        /// <summary>
        /// Delegates the three base fields to the SerializedEntity copy constructor and copies the
        /// reason and status; the response ID is not copied and stays 0.
        /// </summary>
        public SerFailedEntity(SerFailedEntity other) : base((SerializedEntity)other)
        {
            m_wstrReason = other.m_wstrReason;
            m_lngStatus = other.m_lngStatus;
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
        public override SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }
        /// <summary>
        /// Typed wrapper over CloneRFL. Because the copy goes through the copy-constructor chain,
        /// the base fields come along too.
        /// </summary>
        public new SerFailedEntity Clone()
        {
            return (SerFailedEntity)CloneRFL();
        }
        public override SellenorReflection CloneRFL()
        {
            return new SerFailedEntity(this);
        }
        private static SellenorReflection CreateRFL()
        {
            return new SerFailedEntity();
        }
        /// <summary>
        /// Derives from SerializedEntity.MemberSchema, so base handles such as SchemaName can also
        /// be reached through this nested type.
        /// </summary>
        public new class MemberSchema : SerializedEntity.MemberSchema
        {
            public static SellenorRFLSchemaElement Reason { get; internal set; }
            public static SellenorRFLSchemaElement Status { get; internal set; }
            public static SellenorRFLSchemaElement Response { get; internal set; }
        }
        #endregion
    }
}
