using System;
using MelvoRa.Gemini;




namespace TC
{
	/// <summary>
	/// External Program EPPDFCrypt
	/// <para>GEMINI::DEPRECATED Version 14.0; feature PDFCrypt removed (replaced by PDFCrypt2)</para>
	///	</summary>
	[Obsolete("Version 14.0; feature PDFCrypt removed (replaced by PDFCrypt2)", false)]
	public class EPPDFCrypt : ExternalProgram
	{
		/// <summary>
		/// The type is obsolete only as a warning, so existing code still compiles. The schema
		/// carries the same text under its "deprecated" tag.
		/// </summary>
		private static SellenorRFLSchema _schema;
		private static void InitSchema(bool ignoreInitialization)
		{
			// The class key differs from EPPdfCrypt2's key by its trailing digit. The two must
			// stay distinct because each names a separate class.
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "epcrpdf", "EPPDFCrypt", "urn:schemas:group-ag:content-classes:eppdfcrypt", "EPPDFCrypt", typeof(EPPDFCrypt).Namespace);
			if (!(ignoreInitialization || _schema.Complete))
			{
				_schema.Parent = ExternalProgram.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "epcrpdf";
				_schema.Tags["deprecated"] = "Version 14.0; feature PDFCrypt removed (replaced by PDFCrypt2)";
				// The back-reference lives in JobPDFCrypt.MyEPPDFCrypt and not in a member named
				// Engine. Unlike the other relations here, this one has no "gemini::generated"
				// tag.
				MemberSchema.PDFCryptJobs = _schema.AddPureRelationElement("PDFCryptJobs", JobPDFCrypt.GetRFLClassSchema(true), "MyEPPDFCrypt", String.Empty);
				MemberSchema.PDFCryptJobs.Tags["gemini::reftype"] = "multi";
				MemberSchema.PDFCryptJobs.Tags["gemini::reversereftype"] = "single";
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// Class member reflection
		/// </summary>
		public class MemberSchema : ExternalProgram.MemberSchema
		{
			/// <summary>
			/// Relational member schema element
			/// </summary>
			public static SellenorRFLSchemaElement PDFCryptJobs { get; internal set; }
		}

		/// <summary>
		/// This lists the jobs whose MyEPPDFCrypt matches ObjectID. The setter replaces the links
		/// in Assign mode.
		/// </summary>
		public SellenorDBCollection<JobPDFCrypt> PDFCryptJobs
		{
			get
			{
				return Contexts.GetInstances<JobPDFCrypt>(DBContext, TC.JobPDFCrypt.MemberSchema.MyEPPDFCrypt, ObjectID);
			}
			set
			{
				Contexts.MaintainInstances<TC.JobPDFCrypt>(DBContext, value, TC.JobPDFCrypt.GetRFLClassSchema(true), TC.JobPDFCrypt.MemberSchema.MyEPPDFCrypt, ObjectID, Contexts.MaintenanceMode.Set);
			}
		}
		/// <summary>
		/// These change only the links held by the given jobs.
		/// </summary>
		public void PDFCryptJobsAdd(SellenorDBCollection<JobPDFCrypt> others)
		{
			Contexts.MaintainInstances<TC.JobPDFCrypt>(DBContext, others, TC.JobPDFCrypt.GetRFLClassSchema(true), TC.JobPDFCrypt.MemberSchema.MyEPPDFCrypt, ObjectID, Contexts.MaintenanceMode.Add);
		}
		public void PDFCryptJobsRemove(SellenorDBCollection<JobPDFCrypt> others)
		{
			Contexts.MaintainInstances<TC.JobPDFCrypt>(DBContext, others, TC.JobPDFCrypt.GetRFLClassSchema(true), TC.JobPDFCrypt.MemberSchema.MyEPPDFCrypt, ObjectID, Contexts.MaintenanceMode.Remove);
		}



	#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public EPPDFCrypt() : base()
		{
		}

			
		/// <summary>
		/// Copy constructor
		/// </summary>
		public EPPDFCrypt(EPPDFCrypt other) : base(other)
		{
		}

		#endregion







		#region Meta

		/// <summary>
		/// Class Schema. This is the root of this class' reflection. If IgnoreInitialization is set, this is not guaranteed to be initialized.
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// Gets the RFLENTITYSCHEMA. If IgnoreInitialization is not set, the function guarantees that the reflection is fully initialized.
		/// </summary>
		/// <param name="ignoreInitialization"></param>
		/// <returns></returns>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Class member reflection accessor.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			// This is unset until GetRFLClassSchema has run.
			get { return _schema; }
		}
		#endregion

		/// <summary>
		/// <see cref="No code analysis"/>
		/// </summary>
		public new EPPDFCrypt Clone()
		{
			return (EPPDFCrypt) CloneRFL();
		}

		/// <summary>
		/// <see cref="No code analysis"/>
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new EPPDFCrypt(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new EPPDFCrypt();
		}

		#region Methods




		#region MemberMap

		#endregion MemberMap

		#endregion Methods

	} // class EPPDFCrypt

} // namespace TC
