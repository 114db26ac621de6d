/*
 * Defines a job type that extends JobBase with a flag, two settings stored as long, and two
 * contained ActionSequence references kept as object IDs. The static schema is created on first
 * access and filled once; it registers the flag and settings as plain elements, with the two long
 * settings tagged with enum type names. It registers the references as relation elements that
 * share the XOR value ActionSequence_group1. Every setter reports the old and new value to
 * SetChanged before storing. The copy constructor carries over the flag and settings but not the
 * references.
 */
using System.CodeDom.Compiler;

using System.Diagnostics.CodeAnalysis;

using System.Diagnostics;
using MelvoRa.Gemini;
   namespace TC
{
	public class JobRichtextToMime : JobBase
	{
		#region Interne Speicherung

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnBadCorrelatorIsTnef; 

		/// <summary>
		/// Kept as a plain long while the schema tags it with the enum type name
		/// ConversionPreferences; the setter performs no range check.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuPreferences; 

		/// <summary>
		/// Kept as a long tagged ConvertedEmailContent, with the same lack of range checking as
		/// Preferences.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuTargetEmailContent; 

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refASRichTextToMimeError; 

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refASRichTextToMimeSuccess; 
		#endregion

		#region RFL


		private static SellenorRFLSchema _schema; 

		/// <summary>
		/// Creates the schema object on first use and adds elements only when called with false
		/// while Complete is unset, so repeated calls never register an element twice.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization) {
			if ( _schema == null ) {
				_schema = SellenorRFLSchema.Create( CreateRFL, "jottm", "JobRichtextToMime", "urn:schemas:group-ag:content-classes:jobrichtexttomime", "JobRichtextToMime", typeof(JobRichtextToMime).Namespace ); 
			}
			if ( !ignoreInitialization && !_schema.Complete ) {
				_schema.Parent = JobBase.GetRFLClassSchema( false ); 
				_schema.Tags["classkey"] = "jottm"; 

				// The default passed here is 0L even though the element type is bool.
				MemberSchema.BadCorrelatorIsTnef = _schema.AddSchemaElement( typeof(bool), "BadCorrelatorIsTnef", 0L ); 

				MemberSchema.Preferences = _schema.AddSchemaElement( typeof(long), "Preferences", 0L ); 
				// The enum type name is attached as a tag only; values travel and are stored as
				// long.
				MemberSchema.Preferences.Tags["gemini::enumtypename"] = "ConversionPreferences"; 

				MemberSchema.TargetEmailContent = _schema.AddSchemaElement( typeof(long), "TargetEmailContent", 0L ); 
				MemberSchema.TargetEmailContent.Tags["gemini::enumtypename"] = "ConvertedEmailContent"; 

				MemberSchema.ASRichTextToMimeError = _schema.AddRelationSchemaElement( typeof(TC.ActionSequence), "ASRichTextToMimeError_RefID", TC.ActionSequence.GetRFLClassSchema( true ), "JobRichTextToMimeError" ); 
				MemberSchema.ASRichTextToMimeError.Tags["aggregate"] = "aggregate"; 
				// Both ActionSequence relations in this class carry this same XOR value,
				// ActionSequence_group1.
				MemberSchema.ASRichTextToMimeError.Tags["XOR"] = "ActionSequence_group1"; 
				MemberSchema.ASRichTextToMimeError.Tags["oppositereferencename"] = "JobRichTextToMimeError"; 
				MemberSchema.ASRichTextToMimeError.Tags["poco"] = "custom_impl"; 
				MemberSchema.ASRichTextToMimeError.Tags["gemini::containment"] = "true"; 
				MemberSchema.ASRichTextToMimeError.Tags["gemini::reftype"] = "single"; 
				MemberSchema.ASRichTextToMimeError.Tags["gemini::reversereftype"] = "single"; 

				MemberSchema.ASRichTextToMimeSuccess = _schema.AddRelationSchemaElement( typeof(TC.ActionSequence), "ASRichTextToMimeSuccess_RefID", TC.ActionSequence.GetRFLClassSchema( true ), "JobRichTextToMimeSuccess" ); 
				MemberSchema.ASRichTextToMimeSuccess.Tags["aggregate"] = "aggregate"; 
				MemberSchema.ASRichTextToMimeSuccess.Tags["XOR"] = "ActionSequence_group1"; 
				MemberSchema.ASRichTextToMimeSuccess.Tags["oppositereferencename"] = "JobRichTextToMimeSuccess"; 
				MemberSchema.ASRichTextToMimeSuccess.Tags["poco"] = "custom_impl"; 
				MemberSchema.ASRichTextToMimeSuccess.Tags["gemini::containment"] = "true"; 
				MemberSchema.ASRichTextToMimeSuccess.Tags["gemini::reftype"] = "single"; 
				MemberSchema.ASRichTextToMimeSuccess.Tags["gemini::reversereftype"] = "single"; 
				// Set last, so a call with false that runs while Complete is still unset goes
				// through the whole block.
				_schema.Complete = true; 
			}
		} 

		/// <summary>
		/// These static elements are null until InitSchema runs with ignoreInitialization false, so
		/// any code that reads them must first touch ClassSchema or GetRFLClassSchema(false).
		/// </summary>
		public class MemberSchema : TC.JobBase.MemberSchema
		{

			public static SellenorRFLSchemaElement BadCorrelatorIsTnef {get; internal set;} 

