/*
 * Defines an access-right type that adds no fields to AccessRightRemovable and builds its
 * reflection schema lazily. ClassSchema and GetRFLClassSchema both go through InitSchema.
 * InitSchema creates the static schema once and then, unless told to skip it, links the schema to
 * its parent, tags it with its class key and marks it complete. Clone calls the virtual CloneRFL,
 * which runs the copy constructor.
 */
using MelvoRa.Gemini;

namespace ObjAccess
{
	public class AR_GlobalRule : AccessRightRemovable
	{
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if(_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "arglrule", "AR_GlobalRule", "urn:schemas:group-ag:content-classes:ar_globalrule", "AR_GlobalRule", typeof(AR_GlobalRule).Namespace);
			}
			// A call with true leaves the schema created but without parent or tag. A later call
			// with false finishes it, and the Complete flag keeps that block from running twice.
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = AccessRightRemovable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "arglrule";
				_schema.Complete = true;
			}
		}

		public AR_GlobalRule()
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

		public AR_GlobalRule(AR_GlobalRule other)
			: base(other)
		{
		}

		public new AR_GlobalRule Clone()
		{
			return (AR_GlobalRule)CloneRFL();
		}

		/// <summary>
		/// The Clone cast above works because this override always builds an AR_GlobalRule.
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new AR_GlobalRule(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new AR_GlobalRule();
		}
	}
}
