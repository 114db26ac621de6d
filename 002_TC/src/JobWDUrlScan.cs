/*
 * DO NOT CHANGE THIS FILE !!!
 * It has been generated automatically
 */
namespace TC
{
	using MelvoRa.Gemini;

	/// <summary>
	/// Job record with no fields of its own. Both of its relations are kept outside the object and
	/// are read or rewritten through Contexts, keyed by this object's ObjectID.
	/// </summary>
	public class JobWDUrlScan : JobBase
	{
		private static SellenorRFLSchema _schema = null;

		private static void InitSchema( bool ignoreInitialization )
		{
			if ( _schema == null )
			{
				_schema = SellenorRFLSchema.Create(
					new SellenorRFLSchema.GeminiFactory( CreateRFL ),
					"jowdus",
					"JobWDUrlScan",
					"urn:schemas:group-ag:content-classes:jobwdurlscan",
					"JobWDUrlScan",
					typeof( JobWDUrlScan ).Namespace );
			}

			// Called with true, or once Complete is set, this returns after only creating the
			// object. Only the full path registers the parent, the tag and the two relation
			// elements.
			if ( ignoreInitialization || _schema.Complete )
			{
				return;
			}

			// Basisklasse entsprechend zuweisen.
			_schema.Parent = JobBase.GetRFLClassSchema( false );
			
			// Tags
			_schema.Tags[ "classkey" ] = "jowdus";
			
			// Relationen
			MemberSchema.UrlRegEx = _schema.AddPureRelationElement("UrlRegEx",
			TC.RegEx.GetRFLClassSchema( true ),
			"JobWDUSUrls",
				string.Empty
			);
			// UrlRegEx is a pure relation with no ID field in this class. The link is the
			// JobWDUSUrls reference on each RegEx, which points back to this job.
			MemberSchema.UrlRegEx.Tags[ "oppositereferencename" ] = "JobWDUSUrls";
			MemberSchema.UrlRegEx.Tags[ "gemini::containment" ] = "true";
			MemberSchema.UrlRegEx.Tags[ "gemini::reftype" ] = "multi";
			MemberSchema.UrlRegEx.Tags[ "gemini::reversereftype" ] = "single";
			MemberSchema.UsedScanners = _schema.AddPureRelationElement("UsedScanners",
			TC.MN_JOWDUS_EPUS.GetRFLClassSchema( true ),
			"Job","Scanner"
			);
			// UsedScanners goes through the link class MN_JOWDUS_EPUS, whose Job reference points
			// to this job and whose Scanner reference points to the scanner. The tags name that
			// table, its job reference and a priobased setting of priority.
			MemberSchema.UsedScanners.Tags[ "classkey" ] = "jowdus-epus";
			MemberSchema.UsedScanners.Tags[ "priobased" ] = "priority";
			MemberSchema.UsedScanners.Tags[ "mntablename" ] = "MN_JOWDUS_EPUS";
			MemberSchema.UsedScanners.Tags[ "mnreferencename" ] = "Job";
			MemberSchema.UsedScanners.Tags[ "gemini::reftype" ] = "multi";
			MemberSchema.UsedScanners.Tags[ "gemini::reversereftype" ] = "mn";
					
			_schema.Complete = true;
		}
		
		public class MemberSchema : JobBase.MemberSchema
		{
			public static SellenorRFLSchemaElement UrlRegEx { get; internal set; }
			public static SellenorRFLSchemaElement UsedScanners { get; internal set; }
		}
		public SellenorDBCollection<global::TC.RegEx> UrlRegEx
		{
			get
			{
				// Reads every RegEx whose JobWDUSUrls reference equals this ObjectID, so the
				// result depends on the object already having its ID.
				return Contexts.GetInstances< global::TC.RegEx >( DBContext, global::TC.RegEx.MemberSchema.JobWDUSUrls, base.ObjectID );
			}
			// Assignment uses Set mode, so the given collection becomes the full set of
			// patterns for this job.
			set
			{
				Contexts.MaintainInstances<global::TC.RegEx>( DBContext, value,
					global::TC.RegEx.GetRFLClassSchema( true ),
					global::TC.RegEx.MemberSchema.JobWDUSUrls, base.ObjectID,
					Contexts.MaintenanceMode.Set );
			}
		}
		
