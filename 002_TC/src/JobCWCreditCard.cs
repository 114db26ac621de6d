/*
 * Defines a persisted job type with five boolean search flags and six references to other objects,
 * each reference kept as a long object id. InitSchema builds a static schema lazily and registers
 * one element per member, tagging the relations. It stores each element in the nested
 * MemberSchema, and every property setter passes that element, the old value and the new value to
 * SetChanged before storing. Each relation has two faces: an object property that converts through
 * Contexts, and a _RefID property that reads and writes the raw id. Copies go through the copy
 * constructor, which carries the flags but not the relation ids.
 */
using MelvoRa.Gemini;
using System.Diagnostics;
using System;

namespace TC
{
	public class JobCWCreditCard : JobBase
	{
		#region Internal data
		/// <summary>
		/// Backing fields for the five flag properties; DebuggerBrowsableState.Never hides them in
		/// the debugger so only the properties show.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnExcerptText;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnSearchInArchives;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnSearchInAttachments;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnSearchInBody;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnSearchInSubject;
		#endregion

		#region Relations
		/// <summary>
		/// Relation fields hold the target's object id, not the object; both constructors leave
		/// them at 0 unless a setter assigns one.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refASFound;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refArchiveExclusion;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refAttachmentSelection;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refEP;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refOptions;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refStellentExcerpter;
		#endregion

		#region Schema management

		/// <summary>
		/// Shared by all instances. It stays null until GetRFLClassSchema or ClassSchema first runs
		/// InitSchema; the Schema property never creates it.
		/// </summary>
		private static SellenorRFLSchema _schema = null;

