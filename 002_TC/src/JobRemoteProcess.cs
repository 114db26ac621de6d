/*
 * Defines a job type that extends JobBase and whose own state is four object IDs: three contained
 * ActionSequence references and one contained EPRemoteProcess reference. A lazily built static
 * schema registers each reference as a relation element together with its opposite reference name.
 * Each object property and its _RefID twin read and write the same long field under the same
 * element. Setters pass the old and new IDs to SetChanged before storing, and object getters
 * resolve the ID through Contexts against DBContext. The MemberSchema elements stay null until
 * GetRFLClassSchema(false) or ClassSchema has run.
 */
using System.CodeDom.Compiler;

using System.Diagnostics.CodeAnalysis;

using System.Diagnostics;
using MelvoRa.Gemini;
   namespace TC
{
	public class JobRemoteProcess : JobBase
	{
		#region Interne Speicherung

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refActionError; 

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refActionRestricted; 

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refActionSuccess; 

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refConnection; 
		#endregion

		#region RFL


		private static SellenorRFLSchema _schema; 

		/// <summary>
		/// The schema object is created on the first call of any kind, but parent, tags and
		/// relations are added only on a call with ignoreInitialization false while Complete is
		/// still unset.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization) {
			if ( _schema == null ) {
				_schema = SellenorRFLSchema.Create( CreateRFL, "joremproc", "JobRemoteProcess", "urn:schemas:group-ag:content-classes:jobremoteprocess", "JobRemoteProcess", typeof(JobRemoteProcess).Namespace ); 
			}
			if ( !ignoreInitialization && !_schema.Complete ) {
				// The parent schema is requested fully initialized, while each related schema
				// below is requested with true.
				_schema.Parent = JobBase.GetRFLClassSchema( false ); 
				_schema.Tags["classkey"] = "joremproc"; 

				// The three ActionSequence relations receive identical tags and differ only in
				// their opposite reference name; unlike Connection, they also carry the aggregate
				// tag.
				MemberSchema.ActionError = _schema.AddRelationSchemaElement( typeof(TC.ActionSequence), "ActionError_RefID", TC.ActionSequence.GetRFLClassSchema( true ), "RemoteError" ); 
				MemberSchema.ActionError.Tags["aggregate"] = "aggregate"; 
				MemberSchema.ActionError.Tags["oppositereferencename"] = "RemoteError"; 
				MemberSchema.ActionError.Tags["gemini::containment"] = "true"; 
				MemberSchema.ActionError.Tags["gemini::reftype"] = "single"; 
				MemberSchema.ActionError.Tags["gemini::reversereftype"] = "single"; 

				MemberSchema.ActionRestricted = _schema.AddRelationSchemaElement( typeof(TC.ActionSequence), "ActionRestricted_RefID", TC.ActionSequence.GetRFLClassSchema( true ), "RemoteRestricted" ); 
				MemberSchema.ActionRestricted.Tags["aggregate"] = "aggregate"; 
				MemberSchema.ActionRestricted.Tags["oppositereferencename"] = "RemoteRestricted"; 
				MemberSchema.ActionRestricted.Tags["gemini::containment"] = "true"; 
				MemberSchema.ActionRestricted.Tags["gemini::reftype"] = "single"; 
				MemberSchema.ActionRestricted.Tags["gemini::reversereftype"] = "single"; 

				MemberSchema.ActionSuccess = _schema.AddRelationSchemaElement( typeof(TC.ActionSequence), "ActionSuccess_RefID", TC.ActionSequence.GetRFLClassSchema( true ), "RemoteSuccess" ); 
				MemberSchema.ActionSuccess.Tags["aggregate"] = "aggregate"; 
				MemberSchema.ActionSuccess.Tags["oppositereferencename"] = "RemoteSuccess"; 
				MemberSchema.ActionSuccess.Tags["gemini::containment"] = "true"; 
				MemberSchema.ActionSuccess.Tags["gemini::reftype"] = "single"; 
				MemberSchema.ActionSuccess.Tags["gemini::reversereftype"] = "single"; 

				// Connection targets EPRemoteProcess and is the only relation in this class
				// without the aggregate tag.
				MemberSchema.Connection = _schema.AddRelationSchemaElement( typeof(TC.EPRemoteProcess), "Connection_RefID", TC.EPRemoteProcess.GetRFLClassSchema( true ), "JobRemoteProcess" ); 
				MemberSchema.Connection.Tags["oppositereferencename"] = "JobRemoteProcess"; 
				MemberSchema.Connection.Tags["gemini::containment"] = "true"; 
				MemberSchema.Connection.Tags["gemini::reftype"] = "single"; 
				MemberSchema.Connection.Tags["gemini::reversereftype"] = "single"; 
				// Completion is flagged only after all four relations exist, so a repeated call
				// with false leaves the schema unchanged.
				_schema.Complete = true; 
			}
		} 

		public class MemberSchema : TC.JobBase.MemberSchema
		{

			public static SellenorRFLSchemaElement ActionError {get; internal set;} 

