/*
 * Defines an obsolete job type with one boolean flag, a numeric threshold and two references
 * stored as long object ids. It is marked obsolete both by the Obsolete attribute and by a
 * deprecated tag on its schema. InitSchema builds the static schema lazily and fills MemberSchema
 * with one element per member. Each setter hands that element, the old value and the new value to
 * SetChanged before storing. Relations are reachable as objects resolved through Contexts or as
 * raw ids, and the copy constructor copies the flag and threshold but not the ids.
 */
using MelvoRa.Gemini;
using System.Diagnostics;
using System;

namespace TC
{
	/// <summary>
	/// Passing false means code that uses this type gets a compiler warning, not an error, so it
	/// still builds.
	/// </summary>
	[Obsolete("Version 14.0; feature XBlock removed",false)]
	public class JobCWXBlock : JobBase
	{
		#region Internal data
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnCheckInArchives;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngThreshold;
		#endregion

		#region Relations
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refASImageRestriction;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refProgramXBlock;
		#endregion

		#region Schema management

		private static SellenorRFLSchema _schema = null;

		/// <summary>
		/// Two phases: any call creates the schema object if missing, and only a call with false
		/// registers elements, once, guarded by Complete.
		/// </summary>
		private static void InitSchema( bool ignoreInitialization )
		{
			if ( _schema == null )
			{
				_schema = SellenorRFLSchema.Create( new SellenorRFLSchema.GeminiFactory(CreateRFL),
					"joxb",
					"JobCWXBlock",
					"urn:schemas:group-ag:content-classes:jobcwxblock",
					"JobCWXBlock",
					typeof(JobCWXBlock).Namespace );
			}

			if ( !ignoreInitialization && !_schema.Complete )
			{
				_schema.Parent = JobBase.GetRFLClassSchema( false );
				_schema.Tags[ "classkey" ] = "joxb";
				// Keep this text in step with the Obsolete attribute on the class.
				_schema.Tags["deprecated"] = "Version 14.0; feature XBlock removed";
				MemberSchema.CheckInArchives = _schema.AddSchemaElement( typeof(bool), "CheckInArchives", 0 );
				MemberSchema.Threshold = _schema.AddSchemaElement( typeof(long), "Threshold", 0 );

				// Shares the XOR group value with the other ActionSequence relations here. Unlike
				// those relations, it sets no poco tag.
				MemberSchema.ASImageRestriction = _schema.AddRelationSchemaElement( typeof(ActionSequence), "ASImageRestriction_RefID", ActionSequence.GetRFLClassSchema(true), "CWXBlock" );
				MemberSchema.ASImageRestriction.Tags["aggregate"] = "aggregate";
				MemberSchema.ASImageRestriction.Tags["XOR"] = "ActionSequence_group1";
				MemberSchema.ASImageRestriction.Tags["oppositereferencename"] = "CWXBlock";
				MemberSchema.ASImageRestriction.Tags["gemini::containment"] = "true";
				MemberSchema.ASImageRestriction.Tags["gemini::reftype"] = "single";
				MemberSchema.ASImageRestriction.Tags["gemini::reversereftype"] = "single";

				// Its reverse reference type is multi, while ASImageRestriction's is single.
				MemberSchema.ProgramXBlock = _schema.AddRelationSchemaElement( typeof(EPXBlock), "ProgramXBlock_RefID", EPXBlock.GetRFLClassSchema(true), "JobsXBlock" );
				MemberSchema.ProgramXBlock.Tags["aggregate"] = "aggregate";
				MemberSchema.ProgramXBlock.Tags["gemini::reftype"] = "single";
				MemberSchema.ProgramXBlock.Tags["gemini::reversereftype"] = "multi";

				_schema.Complete = true;
			}
		}
		#endregion

		#region Public properties

		public bool CheckInArchives { 
			get { return m_blnCheckInArchives; }
			set {
				// Reports the old value before the field is overwritten, so SetChanged sees both
				// old and new values.
				SetChanged( MemberSchema.CheckInArchives, m_blnCheckInArchives, value );
				m_blnCheckInArchives = value;
			}
		}

