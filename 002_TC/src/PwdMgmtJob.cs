/*
 * Defines a persisted entity that ties password handling to a job. It holds a generation mode and
 * a usage kind stored as Int64 values tagged with enum type names, a password string whose element
 * carries a DBEncrypt tag, a reference to a shared PwdMgmt configuration and a one-to-one link to
 * a JobBase. The two relations are stored differently. GlobalConfig is an object ID held in this
 * entity and resolved through Contexts, while Job has no field here and is found through
 * PasswordManagement on the JobBase side. Schema setup, change reporting through SetChanged and
 * cloning follow the same pattern as PwdMgmtComplex.
 */
#pragma warning disable 1591 

namespace TC
{
	using System;
	using System.Diagnostics;
	using MelvoRa.Gemini;





	public class PwdMgmtJob : SellenorDBEntityTC
	{
		#region class members (no public access)
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Int64 m_enuGeneration;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrPassword;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Int64 m_enuPasswordUsage;

		/// <summary>
		/// Holds the object ID of the referenced PwdMgmt rather than the object itself; both
		/// GlobalConfig and GlobalConfig_RefID read and write it.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Int64 m_refGlobalConfig;

		
		#endregion
		#region schema definition / access

		//{{COPYCAT_PwdMgmtJob

        private static SellenorRFLSchema _schema;

        /// <summary>
        /// Same two-phase setup as PwdMgmtComplex: the schema is created once, and elements are
        /// registered only when ignoreInitialization is false and Complete is not yet set.
        /// </summary>
        private static void InitSchema(Boolean ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "pdwmgmj", "PwdMgmtJob", "urn:schemas:jaldetix:content-classes:pwdmgmtjob", "PwdMgmtJob" , typeof(PwdMgmtJob).Namespace);
            }

