/*
 * Defines a job type that extends JobBase with two string lists and one contained ActionSequence,
 * which it keeps only as a numeric object ID. A static schema is built lazily and describes these
 * members to the Sellenor reflection layer. Each property setter passes the old and new value to
 * SetChanged before storing, so changes are recorded against the registered schema elements. The
 * ActionSequence is resolved through Contexts each time it is read.
 */
using System.CodeDom.Compiler;

using System.Diagnostics.CodeAnalysis;

using System.Diagnostics;
using MelvoRa.Gemini;
using MelvoRa.Cymerel;
   namespace TC
{
	public class JobRPost : JobBase
	{
		#region Interne Speicherung

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private MelvoRa.Cymerel.SellenorWStringArray m_warrRPostDomains; 

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private MelvoRa.Cymerel.SellenorWStringArray m_warrRPostSubjectMarkers; 

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refASRPostSuccess; 
		#endregion

		#region RFL


		private static SellenorRFLSchema _schema; 

		/// <summary>
		/// Works in two stages: the schema object is created once, on the first call, and its
		/// parent, tags and elements are added only when ignoreInitialization is false and the
		/// schema is not yet Complete.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization) {
			if ( _schema == null ) {
				_schema = SellenorRFLSchema.Create( CreateRFL, "jorpost", "JobRPost", "urn:schemas:group-ag:content-classes:jobrpost", "JobRPost", typeof(JobRPost).Namespace ); 
			}
			if ( !ignoreInitialization && !_schema.Complete ) {
				_schema.Parent = JobBase.GetRFLClassSchema( false ); 
				_schema.Tags["classkey"] = "jorpost"; 

				// Both string lists are registered as SellenorWStringArray with a default of 0L.
				MemberSchema.RPostDomains = _schema.AddSchemaElement( typeof(MelvoRa.Cymerel.SellenorWStringArray), "RPostDomains", 0L ); 

				MemberSchema.RPostSubjectMarkers = _schema.AddSchemaElement( typeof(MelvoRa.Cymerel.SellenorWStringArray), "RPostSubjectMarkers", 0L ); 

				// The related ActionSequence schema is requested with ignoreInitialization true,
				// whereas the parent JobBase schema above is requested fully initialized.
				MemberSchema.ASRPostSuccess = _schema.AddRelationSchemaElement( typeof(TC.ActionSequence), "ASRPostSuccess_RefID", TC.ActionSequence.GetRFLClassSchema( true ), "RPost" ); 
				MemberSchema.ASRPostSuccess.Tags["aggregate"] = "aggregate"; 
				MemberSchema.ASRPostSuccess.Tags["XOR"] = "ActionSequence_group1"; 
				MemberSchema.ASRPostSuccess.Tags["oppositereferencename"] = "RPost"; 
				MemberSchema.ASRPostSuccess.Tags["poco"] = "custom_impl"; 
				MemberSchema.ASRPostSuccess.Tags["gemini::containment"] = "true"; 
				MemberSchema.ASRPostSuccess.Tags["gemini::reftype"] = "single"; 
				MemberSchema.ASRPostSuccess.Tags["gemini::reversereftype"] = "single"; 
				// Complete is set only after every element is added, so any later call with false
				// skips this block.
				_schema.Complete = true; 
			}
		} 

		public class MemberSchema : TC.JobBase.MemberSchema
		{

			public static SellenorRFLSchemaElement RPostDomains {get; internal set;} 

			public static SellenorRFLSchemaElement RPostSubjectMarkers {get; internal set;} 

			public static SellenorRFLSchemaElement ASRPostSuccess {get; internal set;} 
		} 
		#endregion
		
		#region Konstruktoren

		/// <summary>
		/// The lists start as SellenorWStringArray.Empty.
		/// </summary>
		public JobRPost( ) { 
			m_warrRPostDomains = MelvoRa.Cymerel.SellenorWStringArray.Empty; 
			m_warrRPostSubjectMarkers = MelvoRa.Cymerel.SellenorWStringArray.Empty; 
			m_refASRPostSuccess = 0; 
		} 


		/// <summary>
		/// Copies both string lists but not m_refASRPostSuccess, so a clone starts with
		/// ASRPostSuccess_RefID 0.
		/// </summary>
		public JobRPost( TC.JobRPost other ) : base( other ) {
			m_warrRPostDomains = other.m_warrRPostDomains; 
			m_warrRPostSubjectMarkers = other.m_warrRPostSubjectMarkers; 
		} 
		#endregion
		
		#region Properties


		public MelvoRa.Cymerel.SellenorWStringArray RPostDomains {
			get {
				return m_warrRPostDomains; 
			} 
			set {
				// SetChanged receives the current field value as the old value, so it must run
				// before the assignment; swapping the two lines would report the new value as both
				// old and new.
				SetChanged( MemberSchema.RPostDomains, m_warrRPostDomains, value ); 
				m_warrRPostDomains = value; 
			} 
		} 

		public MelvoRa.Cymerel.SellenorWStringArray RPostSubjectMarkers {
			get {
				return m_warrRPostSubjectMarkers; 
			} 
			set {
				SetChanged( MemberSchema.RPostSubjectMarkers, m_warrRPostSubjectMarkers, value ); 
				m_warrRPostSubjectMarkers = value; 
			} 
		} 

		public TC.ActionSequence ASRPostSuccess {
			get {
				// Looks up the stored ID in this object's DBContext on every read; this class
				// keeps no cached instance.
				return Contexts.GetInstance<TC.ActionSequence>( DBContext, m_refASRPostSuccess ); 
			} 
			set {
				// Only the object ID is kept, so this setter and ASRPostSuccess_RefID write the
				// same field under the same schema element.
				long childID = Contexts.GetObjectID(value); 
				SetChanged( MemberSchema.ASRPostSuccess, m_refASRPostSuccess, childID ); 
				m_refASRPostSuccess = childID; 
			} 
		} 

		public long ASRPostSuccess_RefID {
			get {
				return m_refASRPostSuccess; 
			} 
			set {
				SetChanged( MemberSchema.ASRPostSuccess, m_refASRPostSuccess, value ); 
				m_refASRPostSuccess = value; 
			} 
		} 


		/// <summary>
		/// get the schema of this class
		/// </summary>
		public static SellenorRFLSchema ClassSchema {
			get {
				return JobRPost.GetRFLClassSchema( false ); 
			} 
		} 

		public static SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization ) {
			InitSchema( ignoreInitialization ); 
			return _schema; 
		} 

		public override SellenorRFLSchema Schema {
			get {
				// Returns the static field as it is, without calling InitSchema.
				return _schema; 
			} 
		} 


		public new JobRPost Clone() {
			// The cast holds because CloneRFL here builds a JobRPost through the copy constructor.
			return (JobRPost)CloneRFL(); 
		} 

		public override SellenorReflection CloneRFL() {
			return new JobRPost( this ); 
		} 
		#endregion

		/// <summary>
		/// Passed to SellenorRFLSchema.Create as the instance factory for this schema.
		/// </summary>
		private static SellenorReflection CreateRFL() {
			return new JobRPost(); 
		} 
	} 
}
