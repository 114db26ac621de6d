/*
 * Defines the AddressList class for the Gemini layer: one shared schema describing twenty
 * relations from other classes to an address list, and properties that read and write those
 * relations. The schema object is created on first request through GetRFLClassSchema. Unless the
 * caller passes true, it is then filled once with its parent schema, tags and relation elements,
 * and each element is also stored in the nested MemberSchema. The relation properties keep no
 * state in the instance: each getter asks the DBContext for the object whose back-reference holds
 * this ObjectID, and each setter changes that back-reference on the other object.
 */
namespace TC
{
	using System;
	using System.Collections.Generic;
	using System.IO;

	/// <summary>
	/// Declares no instance fields of its own; everything beyond AddressListBase is either in the
	/// static schema or stored on the related objects.
	/// </summary>
	public class AddressList : AddressListBase
	{
		/// <summary>
		/// Shared by every AddressList instance. It stays null until InitSchema first runs, and its
		/// Complete flag records whether the relation elements have been added yet.
		/// </summary>
		private static MelvoRa.Gemini.SellenorRFLSchema _schema;
		
		/// <summary>
		/// Works in two phases. The first creates the schema object if it is missing. The second
		/// fills it, but only when ignoreInitialization is false and the schema is not yet
		/// Complete. With true the caller gets an existing or freshly created schema that may still
		/// be empty.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// CreateRFL is passed as the factory, so the schema can produce blank AddressList
				// instances. The namespace argument is taken from the type, so it follows any
				// rename of TC.
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL), "al", "AddressList", "urn:schemas:group-ag:content-classes:addresslist", "AddressList", typeof(AddressList).Namespace);
			}

			// Because Complete is set only after the last element is added, a completed schema is
			// never filled a second time. Later calls with false skip straight past this block.
			if ((ignoreInitialization == false) && _schema.Complete == false)
			{
				// Asks the base class for its schema with false, so the parent is filled before
				// this schema is linked to it.
				_schema.Parent = AddressListBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "al";
				_schema.Tags["language"] = "lss";

				// The third argument names the member on the target class that points back here.
				// For Action it is RecipientList, the same member the Action getter queries on
				// ActionNotification. Target schemas are requested with true, which in this
				// class's own InitSchema means the schema is created without being filled. Only
				// Action carries the LNDEmbedded tag.
				MemberSchema.Action = _schema.AddPureRelationElement("Action", ActionNotification.GetRFLClassSchema(true), "RecipientList", @"");
				MemberSchema.Action.Tags["LNDEmbedded"] = "true";
				MemberSchema.Action.Tags["gemini::reftype"] = "single";
				MemberSchema.Action.Tags["gemini::reversereftype"] = "single";

				MemberSchema.ActionReRoute = _schema.AddPureRelationElement("ActionReRoute", TC.ActionReRoute.GetRFLClassSchema(true), "RecipientList", @"");
				MemberSchema.ActionReRoute.Tags["gemini::reftype"] = "single";
				MemberSchema.ActionReRoute.Tags["gemini::reversereftype"] = "single";

				MemberSchema.Admission = _schema.AddPureRelationElement("Admission", AdmissionEntry.GetRFLClassSchema(true), "Users", @"");
				MemberSchema.Admission.Tags["gemini::reftype"] = "single";
				MemberSchema.Admission.Tags["gemini::reversereftype"] = "single";

				MemberSchema.DomainAdmins = _schema.AddPureRelationElement("DomainAdmins", ToolDomain.GetRFLClassSchema(true), "Administrators", @"");
				MemberSchema.DomainAdmins.Tags["gemini::reftype"] = "single";
				MemberSchema.DomainAdmins.Tags["gemini::reversereftype"] = "single";

				MemberSchema.DomainInternal = _schema.AddPureRelationElement("DomainInternal", ToolDomain.GetRFLClassSchema(true), "Internal", @"");
				MemberSchema.DomainInternal.Tags["gemini::reftype"] = "single";
				MemberSchema.DomainInternal.Tags["gemini::reversereftype"] = "single";

				MemberSchema.DomainNotifier = _schema.AddPureRelationElement("DomainNotifier", ToolDomain.GetRFLClassSchema(true), "Notifier", @"");
				MemberSchema.DomainNotifier.Tags["gemini::reftype"] = "single";
				MemberSchema.DomainNotifier.Tags["gemini::reversereftype"] = "single";

				MemberSchema.DomainReply = _schema.AddPureRelationElement("DomainReply", ToolDomain.GetRFLClassSchema(true), "Reply", @"");
				MemberSchema.DomainReply.Tags["gemini::reftype"] = "single";
				MemberSchema.DomainReply.Tags["gemini::reversereftype"] = "single";

				// This is the only relation whose reftype is multi, matching the collection-typed
				// JournalAddressList property. Every other relation here is single on both sides.
				MemberSchema.JournalAddressList = _schema.AddPureRelationElement("JournalAddressList", JobJournaling.GetRFLClassSchema(true), "RecipientList", @"");
				MemberSchema.JournalAddressList.Tags["gemini::reftype"] = "multi";
				MemberSchema.JournalAddressList.Tags["gemini::reversereftype"] = "single";

				// LocationSummary and Summary (further down) both target the LocationSummary
				// schema but use different back members, AddressListE and AddressList. They are
				// therefore two independent links, each with its own property. Only this relation
				// and Tenant carry the generated tag.
				MemberSchema.LocationSummary = _schema.AddPureRelationElement("LocationSummary", TC.LocationSummary.GetRFLClassSchema(true), "AddressListE", @"");
				MemberSchema.LocationSummary.Tags["gemini::generated"] = "true";
				MemberSchema.LocationSummary.Tags["gemini::reftype"] = "single";
				MemberSchema.LocationSummary.Tags["gemini::reversereftype"] = "single";

				MemberSchema.ReviewOptions = _schema.AddPureRelationElement("ReviewOptions", TC.ReviewOptions.GetRFLClassSchema(true), "Reviewers", @"");
				MemberSchema.ReviewOptions.Tags["gemini::reftype"] = "single";
				MemberSchema.ReviewOptions.Tags["gemini::reversereftype"] = "single";

				MemberSchema.SLAMAE = _schema.AddPureRelationElement("SLAMAE", SLAMA.GetRFLClassSchema(true), "EList", @"");
				MemberSchema.SLAMAE.Tags["gemini::reftype"] = "single";
				MemberSchema.SLAMAE.Tags["gemini::reversereftype"] = "single";

				MemberSchema.SLAMAP = _schema.AddPureRelationElement("SLAMAP", SLAMA.GetRFLClassSchema(true), "PList", @"");
				MemberSchema.SLAMAP.Tags["gemini::reftype"] = "single";
				MemberSchema.SLAMAP.Tags["gemini::reversereftype"] = "single";

				MemberSchema.ServerAdmins = _schema.AddPureRelationElement("ServerAdmins", ToolServer.GetRFLClassSchema(true), "Administrators", @"");
				MemberSchema.ServerAdmins.Tags["gemini::reftype"] = "single";
				MemberSchema.ServerAdmins.Tags["gemini::reversereftype"] = "single";

				MemberSchema.ServerNotifier = _schema.AddPureRelationElement("ServerNotifier", ToolServer.GetRFLClassSchema(true), "Notifier", @"");
				MemberSchema.ServerNotifier.Tags["gemini::reftype"] = "single";
				MemberSchema.ServerNotifier.Tags["gemini::reversereftype"] = "single";

				MemberSchema.ServerReply = _schema.AddPureRelationElement("ServerReply", ToolServer.GetRFLClassSchema(true), "Reply", @"");
				MemberSchema.ServerReply.Tags["gemini::reftype"] = "single";
				MemberSchema.ServerReply.Tags["gemini::reversereftype"] = "single";

				MemberSchema.SpamBlackList = _schema.AddPureRelationElement("SpamBlackList", SpamDCBlackList.GetRFLClassSchema(true), "BlackList", @"");
				MemberSchema.SpamBlackList.Tags["gemini::reftype"] = "single";
				MemberSchema.SpamBlackList.Tags["gemini::reversereftype"] = "single";

				MemberSchema.SpamWhiteList = _schema.AddPureRelationElement("SpamWhiteList", SpamDCWhiteList.GetRFLClassSchema(true), "WhiteList", @"");
				MemberSchema.SpamWhiteList.Tags["gemini::reftype"] = "single";
				MemberSchema.SpamWhiteList.Tags["gemini::reversereftype"] = "single";

				MemberSchema.Summary = _schema.AddPureRelationElement("Summary", TC.LocationSummary.GetRFLClassSchema(true), "AddressList", @"");
				MemberSchema.Summary.Tags["gemini::reftype"] = "single";
				MemberSchema.Summary.Tags["gemini::reversereftype"] = "single";

				MemberSchema.Tenant = _schema.AddPureRelationElement("Tenant", TenantProvisioned.GetRFLClassSchema(true), "AssignedDomains", @"");
				MemberSchema.Tenant.Tags["gemini::generated"] = "true";
				MemberSchema.Tenant.Tags["gemini::reftype"] = "single";
				MemberSchema.Tenant.Tags["gemini::reversereftype"] = "single";

				MemberSchema.UAQServer = _schema.AddPureRelationElement("UAQServer", ToolServer.GetRFLClassSchema(true), "UAQMailbox", @"");
				MemberSchema.UAQServer.Tags["gemini::reftype"] = "single";
				MemberSchema.UAQServer.Tags["gemini::reversereftype"] = "single";
				// Set last so that the schema only reports Complete after all twenty elements and
				// both tags are in place.
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// The setter first reads the current object. If that object differs from the new value and
		/// is not null, its RecipientList is cleared. The new value, if any, then has its
		/// RecipientList set to this. Example: with A linked, assigning B sets A.RecipientList to
		/// null and B.RecipientList to this. Assigning null only clears A. Assigning A again skips
		/// the clear and sets A.RecipientList to this again. The getter runs twice inside the
		/// setter, so it makes two lookups. The properties through UAQServer follow the same
		/// pattern, each with its own back member.
		/// </summary>
		public ActionNotification Action { get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<ActionNotification>(DBContext, ActionNotification.MemberSchema.RecipientList, ObjectID); } set { ActionNotification c; if (Action != value && (c = Action) != null) c.RecipientList = null; if (value != null) value.RecipientList = this; } }
		public ActionReRoute ActionReRoute { get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<ActionReRoute>(DBContext, ActionReRoute.MemberSchema.RecipientList, ObjectID); } set { ActionReRoute c; if (ActionReRoute != value && (c = ActionReRoute) != null) c.RecipientList = null; if (value != null) value.RecipientList = this; } }
		public AdmissionEntry Admission { get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<AdmissionEntry>(DBContext, AdmissionEntry.MemberSchema.Users, ObjectID); } set { AdmissionEntry c; if (Admission != value && (c = Admission) != null) c.Users = null; if (value != null) value.Users = this; } }
		/// <summary>
		/// DomainAdmins, DomainInternal, DomainNotifier and DomainReply all point at ToolDomain,
		/// but each uses a different ToolDomain member. One ToolDomain can therefore link this list
		/// in several roles at once.
		/// </summary>
		public ToolDomain DomainAdmins { get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<ToolDomain>(DBContext, ToolDomain.MemberSchema.Administrators, ObjectID); } set { ToolDomain c; if (DomainAdmins != value && (c = DomainAdmins) != null) c.Administrators = null; if (value != null) value.Administrators = this; } }
		public ToolDomain DomainInternal { get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<ToolDomain>(DBContext, ToolDomain.MemberSchema.Internal, ObjectID); } set { ToolDomain c; if (DomainInternal != value && (c = DomainInternal) != null) c.Internal = null; if (value != null) value.Internal = this; } }
		public ToolDomain DomainNotifier { get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<ToolDomain>(DBContext, ToolDomain.MemberSchema.Notifier, ObjectID); } set { ToolDomain c; if (DomainNotifier != value && (c = DomainNotifier) != null) c.Notifier = null; if (value != null) value.Notifier = this; } }
		public ToolDomain DomainReply { get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<ToolDomain>(DBContext, ToolDomain.MemberSchema.Reply, ObjectID); } set { ToolDomain c; if (DomainReply != value && (c = DomainReply) != null) c.Reply = null; if (value != null) value.Reply = this; } }
		/// <summary>
		/// Assigning a collection uses Set mode, so the given set becomes the full set of
		/// journaling jobs that point at this list.
		/// </summary>
		public MelvoRa.Gemini.SellenorDBCollection<JobJournaling> JournalAddressList { get { return MelvoRa.Gemini.Contexts.GetInstances<JobJournaling>(DBContext, JobJournaling.MemberSchema.RecipientList, ObjectID); } set { MelvoRa.Gemini.Contexts.MaintainInstances<JobJournaling>(DBContext, value, JobJournaling.GetRFLClassSchema(true), JobJournaling.MemberSchema.RecipientList, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set); } }
		/// <summary>
		/// Uses Add mode, so the given jobs gain a link to this list while jobs already linked are
		/// kept. The property setter above instead replaces the whole set.
		/// </summary>
		public void JournalAddressListAdd(MelvoRa.Gemini.SellenorDBCollection<JobJournaling> others) { MelvoRa.Gemini.Contexts.MaintainInstances<JobJournaling>(DBContext, others, JobJournaling.GetRFLClassSchema(true), JobJournaling.MemberSchema.RecipientList, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add); }
		/// <summary>
		/// Uses Remove mode, so only the given jobs lose their link to this list.
		/// </summary>
		public void JournalAddressListRemove(MelvoRa.Gemini.SellenorDBCollection<JobJournaling> others) { MelvoRa.Gemini.Contexts.MaintainInstances<JobJournaling>(DBContext, others, JobJournaling.GetRFLClassSchema(true), JobJournaling.MemberSchema.RecipientList, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove); }
		/// <summary>
		/// Reads and writes through AddressListE on LocationSummary. Summary below uses the
		/// separate AddressList member, so changing one never touches the other.
		/// </summary>
		public LocationSummary LocationSummary { get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<LocationSummary>(DBContext, LocationSummary.MemberSchema.AddressListE, ObjectID); } set { LocationSummary c; if (LocationSummary != value && (c = LocationSummary) != null) c.AddressListE = null; if (value != null) value.AddressListE = this; } }
		public ReviewOptions ReviewOptions { get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<ReviewOptions>(DBContext, ReviewOptions.MemberSchema.Reviewers, ObjectID); } set { ReviewOptions c; if (ReviewOptions != value && (c = ReviewOptions) != null) c.Reviewers = null; if (value != null) value.Reviewers = this; } }
		/// <summary>
		/// SLAMAE and SLAMAP both target SLAMA, through its EList and PList members respectively.
		/// </summary>
		public SLAMA SLAMAE { get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<SLAMA>(DBContext, SLAMA.MemberSchema.EList, ObjectID); } set { SLAMA c; if (SLAMAE != value && (c = SLAMAE) != null) c.EList = null; if (value != null) value.EList = this; } }
		public SLAMA SLAMAP { get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<SLAMA>(DBContext, SLAMA.MemberSchema.PList, ObjectID); } set { SLAMA c; if (SLAMAP != value && (c = SLAMAP) != null) c.PList = null; if (value != null) value.PList = this; } }
		/// <summary>
		/// ServerAdmins, ServerNotifier, ServerReply and UAQServer all point at ToolServer, each
		/// through a different ToolServer member.
		/// </summary>
		public ToolServer ServerAdmins { get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<ToolServer>(DBContext, ToolServer.MemberSchema.Administrators, ObjectID); } set { ToolServer c; if (ServerAdmins != value && (c = ServerAdmins) != null) c.Administrators = null; if (value != null) value.Administrators = this; } }
		public ToolServer ServerNotifier { get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<ToolServer>(DBContext, ToolServer.MemberSchema.Notifier, ObjectID); } set { ToolServer c; if (ServerNotifier != value && (c = ServerNotifier) != null) c.Notifier = null; if (value != null) value.Notifier = this; } }
		public ToolServer ServerReply { get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<ToolServer>(DBContext, ToolServer.MemberSchema.Reply, ObjectID); } set { ToolServer c; if (ServerReply != value && (c = ServerReply) != null) c.Reply = null; if (value != null) value.Reply = this; } }
		public SpamDCBlackList SpamBlackList { get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<SpamDCBlackList>(DBContext, SpamDCBlackList.MemberSchema.BlackList, ObjectID); } set { SpamDCBlackList c; if (SpamBlackList != value && (c = SpamBlackList) != null) c.BlackList = null; if (value != null) value.BlackList = this; } }
		public SpamDCWhiteList SpamWhiteList { get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<SpamDCWhiteList>(DBContext, SpamDCWhiteList.MemberSchema.WhiteList, ObjectID); } set { SpamDCWhiteList c; if (SpamWhiteList != value && (c = SpamWhiteList) != null) c.WhiteList = null; if (value != null) value.WhiteList = this; } }
		public LocationSummary Summary { get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<LocationSummary>(DBContext, LocationSummary.MemberSchema.AddressList, ObjectID); } set { LocationSummary c; if (Summary != value && (c = Summary) != null) c.AddressList = null; if (value != null) value.AddressList = this; } }
		public TenantProvisioned Tenant { get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<TenantProvisioned>(DBContext, TenantProvisioned.MemberSchema.AssignedDomains, ObjectID); } set { TenantProvisioned c; if (Tenant != value && (c = Tenant) != null) c.AssignedDomains = null; if (value != null) value.AssignedDomains = this; } }
		public ToolServer UAQServer { get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<ToolServer>(DBContext, ToolServer.MemberSchema.UAQMailbox, ObjectID); } set { ToolServer c; if (UAQServer != value && (c = UAQServer) != null) c.UAQMailbox = null; if (value != null) value.UAQMailbox = this; } }
		/// <summary>
		/// The parameterless constructor is what CreateRFL calls when the schema asks for a new
		/// instance.
		/// </summary>
		public AddressList()
		{

		}

		/// <summary>Copy constructor (clone)</summary>
		public AddressList(AddressList other)
		: base(other)
		{
		}

		/// <summary>Returns the Gemini classschema</summary>
		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		/// <summary>Returns the Gemini classschema</summary>
		public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			// Ensures the schema exists, and with false also that it is filled, before returning
			// it. ClassSchema always goes through here with false.
			InitSchema(ignoreInitialization);
			// The instance Schema property returns this same field without calling InitSchema, so
			// it is null until this method has run at least once.
			return _schema;
		}
		/// <summary>Returns the instance classschema</summary>
		public override MelvoRa.Gemini.SellenorRFLSchema Schema { get { return _schema; } }

		/// <summary>Creates a clone (a copy), but not a copy of the referenced elements.
		/// It is not filed into the DBContext!</summary>
		public new AddressList Clone()
		{
			// The cast relies on CloneRFL returning an AddressList, as the override below does.
			return (AddressList)this.CloneRFL();
		}

		/// <summary>Creates a clone (a copy), but not a copy of the referenced elements.
		/// It is not filed into the DBContext!</summary>
		public override MelvoRa.Gemini.SellenorReflection CloneRFL()
		{
			// Copying is left to the copy constructor, which only passes the source to
			// AddressListBase. The relations are not copied, since they are stored on the related
			// objects and not on this instance.
			return new AddressList(this);
		}

		/// <summary>static factory method</summary>
		private static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			// Passed to SellenorRFLSchema.Create as the GeminiFactory. It must return an unfilled
			// instance.
			return new AddressList();
		}
		/// <summary>Helper class index the schema of the class attributes.</summary>
		public new class MemberSchema : AddressListBase.MemberSchema
		{
			/// <summary>
			/// Each element is null until InitSchema has run with false. They can only be assigned
			/// from within this assembly, and InitSchema assigns all twenty.
			/// </summary>
			new public static MelvoRa.Gemini.SellenorRFLSchemaElement Action { get; internal set; }
			new public static MelvoRa.Gemini.SellenorRFLSchemaElement ActionReRoute { get; internal set; }
			new public static MelvoRa.Gemini.SellenorRFLSchemaElement Admission { get; internal set; }
			new public static MelvoRa.Gemini.SellenorRFLSchemaElement DomainAdmins { get; internal set; }
			new public static MelvoRa.Gemini.SellenorRFLSchemaElement DomainInternal { get; internal set; }
			new public static MelvoRa.Gemini.SellenorRFLSchemaElement DomainNotifier { get; internal set; }
			new public static MelvoRa.Gemini.SellenorRFLSchemaElement DomainReply { get; internal set; }
			/// <summary>
			/// Holds the element that InitSchema tags as multi, the one the JournalAddressList
			/// collection property stands for.
			/// </summary>
			new public static MelvoRa.Gemini.SellenorRFLSchemaElement JournalAddressList { get; internal set; }
			new public static MelvoRa.Gemini.SellenorRFLSchemaElement LocationSummary { get; internal set; }
			new public static MelvoRa.Gemini.SellenorRFLSchemaElement ReviewOptions { get; internal set; }
			new public static MelvoRa.Gemini.SellenorRFLSchemaElement SLAMAE { get; internal set; }
			new public static MelvoRa.Gemini.SellenorRFLSchemaElement SLAMAP { get; internal set; }
			new public static MelvoRa.Gemini.SellenorRFLSchemaElement ServerAdmins { get; internal set; }
			new public static MelvoRa.Gemini.SellenorRFLSchemaElement ServerNotifier { get; internal set; }
			new public static MelvoRa.Gemini.SellenorRFLSchemaElement ServerReply { get; internal set; }
			new public static MelvoRa.Gemini.SellenorRFLSchemaElement SpamBlackList { get; internal set; }
			new public static MelvoRa.Gemini.SellenorRFLSchemaElement SpamWhiteList { get; internal set; }
			new public static MelvoRa.Gemini.SellenorRFLSchemaElement Summary { get; internal set; }
			new public static MelvoRa.Gemini.SellenorRFLSchemaElement Tenant { get; internal set; }
			/// <summary>
			/// The elements of the inherited AddressListBase.MemberSchema stay reachable through
			/// this class, since the new modifier hides only the names declared here.
			/// </summary>
			new public static MelvoRa.Gemini.SellenorRFLSchemaElement UAQServer { get; internal set; }
		}
	}
}
