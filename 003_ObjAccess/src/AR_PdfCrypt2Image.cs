/*
 * Declares an access-right type that adds no state to AccessRightRemovable and builds its
 * reflection schema lazily. The first InitSchema call creates the static schema. A call made with
 * false then assigns the AccessRightRemovable schema as parent, stores the class key tag and sets
 * Complete so that these steps do not repeat. Clone casts the result of CloneRFL, which runs the
 * copy constructor.
 */
using MelvoRa.Gemini;

namespace ObjAccess
{
	public class AR_PdfCrypt2Image : AccessRightRemovable
	{
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if(_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "arpdfc2img", "AR_PdfCrypt2Image", "urn:schemas:group-ag:content-classes:ar_pdfcrypt2image", "AR_PdfCrypt2Image", typeof(AR_PdfCrypt2Image).Namespace);
			}
			if(!ignoreInitialization && !_schema.Complete)
			{
				// Requesting the base schema with false completes that schema before it is
				// attached here.
				_schema.Parent = AccessRightRemovable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "arpdfc2img";
				_schema.Complete = true;
			}
		}

		public AR_PdfCrypt2Image()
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

		public AR_PdfCrypt2Image(AR_PdfCrypt2Image other)
			: base(other)
		{
		}

		public new AR_PdfCrypt2Image Clone()
		{
			return (AR_PdfCrypt2Image)CloneRFL();
		}

		/// <summary>
		/// Because this override builds an AR_PdfCrypt2Image, the cast in Clone holds.
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new AR_PdfCrypt2Image(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new AR_PdfCrypt2Image();
		}
	}
}
