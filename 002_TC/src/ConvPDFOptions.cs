/*
 * Holds PDF conversion options as a database entity: one boolean, CreatePdfA, plus a single
 * JobConvertToPDF relation and a KeyValueMap parameter collection. The two relations are not
 * fields; they are looked up through DBContext and ObjectID. A lazily built static schema
 * describes all three members and publishes them through MemberSchema, and the setters and
 * relation accessors depend on it being built first. Cloning goes through the copy constructor.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Cymerel;

namespace TC
{
	public class ConvPDFOptions :	SellenorDBEntityTC
	{
		#region Data represented by this entity

		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnCreatePdfA;

		#endregion

		#region Metadata & Schema

		#region Class Schema

		/// <summary>
		/// Shared by every instance; null until InitSchema first runs.
		/// </summary>
		private static SellenorRFLSchema _schema = null;

		#endregion

		/// <summary>
		/// Works in two stages: the schema object is created whenever it is missing, and the
		/// parent, tags and member elements are added only when ignoreInitialization is false and
		/// Complete is unset. Complete is set after all members, so later calls with false do
		/// nothing.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(
					new SellenorRFLSchema.GeminiFactory(CreateRFL),
					"convpdfopt",
					"ConvPDFOptions",
					"urn:schemas:group-ag:content-classes:convpdfoptions",
					"ConvPDFOptions",
					typeof(ConvPDFOptions).Namespace);


			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = TC.SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "convpdfopt";
				_schema.Tags["language"] = "lss";

				#region Schema für Member

				MemberSchema.CreatePdfA = _schema.AddSchemaElement(typeof(bool),
				                                                   "CreatePdfA",
				                                                   0x0L);

				// The related schema is requested with true, which by this class's own pattern
				// returns the schema object without running its member setup.
				MemberSchema.JobConv = _schema.AddPureRelationElement(
					"JobConv", JobConvertToPDF.GetRFLClassSchema(true),
					"Options",
					String.Empty
					);
				MemberSchema.JobConv.Tags["gemini::generated"] = "true";
				MemberSchema.JobConv.Tags["gemini::reftype"] = "single";
				MemberSchema.JobConv.Tags["gemini::reversereftype"] = "single";

				MemberSchema.Parameters = _schema.AddPureRelationElement(
					"Parameters", KeyValueMap.GetRFLClassSchema(true),
					"Options",
					String.Empty
					);
				MemberSchema.Parameters.Tags["oppositereferencename"] = "Options";
				MemberSchema.Parameters.Tags["LNDEmbedded"] = "true";
				MemberSchema.Parameters.Tags["gemini::containment"] = "true";
				MemberSchema.Parameters.Tags["gemini::reftype"] = "multi";
				MemberSchema.Parameters.Tags["gemini::reversereftype"] = "single";

				#endregion Schema für Member

				// Set Complete = true als letztes:
				_schema.Complete = true;

			} // if
		}

		/// <summary>
		/// These elements stay null until InitSchema has run with ignoreInitialization false.
		/// </summary>
		public new class MemberSchema : TC.SellenorDBEntityTC.MemberSchema
		{
			public new static SellenorRFLSchemaElement CreatePdfA { get; internal set; } = null;
			public new static SellenorRFLSchemaElement JobConv { get; internal set; } = null;
			public new static SellenorRFLSchemaElement Parameters { get; internal set; } = null;
		}
		
		#endregion

		#region Property based getters and setters

		public bool CreatePdfA
		{
			set
			{
				// SetChanged runs before the write so it gets the old value beside the new one.
				SetChanged(MemberSchema.CreatePdfA, m_blnCreatePdfA, value);
				m_blnCreatePdfA = value;
			}
			get
			{
				return m_blnCreatePdfA;
			}
		}

		#endregion Property based getters and setters

		#region Navigation memeber support

		/// <summary>
		/// The link is stored on the JobConvertToPDF side: the getter finds the job whose Options
		/// member holds this ObjectID.
		/// </summary>
		public JobConvertToPDF JobConv
		{
			get
			{
				return Contexts.GetInstanceFrom<JobConvertToPDF>(DBContext, JobConvertToPDF.MemberSchema.Options, ObjectID);
			}
			set
			{
				// Clears Options on the job linked now, then points the new one here; assigning
				// null only detaches the current job.
				JobConvertToPDF instance = JobConv;
				if (instance != value)
				{
					if (instance != null)
						instance.Options = null;
				}
				if (value != null)
					value.Options = this;
			}
		}
		
		public SellenorDBCollection<KeyValueMap> Parameters
		{
			set
			{
				// Set mode replaces the whole collection; ParametersAdd and ParametersRemove use
				// Add and Remove.
				Contexts.MaintainInstances<KeyValueMap>(this.DBContext, value, KeyValueMap.GetRFLClassSchema(true), KeyValueMap.MemberSchema.Options, this.ObjectID, Contexts.MaintenanceMode.Set);
			}
			get
			{
				return Contexts.GetInstances<KeyValueMap>(this.DBContext, KeyValueMap.MemberSchema.Options, this.ObjectID);
			}
		}
		
		public void ParametersAdd(SellenorDBCollection<KeyValueMap> others)
		{
			Contexts.MaintainInstances<KeyValueMap>(this.DBContext, others, KeyValueMap.GetRFLClassSchema(true), KeyValueMap.MemberSchema.Options, this.ObjectID, Contexts.MaintenanceMode.Add);
		}

		public void ParametersRemove(SellenorDBCollection<KeyValueMap> others)
		{
			Contexts.MaintainInstances<KeyValueMap>(this.DBContext, others, KeyValueMap.GetRFLClassSchema(true), KeyValueMap.MemberSchema.Options, this.ObjectID, Contexts.MaintenanceMode.Remove);
		}
		
		#endregion Navigation memeber support

		#region Construction & Initialization
		
		public ConvPDFOptions()
		{
			this.m_blnCreatePdfA = false;
		}

		public ConvPDFOptions(ConvPDFOptions other)
			: base(other)
		{
			this.m_blnCreatePdfA = other.m_blnCreatePdfA;
		}
		
		#endregion Construction & Initialization

		#region Overrides/implementations of the base class

		/// <summary>
		/// Returns the top level schema of this type. For detailed information consult
		/// the documentation of SellenorReflection.
		/// </summary>
		/// <see cref="SellenorReflection"/>
		public new static SellenorRFLSchema ClassSchema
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
		/// Returns the field as it stands, without calling InitSchema.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
				return _schema;
			}
		}

		public new ConvPDFOptions Clone()
		{
			return this.CloneRFL() as ConvPDFOptions;
		}

		public override SellenorReflection CloneRFL()
		{
			return new ConvPDFOptions(this);
		}


		private static SellenorReflection CreateRFL()
		{
			return new ConvPDFOptions();
		}
		#endregion Overrides/implementations of the base class

	} // class ConvPDFOptions
} // namespace TC