		/// <summary>
		/// Add mode leaves the existing patterns in place and adds the given ones, unlike the
		/// setter's Set mode.
		/// </summary>
		public void UrlRegExAdd( SellenorDBCollection<global::TC.RegEx> others )
		{
			Contexts.MaintainInstances<global::TC.RegEx>( DBContext, others,
				global::TC.RegEx.GetRFLClassSchema( true ),
				global::TC.RegEx.MemberSchema.JobWDUSUrls, base.ObjectID,
				Contexts.MaintenanceMode.Add );
		}
		
		/// <summary>
		/// Remove mode takes only the given patterns out of this job's set.
		/// </summary>
		public void UrlRegExRemove( SellenorDBCollection<global::TC.RegEx> others )
		{
			Contexts.MaintainInstances<global::TC.RegEx>( DBContext, others,
				global::TC.RegEx.GetRFLClassSchema( true ),
				global::TC.RegEx.MemberSchema.JobWDUSUrls, base.ObjectID,
				Contexts.MaintenanceMode.Remove );
		}
		public SellenorDBCollection<global::TC.EPUrlScan> UsedScanners
		{
			get
			{
				// Joins through the link rows. The Job reference selects the rows for this
				// ObjectID, and the Scanner reference names the EPUrlScan returned for each row.
				return Contexts.GetInstancesMN< global::TC.EPUrlScan, global::TC.MN_JOWDUS_EPUS >( DBContext,
					global::TC.MN_JOWDUS_EPUS.GetRFLClassSchema( true ),
					global::TC.MN_JOWDUS_EPUS.MemberSchema.Job,
					base.ObjectID,
					global::TC.MN_JOWDUS_EPUS.MemberSchema.Scanner );
			}
			set
			{
				// Set mode makes the given scanners the complete set of link rows for this
				// job.
				Contexts.MaintainInstancesMN<global::TC.EPUrlScan>( DBContext, value,
					global::TC.MN_JOWDUS_EPUS.GetRFLClassSchema( true ),
					global::TC.MN_JOWDUS_EPUS.MemberSchema.Job,
					base.ObjectID,
					global::TC.MN_JOWDUS_EPUS.MemberSchema.Scanner,
					Contexts.MaintenanceMode.Set );
			}
		}
		
		/// <summary>
		/// Adds link rows for the given scanners without dropping the existing ones.
		/// </summary>
		public void UsedScannersAdd( SellenorDBCollection<global::TC.EPUrlScan> others )
		{
			Contexts.MaintainInstancesMN<global::TC.EPUrlScan>( DBContext, others,
				global::TC.MN_JOWDUS_EPUS.GetRFLClassSchema( true ),
				global::TC.MN_JOWDUS_EPUS.MemberSchema.Job,
				base.ObjectID,
				global::TC.MN_JOWDUS_EPUS.MemberSchema.Scanner,
				Contexts.MaintenanceMode.Add );
		}
		
		/// <summary>
		/// Removes only the link rows for the given scanners.
		/// </summary>
		public void UsedScannersRemove( SellenorDBCollection<global::TC.EPUrlScan> others )
		{
			Contexts.MaintainInstancesMN<global::TC.EPUrlScan>( DBContext, others,
				global::TC.MN_JOWDUS_EPUS.GetRFLClassSchema( true ),
				global::TC.MN_JOWDUS_EPUS.MemberSchema.Job,
				base.ObjectID,
				global::TC.MN_JOWDUS_EPUS.MemberSchema.Scanner,
				Contexts.MaintenanceMode.Remove );
		}
		
		/// <summary>
		/// Nothing to set, since this class holds no fields.
		/// </summary>
		public JobWDUrlScan()
		{
			
		}

		/// <summary>
		/// Only the base part is copied. There are no relation fields here, because the collections
		/// are always read through ObjectID.
		/// </summary>
		public JobWDUrlScan( JobWDUrlScan other )
			: base( other )
		{
		}
		
		public static SellenorRFLSchema ClassSchema
		{
			get
			{
				return GetRFLClassSchema( false );
			}
		}

		public static new SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
		{
			InitSchema( ignoreInitialization );
			return _schema;

		}

		/// <summary>
		/// Returns the static field without initializing it, so it is null until a static schema
		/// request has run.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
				return _schema;
			}
		}
		
		public new JobWDUrlScan Clone()
		{
			return (JobWDUrlScan) CloneRFL();
		}
		
		public override SellenorReflection CloneRFL()
		{
			return new JobWDUrlScan( this );
		}
		
		private static SellenorReflection CreateRFL()
		{
			return new JobWDUrlScan();
		}
		
	}
}