		/// <summary>
		/// Works in two phases. The first call always creates the schema object; with
		/// ignoreInitialization true it stops there, so the schema can be referenced before its
		/// elements exist. A later call with false fills it, and Complete keeps further calls from
		/// adding elements again. For example, GetRFLClassSchema(true) followed by
		/// GetRFLClassSchema(false) creates the schema once and populates it once.
		/// </summary>
		private static void InitSchema( bool ignoreInitialization )
		{
			if ( _schema == null )
			{
				_schema = SellenorRFLSchema.Create( new SellenorRFLSchema.GeminiFactory(CreateRFL),
					"jocwcc",
					"JobCWCreditCard",
					"urn:schemas:group-ag:content-classes:jobcwcreditcard",
					"JobCWCreditCard",
					typeof(JobCWCreditCard).Namespace );
			}

			if ( !ignoreInitialization && !_schema.Complete )
			{
				// The parent is fetched with false, so JobBase's schema is populated before this
				// class adds its own elements.
				_schema.Parent = JobBase.GetRFLClassSchema( false );
				_schema.Tags[ "classkey" ] = "jocwcc";
				// Each returned element is kept in MemberSchema for the setters; until this block
				// has run, those MemberSchema properties are null.
				MemberSchema.ExcerptText = _schema.AddSchemaElement( typeof(bool), "ExcerptText", 0 );
				MemberSchema.SearchInArchives = _schema.AddSchemaElement( typeof(bool), "SearchInArchives", 0 );
				MemberSchema.SearchInAttachments = _schema.AddSchemaElement( typeof(bool), "SearchInAttachments", 0 );
				MemberSchema.SearchInBody = _schema.AddSchemaElement( typeof(bool), "SearchInBody", 0 );
				MemberSchema.SearchInSubject = _schema.AddSchemaElement( typeof(bool), "SearchInSubject", 0 );

				// Relation targets are fetched with true, which needs only their schema object.
				// The last argument equals the oppositereferencename tag set below.
				MemberSchema.ASFound = _schema.AddRelationSchemaElement( typeof(ActionSequence), "ASFound_RefID", ActionSequence.GetRFLClassSchema(true), "CWCreditCard" );
				MemberSchema.ASFound.Tags["aggregate"] = "aggregate";
				// This XOR group value is the same string used for the ActionSequence relations of
				// JobCWRecipientCount and JobCWXBlock.
				MemberSchema.ASFound.Tags["XOR"] = "ActionSequence_group1";
				MemberSchema.ASFound.Tags["oppositereferencename"] = "CWCreditCard";
				MemberSchema.ASFound.Tags["poco"] = "custom_impl";
				MemberSchema.ASFound.Tags["gemini::containment"] = "true";
				MemberSchema.ASFound.Tags["gemini::reftype"] = "single";
				MemberSchema.ASFound.Tags["gemini::reversereftype"] = "single";

				MemberSchema.ArchiveExclusion = _schema.AddRelationSchemaElement( typeof(FPSlama), "ArchiveExclusion_RefID", FPSlama.GetRFLClassSchema(true), "JobCWCCArchive" );
				MemberSchema.ArchiveExclusion.Tags["aggregate"] = "aggregate";
				MemberSchema.ArchiveExclusion.Tags["gemini::reftype"] = "single";
				MemberSchema.ArchiveExclusion.Tags["gemini::reversereftype"] = "single";

				MemberSchema.AttachmentSelection = _schema.AddRelationSchemaElement( typeof(FPSlama), "AttachmentSelection_RefID", FPSlama.GetRFLClassSchema(true), "JobCWCCSelect" );
				MemberSchema.AttachmentSelection.Tags["aggregate"] = "aggregate";
				MemberSchema.AttachmentSelection.Tags["gemini::reftype"] = "single";
				MemberSchema.AttachmentSelection.Tags["gemini::reversereftype"] = "single";

				// EP gets no aggregate tag, and its reverse reference type is multi rather than
				// single.
				MemberSchema.EP = _schema.AddRelationSchemaElement( typeof(EPCreditCard), "EP_RefID", EPCreditCard.GetRFLClassSchema(true), "Jobs" );
				MemberSchema.EP.Tags["gemini::reftype"] = "single";
				MemberSchema.EP.Tags["gemini::reversereftype"] = "multi";

				MemberSchema.Options = _schema.AddRelationSchemaElement( typeof(CreditCardOptions), "Options_RefID", CreditCardOptions.GetRFLClassSchema(true), "Job" );
				MemberSchema.Options.Tags["oppositereferencename"] = "Job";
				MemberSchema.Options.Tags["gemini::containment"] = "true";
				MemberSchema.Options.Tags["gemini::reftype"] = "single";
				MemberSchema.Options.Tags["gemini::reversereftype"] = "single";

				MemberSchema.StellentExcerpter = _schema.AddRelationSchemaElement( typeof(EPStellentExcerpter), "StellentExcerpter_RefID", EPStellentExcerpter.GetRFLClassSchema(true), "JobsCWCreditCard" );
				// This tag text matches the Obsolete attributes on both StellentExcerpter
				// properties; keep them in step.
				MemberSchema.StellentExcerpter.Tags["deprecated"] = "Version 17.1; use ExcerptText instead";
				MemberSchema.StellentExcerpter.Tags["gemini::reftype"] = "single";
				MemberSchema.StellentExcerpter.Tags["gemini::reversereftype"] = "multi";

				// Set last, so Complete becomes true only after every element above is registered.
				_schema.Complete = true;
			}
		}
		#endregion

		#region Public properties

		/// <summary>
		/// SetChanged must see the old field value, so it runs before the assignment; the other
		/// flag properties follow the same order.
		/// </summary>
		public bool ExcerptText { 
			get { return m_blnExcerptText; }
			set {
				SetChanged( MemberSchema.ExcerptText, m_blnExcerptText, value );
				m_blnExcerptText = value;
			}
		}

		public bool SearchInArchives { 
			get { return m_blnSearchInArchives; }
			set {
				SetChanged( MemberSchema.SearchInArchives, m_blnSearchInArchives, value );
				m_blnSearchInArchives = value;
			}
		}

		public bool SearchInAttachments { 
			get { return m_blnSearchInAttachments; }
			set {
				SetChanged( MemberSchema.SearchInAttachments, m_blnSearchInAttachments, value );
				m_blnSearchInAttachments = value;
			}
		}

