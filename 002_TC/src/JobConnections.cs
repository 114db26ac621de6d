using System;
using System.Diagnostics;
using MelvoRa.Gemini;
namespace TC
{
	/// <summary>
	/// D] JobConnections
	/// gmRFL class.
	/// </summary>
	[Obsolete("Version 24.3, not longer supported", false)]
	public class JobConnections : JobBase
	{
		/// <summary>
		/// Extension base class for schema class JobConnections (generated).
		/// Provides constant class and member id values and
		/// splits off schema initialization from object initialization.
		/// </summary>
		public class MemberSchema : JobBase.MemberSchema
		{
			/// <summary>
			/// Gets id for member AddUrlToBody.
			/// </summary>
			public static SellenorRFLSchemaElement AddUrlToBody{ get; internal set;}
			/// <summary>
			/// Gets id for member CancelUploadOnError.
			/// </summary>
			public static SellenorRFLSchemaElement CancelUploadOnError{ get; internal set;}
			/// <summary>
			/// Gets id for member JobSuccessCriterion.
			/// </summary>
			public static SellenorRFLSchemaElement JobSuccessCriterion{ get; internal set;}
			/// <summary>
			/// Gets id for member PublishFiles.
			/// </summary>
			public static SellenorRFLSchemaElement PublishFiles{ get; internal set;}
			/// <summary>
			/// Gets id for member RemoveAttachments.
			/// </summary>
			public static SellenorRFLSchemaElement RemoveAttachments{ get; internal set;}
			/// <summary>
			/// Gets id for member RetrieveDDL.
			/// </summary>
			public static SellenorRFLSchemaElement RetrieveDDL{ get; internal set;}
			/// <summary>
			/// Gets id for member ASCONFailure.
			/// </summary>
			public static SellenorRFLSchemaElement ASCONFailure{ get; internal set;}
			/// <summary>
			/// Gets id for member ASCONSuccess.
			/// </summary>
			public static SellenorRFLSchemaElement ASCONSuccess{ get; internal set;}
			/// <summary>
			/// Gets id for member AttachmentFilter.
			/// </summary>
			public static SellenorRFLSchemaElement AttachmentFilter{ get; internal set;}
			/// <summary>
			/// Gets id for member EP.
			/// </summary>
			public static SellenorRFLSchemaElement EP{ get; internal set;}
		}
		
		
		/// <summary>
		/// Container for the class schema.
		/// </summary>
		private static SellenorRFLSchema _schema = null;
		
		
		/// <summary>
		/// Method to initialize schema once - done or skipped as decided by parameter.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			// The schema object is created once and shared, whether or not it has been filled.
			if (_schema == null) {
				// The factory delegate creates empty JobConnections instances; "jobibmcon" is the
				// class key.
				_schema  = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), 
				     "jobibmcon","JobConnections", "urn:schemas:group-ag:content-classes:jobconnections", "JobConnections", typeof(TC.JobConnections).Namespace);
			}
			// Schema initialization 
			if (ignoreInitialization || _schema.Complete) {
				// The early return for ignoreInitialization lets ActionSequence, EPConnections and
				// other schemas refer to this one while it is unfilled.
				return;
			} else {
				// JobBase is made complete before it is linked as the parent.
				SellenorRFLSchema tPSchema = JobBase.GetRFLClassSchema(false);
				
				// If we are the first init our schema. Derive from TPSchema.
				_schema.Parent = tPSchema;
				
				// Set keyword tags
				(_schema.Tags)["classkey"] = "jobibmcon";
				(_schema.Tags)["language"] = "lss";
				(_schema.Tags)["deprecated"] = "Version 24.3, not longer supported";
				
				
				// Fill schema do this depth first to test 
				// for late resolvable references.
				JobConnections.MemberSchema.AddUrlToBody = _schema.AddSchemaElement(typeof(long), "AddUrlToBody", 00000000);
				(JobConnections.MemberSchema.AddUrlToBody.Tags)["gemini::enumtypename"] = "AppendType";
				// Each element is added right after the one before it, and any tags for an element
				// follow it directly, so each tag lands on the right element.
				JobConnections.MemberSchema.CancelUploadOnError = _schema.AddSchemaElement(typeof(bool), "CancelUploadOnError", 00000000);
				// Stored as long, with an enum type name tag for its meaning; values are not
				// checked here.
				JobConnections.MemberSchema.JobSuccessCriterion = _schema.AddSchemaElement(typeof(long), "JobSuccessCriterion", 00000000);
				(JobConnections.MemberSchema.JobSuccessCriterion.Tags)["gemini::enumtypename"] = "SPPredicate";
				JobConnections.MemberSchema.PublishFiles = _schema.AddSchemaElement(typeof(bool), "PublishFiles", 00000000);
				JobConnections.MemberSchema.RemoveAttachments = _schema.AddSchemaElement(typeof(bool), "RemoveAttachments", 00000000);
				JobConnections.MemberSchema.RetrieveDDL = _schema.AddSchemaElement(typeof(bool), "RetrieveDDL", 00000000);
				// The related schema is requested with true, so it is not filled from here; this
				// avoids a nested fill when that schema refers back to this one.
				JobConnections.MemberSchema.ASCONFailure = _schema.AddRelationSchemaElement(typeof(TC.ActionSequence), "ASCONFailure_RefID", TC.ActionSequence.GetRFLClassSchema(true), "JobConnectionsFailure");
				(JobConnections.MemberSchema.ASCONFailure.Tags)["aggregate"] = "aggregate";
				(JobConnections.MemberSchema.ASCONFailure.Tags)["XOR"] = "ActionSequence_group1";
				(JobConnections.MemberSchema.ASCONFailure.Tags)["oppositereferencename"] = "JobConnectionsFailure";
				(JobConnections.MemberSchema.ASCONFailure.Tags)["LNDEmbedded"] = "true";
				(JobConnections.MemberSchema.ASCONFailure.Tags)["poco"] = "custom_impl";
				(JobConnections.MemberSchema.ASCONFailure.Tags)["gemini::containment"] = "true";
				(JobConnections.MemberSchema.ASCONFailure.Tags)["gemini::reftype"] = "single";
				(JobConnections.MemberSchema.ASCONFailure.Tags)["gemini::reversereftype"] = "single";
				// Both ActionSequence links carry the same XOR group tag, ActionSequence_group1,
				// which marks them as one group.
				JobConnections.MemberSchema.ASCONSuccess = _schema.AddRelationSchemaElement(typeof(TC.ActionSequence), "ASCONSuccess_RefID", TC.ActionSequence.GetRFLClassSchema(true), "JobConnectionsSuccess");
				(JobConnections.MemberSchema.ASCONSuccess.Tags)["aggregate"] = "aggregate";
				(JobConnections.MemberSchema.ASCONSuccess.Tags)["XOR"] = "ActionSequence_group1";
				(JobConnections.MemberSchema.ASCONSuccess.Tags)["oppositereferencename"] = "JobConnectionsSuccess";
				(JobConnections.MemberSchema.ASCONSuccess.Tags)["LNDEmbedded"] = "true";
				(JobConnections.MemberSchema.ASCONSuccess.Tags)["poco"] = "custom_impl";
				(JobConnections.MemberSchema.ASCONSuccess.Tags)["gemini::containment"] = "true";
				(JobConnections.MemberSchema.ASCONSuccess.Tags)["gemini::reftype"] = "single";
				(JobConnections.MemberSchema.ASCONSuccess.Tags)["gemini::reversereftype"] = "single";
				// AttachmentFilter is tagged as contained and single on both ends.
				JobConnections.MemberSchema.AttachmentFilter = _schema.AddRelationSchemaElement(typeof(TC.FPSlamaAttaCon), "AttachmentFilter_RefID", TC.FPSlamaAttaCon.GetRFLClassSchema(true), "IBMCONJob");
				(JobConnections.MemberSchema.AttachmentFilter.Tags)["oppositereferencename"] = "IBMCONJob";
				(JobConnections.MemberSchema.AttachmentFilter.Tags)["LNDEmbedded"] = "true";
				(JobConnections.MemberSchema.AttachmentFilter.Tags)["gemini::containment"] = "true";
				(JobConnections.MemberSchema.AttachmentFilter.Tags)["gemini::reftype"] = "single";
				(JobConnections.MemberSchema.AttachmentFilter.Tags)["gemini::reversereftype"] = "single";
				// EP is single on this side and multi on the reverse side, so many jobs can refer
				// to one EP object.
				JobConnections.MemberSchema.EP = _schema.AddRelationSchemaElement(typeof(TC.EPConnections), "EP_RefID", TC.EPConnections.GetRFLClassSchema(true), "Jobs");
				(JobConnections.MemberSchema.EP.Tags)["gemini::reftype"] = "single";
				(JobConnections.MemberSchema.EP.Tags)["gemini::reversereftype"] = "multi";
				
				// We are done completely and that is flagged here.
				_schema.Complete = true;
			}
		} // InitSchema        

		/// <summary>
		/// D] AddUrlToBody
		/// gmRFL member.
		/// This is an in-place member.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private long m_enuAddUrlToBody;
		/// <summary>
		/// D] AddUrlToBody
		/// gmRFL member.
		/// This is an in-place member.
		/// </summary>
		public long AddUrlToBody
		{ get {
			// Returns the raw long; it is not mapped to an enum type.
			return m_enuAddUrlToBody;
		}
		set {
			// SetChanged gets the old value before it is overwritten.
			SetChanged(MemberSchema.AddUrlToBody, m_enuAddUrlToBody, value);
			m_enuAddUrlToBody = value;
		}
		}
		
		/// <summary>
		/// D] CancelUploadOnError
		/// gmRFL member.
		/// This is an in-place member.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private bool m_blnCancelUploadOnError;
		/// <summary>
		/// D] CancelUploadOnError
		/// gmRFL member.
		/// This is an in-place member.
		/// </summary>
		public bool CancelUploadOnError
		{ get {
			return m_blnCancelUploadOnError;
		}
		set {
			// The old value is passed before the field changes.
			SetChanged(MemberSchema.CancelUploadOnError, m_blnCancelUploadOnError, value);
			m_blnCancelUploadOnError = value;
		}
		}
		
		/// <summary>
		/// D] JobSuccessCriterion
		/// gmRFL member.
		/// This is an in-place member.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private long m_enuJobSuccessCriterion;
		/// <summary>
		/// D] JobSuccessCriterion
		/// gmRFL member.
		/// This is an in-place member.
		/// </summary>
		public long JobSuccessCriterion
		{ get {
			// Returns the raw long; the meaning comes only from the enum type name tag in the
			// schema.
			return m_enuJobSuccessCriterion;
		}
		set {
			// SetChanged gets the old value before it is overwritten.
			SetChanged(MemberSchema.JobSuccessCriterion, m_enuJobSuccessCriterion, value);
			m_enuJobSuccessCriterion = value;
		}
		}
		
		/// <summary>
		/// D] PublishFiles
		/// gmRFL member.
		/// This is an in-place member.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private bool m_blnPublishFiles;
		/// <summary>
		/// D] PublishFiles
		/// gmRFL member.
		/// This is an in-place member.
		/// </summary>
		public bool PublishFiles
		{ get {
			return m_blnPublishFiles;
		}
		set {
			// The old value is passed before the field changes.
			SetChanged(MemberSchema.PublishFiles, m_blnPublishFiles, value);
			m_blnPublishFiles = value;
		}
		}
		
		/// <summary>
		/// D] RemoveAttachments
		/// gmRFL member.
		/// This is an in-place member.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private bool m_blnRemoveAttachments;
		/// <summary>
		/// D] RemoveAttachments
		/// gmRFL member.
		/// This is an in-place member.
		/// </summary>
		public bool RemoveAttachments
		{ get {
			return m_blnRemoveAttachments;
		}
		set {
			// The old value is passed before the field changes.
			SetChanged(MemberSchema.RemoveAttachments, m_blnRemoveAttachments, value);
			m_blnRemoveAttachments = value;
		}
		}
		
		/// <summary>
		/// D] RetrieveDDL
		/// gmRFL member.
		/// This is an in-place member.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private bool m_blnRetrieveDDL;
		/// <summary>
		/// D] RetrieveDDL
		/// gmRFL member.
		/// This is an in-place member.
		/// </summary>
		public bool RetrieveDDL
		{ get {
			return m_blnRetrieveDDL;
		}
		set {
			// The old value is passed before the field changes.
			SetChanged(MemberSchema.RetrieveDDL, m_blnRetrieveDDL, value);
			m_blnRetrieveDDL = value;
		}
		}
		
		/// <summary>
		/// D] ASCONFailure
		/// gmRFL member.
		/// This is a relation member.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private long m_refASCONFailure;

		/// <summary>
		/// D] ASCONFailure
		/// gmRFL member.
		/// This is a relation member.
		/// </summary>
		public TC.ActionSequence ASCONFailure
		{
			get {
				// Only the id is stored; each read looks the object up in the current DBContext.
				return Contexts.GetInstance<TC.ActionSequence>(DBContext,m_refASCONFailure);
			}
			set {
				// The object is turned into its id before tracking and storing.
				long tobjID = Contexts.GetObjectID(value);
				// SetChanged gets the old id before it is overwritten.
				SetChanged(MemberSchema.ASCONFailure, m_refASCONFailure, tobjID);
				m_refASCONFailure = tobjID;
			}

		}
		
		/// <summary>
		/// <see cref="TC.JobConnections.ASCONFailure"/>.
		/// </summary>
		public long ASCONFailure_RefID
		{
			// Raw access to the stored id, with no lookup.
			get { return m_refASCONFailure; }
			set {
				// Shares its tracking element with ASCONFailure, so a change through either
				// property is recorded as one member.
				SetChanged(MemberSchema.ASCONFailure, m_refASCONFailure, value);
				m_refASCONFailure = value;
			}

		}
		/// <summary>
		/// D] ASCONSuccess
		/// gmRFL member.
		/// This is a relation member.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private long m_refASCONSuccess;

		/// <summary>
		/// D] ASCONSuccess
		/// gmRFL member.
		/// This is a relation member.
		/// </summary>
		public TC.ActionSequence ASCONSuccess
		{
			get {
				// The object is looked up in the current DBContext on each read.
				return Contexts.GetInstance<TC.ActionSequence>(DBContext,m_refASCONSuccess);
			}
			set {
				// The object is turned into its id before tracking and storing.
				long tobjID = Contexts.GetObjectID(value);
				// SetChanged gets the old id before it is overwritten.
				SetChanged(MemberSchema.ASCONSuccess, m_refASCONSuccess, tobjID);
				m_refASCONSuccess = tobjID;
			}

		}
		
		/// <summary>
		/// <see cref="TC.JobConnections.ASCONSuccess"/>.
		/// </summary>
		public long ASCONSuccess_RefID
		{
			// Raw access to the stored id, with no lookup.
			get { return m_refASCONSuccess; }
			set {
				// Uses the same tracking element as ASCONSuccess.
				SetChanged(MemberSchema.ASCONSuccess, m_refASCONSuccess, value);
				m_refASCONSuccess = value;
			}

		}
		/// <summary>
		/// D] AttachmentFilter
		/// gmRFL member.
		/// This is a relation member.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private long m_refAttachmentFilter;

		/// <summary>
		/// D] AttachmentFilter
		/// gmRFL member.
		/// This is a relation member.
		/// </summary>
		public TC.FPSlamaAttaCon AttachmentFilter
		{
			get {
				// The object is looked up in the current DBContext on each read.
				return Contexts.GetInstance<TC.FPSlamaAttaCon>(DBContext,m_refAttachmentFilter);
			}
			set {
				// The object is turned into its id before tracking and storing.
				long tobjID = Contexts.GetObjectID(value);
				// SetChanged gets the old id before it is overwritten.
				SetChanged(MemberSchema.AttachmentFilter, m_refAttachmentFilter, tobjID);
				m_refAttachmentFilter = tobjID;
			}

		}
		
		/// <summary>
		/// <see cref="TC.JobConnections.AttachmentFilter"/>.
		/// </summary>
		public long AttachmentFilter_RefID
		{
			// Raw access to the stored id, with no lookup.
			get { return m_refAttachmentFilter; }
			set {
				// Uses the same tracking element as AttachmentFilter.
				SetChanged(MemberSchema.AttachmentFilter, m_refAttachmentFilter, value);
				m_refAttachmentFilter = value;
			}

		}
		/// <summary>
		/// D] EP
		/// gmRFL member.
		/// This is a relation member.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private long m_refEP;

		/// <summary>
		/// D] EP
		/// gmRFL member.
		/// This is a relation member.
		/// </summary>
		public TC.EPConnections EP
		{
			get {
				// The object is looked up in the current DBContext on each read.
				return Contexts.GetInstance<TC.EPConnections>(DBContext,m_refEP);
			}
			set {
				// The object is turned into its id before tracking and storing.
				long tobjID = Contexts.GetObjectID(value);
				// SetChanged gets the old id before it is overwritten.
				SetChanged(MemberSchema.EP, m_refEP, tobjID);
				m_refEP = tobjID;
			}

		}
		
		/// <summary>
		/// <see cref="TC.JobConnections.EP"/>.
		/// </summary>
		public long EP_RefID
		{
			// Raw access to the stored id, with no lookup.
			get { return m_refEP; }
			set {
				// Uses the same tracking element as EP.
				SetChanged(MemberSchema.EP, m_refEP, value);
				m_refEP = value;
			}

		}
		
		
		
		/// <summary>
		/// Default constructor
		/// </summary>
		public JobConnections()
		{			
			
			// Setting default values
			m_enuAddUrlToBody = 0;
			m_blnCancelUploadOnError = false;
			m_enuJobSuccessCriterion = 0;
			m_blnPublishFiles = false;
			m_blnRemoveAttachments = false;
			m_blnRetrieveDDL = false;
			m_refASCONFailure = 0;
			m_refASCONSuccess = 0;
			m_refAttachmentFilter = 0;
			m_refEP = 0;
			m_blnCancelUploadOnError = false;
		}
		
		/// <summary>
		/// Copy constructor.
		/// </summary>
		public JobConnections(JobConnections other) : base(other)
		{            
			// The base copy has already run; these lines copy the in-place members.
			m_enuAddUrlToBody = other.m_enuAddUrlToBody;
			m_blnCancelUploadOnError = other.m_blnCancelUploadOnError;
			m_enuJobSuccessCriterion = other.m_enuJobSuccessCriterion;
			m_blnPublishFiles = other.m_blnPublishFiles;
			m_blnRemoveAttachments = other.m_blnRemoveAttachments;
			m_blnRetrieveDDL = other.m_blnRetrieveDDL;
		}
		
		/// <summary>
		/// Returns class schema (from base...).
		/// </summary>
		public new static SellenorRFLSchema ClassSchema {
			get {
				// false forces a complete schema.
				return GetRFLClassSchema(false);
			}
		}
		/// <summary>
		/// <see cref="SellenorReflection.GetRFLClassSchema"/>.
		/// </summary>
		public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			// The one-time fill happens on first access.
			InitSchema(ignoreInitialization);
			return _schema;            
		}
		/// <summary>
		/// <see cref="SellenorReflection.Schema"/>.
		/// </summary>
		public override SellenorRFLSchema Schema {
			get {
				// Returns the field without starting initialization.
				return _schema;
			}
		}
		/// <summary>
		/// Clone object.
		/// </summary>
		public JobConnections Clone ()
		{
			// The cast always succeeds because CloneRFL always builds a JobConnections.
			return (JobConnections)CloneRFL();
		}
		
		/// <summary>
		/// <see cref="SellenorReflection.CloneRFL"/>.
		/// </summary>
		public override SellenorReflection CloneRFL ()
		{
			// Clones through the copy constructor.
			return new JobConnections (this);
		}
	
	
		/// <summary>
		/// Data factory implementation.
		/// Create clear instance of referenced object.
		/// </summary>
		private static SellenorReflection CreateRFL ()
		{
			// Factory for the schema; it returns an instance with default values.
			return new JobConnections();
		}
		
	}
	
}
