/*
 * Declares an access-right type that adds no fields to AccessRightRemovable and builds its
 * reflection schema on demand. ClassSchema and GetRFLClassSchema both call InitSchema. InitSchema
 * creates the static schema once and, when called with false, links the AccessRightRemovable
 * schema as parent, sets the class key tag and marks the schema complete. Clone uses CloneRFL and
 * the copy constructor.
 */
using MelvoRa.Gemini;

namespace ObjAccess
{
	public class AR_NotifImageTxtGen : AccessRightRemovable
	{
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if(_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "arnoimggen", "AR_NotifImageTxtGen", "urn:schemas:group-ag:content-classes:ar_notifimagetxtgen", "AR_NotifImageTxtGen", typeof(AR_NotifImageTxtGen).Namespace);
			}
			// With true, the caller gets the schema without parent or tag. The Complete flag stops
			// the finishing steps from repeating.
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = AccessRightRemovable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "arnoimggen";
				_schema.Complete = true;
			}
		}

		public AR_NotifImageTxtGen()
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

		/// <summary>
		/// Returns the stored static schema without triggering InitSchema.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get { return _schema; }
		}

		public AR_NotifImageTxtGen(AR_NotifImageTxtGen other)
			: base(other)
		{
		}

		public new AR_NotifImageTxtGen Clone()
		{
			return (AR_NotifImageTxtGen)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new AR_NotifImageTxtGen(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new AR_NotifImageTxtGen();
		}
	}
}