			public static SellenorRFLSchemaElement Preferences {get; internal set;} 

			public static SellenorRFLSchemaElement TargetEmailContent {get; internal set;} 

			public static SellenorRFLSchemaElement ASRichTextToMimeError {get; internal set;} 

			public static SellenorRFLSchemaElement ASRichTextToMimeSuccess {get; internal set;} 
		} 
		#endregion
		
		#region Konstruktoren

		public JobRichtextToMime( ) { 
			m_blnBadCorrelatorIsTnef = false; 
			m_enuPreferences = 0; 
			m_enuTargetEmailContent = 0; 
			m_refASRichTextToMimeError = 0; 
			m_refASRichTextToMimeSuccess = 0; 
		} 


		/// <summary>
		/// Copies the flag and both settings but neither reference ID, so a clone's
		/// ASRichTextToMimeError_RefID and ASRichTextToMimeSuccess_RefID are 0.
		/// </summary>
		public JobRichtextToMime( TC.JobRichtextToMime other ) : base( other ) {
			m_blnBadCorrelatorIsTnef = other.m_blnBadCorrelatorIsTnef; 
			m_enuPreferences = other.m_enuPreferences; 
			m_enuTargetEmailContent = other.m_enuTargetEmailContent; 
		} 
		#endregion
		
		#region Properties


		public bool BadCorrelatorIsTnef {
			get {
				return m_blnBadCorrelatorIsTnef; 
			} 
			set {
				// Old value first, then assignment; reversed, SetChanged would see the new value
				// twice.
				SetChanged( MemberSchema.BadCorrelatorIsTnef, m_blnBadCorrelatorIsTnef, value ); 
				m_blnBadCorrelatorIsTnef = value; 
			} 
		} 

		public long Preferences {
			get {
				return m_enuPreferences; 
			} 
			set {
				// Any long is accepted; for example, setting 3 while the field holds 0 calls
				// SetChanged with 0 and 3, and the field then holds 3.
				SetChanged( MemberSchema.Preferences, m_enuPreferences, value ); 
				m_enuPreferences = value; 
			} 
		} 

		public long TargetEmailContent {
			get {
				return m_enuTargetEmailContent; 
			} 
			set {
				SetChanged( MemberSchema.TargetEmailContent, m_enuTargetEmailContent, value ); 
				m_enuTargetEmailContent = value; 
			} 
		} 

		public TC.ActionSequence ASRichTextToMimeError {
			get {
				// The ID is looked up in DBContext on every read, so the result follows the
				// current ID and context.
				return Contexts.GetInstance<TC.ActionSequence>( DBContext, m_refASRichTextToMimeError ); 
			} 
			set {
				// Converts the assigned object to its ID; only that number is kept in the field.
				long childID = Contexts.GetObjectID(value); 
				SetChanged( MemberSchema.ASRichTextToMimeError, m_refASRichTextToMimeError, childID ); 
				m_refASRichTextToMimeError = childID; 
			} 
		} 

		public long ASRichTextToMimeError_RefID {
			get {
				return m_refASRichTextToMimeError; 
			} 
			set {
				// Writes the raw ID under the same element as ASRichTextToMimeError, so both
				// properties change one field.
				SetChanged( MemberSchema.ASRichTextToMimeError, m_refASRichTextToMimeError, value ); 
				m_refASRichTextToMimeError = value; 
			} 
		} 

		public TC.ActionSequence ASRichTextToMimeSuccess {
			get {
				return Contexts.GetInstance<TC.ActionSequence>( DBContext, m_refASRichTextToMimeSuccess ); 
			} 
			set {
				long childID = Contexts.GetObjectID(value); 
				SetChanged( MemberSchema.ASRichTextToMimeSuccess, m_refASRichTextToMimeSuccess, childID ); 
				m_refASRichTextToMimeSuccess = childID; 
			} 
		} 

		public long ASRichTextToMimeSuccess_RefID {
			get {
				return m_refASRichTextToMimeSuccess; 
			} 
			set {
				// Any ID is stored as given, with no lookup to confirm that a matching object
				// exists.
				SetChanged( MemberSchema.ASRichTextToMimeSuccess, m_refASRichTextToMimeSuccess, value ); 
				m_refASRichTextToMimeSuccess = value; 
			} 
		} 


		/// <summary>
		/// get the schema of this class
		/// </summary>
		public static SellenorRFLSchema ClassSchema {
			get {
				// Forces full schema initialization, unlike the Schema property, which returns the
				// field as it is.
				return JobRichtextToMime.GetRFLClassSchema( false ); 
			} 
		} 

		public static SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization ) {
			InitSchema( ignoreInitialization ); 
			return _schema; 
		} 

		public override SellenorRFLSchema Schema {
			// Returns the static field without calling InitSchema.
			get {
				return _schema; 
			} 
		} 


		public new JobRichtextToMime Clone() {
			// The cast holds because CloneRFL here builds a JobRichtextToMime.
			return (JobRichtextToMime)CloneRFL(); 
		} 

		public override SellenorReflection CloneRFL() {
			return new JobRichtextToMime( this ); 
		} 
		#endregion

		/// <summary>
		/// Handed to SellenorRFLSchema.Create so the schema can create empty instances.
		/// </summary>
		private static SellenorReflection CreateRFL() {
			return new JobRichtextToMime(); 
		} 
	} 
}