		public bool SearchInBody { 
			get { return m_blnSearchInBody; }
			set {
				SetChanged( MemberSchema.SearchInBody, m_blnSearchInBody, value );
				m_blnSearchInBody = value;
			}
		}

		public bool SearchInSubject { 
			get { return m_blnSearchInSubject; }
			set {
				SetChanged( MemberSchema.SearchInSubject, m_blnSearchInSubject, value );
				m_blnSearchInSubject = value;
			}
		}

		/// <summary>
		/// The getter resolves the stored id in this object's DBContext. The setter converts the
		/// object back with Contexts.GetObjectID, so only the id is kept.
		/// </summary>
		public ActionSequence ASFound { 
			get { return Contexts.GetInstance<ActionSequence>(this.DBContext, m_refASFound); }
			set {
				long lngValue = Contexts.GetObjectID( value );
				SetChanged( MemberSchema.ASFound, m_refASFound, lngValue );
				m_refASFound = lngValue;
			}
		}

		/// <summary>
		/// Raw-id twin of ASFound. It reports changes under the same ASFound element, so both
		/// properties track one member; the other relation pairs work alike.
		/// </summary>
		public long ASFound_RefID { 
			get { return m_refASFound; }
			set {
				SetChanged( MemberSchema.ASFound, m_refASFound, value );
				m_refASFound = value;
			}
		}

		public FPSlama ArchiveExclusion { 
			get { return Contexts.GetInstance<FPSlama>(this.DBContext, m_refArchiveExclusion); }
			set {
				long lngValue = Contexts.GetObjectID( value );
				SetChanged( MemberSchema.ArchiveExclusion, m_refArchiveExclusion, lngValue );
				m_refArchiveExclusion = lngValue;
			}
		}

		public long ArchiveExclusion_RefID { 
			get { return m_refArchiveExclusion; }
			set {
				SetChanged( MemberSchema.ArchiveExclusion, m_refArchiveExclusion, value );
				m_refArchiveExclusion = value;
			}
		}

		public FPSlama AttachmentSelection { 
			get { return Contexts.GetInstance<FPSlama>(this.DBContext, m_refAttachmentSelection); }
			set {
				long lngValue = Contexts.GetObjectID( value );
				SetChanged( MemberSchema.AttachmentSelection, m_refAttachmentSelection, lngValue );
				m_refAttachmentSelection = lngValue;
			}
		}

		public long AttachmentSelection_RefID { 
			get { return m_refAttachmentSelection; }
			set {
				SetChanged( MemberSchema.AttachmentSelection, m_refAttachmentSelection, value );
				m_refAttachmentSelection = value;
			}
		}

		public EPCreditCard EP { 
			get { return Contexts.GetInstance<EPCreditCard>(this.DBContext, m_refEP); }
			set {
				long lngValue = Contexts.GetObjectID( value );
				SetChanged( MemberSchema.EP, m_refEP, lngValue );
				m_refEP = lngValue;
			}
		}

		public long EP_RefID { 
			get { return m_refEP; }
			set {
				SetChanged( MemberSchema.EP, m_refEP, value );
				m_refEP = value;
			}
		}

		public CreditCardOptions Options { 
			get { return Contexts.GetInstance<CreditCardOptions>(this.DBContext, m_refOptions); }
			set {
				long lngValue = Contexts.GetObjectID( value );
				SetChanged( MemberSchema.Options, m_refOptions, lngValue );
				m_refOptions = lngValue;
			}
		}

		public long Options_RefID { 
			get { return m_refOptions; }
			set {
				SetChanged( MemberSchema.Options, m_refOptions, value );
				m_refOptions = value;
			}
		}

		/// <summary>
		/// Passing false makes callers get a compiler warning rather than an error.
		/// </summary>
		[Obsolete("Version 17.1; use ExcerptText instead",false)]
		public EPStellentExcerpter StellentExcerpter { 
			get { return Contexts.GetInstance<EPStellentExcerpter>(this.DBContext, m_refStellentExcerpter); }
			set {
				long lngValue = Contexts.GetObjectID( value );
				SetChanged( MemberSchema.StellentExcerpter, m_refStellentExcerpter, lngValue );
				m_refStellentExcerpter = lngValue;
			}
		}

