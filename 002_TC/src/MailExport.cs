/*
 * Holds export settings that an archive job, a bridge configuration and a bridge job can point to:
 * three flags and three long-valued options whose schema elements carry enum type names. The
 * static schema is built lazily by InitSchema and its elements are published through the nested
 * MemberSchema class. Every property setter hands the matching element to SetChanged with the old
 * and new value. The three relations keep no field here; each is resolved from the partner's
 * MailExportData reference and this object's ObjectID. Setting a relation rewrites that reference
 * on the partner rather than on this object.
 */
using System;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace TC
{
    public class MailExport : SellenorDBEntityTC
    {
        #region tags

        /// <summary>
        /// Two-stage initialization. The bare schema is created once, and elements are added only
        /// on a call with ignoreInitialization false before Complete is set. Related schemas below
        /// are fetched with true, which returns them without running their own element setup.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "mlex", "MailExport", "urn:schemas:group-ag:content-classes:mailexport", "MailExport", typeof(MailExport).Namespace);
            }
            if (ignoreInitialization || _schema.Complete) { return; }

            // The parent schema must be linked before elements are added, so inherited members
            // resolve through SellenorDBEntityTC.
            _schema.Parent = SellenorDBEntityTC.ClassSchema;

            _schema.Tags["classkey"] = "mlex";

            // [ExportAttachments] (bool)
            MailExport.MemberSchema.ExportAttachments = _schema.AddSchemaElement(typeof(System.Boolean), "ExportAttachments", 0);
            // [ExportBody] (long)
            MailExport.MemberSchema.ExportBody = _schema.AddSchemaElement(typeof(System.Int64), "ExportBody", 0);
            // The field stays a plain Int64 in code, and the enum type name exists only as a tag
            // on the element, so the setter accepts any Int64 value.
            MailExport.MemberSchema.ExportBody.Tags["gemini::enumtypename"] = "BridgeWriteBody";
            // [ExportBodyExcerpt] (long)
            MailExport.MemberSchema.ExportBodyExcerpt = _schema.AddSchemaElement(typeof(System.Int64), "ExportBodyExcerpt", 0);
            MailExport.MemberSchema.ExportBodyExcerpt.Tags["gemini::enumtypename"] = "BridgeWriteBodyExcerpt";
            // [ExportMail] (bool)
            MailExport.MemberSchema.ExportMail = _schema.AddSchemaElement(typeof(System.Boolean), "ExportMail", 0);
            // [ExportTnefMail] (long)
            MailExport.MemberSchema.ExportTnefMail = _schema.AddSchemaElement(typeof(System.Int64), "ExportTnefMail", 0);
            MailExport.MemberSchema.ExportTnefMail.Tags["gemini::enumtypename"] = "BridgeWriteTnefMail";
            // [ExportTnefProperties] (bool)
            MailExport.MemberSchema.ExportTnefProperties = _schema.AddSchemaElement(typeof(System.Boolean), "ExportTnefProperties", 0);

            // Type Relations
            // [ArchiveJob] (JobArchive)
            MailExport.MemberSchema.ArchiveJob = _schema.AddPureRelationElement("ArchiveJob", JobArchive.GetRFLClassSchema(true), "MailExportData", string.Empty);
            // Both sides are tagged single, which matches the setter below that detaches the
            // previous partner before attaching a new one.
            MailExport.MemberSchema.ArchiveJob.Tags["gemini::reftype"] = @"single";
            MailExport.MemberSchema.ArchiveJob.Tags["gemini::reversereftype"] = @"single";
            // [BridgeConfig] (BridgeConfiguration)
            MailExport.MemberSchema.BridgeConfig = _schema.AddPureRelationElement("BridgeConfig", BridgeConfiguration.GetRFLClassSchema(true), "MailExportData", string.Empty);
            MailExport.MemberSchema.BridgeConfig.Tags["gemini::reftype"] = @"single";
            MailExport.MemberSchema.BridgeConfig.Tags["gemini::reversereftype"] = @"single";
            // [BridgeJob] (JobBridgeGenericEP)
            MailExport.MemberSchema.BridgeJob = _schema.AddPureRelationElement("BridgeJob", JobBridgeGenericEP.GetRFLClassSchema(true), "MailExportData", string.Empty);
            MailExport.MemberSchema.BridgeJob.Tags["gemini::reftype"] = @"single";
            MailExport.MemberSchema.BridgeJob.Tags["gemini::reversereftype"] = @"single";

            // Set only after every element and tag is in place, so the early return above skips
            // all of this on later calls.
            _schema.Complete = true;
        }
        #endregion
        #region member variables

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Boolean m_blnExportAttachments;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Int64 m_enuExportBody;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Int64 m_enuExportBodyExcerpt;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Boolean m_blnExportMail;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Int64 m_enuExportTnefMail;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Boolean m_blnExportTnefProperties;

        private static SellenorRFLSchema _schema;

        #endregion
        #region constructor/destructor

        public MailExport() : base()
        {
            // Every field is first zeroed and then overwritten with its default. A new instance
            // therefore starts with attachments, mail and TNEF properties enabled, ExportBody at
            // 2, ExportBodyExcerpt at 1 and ExportTnefMail at 0.
            m_blnExportAttachments = false;
            m_enuExportBody = 0;
            m_enuExportBodyExcerpt = 0;
            m_blnExportMail = false;
            m_enuExportTnefMail = 0;
            m_blnExportTnefProperties = false;
            // Default values
            m_blnExportAttachments = true;
            m_enuExportBody = 2;
            m_enuExportBodyExcerpt = 1;
            m_blnExportMail = true;
            m_enuExportTnefMail = 0;
            m_blnExportTnefProperties = true;
        }

        /// <summary>
        /// Copies all six settings; the relations have no field here to copy, since they are read
        /// from the partner objects.
        /// </summary>
        public MailExport(MailExport other) : base(other)
        {
            m_blnExportAttachments = other.m_blnExportAttachments;
            m_enuExportBody = other.m_enuExportBody;
            m_enuExportBodyExcerpt = other.m_enuExportBodyExcerpt;
            m_blnExportMail = other.m_blnExportMail;
            m_enuExportTnefMail = other.m_enuExportTnefMail;
            m_blnExportTnefProperties = other.m_blnExportTnefProperties;
        }
        #endregion
        #region initializer

        #endregion
        #region properties

        public System.Boolean ExportAttachments
        {
            get { return m_blnExportAttachments; }
            set
            {
                // SetChanged is called before the assignment so that it still sees the old value
                // alongside the new one; every setter in this class follows the same order.
                this.SetChanged(MemberSchema.ExportAttachments, m_blnExportAttachments, value);
                m_blnExportAttachments = value;
            }
        }

        public System.Int64 ExportBody
        {
            get { return m_enuExportBody; }
            set
            {
                this.SetChanged(MemberSchema.ExportBody, m_enuExportBody, value);
                m_enuExportBody = value;
            }
        }

        public System.Int64 ExportBodyExcerpt
        {
            get { return m_enuExportBodyExcerpt; }
            set
            {
                this.SetChanged(MemberSchema.ExportBodyExcerpt, m_enuExportBodyExcerpt, value);
                m_enuExportBodyExcerpt = value;
            }
        }

        public System.Boolean ExportMail
        {
            get { return m_blnExportMail; }
            set
            {
                this.SetChanged(MemberSchema.ExportMail, m_blnExportMail, value);
                m_blnExportMail = value;
            }
        }

        public System.Int64 ExportTnefMail
        {
            get { return m_enuExportTnefMail; }
            set
            {
                this.SetChanged(MemberSchema.ExportTnefMail, m_enuExportTnefMail, value);
                m_enuExportTnefMail = value;
            }
        }

        public System.Boolean ExportTnefProperties
        {
            get { return m_blnExportTnefProperties; }
            set
            {
                this.SetChanged(MemberSchema.ExportTnefProperties, m_blnExportTnefProperties, value);
                m_blnExportTnefProperties = value;
            }
        }
        #endregion

        #region relations

        public JobArchive ArchiveJob
        {
            // Looks up the JobArchive whose MailExportData member refers to this object's
            // ObjectID, so the result depends on the partner's stored reference and not on any
            // field of this class.
            get { return Contexts.GetInstanceFrom<JobArchive>(this.DBContext, JobArchive.MemberSchema.MailExportData, ObjectID); }
            set
            {
                // The current partner is detached only when a different object is assigned. With
                // value null, the old partner is cleared and nothing is attached. Assigning the
                // same partner again skips the clear and just sets its reference to this object
                // once more.
                var currentValue = ArchiveJob;
                if (currentValue != value && currentValue != null)
                {
                    currentValue.MailExportData = null;
                }
                if (value != null)
                {
                    value.MailExportData = this;
                }
            }
        }

        public BridgeConfiguration BridgeConfig
        {
            // Resolved the same way as ArchiveJob, through BridgeConfiguration's MailExportData
            // member and this ObjectID.
            get { return Contexts.GetInstanceFrom<BridgeConfiguration>(this.DBContext, BridgeConfiguration.MemberSchema.MailExportData, ObjectID); }
            set
            {
                var currentValue = BridgeConfig;
                if (currentValue != value && currentValue != null)
                {
                    currentValue.MailExportData = null;
                }
                if (value != null)
                {
                    value.MailExportData = this;
                }
            }
        }

        public JobBridgeGenericEP BridgeJob
        {
            get { return Contexts.GetInstanceFrom<JobBridgeGenericEP>(this.DBContext, JobBridgeGenericEP.MemberSchema.MailExportData, ObjectID); }
            set
            {
                // Follows the same detach-then-attach rule. For example, if A is linked and B is
                // assigned, A ends with MailExportData null and B refers to this object.
                var currentValue = BridgeJob;
                if (currentValue != value && currentValue != null)
                {
                    currentValue.MailExportData = null;
                }
                if (value != null)
                {
                    value.MailExportData = this;
                }
            }
        }

        #endregion

        /// <summary>
        /// Static access passes false, so reading it builds the schema completely.
        /// </summary>
        public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// RFL only - Use ClassSchema for static access or GetSchema().
        /// </summary>
        public override SellenorRFLSchema Schema { get { return _schema; } }

        /// <summary>
        /// The cast holds as long as CloneRFL returns a MailExport, as this class's override does
        /// through the copy constructor.
        /// </summary>
        public MailExport Clone()
        {
            return ((MailExport)(this.CloneRFL()));
        }

        /// <summary>
        /// RFL only - Use Clone().
        /// </summary>
        public override SellenorReflection CloneRFL()
        {
            return new MailExport(this);
        }

        /// <summary>
        /// Factory passed to SellenorRFLSchema.Create, so the schema can make empty instances carrying
        /// the constructor defaults.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new MailExport();
        }
		
		/// <summary>
		/// Hides the base MemberSchema, so MailExport.MemberSchema exposes both the inherited
		/// elements and these new ones. InitSchema assigns these through the internal setters, and
		/// the property setters above read them.
		/// </summary>
		public new class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			public static SellenorRFLSchemaElement ExportAttachments { get; internal set; } /* B */
			public static SellenorRFLSchemaElement ExportBody { get; internal set; } /* X */
			public static SellenorRFLSchemaElement ExportBodyExcerpt { get; internal set; } /* X */
			public static SellenorRFLSchemaElement ExportMail { get; internal set; } /* B */
			public static SellenorRFLSchemaElement ExportTnefMail { get; internal set; } /* X */
			public static SellenorRFLSchemaElement ExportTnefProperties { get; internal set; } /* B */
			public static SellenorRFLSchemaElement ArchiveJob { get; internal set; } /* R */
			public static SellenorRFLSchemaElement BridgeConfig { get; internal set; } /* R */
			public static SellenorRFLSchemaElement BridgeJob { get; internal set; } /* R */
		} // class MemberSchema
    } // class MailExport
} // TC
