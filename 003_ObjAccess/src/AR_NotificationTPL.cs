/*
 * Describes a notification-related access right that adds no members to AccessRightRemovable,
 * together with its lazily built reflection schema. InitSchema creates the static schema on first
 * use. On any call with false, it sets the parent schema, tags the class key and marks the schema
 * complete, and it does these steps once. Copies are made through Clone, CloneRFL and the copy
 * constructor.
 */
using MelvoRa.Gemini;

namespace ObjAccess
{
	public class AR_NotificationTPL : AccessRightRemovable
	{
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if(_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "arnotp", "AR_NotificationTPL", "urn:schemas:group-ag:content-classes:ar_notificationtpl", "AR_NotificationTPL", typeof(AR_NotificationTPL).Namespace);
			}
			// This block runs once: on the first call with ignoreInitialization false. Complete
			// blocks any rerun.
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = AccessRightRemovable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "arnotp";
				_schema.Complete = true;
			}
		}

		public AR_NotificationTPL()
			: base()
		{
		}

		public new static SellenorRFLSchema ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}

		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public new class MemberSchema : AccessRightRemovable.MemberSchema
		{
			public MemberSchema()
				: base()
			{
			}
		}

		public override SellenorRFLSchema Schema
		{
			get { return _schema; }
		}

		public AR_NotificationTPL(AR_NotificationTPL other)
			: base(other)
		{
		}

		public new AR_NotificationTPL Clone()
		{
			return (AR_NotificationTPL)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new AR_NotificationTPL(this);
		}

		/// <summary>
		/// The schema factory calls this method to create a blank instance through the
		/// parameterless constructor.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new AR_NotificationTPL();
		}
	}
}
