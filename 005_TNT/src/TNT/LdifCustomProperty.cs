/*
 * Holds two strings and a flag, plus up to three links to LdifExportConfig entities stored as
 * numeric IDs. A single static schema is created lazily and then filled with the field and
 * relation elements. Each property setter passes the old and new value to SetChanged, using the
 * matching MemberSchema element, before storing the new value. Relation getters store no object:
 * they resolve it from the ID on every read, through Contexts and the entity's DBContext. The
 * MemberSchema elements stay null until GetRFLClassSchema(false) or ClassSchema has run, so
 * setters should only be used after that.
 */
using System.Diagnostics;
using MelvoRa;
using MelvoRa.Gemini;
using TNT;

namespace TNT
{
    public class LdifCustomProperty : SellenorDBEntityTenant
#region ConstructorsAndSchema
    {

        /// <summary>
        /// Starts every field at an empty or zero value, so a new instance has no linked config IDs
        /// set.
        /// </summary>
        public LdifCustomProperty() : base()
        {
        	 m_wstrDirectoryName = "";
        	 m_blnIsMultiValue = false;
        	 m_wstrLdifName = "";
          m_refContactConfig = 0;
          m_refMailboxConfig = 0;
          m_refUserConfig = 0;
        }

        /// <summary>
        /// Copies only the three scalar fields, so the three relation IDs keep their default value
        /// of 0 in the copy.
        /// </summary>
        public LdifCustomProperty(LdifCustomProperty other):base(other)
        {
            m_wstrDirectoryName = other.m_wstrDirectoryName;
            m_blnIsMultiValue = other.m_blnIsMultiValue;
            m_wstrLdifName = other.m_wstrLdifName;
        }

        public static SellenorRFLSchema ClassSchema 
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// Shared by every instance and returned by the instance Schema property, so it is null
        /// until InitSchema has run once.
        /// </summary>
        static SellenorRFLSchema _schema;

        /// <summary>
        /// Works in two phases: the schema object is always created on the first call, but elements
        /// are added only when ignoreInitialization is false. Passing true returns a bare schema
        /// that can be referenced without being completed, as the relation setup below does for
        /// LdifExportConfig.
        /// </summary>
        static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory (CreateRFL), 
                                              "ldifcp","LdifCustomProperty" ,"urn:schemas:group-ag:content-classes:ldifcustomproperty", 
                                              "LdifCustomProperty",
                                              typeof(LdifCustomProperty).Namespace);
            }
            // Complete is set only after every element is added, so later calls skip this block
            // instead of adding the elements twice.
            if (ignoreInitialization == false && _schema.Complete == false)
            {
                // Completes the parent schema first by passing false, so inherited elements exist
                // before this class adds its own.
                _schema.Parent = SellenorDBEntityTenant.GetRFLClassSchema(false);
                _schema.Tags["classkey"]="ldifcp";
                // The three scalar elements all carry the same sqlfield tag, "ExtendedData".
                MemberSchema.DirectoryName = _schema.AddSchemaElement(typeof(string), "DirectoryName", 0L);
                MemberSchema.DirectoryName.Tags["sqlfield"] = "ExtendedData";
                MemberSchema.IsMultiValue = _schema.AddSchemaElement(typeof(bool), "IsMultiValue", 0L);
                MemberSchema.IsMultiValue.Tags["sqlfield"] = "ExtendedData";
                MemberSchema.LdifName = _schema.AddSchemaElement(typeof(string), "LdifName", 0L);
                MemberSchema.LdifName.Tags["sqlfield"] = "ExtendedData";
                // The last argument names the collection on the LdifExportConfig side, and the two
                // tags mark this side as a single reference and that side as a multi reference.
                // The mailbox and user relations below follow the same pattern.
                MemberSchema.ContactConfig = _schema.AddRelationSchemaElement(typeof(LdifExportConfig), "ContactConfig_RefID", LdifExportConfig.GetRFLClassSchema(true), "ContactCustomProperties" );
           MemberSchema.ContactConfig.Tags["gemini::reftype"] = "single";
           MemberSchema.ContactConfig.Tags["gemini::reversereftype"] = "multi";
                MemberSchema.MailboxConfig = _schema.AddRelationSchemaElement(typeof(LdifExportConfig), "MailboxConfig_RefID", LdifExportConfig.GetRFLClassSchema(true), "MailboxCustomProperties" );
           MemberSchema.MailboxConfig.Tags["gemini::reftype"] = "single";
           MemberSchema.MailboxConfig.Tags["gemini::reversereftype"] = "multi";
                MemberSchema.UserConfig = _schema.AddRelationSchemaElement(typeof(LdifExportConfig), "UserConfig_RefID", LdifExportConfig.GetRFLClassSchema(true), "UserCustomProperties" );
           MemberSchema.UserConfig.Tags["gemini::reftype"] = "single";
           MemberSchema.UserConfig.Tags["gemini::reversereftype"] = "multi";
                _schema.Complete = true;

            }
        }
        
        /// <summary>
        /// Returns the shared static schema, not a per-instance copy.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
			    get
			      {
			          return _schema;
			      }
        }
