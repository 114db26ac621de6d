/*
 * Declares persistent action classes that describe themselves through a static schema built by the
 * Gemini layer. Each class keeps its own static `_schema`: `InitSchema` creates it on first use
 * and, when asked, fills in its parent, tags and member elements. The parent comes from the base
 * class's `GetRFLClassSchema(false)`, so base schemas are completed first. Property setters report
 * each change through `SetChanged`, using the element stored in the nested `MemberSchema`, before
 * storing the new value. `Clone` and `CloneRFL` copy an instance through the copy constructor, and
 * `CreateRFL` is the factory the schema uses to build empty instances.
 */
using System;
using MelvoRa.Gemini;

namespace TC
{
	/// <summary>
	/// Action type marked obsolete both by the attribute and by the schema's "deprecated" tag; it
	/// adds no fields, so its schema has only a parent and tags.
	/// </summary>
	[Obsolete("Version 20.0; Not used (anymore)")]
	public class ActionBlock : TC.ActionBase
	{
		/// <summary>
		/// Shared by every ActionBlock instance; stays null until InitSchema first runs.
		/// </summary>
		private static SellenorRFLSchema _schema;

		/// <summary>
		/// Works in two phases: the schema object is created on any call, but parent, tags and
		/// elements are filled in only when ignoreInitialization is false and Complete is still
		/// false, so a call with true can return a bare schema.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "acbl", "ActionBlock", "urn:schemas:group-ag:content-classes:actionblock", "ActionBlock", typeof(ActionBlock).Namespace);
			}

			// Complete guards this block, so after one full run later calls skip straight past it.
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Calling the base with false makes sure ActionBase's schema is completed before
				// it is linked as parent.
				_schema.Parent = TC.ActionBase.GetRFLClassSchema(false);

				_schema.Tags["classkey"] = "acbl";
				_schema.Tags["deprecated"] = "Version 20.0; Not used (anymore)";

				// Set last, after parent and tags are in place, so the schema only reports
				// Complete once it is filled in.
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// Declares no elements of its own; members come only from the ActionBase.MemberSchema it
		/// derives from.
		/// </summary>
		public class MemberSchema : TC.ActionBase.MemberSchema
		{

			public MemberSchema()
			{
			}
		}

		public ActionBlock()
		{
		}

		/// <summary>
		/// Copies only what the base copy constructor copies, since this class has no fields.
		/// </summary>
		public ActionBlock(ActionBlock other) : base(other)
		{
		}

