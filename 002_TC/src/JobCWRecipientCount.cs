/*
 * Defines a persisted job type with one numeric limit and one reference to an ActionSequence,
 * which is stored as a long object id. InitSchema builds the static schema lazily and keeps its
 * elements in MemberSchema. The setters pass those elements to SetChanged together with the old
 * and new values. The relation is exposed both as an object resolved through Contexts and as a raw
 * id. The copy constructor carries the limit but leaves the reference id at 0.
 */
using MelvoRa.Gemini;
using System.Diagnostics;

namespace TC
{
	public class JobCWRecipientCount : JobBase
	{
		#region Internal data
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngRecipientsLimit;
		#endregion

		#region Relations
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refASRecipientRestriction;
		#endregion

		#region Schema management

		private static SellenorRFLSchema _schema = null;

		/// <summary>
		/// Same two phases: true only creates the schema object, while false also registers the
		/// elements once, guarded by Complete.
		/// </summary>
		private static void InitSchema( bool ignoreInitialization )
		{
			if ( _schema == null )
			{
				_schema = SellenorRFLSchema.Create( new SellenorRFLSchema.GeminiFactory(CreateRFL),
					"jocwrc",
					"JobCWRecipientCount",
					"urn:schemas:group-ag:content-classes:jobcwrecipientcount",
					"JobCWRecipientCount",
					typeof(JobCWRecipientCount).Namespace );
			}

			if ( !ignoreInitialization && !_schema.Complete )
			{
				// Fetched with false, so JobBase's elements are in place before this class adds
				// its own.
				_schema.Parent = JobBase.GetRFLClassSchema( false );
				_schema.Tags[ "classkey" ] = "jocwrc";
				MemberSchema.RecipientsLimit = _schema.AddSchemaElement( typeof(long), "RecipientsLimit", 0 );

				// Uses the same XOR group string as the ActionSequence relations of the other two
				// job classes in this document.
				MemberSchema.ASRecipientRestriction = _schema.AddRelationSchemaElement( typeof(ActionSequence), "ASRecipientRestriction_RefID", ActionSequence.GetRFLClassSchema(true), "CWRecipientCount" );
				MemberSchema.ASRecipientRestriction.Tags["aggregate"] = "aggregate";
				MemberSchema.ASRecipientRestriction.Tags["XOR"] = "ActionSequence_group1";
				MemberSchema.ASRecipientRestriction.Tags["oppositereferencename"] = "CWRecipientCount";
				MemberSchema.ASRecipientRestriction.Tags["poco"] = "custom_impl";
				MemberSchema.ASRecipientRestriction.Tags["gemini::containment"] = "true";
				MemberSchema.ASRecipientRestriction.Tags["gemini::reftype"] = "single";
				MemberSchema.ASRecipientRestriction.Tags["gemini::reversereftype"] = "single";

				_schema.Complete = true;
			}
		}
		#endregion

		#region Public properties

		/// <summary>
		/// The setter does no range check, so any long, including negative values, is stored and
		/// reported.
		/// </summary>
		public long RecipientsLimit { 
			get { return m_lngRecipientsLimit; }
			set {
				SetChanged( MemberSchema.RecipientsLimit, m_lngRecipientsLimit, value );
				m_lngRecipientsLimit = value;
			}
		}

		public ActionSequence ASRecipientRestriction { 
			// The getter looks the id up in this object's DBContext; the setter keeps only the id
			// that GetObjectID returns.
			get { return Contexts.GetInstance<ActionSequence>(this.DBContext, m_refASRecipientRestriction); }
			set {
				long lngValue = Contexts.GetObjectID( value );
				SetChanged( MemberSchema.ASRecipientRestriction, m_refASRecipientRestriction, lngValue );
				m_refASRecipientRestriction = lngValue;
			}
		}

		/// <summary>
		/// Writes the id directly but reports under the same ASRecipientRestriction element as the
		/// object property.
		/// </summary>
		public long ASRecipientRestriction_RefID { 
			get { return m_refASRecipientRestriction; }
			set {
				SetChanged( MemberSchema.ASRecipientRestriction, m_refASRecipientRestriction, value );
				m_refASRecipientRestriction = value;
			}
		}
 
		#endregion

		#region Constructors
		public JobCWRecipientCount()
			: base()
		{
			m_lngRecipientsLimit = 0L;
			m_refASRecipientRestriction = 0L;
		}

		/// <summary>
		/// Copies only the limit. For example, a job with limit 500 and reference id 7 clones to
		/// limit 500 and reference id 0.
		/// </summary>
		public JobCWRecipientCount( JobCWRecipientCount other )
			: base( other )
		{
			m_lngRecipientsLimit = other.m_lngRecipientsLimit;
		}
		#endregion

		#region Miscellaneous

		public static SellenorRFLSchema ClassSchema {
			get { return GetRFLClassSchema( false ); }
		}

		/// <summary>
		/// The new modifier hides JobBase's version; calls made through a JobBase reference reach
		/// the base schema.
		/// </summary>
		public new static SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
		{
			InitSchema( ignoreInitialization );
			return _schema;
		}

		/// <summary>
		/// Returns the static field without initializing it, so it is null if no schema call has
		/// run yet.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get { return _schema; }
		}

		public JobCWRecipientCount Clone()
		{
			return (JobCWRecipientCount)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new JobCWRecipientCount( this );
		}

		/// <summary>
		/// Factory delegate handed to the schema in InitSchema; it builds instances with the
		/// parameterless constructor.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new JobCWRecipientCount();
		}
		#endregion
		#region Member schema access
		public new class MemberSchema : JobBase.MemberSchema
		{
			#region Field schema identifiers
			public static SellenorRFLSchemaElement RecipientsLimit { get; internal set; }
			#endregion
			#region Relation schema identifiers
			public static SellenorRFLSchemaElement ASRecipientRestriction { get; internal set; }
			#endregion
		}
		#endregion
	}
}
