/*
 * Holds review settings for a stored entity: four on/off flags and five references to other stored
 * objects, kept as long IDs. Every setter reports the old and new value to SetChanged with the
 * matching MemberSchema element before storing. Reference properties come in pairs that write the
 * same field: one resolves the ID to an object through Contexts and DBContext, the other exposes
 * the raw ID. A single static schema, built lazily by InitSchema, describes these members and
 * their relations and registers CreateRFL as the factory, while cloning goes through the copy
 * constructor.
 */
using System;
using System.Diagnostics;

using MelvoRa.Gemini;

namespace TC
{
	public class ReviewOptions : SellenorDBEntityTC
	{
		#region Member fields & properties

		/// <summary>
		/// Backing fields are hidden from the debugger view; the public properties show the same
		/// values.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool m_blnNoReleaseBySender;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool m_blnSendBlockNotification;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool m_blnSendInsertNotification;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool m_blnSendReleaseNotification;
		/// <summary>
		/// Reference fields hold object IDs, not objects; both constructors leave them at 0.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long m_refBlockNotification;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long m_refInsertNotification;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long m_refLocation;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long m_refReleaseNotification;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long m_refReviewers;

		public bool NoReleaseBySender
		{
			get
			{
				return m_blnNoReleaseBySender;
			}
			set
			{
				// SetChanged runs before the assignment so it receives the previous value
				// alongside the new one; every setter here keeps that order.
				SetChanged(MemberSchema.NoReleaseBySender, m_blnNoReleaseBySender, value);
				m_blnNoReleaseBySender = value;
			}
		}

		public bool SendBlockNotification
		{
			get
			{
				return m_blnSendBlockNotification;
			}
			set
			{
				SetChanged(MemberSchema.SendBlockNotification, m_blnSendBlockNotification, value);
				m_blnSendBlockNotification = value;
			}
		}

		public bool SendInsertNotification
		{
			get
			{
				return m_blnSendInsertNotification;
			}
			set
			{
				SetChanged(MemberSchema.SendInsertNotification, m_blnSendInsertNotification, value);
				m_blnSendInsertNotification = value;
			}
		}

		public bool SendReleaseNotification
		{
			get
			{
				return m_blnSendReleaseNotification;
			}
			set
			{
				SetChanged(MemberSchema.SendReleaseNotification, m_blnSendReleaseNotification, value);
				m_blnSendReleaseNotification = value;
			}
		}

		public NotificationTPL BlockNotification
		{
			get
			{
				// Resolves the stored ID on each read through DBContext; no object is cached in
				// this class.
				return Contexts.GetInstance<NotificationTPL>(DBContext, m_refBlockNotification);
			}
			set
			{
				// The object is reduced to its ID; this setter and BlockNotification_RefID write
				// the same field and report under the same schema element, so either route records
				// the change identically.
				long lngSetRefID = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.BlockNotification, m_refBlockNotification, lngSetRefID);
				m_refBlockNotification = lngSetRefID;
			}
		}

		public long BlockNotification_RefID
		{
			get
			{
				return m_refBlockNotification;
			}
			set
			{
				// Takes an ID directly, so no lookup through Contexts happens on this path.
				SetChanged(MemberSchema.BlockNotification, m_refBlockNotification, value);
				m_refBlockNotification = value;
			}
		}