		/// <summary>
		/// No range check: any long, including 0 or negative values, is stored.
		/// </summary>
		public long Threshold { 
			get { return m_lngThreshold; }
			set {
				SetChanged( MemberSchema.Threshold, m_lngThreshold, value );
				m_lngThreshold = value;
			}
		}

		public ActionSequence ASImageRestriction { 
			// The getter resolves the id in this object's DBContext; the setter stores the id from
			// GetObjectID.
			get { return Contexts.GetInstance<ActionSequence>(this.DBContext, m_refASImageRestriction); }
			set {
				long lngValue = Contexts.GetObjectID( value );
				SetChanged( MemberSchema.ASImageRestriction, m_refASImageRestriction, lngValue );
				m_refASImageRestriction = lngValue;
			}
		}

		/// <summary>
		/// Raw-id twin that reports under the same ASImageRestriction element, so both faces track
		/// one member; ProgramXBlock_RefID mirrors it.
		/// </summary>
		public long ASImageRestriction_RefID { 
			get { return m_refASImageRestriction; }
			set {
				SetChanged( MemberSchema.ASImageRestriction, m_refASImageRestriction, value );
				m_refASImageRestriction = value;
			}
		}

		public EPXBlock ProgramXBlock { 
			get { return Contexts.GetInstance<EPXBlock>(this.DBContext, m_refProgramXBlock); }
			set {
				long lngValue = Contexts.GetObjectID( value );
				SetChanged( MemberSchema.ProgramXBlock, m_refProgramXBlock, lngValue );
				m_refProgramXBlock = lngValue;
			}
		}

		public long ProgramXBlock_RefID { 
			get { return m_refProgramXBlock; }
			set {
				SetChanged( MemberSchema.ProgramXBlock, m_refProgramXBlock, value );
				m_refProgramXBlock = value;
			}
		}
 
		#endregion

		#region Constructors
		public JobCWXBlock()
			: base()
		{
			m_blnCheckInArchives = false;
			m_lngThreshold = 0L;
			m_refASImageRestriction = 0L;
			m_refProgramXBlock = 0L;
		}

		/// <summary>
		/// Copies the flag and threshold only. For example, a job with Threshold 10 and
		/// ProgramXBlock_RefID 3 clones to Threshold 10 and ProgramXBlock_RefID 0.
		/// </summary>
		public JobCWXBlock( JobCWXBlock other )
			: base( other )
		{
			m_blnCheckInArchives = other.m_blnCheckInArchives;
			m_lngThreshold = other.m_lngThreshold;
		}
		#endregion

		#region Miscellaneous

		/// <summary>
		/// Initializes with false, so the returned schema is populated.
		/// </summary>
		public static SellenorRFLSchema ClassSchema {
			get { return GetRFLClassSchema( false ); }
		}

		/// <summary>
		/// The new modifier hides JobBase's static method, so which one runs depends on the type
		/// named at the call.
		/// </summary>
		public new static SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
		{
			InitSchema( ignoreInitialization );
			return _schema;
		}

		/// <summary>
		/// Returns the static field without initializing, so it is null until a schema call has
		/// run.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get { return _schema; }
		}

		public JobCWXBlock Clone()
		{
			return (JobCWXBlock)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new JobCWXBlock( this );
		}

		/// <summary>
		/// Factory delegate given to the schema so it can create empty instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new JobCWXBlock();
		}
		#endregion
		#region Member schema access
		/// <summary>
		/// These properties stay null until InitSchema runs with false; setters used earlier pass
		/// null to SetChanged.
		/// </summary>
		public new class MemberSchema : JobBase.MemberSchema
		{
			#region Field schema identifiers
			public static SellenorRFLSchemaElement CheckInArchives { get; internal set; }
			public static SellenorRFLSchemaElement Threshold { get; internal set; }
			#endregion
			#region Relation schema identifiers
			public static SellenorRFLSchemaElement ASImageRestriction { get; internal set; }
			public static SellenorRFLSchemaElement ProgramXBlock { get; internal set; }
			#endregion
		}
		#endregion
	}
}
