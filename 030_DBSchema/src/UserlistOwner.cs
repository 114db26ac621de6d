/*
 * Defines an entity for a user-list owner, marked obsolete in favour of Userlist. It has an
 * address, a deleted flag and the collection of UserlistEntry objects that point back at it. The
 * collection is not stored here: Entries reads and writes it through Contexts by matching entries
 * whose Owner element equals this object's ObjectID. InitSchema registers Entries as a pure
 * relation to the Owner element of UserlistEntry, and it fetches that schema unfilled so the two
 * builds do not re-enter each other.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace DBSchema
{
	[Obsolete("16.0;This class has been replaced by class Userlist.", false)]
	public class UserlistOwner : SellenorDBEntity
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrAddress;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnDeleted;

		private static SellenorRFLSchema _schema = null;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "ulowner", "UserlistOwner", "urn:schemas:group-ag:content-classes:userlistowner", "UserlistOwner", typeof(UserlistOwner).Namespace);
			if (ignoreInitialization || _schema.Complete)
				return;
			_schema.Parent = SellenorDBEntity.GetRFLClassSchema(false);
			_schema.Tags["dbbased"] = "userlist\n";
			_schema.Tags["classkey"] = "ulowner";
			_schema.Tags["deprecated"] = "16.0;This class has been replaced by class Userlist.";
			MemberSchema.Address = _schema.AddSchemaElement(typeof(string), "Address", 0L);
			MemberSchema.Address.Tags["DBSize"] = "150";
			MemberSchema.Address.Tags["Indexed"] = "noduplicates";
			MemberSchema.Deleted = _schema.AddSchemaElement(typeof(bool), "Deleted", 0L);
			// A pure relation has no backing field in this class. The link itself lives in the
			// Owner_RefID of each UserlistEntry, and the multi and single tags here mirror the
			// tags on that element.
			MemberSchema.Entries = _schema.AddPureRelationElement("Entries", UserlistEntry.GetRFLClassSchema(true), "Owner", string.Empty);
			MemberSchema.Entries.Tags["gemini::reftype"] = "multi";
			MemberSchema.Entries.Tags["gemini::reversereftype"] = "single";
			_schema.Complete = true;
		}

		public string Address
		{
			get
			{
				return m_wstrAddress;
			}
			set
			{
				SetChanged(MemberSchema.Address, m_wstrAddress, value);
				m_wstrAddress = value;
			}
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

		public SellenorDBCollection<UserlistEntry> Entries
		{
			get
			{
				// Queries rather than caches, so each read goes to Contexts with this entity's
				// ObjectID.
				return Contexts.GetInstances<UserlistEntry>(DBContext, UserlistEntry.MemberSchema.Owner, base.ObjectID);
			}
			set
			{
				// The setter, EntriesAdd and EntriesRemove all call MaintainInstances with the
				// same schema, relation element and ObjectID. They differ only in the mode: Set,
				// Add or Remove.
				Contexts.MaintainInstances(DBContext, value, UserlistEntry.GetRFLClassSchema(true), UserlistEntry.MemberSchema.Owner, base.ObjectID, Contexts.MaintenanceMode.Set);
			}
		}

		public void EntriesAdd(SellenorDBCollection<UserlistEntry> others)
		{
			Contexts.MaintainInstances(DBContext, others, UserlistEntry.GetRFLClassSchema(true), UserlistEntry.MemberSchema.Owner, base.ObjectID, Contexts.MaintenanceMode.Add);
		}

		public void EntriesRemove(SellenorDBCollection<UserlistEntry> others)
		{
			Contexts.MaintainInstances(DBContext, others, UserlistEntry.GetRFLClassSchema(true), UserlistEntry.MemberSchema.Owner, base.ObjectID, Contexts.MaintenanceMode.Remove);
		}

		/// <summary>
		/// Address starts empty rather than null, and Deleted starts false.
		/// </summary>
		public UserlistOwner()
		{
			m_wstrAddress = "";
			m_blnDeleted = false;
		}

		public UserlistOwner(global::DBSchema.UserlistOwner other)
			: base((SellenorDBEntity)other)
		{
			m_wstrAddress = other.m_wstrAddress;
			m_blnDeleted = other.m_blnDeleted;
		}

		public static SellenorRFLSchema ClassSchema => GetRFLClassSchema(false);

		/// <summary>
		/// ClassSchema passes false here, so it returns a completed schema. Passing true only
		/// guarantees that the object exists.
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema => _schema;

		/// <summary>
		/// The cast holds because CloneRFL in this class returns a new UserlistOwner built by the
		/// copy constructor.
		/// </summary>
		public global::DBSchema.UserlistOwner Clone()
		{
			return (global::DBSchema.UserlistOwner)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new global::DBSchema.UserlistOwner(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new global::DBSchema.UserlistOwner();
		}

		public class MemberSchema : SellenorDBEntity.MemberSchema
		{
			public static SellenorRFLSchemaElement Address
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement Deleted
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement Entries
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