		[Obsolete("Version 17.1; use ExcerptText instead",false)]
		public long StellentExcerpter_RefID { 
			get { return m_refStellentExcerpter; }
			set {
				SetChanged( MemberSchema.StellentExcerpter, m_refStellentExcerpter, value );
				m_refStellentExcerpter = value;
			}
		}
 
		#endregion

		#region Constructors
		public JobCWCreditCard()
			: base()
		{
			m_blnExcerptText = false;
			m_blnSearchInArchives = false;
			m_blnSearchInAttachments = false;
			m_blnSearchInBody = false;
			m_blnSearchInSubject = false;
			m_refASFound = 0L;
			m_refArchiveExclusion = 0L;
			m_refAttachmentSelection = 0L;
			m_refEP = 0L;
			m_refOptions = 0L;
			m_refStellentExcerpter = 0L;
		}

		/// <summary>
		/// Copies only the five flags; the six relation ids keep their default 0, so a copy starts
		/// without references. For example, a job with EP_RefID 42 and SearchInBody true clones to
		/// EP_RefID 0 and SearchInBody true.
		/// </summary>
		public JobCWCreditCard( JobCWCreditCard other )
			: base( other )
		{
			m_blnExcerptText = other.m_blnExcerptText;
			m_blnSearchInArchives = other.m_blnSearchInArchives;
			m_blnSearchInAttachments = other.m_blnSearchInAttachments;
			m_blnSearchInBody = other.m_blnSearchInBody;
			m_blnSearchInSubject = other.m_blnSearchInSubject;
		}
		#endregion

		#region Miscellaneous

		/// <summary>
		/// Unlike Schema, this runs InitSchema with false, so it returns a populated schema.
		/// </summary>
		public static SellenorRFLSchema ClassSchema {
			get { return GetRFLClassSchema( false ); }
		}

		/// <summary>
		/// The new modifier hides JobBase.GetRFLClassSchema, so a call made through the JobBase
		/// type reaches the base version instead.
		/// </summary>
		public new static SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
		{
			InitSchema( ignoreInitialization );
			return _schema;
		}

		/// <summary>
		/// Returns the static field as is, without calling InitSchema.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get { return _schema; }
		}

		/// <summary>
		/// Typed wrapper over the virtual CloneRFL, which here builds the copy through the copy
		/// constructor.
		/// </summary>
		public JobCWCreditCard Clone()
		{
			return (JobCWCreditCard)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new JobCWCreditCard( this );
		}

		/// <summary>
		/// Passed to the schema as its factory delegate in InitSchema, so the schema can build
		/// empty instances through the parameterless constructor.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new JobCWCreditCard();
		}
		#endregion
		#region Member schema access
		/// <summary>
		/// Hides JobBase.MemberSchema but derives from it, so base elements stay reachable through
		/// this name; the internal setters limit assignment to this assembly.
		/// </summary>
		public new class MemberSchema : JobBase.MemberSchema
		{
			#region Field schema identifiers
			public static SellenorRFLSchemaElement ExcerptText { get; internal set; }
			public static SellenorRFLSchemaElement SearchInArchives { get; internal set; }
			public static SellenorRFLSchemaElement SearchInAttachments { get; internal set; }
			public static SellenorRFLSchemaElement SearchInBody { get; internal set; }
			public static SellenorRFLSchemaElement SearchInSubject { get; internal set; }
			#endregion
			#region Relation schema identifiers
			public static SellenorRFLSchemaElement ASFound { get; internal set; }
			public static SellenorRFLSchemaElement ArchiveExclusion { get; internal set; }
			public static SellenorRFLSchemaElement AttachmentSelection { get; internal set; }
			public static SellenorRFLSchemaElement EP { get; internal set; }
			public static SellenorRFLSchemaElement Options { get; internal set; }
			public static SellenorRFLSchemaElement StellentExcerpter { get; internal set; }
			#endregion
		}
		#endregion
	}
}
