/*
 * Defines an entity for one user-list entry, marked obsolete in favour of Userlist. It holds a
 * deleted flag, a last-used time, a type, a use count and two references, to an owner and to a
 * restricted sender. Each reference is stored only as a long object ID and exposed twice: once as
 * an entity looked up in DBContext and once as the raw ID, with both writing the same field and
 * reporting to the same schema element. InitSchema registers the references as relations whose
 * reverse side is the Entries element of UserlistOwner and UserlistRestrictedSender. Those classes
 * then query entries through the Owner and RestrictedSender elements registered here.
 */
using System;
using System.Diagnostics;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace DBSchema
{
	[Obsolete("16.0;This class has been replaced by class Userlist.", false)]
	public class UserlistEntry : SellenorDBEntity
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnDeleted;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SellenorDateTime m_datLastUsed;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngType;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngUseCount;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refOwner;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refRestrictedSender;

		private static SellenorRFLSchema _schema = null;

		/// <summary>
		/// Fetches the related classes' schemas with ignoreInitialization true, which returns them
		/// without filling them. Their own InitSchema calls back into this class the same way, so
		/// neither build re-enters the other while Complete is still false.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "ulentry", "UserlistEntry", "urn:schemas:group-ag:content-classes:userlistentry", "UserlistEntry", typeof(UserlistEntry).Namespace);
			if (ignoreInitialization || _schema.Complete)
				return;
			_schema.Parent = SellenorDBEntity.GetRFLClassSchema(false);
			_schema.Tags["dbbased"] = "userlist\n";
			_schema.Tags["classkey"] = "ulentry";
			_schema.Tags["deprecated"] = "16.0;This class has been replaced by class Userlist.";
			MemberSchema.Deleted = _schema.AddSchemaElement(typeof(bool), "Deleted", 0L);
			MemberSchema.LastUsed = _schema.AddSchemaElement(typeof(SellenorDateTime), "LastUsed", 0L);
			MemberSchema.Type = _schema.AddSchemaElement(typeof(long), "Type", 0L);
			MemberSchema.UseCount = _schema.AddSchemaElement(typeof(long), "UseCount", 0L);
			// Tagged single on this side and multi on the reverse side, mirroring the tags that
			// UserlistOwner puts on its Entries element.
			MemberSchema.Owner = _schema.AddRelationSchemaElement(typeof(UserlistOwner), "Owner_RefID", UserlistOwner.GetRFLClassSchema(true), "Entries");
			MemberSchema.Owner.Tags["aggregate"] = "aggregate";
			MemberSchema.Owner.Tags["gemini::reftype"] = "single";
			MemberSchema.Owner.Tags["gemini::reversereftype"] = "multi";
			MemberSchema.RestrictedSender = _schema.AddRelationSchemaElement(typeof(UserlistRestrictedSender), "RestrictedSender_RefID", UserlistRestrictedSender.GetRFLClassSchema(true), "Entries");
			MemberSchema.RestrictedSender.Tags["aggregate"] = "aggregate";
			MemberSchema.RestrictedSender.Tags["gemini::reftype"] = "single";
			MemberSchema.RestrictedSender.Tags["gemini::reversereftype"] = "multi";
			_schema.Complete = true;
		}

		public bool Deleted
		{
			get
			{
				return m_blnDeleted;
			}
			set
			{
				SetChanged(MemberSchema.Deleted, m_blnDeleted, value);
				m_blnDeleted = value;
			}
		}

		public SellenorDateTime LastUsed
		{
			get
			{
				return m_datLastUsed;
			}
			set
			{
				SetChanged(MemberSchema.LastUsed, m_datLastUsed, value);
				m_datLastUsed = value;
			}
		}

		public long Type
		{
			get
			{
				return m_lngType;
			}
			set
			{
				SetChanged(MemberSchema.Type, m_lngType, value);
				m_lngType = value;
			}
		}

		public long UseCount
		{
			get
			{
				return m_lngUseCount;
			}
			set
			{
				SetChanged(MemberSchema.UseCount, m_lngUseCount, value);
				m_lngUseCount = value;
			}
		}

		public UserlistOwner Owner
		{
			get
			{
				// Resolves the stored ID to an instance through this entity's DBContext. The field
				// stays at 0 until an owner or owner ID is set.
				return Contexts.GetInstance<UserlistOwner>(DBContext, m_refOwner);
			}
			set
			{
				// Only the ID returned by GetObjectID is stored, and the entity passed in is not
				// kept in any field.
				long objectId = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.Owner, m_refOwner, objectId);
				m_refOwner = objectId;
			}
		}

		/// <summary>
		/// Shares m_refOwner and the Owner schema element with Owner, so setting either property is
		/// tracked as a change to the same element.
		/// </summary>
		public long Owner_RefID
		{
			get
			{
				return m_refOwner;
			}
			set
			{
				SetChanged(MemberSchema.Owner, m_refOwner, value);
				m_refOwner = value;
			}
		}

		public UserlistRestrictedSender RestrictedSender
		{
			get
			{
				// Resolved through DBContext on each read, in the same way as Owner.
				return Contexts.GetInstance<UserlistRestrictedSender>(DBContext, m_refRestrictedSender);
			}
			set
			{
				long objectId = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.RestrictedSender, m_refRestrictedSender, objectId);
				m_refRestrictedSender = objectId;
			}
		}

		/// <summary>
		/// Shares m_refRestrictedSender and the RestrictedSender element with RestrictedSender.
		/// </summary>
		public long RestrictedSender_RefID
		{
			get
			{
				return m_refRestrictedSender;
			}
			set
			{
				SetChanged(MemberSchema.RestrictedSender, m_refRestrictedSender, value);
				m_refRestrictedSender = value;
			}
		}

		public UserlistEntry()
		{
			m_blnDeleted = false;
			m_datLastUsed = SellenorDateTime.InvalidDateTime;
			m_lngType = 0L;
			m_lngUseCount = 0L;
			m_refOwner = 0L;
			m_refRestrictedSender = 0L;
		}

		/// <summary>
		/// The base constructor copies the SellenorDBEntity state, and the value fields of this
		/// class are then taken from other.
		/// </summary>
		public UserlistEntry(global::DBSchema.UserlistEntry other)
			: base((SellenorDBEntity)other)
		{
			m_blnDeleted = other.m_blnDeleted;
			m_datLastUsed = other.m_datLastUsed;
			m_lngType = other.m_lngType;
			m_lngUseCount = other.m_lngUseCount;
		}

		public static SellenorRFLSchema ClassSchema => GetRFLClassSchema(false);

		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema => _schema;

		/// <summary>
		/// The cast holds because CloneRFL in this class returns a new UserlistEntry built by the
		/// copy constructor.
		/// </summary>
		public global::DBSchema.UserlistEntry Clone()
		{
			return (global::DBSchema.UserlistEntry)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new global::DBSchema.UserlistEntry(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new global::DBSchema.UserlistEntry();
		}

		public class MemberSchema : SellenorDBEntity.MemberSchema
		{
			public static SellenorRFLSchemaElement Deleted
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement LastUsed
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement Type
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement UseCount
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement Owner
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement RestrictedSender
			{
				get;
				internal set;
			}

			public MemberSchema()
			{
			}
		}
	}
}
