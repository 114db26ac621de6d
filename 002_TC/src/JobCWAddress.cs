/*
 * Describes a job type, derived from JobBase, that holds three verification flags, two single
 * references (an ActionSequence and an SMTPConnection) and four collections of regular-expression
 * objects, and registers all of them in a lazily built reflection schema. InitSchema fills the
 * static MemberSchema element handles that the property setters pass to SetChanged, so those
 * handles are null until the schema has been populated. Flags and references live in fields, the
 * references as Int64 object ids resolved through Contexts against DBContext. The collections are
 * not stored on this object but are looked up and maintained through the back-reference each child
 * holds to this job's ObjectID.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Cymerel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Security.Cryptography;
namespace TC
{
	public class JobCWAddress : TC.JobBase
	{
	/// <summary>
	/// Flag values behind the three bool properties; each is overwritten only after SetChanged has
	/// been given the old value.
	/// </summary>
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	 private	bool		m_blnAddSMTPRegExRecips;
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	 private	bool		m_blnVrfyRecipientsADAM;
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	 private	bool		m_blnVrfyRecipientsDir;
	/// <summary>
	/// Object ids of the referenced ActionSequence and SMTPConnection rather than the objects
	/// themselves; the object-typed properties resolve them on every read, and the default
	/// constructor sets both to 0.
	/// </summary>
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	 private	Int64		m_refASAddressRestriction;
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	 private	Int64		m_refSMTPProbe;
		/// <summary>
		/// Built once by InitSchema and shared by every instance through the Schema property.
		/// </summary>
		private static SellenorRFLSchema _schema;
		/// <summary>
		/// Runs in two stages. Stage one creates the bare schema on the first call, whatever the
		/// argument. Stage two links the JobBase parent, sets tags and registers each member, and
		/// is skipped when ignoreInitialization is true or the schema is already Complete. The
		/// relation elements below request their target schemas with true, so only those bare
		/// schema objects are needed here, not their populated members.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
		_schema = 
		SellenorRFLSchema.Create (    JobCWAddress.CreateRFL  ,
			"jocwad"  ,
			"JobCWAddress"  ,
			"urn:schemas:group-ag:content-classes:jobcwaddress"  ,
			"JobCWAddress"  ,
			typeof(JobCWAddress).Namespace );
			}
			// Because Complete is only set at the end of this block, a later call with false after
			// a finished run does nothing, and a call with true never populates.
			if ((!ignoreInitialization) && (!_schema.Complete))
			{
		// The parent is requested with false, so JobBase's schema is fully populated before this
		// one links to it.
		_schema.Parent = TC.JobBase .GetRFLClassSchema(false);

		_schema.Tags["classkey"] =  "jocwad"  ;


		// Each bool gets its own scalar element, stored in MemberSchema so the matching setter can
		// report changes against it.
		MemberSchema.AddSMTPRegExRecips

          =

				_schema.AddSchemaElement(
		typeof( bool ),
		"AddSMTPRegExRecips",
		0 )
		;



		MemberSchema.VrfyRecipientsADAM

          =

				_schema.AddSchemaElement(
		typeof( bool ),
		"VrfyRecipientsADAM",
		0 )
		;



		MemberSchema.VrfyRecipientsDir

          =

				_schema.AddSchemaElement(
		typeof( bool ),
		"VrfyRecipientsDir",
		0 )
		;








		// Single reference registered under the name ASAddressRestriction_RefID, which matches the
		// Int64 property of that name, with CWAddress as the name of the reference on the
		// ActionSequence side.
		MemberSchema.ASAddressRestriction

		  =  _schema.AddRelationSchemaElement( 

	typeof( ActionSequence ),
	"ASAddressRestriction_RefID",
		
       ActionSequence.GetRFLClassSchema(true) ,
		"CWAddress"
		);













		 // The tags mark this reference as aggregate and containment, set both reftype tags to
		 // single, name CWAddress as the opposite reference and place it in the XOR group
		 // ActionSequence_group1.
		 MemberSchema.ASAddressRestriction.Tags[ "aggregate" ] =  "aggregate"  ;
					MemberSchema.ASAddressRestriction.Tags[ "XOR" ] =  "ActionSequence_group1"  ;
					MemberSchema.ASAddressRestriction.Tags[ "oppositereferencename" ] =  "CWAddress"  ;
					MemberSchema.ASAddressRestriction.Tags[ "poco" ] =  "custom_impl"  ;
					MemberSchema.ASAddressRestriction.Tags[ "gemini::containment" ] =  "true"  ;
					MemberSchema.ASAddressRestriction.Tags[ "gemini::reftype" ] =  "single"  ;
					MemberSchema.ASAddressRestriction.Tags[ "gemini::reversereftype" ] =  "single" ;



		// Pure relations have no field in this class; the element names the child's
		// back-reference, JobADRBody, that carries this job's ObjectID.
		MemberSchema.RegExBodies

		  =  _schema.AddPureRelationElement( 
	"RegExBodies" ,
       RegExBody.GetRFLClassSchema(true) ,
		"JobADRBody" ,
		 String.Empty
		);



		 // Multi on this side and single on the child side: a job can have many bodies, and each
		 // body points to one job.
		 MemberSchema.RegExBodies.Tags[ "oppositereferencename" ] =  "JobADRBody"  ;
					MemberSchema.RegExBodies.Tags[ "gemini::containment" ] =  "true"  ;
					MemberSchema.RegExBodies.Tags[ "gemini::reftype" ] =  "multi"  ;
					MemberSchema.RegExBodies.Tags[ "gemini::reversereftype" ] =  "single" ;



		MemberSchema.RegExHeaders

		  =  _schema.AddPureRelationElement( 
	"RegExHeaders" ,
       RegExHeader.GetRFLClassSchema(true) ,
		"JobADRHeader" ,
		 String.Empty
		);



		 MemberSchema.RegExHeaders.Tags[ "oppositereferencename" ] =  "JobADRHeader"  ;
					MemberSchema.RegExHeaders.Tags[ "gemini::containment" ] =  "true"  ;
					MemberSchema.RegExHeaders.Tags[ "gemini::reftype" ] =  "multi"  ;
					MemberSchema.RegExHeaders.Tags[ "gemini::reversereftype" ] =  "single" ;



		// RegExRecipients and RegExSender both hold RegEx children; only the back-reference names
		// JobADRRecipients and JobADRSender keep the two sets apart.
		MemberSchema.RegExRecipients

		  =  _schema.AddPureRelationElement( 
	"RegExRecipients" ,
       RegEx.GetRFLClassSchema(true) ,
		"JobADRRecipients" ,
		 String.Empty
		);



		 MemberSchema.RegExRecipients.Tags[ "oppositereferencename" ] =  "JobADRRecipients"  ;
					MemberSchema.RegExRecipients.Tags[ "gemini::containment" ] =  "true"  ;
					MemberSchema.RegExRecipients.Tags[ "gemini::reftype" ] =  "multi"  ;
					MemberSchema.RegExRecipients.Tags[ "gemini::reversereftype" ] =  "single" ;



		MemberSchema.RegExSender

		  =  _schema.AddPureRelationElement( 
	"RegExSender" ,
       RegEx.GetRFLClassSchema(true) ,
		"JobADRSender" ,
		 String.Empty
		);



		 MemberSchema.RegExSender.Tags[ "oppositereferencename" ] =  "JobADRSender"  ;
					MemberSchema.RegExSender.Tags[ "gemini::containment" ] =  "true"  ;
					MemberSchema.RegExSender.Tags[ "gemini::reftype" ] =  "multi"  ;
					MemberSchema.RegExSender.Tags[ "gemini::reversereftype" ] =  "single" ;








		// Unlike ASAddressRestriction, this reference gets no containment, XOR or opposite-name
		// tag, only aggregate and the single/single reftypes.
		MemberSchema.SMTPProbe

		  =  _schema.AddRelationSchemaElement( 

	typeof( SMTPConnection ),
	"SMTPProbe_RefID",
		
       SMTPConnection.GetRFLClassSchema(true) ,
		"CWAddress"
		);












		 MemberSchema.SMTPProbe.Tags[ "aggregate" ] =  "aggregate"  ;
					MemberSchema.SMTPProbe.Tags[ "gemini::reftype" ] =  "single"  ;
					MemberSchema.SMTPProbe.Tags[ "gemini::reversereftype" ] =  "single" ;


				// Set last, so an exception anywhere above leaves Complete false.
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// SetChanged receives the old and new value before the field is overwritten; swapping the
		/// two statements would hand it the new value twice.
		/// </summary>
		public bool AddSMTPRegExRecips  { get { return m_blnAddSMTPRegExRecips; } set { SetChanged(MemberSchema.AddSMTPRegExRecips, m_blnAddSMTPRegExRecips, value ); m_blnAddSMTPRegExRecips = value; } }

		public bool VrfyRecipientsADAM  { get { return m_blnVrfyRecipientsADAM; } set { SetChanged(MemberSchema.VrfyRecipientsADAM, m_blnVrfyRecipientsADAM, value ); m_blnVrfyRecipientsADAM = value; } }

		public bool VrfyRecipientsDir  { get { return m_blnVrfyRecipientsDir; } set { SetChanged(MemberSchema.VrfyRecipientsDir, m_blnVrfyRecipientsDir, value ); m_blnVrfyRecipientsDir = value; } }

		/// <summary>
		/// The getter resolves the stored id through Contexts on each call. The setter turns the
		/// object into its id with Contexts.GetObjectID and records the change on the same element
		/// that the _RefID property uses.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification="Reference resolution guarantees non-null return")]
		public ActionSequence ASAddressRestriction  { get { return Contexts.GetInstance<ActionSequence>( DBContext, m_refASAddressRestriction ); } set { Int64 refid = Contexts.GetObjectID(value); this.SetChanged(MemberSchema.ASAddressRestriction, m_refASAddressRestriction, refid); m_refASAddressRestriction = refid; } }
		  /// <summary>
		  /// Reads and writes the raw id without resolving an object; it shares the field and the
		  /// schema element with the object property, so both views stay in step.
		  /// </summary>
		  public Int64 ASAddressRestriction_RefID  { get { return m_refASAddressRestriction; } set { this.SetChanged(MemberSchema.ASAddressRestriction, m_refASAddressRestriction, value ); m_refASAddressRestriction = value; } }

		/// <summary>
		/// No backing field: the getter queries every RegExBody whose JobADRBody element equals
		/// this job's ObjectID, so the result reflects DBContext at the time of the call. The
		/// setter passes MaintenanceMode.Set, while RegExBodiesAdd and RegExBodiesRemove pass Add
		/// and Remove against the same back-reference.
		/// </summary>
		public SellenorDBCollection<RegExBody> RegExBodies

		   {  get  { return Contexts.GetInstances<RegExBody>( DBContext, RegExBody.MemberSchema.JobADRBody, this.ObjectID ); }
			set  { Contexts.MaintainInstances<RegExBody>( DBContext, value, RegExBody.GetRFLClassSchema(true), RegExBody.MemberSchema.JobADRBody, this.ObjectID, Contexts.MaintenanceMode.Set ); } }


		public void RegExBodiesAdd(SellenorDBCollection<RegExBody> others) { Contexts.MaintainInstances<RegExBody>( DBContext, others, RegExBody.GetRFLClassSchema(true), RegExBody.MemberSchema.JobADRBody, this.ObjectID, Contexts.MaintenanceMode.Add ); }
		public void RegExBodiesRemove(SellenorDBCollection<RegExBody> others) { Contexts.MaintainInstances<RegExBody>( DBContext, others, RegExBody.GetRFLClassSchema(true), RegExBody.MemberSchema.JobADRBody, this.ObjectID, Contexts.MaintenanceMode.Remove ); }


		/// <summary>
		/// Same pattern as RegExBodies, keyed by RegExHeader.MemberSchema.JobADRHeader.
		/// </summary>
		public SellenorDBCollection<RegExHeader> RegExHeaders

		   {  get  { return Contexts.GetInstances<RegExHeader>( DBContext, RegExHeader.MemberSchema.JobADRHeader, this.ObjectID ); }
			set  { Contexts.MaintainInstances<RegExHeader>( DBContext, value, RegExHeader.GetRFLClassSchema(true), RegExHeader.MemberSchema.JobADRHeader, this.ObjectID, Contexts.MaintenanceMode.Set ); } }


		public void RegExHeadersAdd(SellenorDBCollection<RegExHeader> others) { Contexts.MaintainInstances<RegExHeader>( DBContext, others, RegExHeader.GetRFLClassSchema(true), RegExHeader.MemberSchema.JobADRHeader, this.ObjectID, Contexts.MaintenanceMode.Add ); }
		public void RegExHeadersRemove(SellenorDBCollection<RegExHeader> others) { Contexts.MaintainInstances<RegExHeader>( DBContext, others, RegExHeader.GetRFLClassSchema(true), RegExHeader.MemberSchema.JobADRHeader, this.ObjectID, Contexts.MaintenanceMode.Remove ); }


		/// <summary>
		/// Keyed by JobADRRecipients; the children have the same RegEx type as RegExSender and are
		/// told apart only by this back-reference.
		/// </summary>
		public SellenorDBCollection<RegEx> RegExRecipients

		   {  get  { return Contexts.GetInstances<RegEx>( DBContext, RegEx.MemberSchema.JobADRRecipients, this.ObjectID ); }
			set  { Contexts.MaintainInstances<RegEx>( DBContext, value, RegEx.GetRFLClassSchema(true), RegEx.MemberSchema.JobADRRecipients, this.ObjectID, Contexts.MaintenanceMode.Set ); } }


		public void RegExRecipientsAdd(SellenorDBCollection<RegEx> others) { Contexts.MaintainInstances<RegEx>( DBContext, others, RegEx.GetRFLClassSchema(true), RegEx.MemberSchema.JobADRRecipients, this.ObjectID, Contexts.MaintenanceMode.Add ); }
		public void RegExRecipientsRemove(SellenorDBCollection<RegEx> others) { Contexts.MaintainInstances<RegEx>( DBContext, others, RegEx.GetRFLClassSchema(true), RegEx.MemberSchema.JobADRRecipients, this.ObjectID, Contexts.MaintenanceMode.Remove ); }


		public SellenorDBCollection<RegEx> RegExSender

		   {  get  { return Contexts.GetInstances<RegEx>( DBContext, RegEx.MemberSchema.JobADRSender, this.ObjectID ); }
			set  { Contexts.MaintainInstances<RegEx>( DBContext, value, RegEx.GetRFLClassSchema(true), RegEx.MemberSchema.JobADRSender, this.ObjectID, Contexts.MaintenanceMode.Set ); } }


		public void RegExSenderAdd(SellenorDBCollection<RegEx> others) { Contexts.MaintainInstances<RegEx>( DBContext, others, RegEx.GetRFLClassSchema(true), RegEx.MemberSchema.JobADRSender, this.ObjectID, Contexts.MaintenanceMode.Add ); }
		public void RegExSenderRemove(SellenorDBCollection<RegEx> others) { Contexts.MaintainInstances<RegEx>( DBContext, others, RegEx.GetRFLClassSchema(true), RegEx.MemberSchema.JobADRSender, this.ObjectID, Contexts.MaintenanceMode.Remove ); }


		/// <summary>
		/// Same id-based pattern as ASAddressRestriction, for the SMTPConnection reference held in
		/// m_refSMTPProbe.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification="Reference resolution guarantees non-null return")]
		public SMTPConnection SMTPProbe  { get { return Contexts.GetInstance<SMTPConnection>( DBContext, m_refSMTPProbe ); } set { Int64 refid = Contexts.GetObjectID(value); this.SetChanged(MemberSchema.SMTPProbe, m_refSMTPProbe, refid); m_refSMTPProbe = refid; } }
		  public Int64 SMTPProbe_RefID  { get { return m_refSMTPProbe; } set { this.SetChanged(MemberSchema.SMTPProbe, m_refSMTPProbe, value ); m_refSMTPProbe = value; } }

		/// <summary>
		/// A new job starts with all flags false and both reference ids 0.
		/// </summary>
		public JobCWAddress() : base()
		{
			m_blnAddSMTPRegExRecips  = false;
			m_blnVrfyRecipientsADAM  = false;
			m_blnVrfyRecipientsDir  = false;
			m_refASAddressRestriction  = 0;
			m_refSMTPProbe  = 0;
		}

		/// <summary>
		/// Copies only the three flags. The two reference ids are not copied and keep their field
		/// default of 0, and the collections, which live on the child objects, are not carried
		/// over.
		/// </summary>
		public JobCWAddress(JobCWAddress other) : base(other)
		{
			m_blnAddSMTPRegExRecips = other.m_blnAddSMTPRegExRecips;
			m_blnVrfyRecipientsADAM = other.m_blnVrfyRecipientsADAM;
			m_blnVrfyRecipientsDir = other.m_blnVrfyRecipientsDir;
		}


		/// <summary>
		/// Always goes through the second stage of InitSchema, so the schema it returns has been
		/// populated.
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } } 

		/// <summary>
		/// Pass true to get the schema object without running the population stage.
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		
		/// <summary>
		/// Returns the static field without calling InitSchema, so it is null until ClassSchema or
		/// GetRFLClassSchema has run at least once.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }
		
			#pragma warning disable 1591
		/// <summary>
		/// Static element handles filled by InitSchema and passed to SetChanged by the setters;
		/// each stays null until the schema is populated.
		/// </summary>
		public new class MemberSchema : TC.JobBase.MemberSchema
		{

		public static SellenorRFLSchemaElement AddSMTPRegExRecips  { get; internal set; }
		public static SellenorRFLSchemaElement VrfyRecipientsADAM  { get; internal set; }
		public static SellenorRFLSchemaElement VrfyRecipientsDir  { get; internal set; }
				public static new  SellenorRFLSchemaElement ASAddressRestriction  { get; internal set; }
				public static new  SellenorRFLSchemaElement RegExBodies  { get; internal set; }
				public static new  SellenorRFLSchemaElement RegExHeaders  { get; internal set; }
				public static new  SellenorRFLSchemaElement RegExRecipients  { get; internal set; }
				public static new  SellenorRFLSchemaElement RegExSender  { get; internal set; }
				public static new  SellenorRFLSchemaElement SMTPProbe  { get; internal set; }
		}
		#pragma warning restore 1591


		/// <summary>
		/// Typed wrapper: CloneRFL builds the copy through the copy constructor, and this method
		/// casts it back.
		/// </summary>
		public  JobCWAddress  Clone() { return (JobCWAddress)this.CloneRFL(); }

		public override SellenorReflection CloneRFL() { return new JobCWAddress(this); }

		/// <summary>
		/// Factory passed to SellenorRFLSchema.Create, so the framework can create empty instances of
		/// this class.
		/// </summary>
		private static SellenorReflection CreateRFL()  { return new JobCWAddress(); }
	}
}