			public static SellenorRFLSchemaElement ActionRestricted {get; internal set;} 

			public static SellenorRFLSchemaElement ActionSuccess {get; internal set;} 

			public static SellenorRFLSchemaElement Connection {get; internal set;} 
		} 
		#endregion
		
		#region Konstruktoren

		/// <summary>
		/// All four IDs start at 0, meaning no related object has been assigned yet.
		/// </summary>
		public JobRemoteProcess( ) { 
			m_refActionError = 0; 
			m_refActionRestricted = 0; 
			m_refActionSuccess = 0; 
			m_refConnection = 0; 
		} 


		/// <summary>
		/// Copies none of the four IDs, so a clone holds 0 in every reference field and carries
		/// only what the JobBase copy constructor copies.
		/// </summary>
		public JobRemoteProcess( TC.JobRemoteProcess other ) : base( other ) {
		} 
		#endregion
		
		#region Properties


		public TC.ActionSequence ActionError {
			get {
				return Contexts.GetInstance<TC.ActionSequence>( DBContext, m_refActionError ); 
			} 
			set {
				long childID = Contexts.GetObjectID(value); 
				// The old ID must reach SetChanged before the field is overwritten; otherwise the
				// recorded change would lose the previous value.
				SetChanged( MemberSchema.ActionError, m_refActionError, childID ); 
				m_refActionError = childID; 
			} 
		} 

		public long ActionError_RefID {
			get {
				return m_refActionError; 
			} 
			set {
				// Stores the raw ID without resolving an object, under the same schema element as
				// ActionError, so both properties change the same state.
				SetChanged( MemberSchema.ActionError, m_refActionError, value ); 
				m_refActionError = value; 
			} 
		} 

		public TC.ActionSequence ActionRestricted {
			get {
				return Contexts.GetInstance<TC.ActionSequence>( DBContext, m_refActionRestricted ); 
			} 
			set {
				long childID = Contexts.GetObjectID(value); 
				SetChanged( MemberSchema.ActionRestricted, m_refActionRestricted, childID ); 
				m_refActionRestricted = childID; 
			} 
		} 

		public long ActionRestricted_RefID {
			get {
				return m_refActionRestricted; 
			} 
			set {
				SetChanged( MemberSchema.ActionRestricted, m_refActionRestricted, value ); 
				m_refActionRestricted = value; 
			} 
		} 

		public TC.ActionSequence ActionSuccess {
			get {
				// Resolved anew on each read from the stored ID and DBContext; assigning a
				// different ID changes what later reads return.
				return Contexts.GetInstance<TC.ActionSequence>( DBContext, m_refActionSuccess ); 
			} 
			set {
				long childID = Contexts.GetObjectID(value); 
				SetChanged( MemberSchema.ActionSuccess, m_refActionSuccess, childID ); 
				m_refActionSuccess = childID; 
			} 
		} 

		public long ActionSuccess_RefID {
			get {
				return m_refActionSuccess; 
			} 
			set {
				SetChanged( MemberSchema.ActionSuccess, m_refActionSuccess, value ); 
				m_refActionSuccess = value; 
			} 
		} 

		public TC.EPRemoteProcess Connection {
			get {
				return Contexts.GetInstance<TC.EPRemoteProcess>( DBContext, m_refConnection ); 
			} 
			set {
				// Only the object's ID is retained, not the EPRemoteProcess instance itself.
				long childID = Contexts.GetObjectID(value); 
				SetChanged( MemberSchema.Connection, m_refConnection, childID ); 
				m_refConnection = childID; 
			} 
		} 

		public long Connection_RefID {
			get {
				return m_refConnection; 
			} 
			set {
				// Accepts any long, including 0, and records it as a change of the Connection
				// element just like the object setter.
				SetChanged( MemberSchema.Connection, m_refConnection, value ); 
				m_refConnection = value; 
			} 
		} 


		/// <summary>
		/// get the schema of this class
		/// </summary>
		public static SellenorRFLSchema ClassSchema {
			get {
				// Unlike Schema, this goes through GetRFLClassSchema(false), so reading it fills
				// the schema if it is not yet Complete.
				return JobRemoteProcess.GetRFLClassSchema( false ); 
			} 
		} 

		public static SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization ) {
			InitSchema( ignoreInitialization ); 
			return _schema; 
		} 

		public override SellenorRFLSchema Schema {
			get {
				// Returns the static field directly and does not trigger InitSchema.
				return _schema; 
			} 
		} 


		public new JobRemoteProcess Clone() {
			// The cast relies on CloneRFL below constructing a JobRemoteProcess.
			return (JobRemoteProcess)CloneRFL(); 
		} 

		public override SellenorReflection CloneRFL() {
			return new JobRemoteProcess( this ); 
		} 
		#endregion

		/// <summary>
		/// Instances created through this factory start with all four IDs at 0.
		/// </summary>
		private static SellenorReflection CreateRFL() {
			return new JobRemoteProcess(); 
		} 
	} 
}
