/*
 * Declares an access-right type that adds no members to AccessRightRemovable, with a reflection
 * schema that is built lazily. InitSchema creates the static schema on the first request. On any
 * request with false, it sets the AccessRightRemovable schema as parent, records the class key tag
 * and marks the schema complete, so the finishing steps run only once. Clone delegates to
 * CloneRFL, which invokes the copy constructor.
 */
using MelvoRa.Gemini;

namespace ObjAccess
{
	public class AR_PdfCrypt2TplResultMail : AccessRightRemovable
	{
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if(_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "arpdfc2tplrm", "AR_PdfCrypt2TplResultMail", "urn:schemas:group-ag:content-classes:ar_pdfcrypt2tplresultmail", "AR_PdfCrypt2TplResultMail", typeof(AR_PdfCrypt2TplResultMail).Namespace);
			}
			// The Complete flag guards this block. A call with true skips it and leaves the schema
			// without a parent.
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = AccessRightRemovable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "arpdfc2tplrm";
				_schema.Complete = true;
			}
		}

		public AR_PdfCrypt2TplResultMail()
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
		/// Returns the static schema directly. It does not call InitSchema, so the value is
		/// whatever the static methods have built so far.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get { return _schema; }
		}

		public AR_PdfCrypt2TplResultMail(AR_PdfCrypt2TplResultMail other)
			: base(other)
		{
		}

		public new AR_PdfCrypt2TplResultMail Clone()
		{
			return (AR_PdfCrypt2TplResultMail)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new AR_PdfCrypt2TplResultMail(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new AR_PdfCrypt2TplResultMail();
		}
	}
}
