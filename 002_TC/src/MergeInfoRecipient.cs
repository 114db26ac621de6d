/*
 * Holds one recipient of a MergeInfo: four address strings and the ID of the owning MergeInfo. The
 * lazily built schema registers the owner reference as MergeInfo_RefID with the reverse name
 * Recipients, which is the element MergeInfo uses to collect its recipients by ObjectID. The
 * MergeInfo property loads the owner through Contexts, while MergeInfo_RefID reads and writes the
 * stored ID directly. Both report the change through the same schema element.
 */
using System;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace TC
{
    public class MergeInfoRecipient : SellenorDBEntityTC
    {
        #region tags

        /// <summary>
        /// Creates the bare schema on the first call and adds tags and elements only when
        /// ignoreInitialization is false and Complete is unset. The
        /// MergeInfo.GetRFLClassSchema(true) call below returns MergeInfo's schema without running
        /// its setup, and MergeInfo does the same for this class, so neither initializer enters the
        /// other.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "mginre", "MergeInfoRecipient", "urn:schemas:group-ag:content-classes:mergeinforecipient", "MergeInfoRecipient", typeof(MergeInfoRecipient).Namespace);
            }
            if (ignoreInitialization || _schema.Complete) { return; }

            _schema.Parent = SellenorDBEntityTC.ClassSchema;

            _schema.Tags["classkey"] = "mginre";
            _schema.Tags["ignore_language"] = "vb";

            // [Address] (string)
            MergeInfoRecipient.MemberSchema.Address = _schema.AddSchemaElement(typeof(System.String), "Address", 0);
            // [LegacyExDN] (string)
            MergeInfoRecipient.MemberSchema.LegacyExDN = _schema.AddSchemaElement(typeof(System.String), "LegacyExDN", 0);
            // [X400Address] (string)
            MergeInfoRecipient.MemberSchema.X400Address = _schema.AddSchemaElement(typeof(System.String), "X400Address", 0);
            // [X500Address] (string)
            MergeInfoRecipient.MemberSchema.X500Address = _schema.AddSchemaElement(typeof(System.String), "X500Address", 0);

            // Relation
            // [MergeInfo] (MergeInfo)
            MergeInfoRecipient.MemberSchema.MergeInfo = _schema.AddRelationSchemaElement(typeof(MergeInfo), "MergeInfo_RefID", TC.MergeInfo.GetRFLClassSchema(true), "Recipients");
            MergeInfoRecipient.MemberSchema.MergeInfo.Tags["gemini::generated"] = @"true";
            // Single here and multi on the reverse side: each recipient has one owner and the
            // owner can have many recipients, consistent with the tags on MergeInfo's Recipients
            // element.
            MergeInfoRecipient.MemberSchema.MergeInfo.Tags["gemini::reftype"] = @"single";
            MergeInfoRecipient.MemberSchema.MergeInfo.Tags["gemini::reversereftype"] = @"multi";

            _schema.Complete = true;
        }
        #endregion
        #region member variables

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.String m_wstrAddress;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.String m_wstrLegacyExDN;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.String m_wstrX400Address;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.String m_wstrX500Address;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Int64 m_refMergeInfo;

        private static SellenorRFLSchema _schema;

        #endregion
        #region constructor/destructor

        public MergeInfoRecipient() : base()
        {
            // All strings start empty rather than null, and the owner ID starts at 0 until an
            // owner is assigned.
            m_wstrAddress = "";
            m_wstrLegacyExDN = "";
            m_wstrX400Address = "";
            m_wstrX500Address = "";
            m_refMergeInfo = 0;
        }

        public MergeInfoRecipient(MergeInfoRecipient other) : base(other)
        {
            m_wstrAddress = other.m_wstrAddress;
            m_wstrLegacyExDN = other.m_wstrLegacyExDN;
            m_wstrX400Address = other.m_wstrX400Address;
            m_wstrX500Address = other.m_wstrX500Address;
        }
        #endregion
        #region initializer

        #endregion
        #region properties

        public System.String Address
        {
            get { return m_wstrAddress; }
            set
            {
                // SetChanged receives the previous string before the field is replaced; the other
                // address setters keep the same order.
                this.SetChanged(MemberSchema.Address, m_wstrAddress, value);
                m_wstrAddress = value;
            }
        }

        public System.String LegacyExDN
        {
            get { return m_wstrLegacyExDN; }
            set
            {
                this.SetChanged(MemberSchema.LegacyExDN, m_wstrLegacyExDN, value);
                m_wstrLegacyExDN = value;
            }
        }

        public System.String X400Address
        {
            get { return m_wstrX400Address; }
            set
            {
                this.SetChanged(MemberSchema.X400Address, m_wstrX400Address, value);
                m_wstrX400Address = value;
            }
        }

        public System.String X500Address
        {
            get { return m_wstrX500Address; }
            set
            {
                this.SetChanged(MemberSchema.X500Address, m_wstrX500Address, value);
                m_wstrX500Address = value;
            }
        }
        #endregion

        #region relations

        /// <summary>
        /// Parent containment relation.
        /// </summary>
        public MergeInfo MergeInfo
        {
            // Loads the owner from the stored ID through this entity's DBContext; the ID is the
            // only part of the relation kept here.
            get { return Contexts.GetInstance<MergeInfo>(this.DBContext, m_refMergeInfo); }
            set
            {
                // The instance is converted to its object ID first, so SetChanged gets the old and
                // new IDs, the same pair the MergeInfo_RefID setter records.
                var currentID = Contexts.GetObjectID(value);
                this.SetChanged(MemberSchema.MergeInfo, m_refMergeInfo, currentID);
                m_refMergeInfo = currentID;
            }
        }

        /// <summary>
        /// Parent containment relation ID. Faster access without underlying type deserialization. 
        /// </summary>
        public System.Int64 MergeInfo_RefID
        {
            get { return m_refMergeInfo; }
            set
            {
                // Writes the ID without loading the owner; MergeInfo's Recipients getter finds
                // this record by that same ID.
                this.SetChanged(MemberSchema.MergeInfo, m_refMergeInfo, value);
                m_refMergeInfo = value;
            }
        }
        #endregion

        /// <summary>
        /// Reading this builds the full schema, since it passes false.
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
        /// The cast relies on CloneRFL constructing a MergeInfoRecipient through the copy
        /// constructor.
        /// </summary>
        public MergeInfoRecipient Clone()
        {
            return ((MergeInfoRecipient)(this.CloneRFL()));
        }

        /// <summary>
        /// RFL only - Use Clone().
        /// </summary>
        public override SellenorReflection CloneRFL()
        {
            return new MergeInfoRecipient(this);
        }

        /// <summary>
        /// Factory passed to SellenorRFLSchema.Create for creating blank recipients with the
        /// constructor defaults.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new MergeInfoRecipient();
        }
		
		/// <summary>
		/// Hides the base MemberSchema. The MergeInfo element here is the one both relation setters
		/// pass to SetChanged and the one MergeInfo queries when listing its recipients.
		/// </summary>
		public new class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			public static SellenorRFLSchemaElement Address { get; internal set; } /* S */
			public static SellenorRFLSchemaElement LegacyExDN { get; internal set; } /* S */
			public static SellenorRFLSchemaElement X400Address { get; internal set; } /* S */
			public static SellenorRFLSchemaElement X500Address { get; internal set; } /* S */
			public static SellenorRFLSchemaElement MergeInfo { get; internal set; } /* R */
		} // class MemberSchema
    } // class MergeInfoRecipient
} // TC