		public NotificationTPL InsertNotification
		{
			get
			{
				return Contexts.GetInstance<NotificationTPL>(DBContext, m_refInsertNotification);
			}
			set
			{
				long lngSetRefID = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.InsertNotification, m_refInsertNotification, lngSetRefID);
				m_refInsertNotification = lngSetRefID;
			}
		}

		public long InsertNotification_RefID
		{
			get
			{
				return m_refInsertNotification;
			}
			set
			{
				SetChanged(MemberSchema.InsertNotification, m_refInsertNotification, value);
				m_refInsertNotification = value;
			}
		}

		public LocationBase Location
		{
			get
			{
				return Contexts.GetInstance<LocationBase>(DBContext, m_refLocation);
			}
			set
			{
				long lngSetRefID = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.Location, m_refLocation, lngSetRefID);
				m_refLocation = lngSetRefID;
			}
		}

		public long Location_RefID
		{
			get
			{
				return m_refLocation;
			}
			set
			{
				SetChanged(MemberSchema.Location, m_refLocation, value);
				m_refLocation = value;
			}
		}

		public NotificationTPL ReleaseNotification
		{
			get
			{
				return Contexts.GetInstance<NotificationTPL>(DBContext, m_refReleaseNotification);
			}
			set
			{
				long lngSetRefID = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.ReleaseNotification, m_refReleaseNotification, lngSetRefID);
				m_refReleaseNotification = lngSetRefID;
			}
		}

		public long ReleaseNotification_RefID
		{
			get
			{
				return m_refReleaseNotification;
			}
			set
			{
				SetChanged(MemberSchema.ReleaseNotification, m_refReleaseNotification, value);
				m_refReleaseNotification = value;
			}
		}

		public AddressList Reviewers
		{
			get
			{
				return Contexts.GetInstance<AddressList>(DBContext, m_refReviewers);
			}
			set
			{
				long lngSetRefID = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.Reviewers, m_refReviewers, lngSetRefID);
				m_refReviewers = lngSetRefID;
			}
		}

		public long Reviewers_RefID
		{
			get
			{
				return m_refReviewers;
			}
			set
			{
				SetChanged(MemberSchema.Reviewers, m_refReviewers, value);
				m_refReviewers = value;
			}
		}
		#endregion

		#region Init

		public ReviewOptions()
		{
			// Starts with all flags off and each reference ID at 0.
			m_blnNoReleaseBySender = false;
			m_blnSendBlockNotification = false;
			m_blnSendInsertNotification = false;
			m_blnSendReleaseNotification = false;
			m_refBlockNotification = 0;
			m_refInsertNotification = 0;
			m_refLocation = 0;
			m_refReleaseNotification = 0;
			m_refReviewers = 0;
		}

		/// <summary>
		/// Copies the four flags after the base copy; the five reference fields are not assigned
		/// here, so they stay at 0 in the new object.
		/// </summary>
		public ReviewOptions(ReviewOptions other)	: base(other)
		{
			m_blnNoReleaseBySender = other.m_blnNoReleaseBySender;
			m_blnSendBlockNotification = other.m_blnSendBlockNotification;
			m_blnSendInsertNotification = other.m_blnSendInsertNotification;
			m_blnSendReleaseNotification = other.m_blnSendReleaseNotification;
		}

		#endregion

		#region Schema Methods

		/// <summary>
		/// Shared by all instances and created once on first use; it is null until InitSchema runs.
		/// </summary>
		private static SellenorRFLSchema _schema;

		static void InitSchema(bool ignoreInitialization)
		{
			// Creation only registers CreateRFL as the factory with the class key, names and
			// namespace; members are added further down.
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL),"revopt", "ReviewOptions", "urn:schemas:group-ag:content-classes:reviewoptions", "ReviewOptions", typeof(ReviewOptions).Namespace);
			}
			// With ignoreInitialization true, the schema is returned without its members; related
			// classes' schemas are requested this way below.
			if (!ignoreInitialization)
			{
				// Complete stops the members from being added twice; it is set only at the end, so
				// if a step throws, the next call repeats the whole population.
				if (_schema.Complete == false)
				{
					// Ancestor angeben
					_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

					// TC tags
					_schema.Tags["classkey"] = "revopt" ;

					// MemberSchema
					MemberSchema.NoReleaseBySender = _schema.AddSchemaElement(typeof(Boolean) ,"NoReleaseBySender", 0);

					MemberSchema.SendBlockNotification = _schema.AddSchemaElement(typeof(Boolean) ,"SendBlockNotification", 0);

					MemberSchema.SendInsertNotification = _schema.AddSchemaElement(typeof(Boolean) ,"SendInsertNotification", 0);

					MemberSchema.SendReleaseNotification = _schema.AddSchemaElement(typeof(Boolean) ,"SendReleaseNotification", 0);

					// Each relation stores its ID in the named _RefID member, links to the target
					// class schema and names the relation in the last argument; notification links
					// are single on this side and multi on the reverse side, so many ReviewOptions
					// can point at one template.
					MemberSchema.BlockNotification = _schema.AddRelationSchemaElement(typeof(NotificationTPL), "BlockNotification_RefID", NotificationTPL.GetRFLClassSchema(true), "ReviewOptionsBlock");
					MemberSchema.BlockNotification.Tags["gemini::reftype"] = "single";
					MemberSchema.BlockNotification.Tags["gemini::reversereftype"] = "multi";

					MemberSchema.InsertNotification = _schema.AddRelationSchemaElement(typeof(NotificationTPL), "InsertNotification_RefID", NotificationTPL.GetRFLClassSchema(true), "ReviewOptionsInsert");
					MemberSchema.InsertNotification.Tags["gemini::reftype"] = "single";
					MemberSchema.InsertNotification.Tags["gemini::reversereftype"] = "multi";

					MemberSchema.Location = _schema.AddRelationSchemaElement(typeof(LocationBase), "Location_RefID", LocationBase.GetRFLClassSchema(true), "ReviewOptions");
					// Location and Reviewers are tagged aggregate and single in both directions,
					// and both use the relation name ReviewOptions.
					MemberSchema.Location.Tags["aggregate"] = "aggregate";
					MemberSchema.Location.Tags["gemini::reftype"] = "single";
					MemberSchema.Location.Tags["gemini::reversereftype"] = "single";

					MemberSchema.ReleaseNotification = _schema.AddRelationSchemaElement(typeof(NotificationTPL), "ReleaseNotification_RefID", NotificationTPL.GetRFLClassSchema(true), "ReviewOptionsRelease");
					MemberSchema.ReleaseNotification.Tags["gemini::reftype"] = "single";
					MemberSchema.ReleaseNotification.Tags["gemini::reversereftype"] = "multi";

					MemberSchema.Reviewers = _schema.AddRelationSchemaElement(typeof(AddressList), "Reviewers_RefID", AddressList.GetRFLClassSchema(true), "ReviewOptions");
					MemberSchema.Reviewers.Tags["aggregate"] = "aggregate";
					MemberSchema.Reviewers.Tags["gemini::reftype"] = "single";
					MemberSchema.Reviewers.Tags["gemini::reversereftype"] = "single";

					_schema.Complete = true ;
				}
			}
		}

		public static SellenorRFLSchema ClassSchema
		{
			get
			{
				// Always asks for a fully populated schema, unlike GetRFLClassSchema(true).
				return GetRFLClassSchema(false);
			}
		}

		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema
		{
			get
			{
				// Returns the static field without calling InitSchema, so it is null until
				// ClassSchema or GetRFLClassSchema has run.
				return _schema;
			}
		}

		/// <summary>
		/// Hides the base MemberSchema; each element stays null until InitSchema populates it, and
		/// until then setters hand SetChanged a null element.
		/// </summary>
		public new class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			public static SellenorRFLSchemaElement NoReleaseBySender { get; internal set; }
			public static SellenorRFLSchemaElement SendBlockNotification { get; internal set; }
			public static SellenorRFLSchemaElement SendInsertNotification { get; internal set; }
			public static SellenorRFLSchemaElement SendReleaseNotification { get; internal set; }
			public static SellenorRFLSchemaElement BlockNotification { get; internal set; }
			public static SellenorRFLSchemaElement InsertNotification { get; internal set; }
			public static SellenorRFLSchemaElement Location { get; internal set; }
			public static SellenorRFLSchemaElement ReleaseNotification { get; internal set; }
			public static SellenorRFLSchemaElement Reviewers { get; internal set; }
		}
		#endregion

		#region Clone Methods

		/// <summary>
		/// Factory registered with the schema at creation; yields a default instance.
		/// </summary>
		static SellenorReflection CreateRFL()
		{
			return new ReviewOptions();
		}

		public ReviewOptions Clone()
		{
			// The cast holds because the override below always returns a ReviewOptions.
			return (ReviewOptions)CloneRFL();
		}
		
		public override SellenorReflection CloneRFL()
		{
			// Delegates to the copy constructor, so a clone carries the flags plus whatever the
			// base copy carries.
			return new ReviewOptions(this);
		}
		#endregion
	}
}
