/*
 * Records retry state and sender data for a merge entry and owns a set of MergeInfoRecipient
 * objects. Scalar values sit in private fields with change-tracking setters. The recipients are
 * not stored here; they are found by their MergeInfo reference matching this object's ObjectID.
 * The Recipients setter and the Add and Remove methods pass a collection to
 * Contexts.MaintainInstances, each with a different mode. The lazily built schema is wired to
 * MergeInfoRecipient's schema from both sides, and each class fetches the other with
 * ignoreInitialization true.
 */
using System;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace TC
{
    public class MergeInfo : SellenorDBEntityTC
    {
        #region tags

        /// <summary>
        /// The bare schema is created on the first call whatever the flag says; only a call with
        /// false on an incomplete schema fills it. MergeInfoRecipient's InitSchema asks for this
        /// schema with true, and this one asks for that one with true. Neither therefore triggers
        /// the other's element setup, and the mutual reference cannot recurse.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "mginf", "MergeInfo", "urn:schemas:group-ag:content-classes:mergeinfo", "MergeInfo", typeof(MergeInfo).Namespace);
            }
            if (ignoreInitialization || _schema.Complete) { return; }

            _schema.Parent = SellenorDBEntityTC.ClassSchema;

            _schema.Tags["classkey"] = "mginf";
            _schema.Tags["ignore_language"] = "vb";

            // [LastRetryDate] (SellenorDateTime)
            MergeInfo.MemberSchema.LastRetryDate = _schema.AddSchemaElement(typeof(MelvoRa.Cymerel.SellenorDateTime), "LastRetryDate", 0);
            // [RetryCount] (long)
            MergeInfo.MemberSchema.RetryCount = _schema.AddSchemaElement(typeof(System.Int64), "RetryCount", 0);
            // [SCL] (long)
            MergeInfo.MemberSchema.SCL = _schema.AddSchemaElement(typeof(System.Int64), "SCL", 0);
            // [SCLValid] (bool)
            MergeInfo.MemberSchema.SCLValid = _schema.AddSchemaElement(typeof(System.Boolean), "SCLValid", 0);
            // [Sender] (string)
            MergeInfo.MemberSchema.Sender = _schema.AddSchemaElement(typeof(System.String), "Sender", 0);
            // [SenderID] (long)
            MergeInfo.MemberSchema.SenderID = _schema.AddSchemaElement(typeof(System.Int64), "SenderID", 0);
            // [SenderIDValid] (bool)
            MergeInfo.MemberSchema.SenderIDValid = _schema.AddSchemaElement(typeof(System.Boolean), "SenderIDValid", 0);
            // Containment Relations
            // [Recipients] (MergeInfoRecipient)
            MergeInfo.MemberSchema.Recipients = _schema.AddPureRelationElement("Recipients", MergeInfoRecipient.GetRFLClassSchema(true), "MergeInfo", string.Empty);
            MergeInfo.MemberSchema.Recipients.Tags["oppositereferencename"] = @"MergeInfo";
            MergeInfo.MemberSchema.Recipients.Tags["gemini::containment"] = @"true";
            MergeInfo.MemberSchema.Recipients.Tags["gemini::reftype"] = @"multi";
            MergeInfo.MemberSchema.Recipients.Tags["gemini::reversereftype"] = @"single";

            _schema.Complete = true;
        }
        #endregion
        #region member variables

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private MelvoRa.Cymerel.SellenorDateTime m_datLastRetryDate;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Int64 m_lngRetryCount;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Int64 m_lngSCL;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Boolean m_blnSCLValid;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.String m_wstrSender;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Int64 m_lngSenderID;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Boolean m_blnSenderIDValid;

        private static SellenorRFLSchema _schema;

        #endregion
        #region constructor/destructor

        public MergeInfo() : base()
        {
            // LastRetryDate starts as SellenorDateTime.InvalidDateTime, the counters and IDs at 0
            // and Sender as an empty string. The default block then turns both validity flags to
            // true, so a fresh instance has SCL 0 with SCLValid true and SenderID 0 with
            // SenderIDValid true.
            m_datLastRetryDate = MelvoRa.Cymerel.SellenorDateTime.InvalidDateTime;
            m_lngRetryCount = 0;
            m_lngSCL = 0;
            m_blnSCLValid = false;
            m_wstrSender = "";
            m_lngSenderID = 0;
            m_blnSenderIDValid = false;
            // Default values
            m_blnSCLValid = true;
            m_blnSenderIDValid = true;
        }

        /// <summary>
        /// Copies all seven values; the recipients are not copied because they are located through
        /// their own MergeInfo reference.
        /// </summary>
        public MergeInfo(MergeInfo other) : base(other)
        {
            m_datLastRetryDate = other.m_datLastRetryDate;
            m_lngRetryCount = other.m_lngRetryCount;
            m_lngSCL = other.m_lngSCL;
            m_blnSCLValid = other.m_blnSCLValid;
            m_wstrSender = other.m_wstrSender;
            m_lngSenderID = other.m_lngSenderID;
            m_blnSenderIDValid = other.m_blnSenderIDValid;
        }
        #endregion
        #region initializer

        #endregion
        #region properties

        public MelvoRa.Cymerel.SellenorDateTime LastRetryDate
        {
            get { return m_datLastRetryDate; }
            set
            {
                // The old value is handed to SetChanged before it is overwritten, in this and
                // every other setter here.
                this.SetChanged(MemberSchema.LastRetryDate, m_datLastRetryDate, value);
                m_datLastRetryDate = value;
            }
        }

        public System.Int64 RetryCount
        {
            get { return m_lngRetryCount; }
            set
            {
                // RetryCount and LastRetryDate are independent fields, and nothing in this class
                // advances one when the other changes.
                this.SetChanged(MemberSchema.RetryCount, m_lngRetryCount, value);
                m_lngRetryCount = value;
            }
        }

        public System.Int64 SCL
        {
            get { return m_lngSCL; }
            set
            {
                this.SetChanged(MemberSchema.SCL, m_lngSCL, value);
                m_lngSCL = value;
            }
        }

        public System.Boolean SCLValid
        {
            get { return m_blnSCLValid; }
            set
            {
                this.SetChanged(MemberSchema.SCLValid, m_blnSCLValid, value);
                m_blnSCLValid = value;
            }
        }

        public System.String Sender
        {
            get { return m_wstrSender; }
            set
            {
                // No check is made on the value, so null can be stored even though new instances
                // start with an empty string.
                this.SetChanged(MemberSchema.Sender, m_wstrSender, value);
                m_wstrSender = value;
            }
        }

        public System.Int64 SenderID
        {
            get { return m_lngSenderID; }
            set
            {
                this.SetChanged(MemberSchema.SenderID, m_lngSenderID, value);
                m_lngSenderID = value;
            }
        }

        public System.Boolean SenderIDValid
        {
            get { return m_blnSenderIDValid; }
            set
            {
                this.SetChanged(MemberSchema.SenderIDValid, m_blnSenderIDValid, value);
                m_blnSenderIDValid = value;
            }
        }
        #endregion

        #region relations

        /// <summary>
        /// Replaces the collection of MergeInfoRecipient containment partners.
        /// </summary>
        public SellenorDBCollection<MergeInfoRecipient> Recipients
        {
            // Queries every MergeInfoRecipient in the same DBContext whose MergeInfo element holds
            // this ObjectID. Nothing is cached in this class; each read calls Contexts again.
            get { return Contexts.GetInstances<MergeInfoRecipient>(this.DBContext, MergeInfoRecipient.MemberSchema.MergeInfo, ObjectID); }
            // All three maintenance calls share the same recipient schema, reference element and
            // owner ID and differ only in MaintenanceMode: Set here, Add and Remove in the methods
            // below.
            set { Contexts.MaintainInstances<MergeInfoRecipient>(this.DBContext, value, MergeInfoRecipient.GetRFLClassSchema(true), MergeInfoRecipient.MemberSchema.MergeInfo, ObjectID, Contexts.MaintenanceMode.Set); }
        }

        public void RecipientsAdd(SellenorDBCollection<MergeInfoRecipient> others)
        {
            Contexts.MaintainInstances<MergeInfoRecipient>(this.DBContext, others, MergeInfoRecipient.GetRFLClassSchema(true), MergeInfoRecipient.MemberSchema.MergeInfo, ObjectID, Contexts.MaintenanceMode.Add);
        }

        public void RecipientsRemove(SellenorDBCollection<MergeInfoRecipient> others)
        {
            Contexts.MaintainInstances<MergeInfoRecipient>(this.DBContext, others, MergeInfoRecipient.GetRFLClassSchema(true), MergeInfoRecipient.MemberSchema.MergeInfo, ObjectID, Contexts.MaintenanceMode.Remove);
        }

        #endregion

        /// <summary>
        /// Static entry point that builds the schema completely by passing false.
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
        /// The cast is backed by CloneRFL returning a copy made by the copy constructor.
        /// </summary>
        public MergeInfo Clone()
        {
            return ((MergeInfo)(this.CloneRFL()));
        }

        /// <summary>
        /// RFL only - Use Clone().
        /// </summary>
        public override SellenorReflection CloneRFL()
        {
            return new MergeInfo(this);
        }

        /// <summary>
        /// Factory handed to SellenorRFLSchema.Create, so the schema can make new MergeInfo
        /// instances carrying the constructor defaults above.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new MergeInfo();
        }
		
		/// <summary>
		/// Element handles filled by InitSchema. Recipients is the containment element, while the
		/// lookups of recipients above match on MergeInfoRecipient.MemberSchema.MergeInfo instead.
		/// </summary>
		public new class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			public static SellenorRFLSchemaElement LastRetryDate { get; internal set; }
			public static SellenorRFLSchemaElement RetryCount { get; internal set; } /* X */
			public static SellenorRFLSchemaElement SCL { get; internal set; } /* X */
			public static SellenorRFLSchemaElement SCLValid { get; internal set; } /* B */
			public static SellenorRFLSchemaElement Sender { get; internal set; } /* S */
			public static SellenorRFLSchemaElement SenderID { get; internal set; } /* X */
			public static SellenorRFLSchemaElement SenderIDValid { get; internal set; } /* B */
			public static SellenorRFLSchemaElement Recipients { get; internal set; } /* C */
		} // class MemberSchema
    } // class MergeInfo
} // TC
