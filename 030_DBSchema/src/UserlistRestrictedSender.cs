/*
 * Defines an entity for a restricted sender on a user list, marked obsolete in favour of Userlist.
 * It holds an address, a deleted flag and the set of UserlistEntry objects whose RestrictedSender
 * reference points at it. It is laid out like UserlistOwner, but it is wired to the
 * RestrictedSender element of UserlistEntry instead of Owner, and its class key and dbbased tag
 * differ. Entries is never stored locally. Each read, set, add or remove goes through Contexts,
 * keyed by this object's ObjectID.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace DBSchema
{
	[Obsolete("16.0;This class has been replaced by class Userlist.", false)]
	public class UserlistRestrictedSender : SellenorDBEntity
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrAddress;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnDeleted;

		private static SellenorRFLSchema _schema = null;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "ulrestsen", "UserlistRestrictedSender", "urn:schemas:group-ag:content-classes:userlistrestrictedsender", "UserlistRestrictedSender", typeof(UserlistRestrictedSender).Namespace);
			if (ignoreInitialization || _schema.Complete)
				return;
			_schema.Parent = SellenorDBEntity.GetRFLClassSchema(false);
			_schema.Tags["dbbased"] = "reporting";
			_schema.Tags["classkey"] = "ulrestsen";
			_schema.Tags["deprecated"] = "16.0;This class has been replaced by class Userlist.";
			MemberSchema.Address = _schema.AddSchemaElement(typeof(string), "Address", 0L);
			MemberSchema.Address.Tags["DBSize"] = "150";
			MemberSchema.Address.Tags["Indexed"] = "noduplicates";
			MemberSchema.Deleted = _schema.AddSchemaElement(typeof(bool), "Deleted", 0L);
			// Pure relation to UserlistEntry through that class's RestrictedSender element. The
			// target schema is fetched unfilled because UserlistEntry's InitSchema fetches this
			// class's schema the same way.
			MemberSchema.Entries = _schema.AddPureRelationElement("Entries", UserlistEntry.GetRFLClassSchema(true), "RestrictedSender", string.Empty);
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
				// Returns the entries whose RestrictedSender element equals this entity's
				// ObjectID, looked up in DBContext on each read.
				return Contexts.GetInstances<UserlistEntry>(DBContext, UserlistEntry.MemberSchema.RestrictedSender, base.ObjectID);
			}
			set
			{
				// Uses the Set mode. EntriesAdd and EntriesRemove make the same call with Add and
				// Remove instead.
				Contexts.MaintainInstances(DBContext, value, UserlistEntry.GetRFLClassSchema(true), UserlistEntry.MemberSchema.RestrictedSender, base.ObjectID, Contexts.MaintenanceMode.Set);
			}
		}

		public void EntriesAdd(SellenorDBCollection<UserlistEntry> others)
		{
			Contexts.MaintainInstances(DBContext, others, UserlistEntry.GetRFLClassSchema(true), UserlistEntry.MemberSchema.RestrictedSender, base.ObjectID, Contexts.MaintenanceMode.Add);
		}

		public void EntriesRemove(SellenorDBCollection<UserlistEntry> others)
		{
			Contexts.MaintainInstances(DBContext, others, UserlistEntry.GetRFLClassSchema(true), UserlistEntry.MemberSchema.RestrictedSender, base.ObjectID, Contexts.MaintenanceMode.Remove);
		}

		/// <summary>
		/// Starts with an empty address and Deleted false.
		/// </summary>
		public UserlistRestrictedSender()
		{
			m_wstrAddress = "";
			m_blnDeleted = false;
		}

		public UserlistRestrictedSender(global::DBSchema.UserlistRestrictedSender other)
			: base((SellenorDBEntity)other)
		{
			m_wstrAddress = other.m_wstrAddress;
			m_blnDeleted = other.m_blnDeleted;
		}

		public static SellenorRFLSchema ClassSchema => GetRFLClassSchema(false);

		/// <summary>
		/// With false, the schema is filled the first time through. With true, the returned schema
		/// may still lack its elements.
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema => _schema;

		/// <summary>
		/// The cast holds because CloneRFL in this class returns a new UserlistRestrictedSender
		/// built by the copy constructor.
		/// </summary>
		public global::DBSchema.UserlistRestrictedSender Clone()
		{
			return (global::DBSchema.UserlistRestrictedSender)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new global::DBSchema.UserlistRestrictedSender(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new global::DBSchema.UserlistRestrictedSender();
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
