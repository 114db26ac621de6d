/*
 * Declares an access-right type derived from AccessRight_KMSTenantBase that adds no members and
 * builds its reflection schema lazily. The first call to InitSchema creates the static schema.
 * Calls made with false then set the tenant base schema as parent, add the class key tag and mark
 * the schema complete, and they do this only once. Clone delegates to CloneRFL, which runs the
 * copy constructor.
 */
using MelvoRa.Gemini;

namespace ObjAccess
{
	public class AR_KMSTenant : AccessRight_KMSTenantBase
	{
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if(_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "arkmstnt", "AR_KMSTenant", "urn:schemas:group-ag:content-classes:ar_kmstenant", "AR_KMSTenant", typeof(AR_KMSTenant).Namespace);
			}
			if(!ignoreInitialization && !_schema.Complete)
			{
				// Asking the base for its schema with false completes that schema before this one
				// is linked to it.
				_schema.Parent = AccessRight_KMSTenantBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "arkmstnt";
				_schema.Complete = true;
			}
		}

		public AR_KMSTenant()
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

		public new class MemberSchema : AccessRight_KMSTenantBase.MemberSchema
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

		public AR_KMSTenant(AR_KMSTenant other)
			: base(other)
		{
		}

		/// <summary>
		/// The cast holds because CloneRFL here returns a new AR_KMSTenant built from this
		/// instance.
		/// </summary>
		public new AR_KMSTenant Clone()
		{
			return (AR_KMSTenant)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new AR_KMSTenant(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new AR_KMSTenant();
		}
	}
}