            if (!ignoreInitialization && !_schema.Complete)
            {
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "pdwmgmj";
				_schema.Tags["language"] = "lss";
				MemberSchema.Generation = _schema.AddSchemaElement(typeof(Int64), "Generation", 0);
				// The enum type name is recorded only as a tag while the stored type stays Int64,
				// which is why Generation and PasswordUsage are exposed as long.
				MemberSchema.Generation.Tags["gemini::enumtypename"] = "PwdMgmtGenType";
				MemberSchema.Password = _schema.AddSchemaElement(typeof(String), "Password", 0);
				MemberSchema.Password.Tags["DBEncrypt"] = "true";
				MemberSchema.Password.Tags["extended_metadata::name"] = "XXX_IODisplay";
				MemberSchema.PasswordUsage = _schema.AddSchemaElement(typeof(Int64), "PasswordUsage", 0);
				MemberSchema.PasswordUsage.Tags["gemini::enumtypename"] = "CompressPwdUsage";
				// Unlike Job, this element maps to the GlobalConfig_RefID value held here and
				// names JobConfigs as the opposite reference. The tags mark it single on this side
				// and multi on the PwdMgmt side, so many jobs can share one configuration.
				MemberSchema.GlobalConfig = _schema.AddRelationSchemaElement(typeof(PwdMgmt), "GlobalConfig_RefID", PwdMgmt.GetRFLClassSchema(true), "JobConfigs");
				MemberSchema.GlobalConfig.Tags["oppositereferencename"] = "JobConfigs";
				MemberSchema.GlobalConfig.Tags["gemini::reftype"] = "single";
				MemberSchema.GlobalConfig.Tags["gemini::reversereftype"] = "multi";
				// A pure relation stored in JobBase's PasswordManagement element, single in both
				// directions.
				MemberSchema.Job = _schema.AddPureRelationElement("Job", JobBase.GetRFLClassSchema(true), "PasswordManagement", string.Empty);
				MemberSchema.Job.Tags["gemini::generated"] = "true";
				MemberSchema.Job.Tags["gemini::reftype"] = "single";
				MemberSchema.Job.Tags["gemini::reversereftype"] = "single";
				_schema.Complete = true;
            }
        }
        #endregion
        #region custom methods

        //{{CUSTOM_PwdMgmtJob_ADD

        //}}CUSTOM

        #endregion
        #region member properties (public access)

        public long Generation
		{
			get
			{
				return m_enuGeneration;
			}
			set
			{
				SetChanged(MemberSchema.Generation, m_enuGeneration, value);
				m_enuGeneration = value;
			}
		}

		public String Password
		{
			get
			{
				return m_wstrPassword;
			}
			set
			{
				SetChanged(MemberSchema.Password, m_wstrPassword, value);
				m_wstrPassword = value;
			}
		}

		public long PasswordUsage
		{
			get
			{
				return m_enuPasswordUsage;
			}
			set
			{
				SetChanged(MemberSchema.PasswordUsage, m_enuPasswordUsage, value);
				m_enuPasswordUsage = value;
			}
		}

		public PwdMgmt GlobalConfig
		{
			get
			{
				// Resolves the stored ID through Contexts.GetInstance against this entity's
				// DBContext on every read.
				return Contexts.GetInstance<PwdMgmt>(DBContext, m_refGlobalConfig);
			}
			set
			{
				// Converts the object to its ID through Contexts.GetObjectID and reports against
				// the same GlobalConfig element that GlobalConfig_RefID uses, so change tracking
				// sees one member whichever property is set.
				long secondaryID1 = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.GlobalConfig, m_refGlobalConfig, secondaryID1);
				m_refGlobalConfig = secondaryID1;
			}
		}

		public long GlobalConfig_RefID
		{
			get
			{
				// Raw access to the stored ID; its setter never resolves the PwdMgmt object.
				return m_refGlobalConfig;
			}
			set
			{
				SetChanged(PwdMgmtJob.MemberSchema.GlobalConfig , m_refGlobalConfig, value);
				m_refGlobalConfig = value;
			}
		}

		public JobBase Job
		{
			get
			{
				// Finds the JobBase whose PasswordManagement element holds this object's ObjectID.
				return Contexts.GetInstanceFrom<JobBase>(DBContext, JobBase.MemberSchema.PasswordManagement, ObjectID);
			}
			set
			{
				// Clears PasswordManagement on the currently linked job if it differs from value,
				// then points value at this entity, keeping the link one-to-one from the JobBase
				// side.
				JobBase secondaryID1 = this.Job;
				if (secondaryID1 != value && secondaryID1 != null)
				{
					secondaryID1.PasswordManagement = null;
				}
				if (value != null)
				{
					value.PasswordManagement = this;
				}
			}
		}
		#endregion
		#region public construction

		public PwdMgmtJob()
		{
			this.m_enuGeneration = 0;
			// The password starts as an empty string rather than null, and the enum values and the
			// reference ID start at zero.
			this.m_wstrPassword = "";
			this.m_enuPasswordUsage = 0;
			this.m_refGlobalConfig = 0;
		}

		/// <summary>
		/// Copies generation, password and usage. The Job link lives on the JobBase side and is not
		/// copied.
		/// </summary>
		public PwdMgmtJob(PwdMgmtJob other) : base(other)
		{
			this.m_enuGeneration = other.m_enuGeneration;
			this.m_wstrPassword = other.m_wstrPassword;
			this.m_enuPasswordUsage = other.m_enuPasswordUsage;
		}

		public static SellenorRFLSchema ClassSchema
		{
			get
			{
				return GetRFLClassSchema(false);
			}
		}

        public static SellenorRFLSchema GetRFLClassSchema(Boolean ignoreInitialization)
        {
            PwdMgmtJob.InitSchema(ignoreInitialization);
            return PwdMgmtJob._schema;
        }

        public override SellenorRFLSchema Schema
        {
            get
            {
                // Returns the static field without InitSchema, so it depends on the schema having
                // been built through ClassSchema or GetRFLClassSchema.
                return PwdMgmtJob._schema;
            }
        }

		public new PwdMgmtJob Clone()
		{
			// Typed wrapper over CloneRFL, which runs the copy constructor.
			return (PwdMgmtJob)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new PwdMgmtJob(this);
		}

		static private SellenorReflection CreateRFL()
		{
			return new PwdMgmtJob();
		}
		#endregion
		//{{CUSTOM_PwdMgmtJob_CODE

		//}}CUSTOM

		#region metainformation
		//{{COPYCAT_MemberSchema_PwdMgmtJob
		/// <summary>
		/// Contains all property collection element schema (meta) informations for the members of the class
		///		<see cref="PwdMgmtJob">PwdMgmtJob</see>.
		/// </summary>
		public new class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			/// <summary>
			/// Static handles assigned in InitSchema and null until it runs with
			/// ignoreInitialization false.
			/// </summary>
			public static MelvoRa.Gemini.SellenorRFLSchemaElement Generation { get; internal set;}
			public static MelvoRa.Gemini.SellenorRFLSchemaElement Password { get; internal set;}
			public static MelvoRa.Gemini.SellenorRFLSchemaElement PasswordUsage { get; internal set;}
			public static MelvoRa.Gemini.SellenorRFLSchemaElement GlobalConfig { get; internal set;}
			public static MelvoRa.Gemini.SellenorRFLSchemaElement Job { get; internal set;}

		}		//{{COPYCAT_PwdMgmtJob_END

		#endregion
	}
} // :namespace
#pragma warning restore 1591