#endregion
        #region Members

		
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string m_wstrDirectoryName;
        public string DirectoryName
        {
            get
            {
                return m_wstrDirectoryName;
            }
            set
            {
                // SetChanged must run before the assignment because it needs the old value that
                // the next line overwrites.
                SetChanged(MemberSchema.DirectoryName, m_wstrDirectoryName, value);
                m_wstrDirectoryName = value;
            }
        }

		
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool m_blnIsMultiValue;
        public bool IsMultiValue
        {
            get
            {
                return m_blnIsMultiValue;
            }
            set
            {
                SetChanged(MemberSchema.IsMultiValue, m_blnIsMultiValue, value);
                m_blnIsMultiValue = value;
            }
        }

		
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string m_wstrLdifName;
        public string LdifName
        {
            get
            {
                return m_wstrLdifName;
            }
            set
            {
                SetChanged(MemberSchema.LdifName, m_wstrLdifName, value);
                m_wstrLdifName = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        long m_refContactConfig;
        public LdifExportConfig ContactConfig
        {
            get
            {
                // Looks the object up again on each read; only the ID is kept, so the result
                // depends on the current DBContext.
                return Contexts.GetInstance<LdifExportConfig>(DBContext, m_refContactConfig);
            }
            set
            {
                // Converts the object to its ID first, so the change is recorded and stored in ID
                // form, the same as through ContactConfig_RefID.
                long lngNewValue = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.ContactConfig, m_refContactConfig, lngNewValue);
                m_refContactConfig = lngNewValue;
            }
        }
        /// <summary>
        /// Writes the same field and reports the same schema element as ContactConfig, so both
        /// setters record changes identically.
        /// </summary>
        public long ContactConfig_RefID
        {
            get
            {
                return m_refContactConfig;
            }
            set
            {
                SetChanged(MemberSchema.ContactConfig, m_refContactConfig, value);
                m_refContactConfig = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        long m_refMailboxConfig;
        public LdifExportConfig MailboxConfig
        {
            get
            {
                // Resolved from the stored ID on each read, like ContactConfig.
                return Contexts.GetInstance<LdifExportConfig>(DBContext, m_refMailboxConfig);
            }
            set
            {
                long lngNewValue = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.MailboxConfig, m_refMailboxConfig, lngNewValue);
                m_refMailboxConfig = lngNewValue;
            }
        }
        public long MailboxConfig_RefID
        {
            get
            {
                return m_refMailboxConfig;
            }
            set
            {
                SetChanged(MemberSchema.MailboxConfig, m_refMailboxConfig, value);
                m_refMailboxConfig = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        long m_refUserConfig;
        public LdifExportConfig UserConfig
        {
            get
            {
                // Resolved from the stored ID on each read, like ContactConfig.
                return Contexts.GetInstance<LdifExportConfig>(DBContext, m_refUserConfig);
            }
            set
            {
                long lngNewValue = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.UserConfig, m_refUserConfig, lngNewValue);
                m_refUserConfig = lngNewValue;
            }
        }
        public long UserConfig_RefID
        {
            get
            {
                return m_refUserConfig;
            }
            set
            {
                SetChanged(MemberSchema.UserConfig, m_refUserConfig, value);
                m_refUserConfig = value;
            }
        }
        
        #endregion
        #region InternalHelpers
        /// <summary>
        /// A typed wrapper: CloneRFL in this class builds the copy through the copy constructor, so
        /// the copy carries the same relation-ID behaviour.
        /// </summary>
        public LdifCustomProperty  Clone()
		{
			return (LdifCustomProperty) this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
					return new LdifCustomProperty(this);
		}

		/// <summary>
		/// Passed to the schema as its factory in InitSchema, so instances created from the schema
		/// start from the default constructor.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
					return new LdifCustomProperty();
		}

        /// <summary>
        /// Runs InitSchema first, so a call with false also completes the schema before returning
        /// it.
        /// </summary>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
					 	InitSchema (ignoreInitialization);
					 	return _schema;
        }

        /// <summary>
        /// Holds static element handles that only InitSchema assigns, through the internal setters.
        /// The property setters use them to report which member changed.
        /// </summary>
        public class MemberSchema : SellenorDBEntityTenant.MemberSchema
        {
            public MemberSchema() : base()
            {
            }

            public static SellenorRFLSchemaElement DirectoryName
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement IsMultiValue
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement LdifName
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement ContactConfig
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement MailboxConfig
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement UserConfig
            {
                get;
                internal set;
            }
        }
#endregion
    }
}
