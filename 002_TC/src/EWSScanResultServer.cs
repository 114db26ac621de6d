/*
 * Defines a stored entity with a display name, a list of EWSScanResultDatabase objects and a
 * single reference to an EWSScanResult, all described by a static schema that InitSchema builds
 * lazily. The display name and the reference are fields whose setters report changes through
 * SetChanged. The reference is held as a numeric object ID and resolved on each read. The database
 * list is not stored here; it is looked up by this object's ObjectID and maintained on the
 * database side.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using MelvoRa.Gemini;
using TC;
namespace TC
{
    /////////////////////////////////////////////////////////////////////////
    // Begin TC Code
    //
    /////////////////////////////////////////////////////////////////////////
    // Begin of the generated part of the class EWSScanResultServer
    //
    /////////////////////////////////////////////////////////////////////////

    public class EWSScanResultServer : SellenorDBEntityTC
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.String m_wstrDisplayName;
        /// <summary>
        /// Holds only the object ID of the referenced EWSScanResult; both EWSScanResult and
        /// EWSScanResult_RefID read and write it.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Int64 m_refEWSScanResult;

        public class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            public new static MelvoRa.Gemini.SellenorRFLSchemaElement DisplayName { get; internal set; }
            public new static MelvoRa.Gemini.SellenorRFLSchemaElement Databases { get; internal set; }
            public new static MelvoRa.Gemini.SellenorRFLSchemaElement EWSScanResult { get; internal set; }
        }

        private static MelvoRa.Gemini.SellenorRFLSchema _schema;
        /// <summary>
        /// Uses the same two-phase build as EWSScanResultItemInfo: the first call creates a bare
        /// schema, and elements are added only on a full call while Complete is false.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "ewsscnressrv", "EWSScanResultServer", "urn:schemas:group-ag:content-classes:ewsscanresultserver", "EWSScanResultServer", typeof(EWSScanResultServer).Namespace);
            }
            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "ewsscnressrv";

                MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(System.String), "DisplayName", 0L);

                // A pure relation with no value here. EWSScanResultDatabase keeps the
                // EWSScanResultServer back reference, which is tagged as contained and
                // one-to-many.
                MemberSchema.Databases = _schema.AddPureRelationElement("Databases", EWSScanResultDatabase.GetRFLClassSchema(true), "EWSScanResultServer", string.Empty);
                MemberSchema.Databases.Tags["oppositereferencename"] = "EWSScanResultServer";
                MemberSchema.Databases.Tags["gemini::containment"] = @"true";
                MemberSchema.Databases.Tags["gemini::reftype"] = @"multi";
                MemberSchema.Databases.Tags["gemini::reversereftype"] = @"single";

                // Unlike Databases, this element is backed by a stored ID named
                // EWSScanResult_RefID. The last argument names the list on EWSScanResult that
                // refers back to this object.
                MemberSchema.EWSScanResult = _schema.AddRelationSchemaElement(typeof(EWSScanResult), "EWSScanResult_RefID", TC.EWSScanResult.GetRFLClassSchema(true), "Servers");
                MemberSchema.EWSScanResult.Tags["gemini::generated"] = @"true";
                MemberSchema.EWSScanResult.Tags["gemini::reftype"] = @"single";
                MemberSchema.EWSScanResult.Tags["gemini::reversereftype"] = @"multi";

                _schema.Complete = true;
            }
        }

        public System.String DisplayName
        {
            get { return m_wstrDisplayName; }
            set
            {
                SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
                m_wstrDisplayName = value;
            }
        }
        /// <summary>
        /// Read by ObjectID on each access. The setter passes Set mode to MaintainInstances, while
        /// DatabasesAdd and DatabasesRemove pass Add and Remove.
        /// </summary>
        public MelvoRa.Gemini.SellenorDBCollection<EWSScanResultDatabase> Databases
        {
            get { return Contexts.GetInstances<EWSScanResultDatabase>(DBContext, (EWSScanResultDatabase.MemberSchema.EWSScanResultServer), ObjectID); }
            set { Contexts.MaintainInstances(DBContext, value, EWSScanResultDatabase.GetRFLClassSchema(true), (EWSScanResultDatabase.MemberSchema.EWSScanResultServer), ObjectID, Contexts.MaintenanceMode.Set); }
        }

        public void DatabasesAdd(MelvoRa.Gemini.SellenorDBCollection<EWSScanResultDatabase> others)
        {
            Contexts.MaintainInstances(DBContext, others, EWSScanResultDatabase.GetRFLClassSchema(true), EWSScanResultDatabase.MemberSchema.EWSScanResultServer, ObjectID, Contexts.MaintenanceMode.Add);
        }

        public void DatabasesRemove(MelvoRa.Gemini.SellenorDBCollection<EWSScanResultDatabase> others)
        {
            Contexts.MaintainInstances(DBContext, others, EWSScanResultDatabase.GetRFLClassSchema(true), EWSScanResultDatabase.MemberSchema.EWSScanResultServer, ObjectID, Contexts.MaintenanceMode.Remove);
        }
        public EWSScanResult EWSScanResult
        {
            // Resolves the stored ID through the context on every read, so this object keeps only
            // the number.
            get { return Contexts.GetInstance<EWSScanResult>(DBContext, m_refEWSScanResult); }
            set
            {
                // The instance is reduced to its ObjectID before change tracking, so SetChanged
                // receives IDs rather than objects.
                System.Int64 v = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.EWSScanResult, m_refEWSScanResult, v);
                m_refEWSScanResult = v;
            }
        }

        /// <summary>
        /// Writes the same field and reports against the same schema element as EWSScanResult, so
        /// either form of assignment is tracked as the same member.
        /// </summary>
        public System.Int64 EWSScanResult_RefID
        {
            get { return m_refEWSScanResult; }
            set
            {
                SetChanged(MemberSchema.EWSScanResult, m_refEWSScanResult, value);
                m_refEWSScanResult = value;
            }
        }
        /// <summary>
        /// The display name starts as an empty string rather than null, and the reference ID starts
        /// at 0.
        /// </summary>
        public EWSScanResultServer()
            : base()
        {
            m_wstrDisplayName = "";
            m_refEWSScanResult = default(System.Int64);
        }

        public EWSScanResultServer(EWSScanResultServer other) : base(other)
        {
            m_wstrDisplayName = other.m_wstrDisplayName;
        }

        public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
        /// <summary>
        /// Pass true to get the schema object without adding its elements, as InitSchema does when
        /// it fetches the related schemas.
        /// </summary>
        public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization = false)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        public override MelvoRa.Gemini.SellenorRFLSchema Schema { get { return _schema; } }

        public new EWSScanResultServer Clone()
        {
            return (EWSScanResultServer)CloneRFL();
        }
        /// <summary>
        /// Builds the copy through the copy constructor, which lets Clone cast the result to this
        /// type.
        /// </summary>
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            return new EWSScanResultServer(this);
        }

        private new static MelvoRa.Gemini.SellenorReflection CreateRFL()
        {
            return new EWSScanResultServer();
        }
    }
    // End of the generated part of the class EWSScanResultServer
    // 
    /////////////////////////////////////////////////////////////////////////
    // End TC Code
    /////////////////////////////////////////////////////////////////////////
}