		/// <summary>
		/// Always asks for full initialization, so reading ClassSchema yields a completed schema.
		/// </summary>
		public static SellenorRFLSchema ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}

		/// <summary>
		/// Passing true returns the schema object as soon as it exists, even if its parent and tags
		/// are not yet set; passing false completes it first.
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Returns the static field without calling InitSchema, so it is null or incomplete until
		/// ClassSchema or GetRFLClassSchema(false) has run.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }

		 /// <summary>
		 /// Hides the base Clone to give a typed result; the cast holds because CloneRFL below
		 /// always builds an ActionBlock.
		 /// </summary>
		 public new ActionBlock Clone()
		{
			return (ActionBlock)this.CloneRFL();
		}

		/// <summary>
		/// Overriding CloneRFL means a clone requested through a base-typed reference still
		/// produces an ActionBlock.
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new ActionBlock(this);
		}

		/// <summary>
		/// Handed to SellenorRFLSchema.Create as the factory for empty instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new ActionBlock();
		}

	}


	/// <summary>
	/// Action holding subject extension, X-header, quarantine settings and a single reference to a
	/// LocationBase, stored as its object ID.
	/// </summary>
	public class ActionCopyToLocation : TC.ActionBase
	{
		#region Members

		// standard fields
		bool m_blnAppendXHeader;
		bool m_blnExtendSubject;
		/// <summary>
		/// Enum values are stored as long; the schema tags this one with the enum type name
		/// QuarantineMailBehavior.
		/// </summary>
		long m_enuMailToQuarantine;
		string m_wstrQuarantineLabel;
		string m_wstrSubjectExtension;
		long m_enuSubjectExtensionType;
		string m_wstrXHeaderName;
		string m_wstrXHeaderValue;
		// relation fields
		long m_refACLocation;
		#endregion Members

		#region Schema
	 
		// generated schema declarations
		private static SellenorRFLSchema _schema;

		/// <summary>
		/// Same two-phase initialization as ActionBlock, with eight value elements and one relation
		/// element registered in the second phase.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "accl", "ActionCopyToLocation", "urn:schemas:group-ag:content-classes:actioncopytolocation", "ActionCopyToLocation", typeof(ActionCopyToLocation).Namespace);

			}

			if (!ignoreInitialization && !_schema.Complete)
			{
				// Completes the ActionBase schema first so it can serve as parent.
				_schema.Parent = TC.ActionBase.GetRFLClassSchema(false);

				_schema.Tags["classkey"] = "accl";
				_schema.Tags["language"] = "lss";

				MemberSchema.AppendXHeader = _schema.AddSchemaElement(typeof(bool), "AppendXHeader", 0L);
				MemberSchema.ExtendSubject = _schema.AddSchemaElement(typeof(bool), "ExtendSubject", 0L);
				MemberSchema.MailToQuarantine = _schema.AddSchemaElement(typeof(long), "MailToQuarantine", 0L);
				// The enum type name is kept as element metadata, while the element type itself
				// stays long.
				MemberSchema.MailToQuarantine.Tags["gemini::enumtypename"] = "QuarantineMailBehavior";
				MemberSchema.QuarantineLabel = _schema.AddSchemaElement(typeof(string), "QuarantineLabel", 0L);
				MemberSchema.QuarantineLabel.Tags["LanguageHint"] = "EXPORT";
				MemberSchema.SubjectExtension = _schema.AddSchemaElement(typeof(string), "SubjectExtension", 0L);
				MemberSchema.SubjectExtension.Tags["LanguageHint"] = "EXPORT";
				MemberSchema.SubjectExtensionType = _schema.AddSchemaElement(typeof(long), "SubjectExtensionType", 0L);
				MemberSchema.SubjectExtensionType.Tags["gemini::enumtypename"] = "ExtensionType";
				MemberSchema.XHeaderName = _schema.AddSchemaElement(typeof(string), "XHeaderName", 0L);
				MemberSchema.XHeaderValue = _schema.AddSchemaElement(typeof(string), "XHeaderValue", 0L);

				// The relation is stored under the column name ACLocation_RefID; LocationBase's
				// schema is fetched with true, so this call does not force LocationBase to finish
				// its own initialization; "ACCopyToLocation" is the name used on the location
				// side.
				MemberSchema.ACLocation = _schema.AddRelationSchemaElement(typeof(LocationBase), "ACLocation_RefID", LocationBase.GetRFLClassSchema(true), "ACCopyToLocation");
				// Tags mark the reference as single on this side and multi on the reverse side, so
				// one location can be referenced by many of these actions.
				MemberSchema.ACLocation.Tags["aggregate"] = "aggregate";
				MemberSchema.ACLocation.Tags["gemini::reftype"] = "single";
				MemberSchema.ACLocation.Tags["gemini::reversereftype"] = "multi";

				_schema.Complete = true;
			}
		}

		/// <summary>
		/// Each element property is assigned only inside InitSchema, so it reads null until the
		/// class schema has been fully initialized; the setters below pass these elements to
		/// SetChanged.
		/// </summary>
		public class MemberSchema : TC.ActionBase.MemberSchema
		{
			public static new SellenorRFLSchemaElement AppendXHeader
			{
				get;
				internal set;
			}

			public static new SellenorRFLSchemaElement ExtendSubject
			{
				get;
				internal set;
			}

			public static new SellenorRFLSchemaElement MailToQuarantine
			{
				get;
				internal set;
			}

			public static new SellenorRFLSchemaElement QuarantineLabel
			{
				get;
				internal set;
			}

			public static new SellenorRFLSchemaElement SubjectExtension
			{
				get;
				internal set;
			}

			public static new SellenorRFLSchemaElement SubjectExtensionType
			{
				get;
				internal set;
			}

			public static new SellenorRFLSchemaElement XHeaderName
			{
				get;
				internal set;
			}

			public static new SellenorRFLSchemaElement XHeaderValue
			{
				get;
				internal set;
			}

			public static new SellenorRFLSchemaElement ACLocation
			{
				get;
				internal set;
			}


			public MemberSchema()
			{
			}
		}
		#endregion Schema

		/// <summary>
		/// Strings start as empty rather than null and enum values as 0; a location ID of 0 means
		/// no location has been assigned yet.
		/// </summary>
		public ActionCopyToLocation()
		{
			// standard field initialization
			m_blnAppendXHeader = false;
			m_blnExtendSubject = false;
			m_enuMailToQuarantine = 0;
			m_wstrQuarantineLabel = "";
			m_wstrSubjectExtension = "";
			m_enuSubjectExtensionType = 0;
			m_wstrXHeaderName = "";
			m_wstrXHeaderValue = "";
			// relation field initialization
			m_refACLocation = 0;
		}

		/// <summary>
		/// The base copy runs first, then the eight value fields are copied; strings are immutable,
		/// so sharing their references is enough.
		/// </summary>
		public ActionCopyToLocation(ActionCopyToLocation other)
			: base(other)
		{
			// standard fields clone
			m_blnAppendXHeader = other.m_blnAppendXHeader;
			m_blnExtendSubject = other.m_blnExtendSubject;
			m_enuMailToQuarantine = other.m_enuMailToQuarantine;
			m_wstrQuarantineLabel = other.m_wstrQuarantineLabel;
			m_wstrSubjectExtension = other.m_wstrSubjectExtension;
			m_enuSubjectExtensionType = other.m_enuSubjectExtensionType;
			m_wstrXHeaderName = other.m_wstrXHeaderName;
			m_wstrXHeaderValue = other.m_wstrXHeaderValue;
			// relation fileds clone
		}

		/// <summary>
		/// Forces full initialization, so the MemberSchema elements are set afterwards.
		/// </summary>
		public static SellenorRFLSchema ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}

		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Returns this class's own static schema, not ActionBase's, without initializing it.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }

		#region Properties
		public bool AppendXHeader
		{
			get
			{
				return m_blnAppendXHeader;
			}
			set
			{
				// SetChanged runs before the assignment, so it sees the old value still in the
				// field alongside the new one.
				SetChanged(MemberSchema.AppendXHeader, m_blnAppendXHeader, value);
				m_blnAppendXHeader = value;
			}
		}

		public bool ExtendSubject
		{
			get
			{
				return m_blnExtendSubject;
			}
			set
			{
				SetChanged(MemberSchema.ExtendSubject, m_blnExtendSubject, value);
				m_blnExtendSubject = value;
			}
		}

		/// <summary>
		/// Raw long value; nothing here checks that it is a valid QuarantineMailBehavior value.
		/// </summary>
		public long MailToQuarantine
		{
			get
			{
				return m_enuMailToQuarantine;
			}
			set
			{
				SetChanged(MemberSchema.MailToQuarantine, m_enuMailToQuarantine, value);
				m_enuMailToQuarantine = value;
			}
		}

		public string QuarantineLabel
		{
			get
			{
				return m_wstrQuarantineLabel;
			}
			set
			{
				SetChanged(MemberSchema.QuarantineLabel, m_wstrQuarantineLabel, value);
				m_wstrQuarantineLabel = value;
			}
		}

		public string SubjectExtension
		{
			get
			{
				return m_wstrSubjectExtension;
			}
			set
			{
				SetChanged(MemberSchema.SubjectExtension, m_wstrSubjectExtension, value);
				m_wstrSubjectExtension = value;
			}
		}

		public long SubjectExtensionType
		{
			get
			{
				return m_enuSubjectExtensionType;
			}
			set
			{
				SetChanged(MemberSchema.SubjectExtensionType, m_enuSubjectExtensionType, value);
				m_enuSubjectExtensionType = value;
			}
		}

		public string XHeaderName
		{
			get
			{
				return m_wstrXHeaderName;
			}
			set
			{
				SetChanged(MemberSchema.XHeaderName, m_wstrXHeaderName, value);
				m_wstrXHeaderName = value;
			}
		}

		public string XHeaderValue
		{
			get
			{
				return m_wstrXHeaderValue;
			}
			set
			{
				SetChanged(MemberSchema.XHeaderValue, m_wstrXHeaderValue, value);
				m_wstrXHeaderValue = value;
			}
		}

		/// <summary>
		/// Hides any base ACLocation member; only the object ID is stored, and the object is looked
		/// up again on every read.
		/// </summary>
		public new LocationBase ACLocation
		{
			get
			{
				// Resolves the stored ID through the current DBContext, so the result depends on
				// the context this instance belongs to.
				return Contexts.GetInstance<LocationBase>(DBContext, m_refACLocation);
			}
			set
			{
				// Converts the object to its ID before change tracking, so both the notification
				// and the field use the ID rather than the object.
				var objectID = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.ACLocation, m_refACLocation, objectID);
				m_refACLocation = objectID;
			}
		}

		/// <summary>
		/// Reads and writes the same field as ACLocation and reports changes under the same
		/// element, so both paths are tracked alike.
		/// </summary>
		public long ACLocation_RefID
		{
			get
			{
				return m_refACLocation;
			}
			set
			{
				SetChanged(MemberSchema.ACLocation, m_refACLocation, value);
				m_refACLocation = value;
			}
		}
		#endregion Properties


		/// <summary>
		/// Typed wrapper over CloneRFL; the cast holds because the override below returns this
		/// class.
		/// </summary>
		public new ActionCopyToLocation Clone()
		{
			return (ActionCopyToLocation)this.CloneRFL();
		}

		/// <summary>
		/// Derived classes override this in turn, so a clone always matches the runtime type.
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new ActionCopyToLocation(this);
		}

		/// <summary>
		/// Factory passed to SellenorRFLSchema.Create for building empty instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new ActionCopyToLocation();
		}
	}


	/// <summary>
	/// Extends ActionCopyToLocation with one flag, keeping a separate static schema whose parent is
	/// the ActionCopyToLocation schema.
	/// </summary>
	public class ActionCopyToLocation2 : TC.ActionCopyToLocation
	{
		#region Members

		// standard fields
		bool m_blnUseOriginal;
		#endregion Members

		#region Schema
	 
		// generated schema declarations
		private static SellenorRFLSchema _schema;

		/// <summary>
		/// This _schema is a different static field from the base class's, so each class's schema
		/// is initialized independently.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "accl2", "ActionCopyToLocation2", "urn:schemas:group-ag:content-classes:actioncopytolocation2", "ActionCopyToLocation2", typeof(ActionCopyToLocation2).Namespace);

			}

			if (!ignoreInitialization && !_schema.Complete)
			{
				// Completing ActionCopyToLocation's schema here also completes ActionBase's,
				// through its own InitSchema.
				_schema.Parent = TC.ActionCopyToLocation.GetRFLClassSchema(false);

				_schema.Tags["classkey"] = "accl2";
				_schema.Tags["language"] = "lss";

				// Only UseOriginal is registered; the inherited elements are reached through the
				// parent schema.
				MemberSchema.UseOriginal = _schema.AddSchemaElement(typeof(bool), "UseOriginal", 0L);

				_schema.Complete = true;
			}
		}

		/// <summary>
		/// Derives from ActionCopyToLocation.MemberSchema, so inherited elements such as ACLocation
		/// stay reachable by name through this class.
		/// </summary>
		public class MemberSchema : TC.ActionCopyToLocation.MemberSchema
		{
			public static new SellenorRFLSchemaElement UseOriginal
			{
				get;
				internal set;
			}


			public MemberSchema()
			{
			}
		}
		#endregion Schema

		/// <summary>
		/// The implicit base constructor runs first and sets the inherited fields before
		/// UseOriginal is set.
		/// </summary>
		public ActionCopyToLocation2()
		{
			// standard field initialization
			m_blnUseOriginal = false;
			// relation field initialization
		}

		/// <summary>
		/// The base copy constructor copies every ActionCopyToLocation field before UseOriginal is
		/// copied.
		/// </summary>
		public ActionCopyToLocation2(ActionCopyToLocation2 other)
			: base(other)
		{
			// standard fields clone
			m_blnUseOriginal = other.m_blnUseOriginal;
			// relation fileds clone
		}

		public static SellenorRFLSchema ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}

		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Overrides again so instances report the ActionCopyToLocation2 schema rather than the
		/// base one.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }

		#region Properties
		public bool UseOriginal
		{
			get
			{
				return m_blnUseOriginal;
			}
			set
			{
				// Same order as the other setters: notify with the old field value, then store.
				SetChanged(MemberSchema.UseOriginal, m_blnUseOriginal, value);
				m_blnUseOriginal = value;
			}
		}
		#endregion Properties


		/// <summary>
		/// The cast holds because CloneRFL is overridden below to build this type.
		/// </summary>
		public new ActionCopyToLocation2 Clone()
		{
			return (ActionCopyToLocation2)this.CloneRFL();
		}

		/// <summary>
		/// Runs the copy constructor chain through both classes.
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new ActionCopyToLocation2(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new ActionCopyToLocation2();
		}
	}


	/// <summary>
	/// Action holding mailbox copy settings; it has no reference field of its own and is linked
	/// from a MailboxData through that object's Action member.
	/// </summary>
	public class ActionCopyToMailbox : TC.ActionBase
	{
		#region Members

		// standard fields
		bool m_blnCreateOneCopyOnly;
		string m_wstrCustomFolderName;
		long m_enuCustomFolderType;
		long m_enuReplaceMethod;
		string m_wstrSubjectExtension;
		long m_enuSubjectExtensionType;
		long m_enuTargetMailbox;
		bool m_blnUseCustomFolder;
		#endregion Members

		#region Schema
	 
		// generated schema declarations
		private static SellenorRFLSchema _schema;

		/// <summary>
		/// Same two-phase pattern; besides its value elements it registers one pure relation
		/// element describing the MailboxData link.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "accm", "ActionCopyToMailbox", "urn:schemas:group-ag:content-classes:actioncopytomailbox", "ActionCopyToMailbox", typeof(ActionCopyToMailbox).Namespace);

			}

			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = TC.ActionBase.GetRFLClassSchema(false);

				_schema.Tags["classkey"] = "accm";
				_schema.Tags["language"] = "lss";

				MemberSchema.CreateOneCopyOnly = _schema.AddSchemaElement(typeof(bool), "CreateOneCopyOnly", 0L);
				MemberSchema.CustomFolderName = _schema.AddSchemaElement(typeof(string), "CustomFolderName", 0L);
				MemberSchema.CustomFolderType = _schema.AddSchemaElement(typeof(long), "CustomFolderType", 0L);
				MemberSchema.CustomFolderType.Tags["gemini::enumtypename"] = "CopyToMbxCustomFolderType";
				MemberSchema.ReplaceMethod = _schema.AddSchemaElement(typeof(long), "ReplaceMethod", 0L);
				MemberSchema.ReplaceMethod.Tags["gemini::enumtypename"] = "CopyToMbxReplaceMethod";
				MemberSchema.SubjectExtension = _schema.AddSchemaElement(typeof(string), "SubjectExtension", 0L);
				MemberSchema.SubjectExtensionType = _schema.AddSchemaElement(typeof(long), "SubjectExtensionType", 0L);
				MemberSchema.SubjectExtensionType.Tags["gemini::enumtypename"] = "ExtensionType";
				MemberSchema.TargetMailbox = _schema.AddSchemaElement(typeof(long), "TargetMailbox", 0L);
				// Carries both a platform tag and an enum type name; the stored value is still a
				// plain long.
				MemberSchema.TargetMailbox.Tags["platform"] = "MSX";
				MemberSchema.TargetMailbox.Tags["gemini::enumtypename"] = "SenderMailbox";
				MemberSchema.UseCustomFolder = _schema.AddSchemaElement(typeof(bool), "UseCustomFolder", 0L);

				// Reverse Reference fields generation
				MemberSchema.REVERSEREF_MailboxData_Action = _schema.AddPureRelationElement("REVERSEREF_MailboxData_Action", MailboxData.GetRFLClassSchema(true), "Action", string.Empty);
				// Registered as a pure relation, with no column on this class; it points at
				// MailboxData's "Action" member, and the tags mark both ends as single.
				MemberSchema.REVERSEREF_MailboxData_Action.Tags["gemini::generated"] = "true";
				MemberSchema.REVERSEREF_MailboxData_Action.Tags["gemini::reftype"] = "single";
				MemberSchema.REVERSEREF_MailboxData_Action.Tags["gemini::reversereftype"] = "single";


				_schema.Complete = true;
			}
		}

		/// <summary>
		/// Element properties are null until InitSchema has completed this schema.
		/// </summary>
		public class MemberSchema : TC.ActionBase.MemberSchema
		{
			public static SellenorRFLSchemaElement CreateOneCopyOnly
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement CustomFolderName
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement CustomFolderType
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement ReplaceMethod
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement SubjectExtension
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement SubjectExtensionType
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement TargetMailbox
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement UseCustomFolder
			{
				get;
				internal set;
			}
			public static SellenorRFLSchemaElement REVERSEREF_MailboxData_Action
			{
				get;
				internal set;
			}


			public MemberSchema()
			{
			}
		}
		#endregion Schema

		/// <summary>
		/// Strings start empty, enum values at 0 and flags false; the MailboxData link needs no
		/// field here.
		/// </summary>
		public ActionCopyToMailbox()
		{
			// standard field initialization
			m_blnCreateOneCopyOnly = false;
			m_wstrCustomFolderName = "";
			m_enuCustomFolderType = 0;
			m_enuReplaceMethod = 0;
			m_wstrSubjectExtension = "";
			m_enuSubjectExtensionType = 0;
			m_enuTargetMailbox = 0;
			m_blnUseCustomFolder = false;
		}

		/// <summary>
		/// The base copy runs first, then all eight fields are copied; any MailboxData link stays
		/// with the source, because it lives on the MailboxData side.
		/// </summary>
		public ActionCopyToMailbox(ActionCopyToMailbox other)
			: base(other)
		{
			// standard fields clone
			m_blnCreateOneCopyOnly = other.m_blnCreateOneCopyOnly;
			m_wstrCustomFolderName = other.m_wstrCustomFolderName;
			m_enuCustomFolderType = other.m_enuCustomFolderType;
			m_enuReplaceMethod = other.m_enuReplaceMethod;
			m_wstrSubjectExtension = other.m_wstrSubjectExtension;
			m_enuSubjectExtensionType = other.m_enuSubjectExtensionType;
			m_enuTargetMailbox = other.m_enuTargetMailbox;
			m_blnUseCustomFolder = other.m_blnUseCustomFolder;
		}

		public static SellenorRFLSchema ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}

		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Returns the static schema without initializing it.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }

		#region Properties
		public bool CreateOneCopyOnly
		{
			get
			{
				return m_blnCreateOneCopyOnly;
			}
			set
			{
				SetChanged(MemberSchema.CreateOneCopyOnly, m_blnCreateOneCopyOnly, value);
				m_blnCreateOneCopyOnly = value;
			}
		}

		public string CustomFolderName
		{
			get
			{
				return m_wstrCustomFolderName;
			}
			set
			{
				SetChanged(MemberSchema.CustomFolderName, m_wstrCustomFolderName, value);
				m_wstrCustomFolderName = value;
			}
		}

		public long CustomFolderType
		{
			get
			{
				return m_enuCustomFolderType;
			}
			set
			{
				SetChanged(MemberSchema.CustomFolderType, m_enuCustomFolderType, value);
				m_enuCustomFolderType = value;
			}
		}

		public long ReplaceMethod
		{
			get
			{
				return m_enuReplaceMethod;
			}
			set
			{
				SetChanged(MemberSchema.ReplaceMethod, m_enuReplaceMethod, value);
				m_enuReplaceMethod = value;
			}
		}

		public string SubjectExtension
		{
			get
			{
				return m_wstrSubjectExtension;
			}
			set
			{
				SetChanged(MemberSchema.SubjectExtension, m_wstrSubjectExtension, value);
				m_wstrSubjectExtension = value;
			}
		}

		public long SubjectExtensionType
		{
			get
			{
				return m_enuSubjectExtensionType;
			}
			set
			{
				SetChanged(MemberSchema.SubjectExtensionType, m_enuSubjectExtensionType, value);
				m_enuSubjectExtensionType = value;
			}
		}

		/// <summary>
		/// Holds an enum value as long, tagged with the enum type SenderMailbox.
		/// </summary>
		public long TargetMailbox
		{
			get
			{
				return m_enuTargetMailbox;
			}
			set
			{
				SetChanged(MemberSchema.TargetMailbox, m_enuTargetMailbox, value);
				m_enuTargetMailbox = value;
			}
		}

		public bool UseCustomFolder
		{
			get
			{
				return m_blnUseCustomFolder;
			}
			set
			{
				SetChanged(MemberSchema.UseCustomFolder, m_blnUseCustomFolder, value);
				m_blnUseCustomFolder = value;
			}
		}

		/// <summary>
		/// Has no backing field: reads and writes go through the Action member of MailboxData
		/// instances.
		/// </summary>
		public MailboxData REVERSEREF_MailboxData_Action
		{
			get
			{
				// Finds the MailboxData whose Action element refers to this object's ObjectID in
				// the current DBContext.
				return Contexts.GetInstanceFrom<MailboxData>(DBContext, MailboxData.MemberSchema.Action, ObjectID);
			}
			set
			{
				// Reads the current owner first so it can be detached before the new one is
				// attached.
				var other = this.REVERSEREF_MailboxData_Action;
				// Clears the old owner's Action only when it differs from the new value, so
				// assigning the same MailboxData again does not unlink it first.
				if (!ReferenceEquals(other, value) && (object)other != null)
				{
					other.Action = null;
				}
				// Assigning null only detaches the old owner; for example, setting X while Y is
				// linked clears Y.Action, then sets X.Action to this.
				if ((object)value != null)
				{
					value.Action = this;
				}
			}
		}

		#endregion Properties


		/// <summary>
		/// The cast holds because CloneRFL returns ActionCopyToMailbox.
		/// </summary>
		public new ActionCopyToMailbox Clone()
		{
			return (ActionCopyToMailbox)this.CloneRFL();
		}

		/// <summary>
		/// Builds the copy through the copy constructor, so the reverse link is not carried over.
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new ActionCopyToMailbox(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new ActionCopyToMailbox();
		}
	}


	/// <summary>
	/// Action with one enum-valued setting, What, stored as long.
	/// </summary>
	public class ActionDelete : TC.ActionBase
	{
		#region Members

		// standard fields
		long m_enuWhat;
		#endregion Members

		#region Schema
	 
		// generated schema declarations
		private static SellenorRFLSchema _schema;

		/// <summary>
		/// Same two-phase initialization; the second phase sets the parent, two tags and one
		/// element.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "acde", "ActionDelete", "urn:schemas:group-ag:content-classes:actiondelete", "ActionDelete", typeof(ActionDelete).Namespace);
			}

			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = TC.ActionBase.GetRFLClassSchema(false);

				_schema.Tags["classkey"] = "acde";
				_schema.Tags["language"] = "lss";

				MemberSchema.What = _schema.AddSchemaElement(typeof(long), "What", 0L);
				// The element type stays long; the enum type name Delete is attached only as
				// metadata.
				MemberSchema.What.Tags["gemini::enumtypename"] = "Delete";

				_schema.Complete = true;
			}
		}

		public class MemberSchema : TC.ActionBase.MemberSchema
		{
			public static SellenorRFLSchemaElement What
			{
				get;
				internal set;
			}


			public MemberSchema()
			{
			}
		}
		#endregion Schema

		/// <summary>
		/// What starts at 0.
		/// </summary>
		public ActionDelete()
		{
			// standard field initialization
			m_enuWhat = 0;
		}

		/// <summary>
		/// The base copy runs first, then What is copied.
		/// </summary>
		public ActionDelete(ActionDelete other)
			: base(other)
		{
			// standard fields clone
			m_enuWhat = other.m_enuWhat;
		}

		public static SellenorRFLSchema ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}

		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Returns this class's schema field without initializing it.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }

		#region Properties
		public long What
		{
			get
			{
				return m_enuWhat;
			}
			set
			{
				// Notifies with the old value before the field is overwritten.
				SetChanged(MemberSchema.What, m_enuWhat, value);
				m_enuWhat = value;
			}
		}
		#endregion Properties


		/// <summary>
		/// Typed wrapper; the cast holds because CloneRFL builds an ActionDelete.
		/// </summary>
		public new ActionDelete Clone()
		{
			return (ActionDelete)this.CloneRFL();
		}

		/// <summary>
		/// The override makes a clone requested through an ActionBase reference come back as an
		/// ActionDelete.
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new ActionDelete(this);
		}

		/// <summary>
		/// Factory used by the schema to create empty ActionDelete instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new ActionDelete();
		}
	}

}
