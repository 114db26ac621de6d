/*
 * Declares an access-right type that adds no fields to AccessRightRemovable and builds its
 * reflection schema on first request. InitSchema creates the static schema once and, unless
 * initialization is skipped, links the parent schema, tags the class key and flags the schema
 * complete. ClassSchema always asks for full initialization. Clone returns a typed copy through
 * CloneRFL and the copy constructor.
 */
using MelvoRa.Gemini;

namespace ObjAccess
{
	public class AR_PdfCrypt2TplHeader : AccessRightRemovable
	{
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if(_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "arpdfc2tplh", "AR_PdfCrypt2TplHeader", "urn:schemas:group-ag:content-classes:ar_pdfcrypt2tplheader", "AR_PdfCrypt2TplHeader", typeof(AR_PdfCrypt2TplHeader).Namespace);
			}
			// A call with true returns a schema that has no parent or class key yet. A later call
			// with false completes it, and it does so only once.
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = AccessRightRemovable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "arpdfc2tplh";
				_schema.Complete = true;
			}
		}

		public AR_PdfCrypt2TplHeader()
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

		public AR_PdfCrypt2TplHeader(AR_PdfCrypt2TplHeader other)
			: base(other)
		{
		}

		public new AR_PdfCrypt2TplHeader Clone()
		{
			return (AR_PdfCrypt2TplHeader)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new AR_PdfCrypt2TplHeader(this);
		}

		/// <summary>
		/// Used as the schema's factory delegate to create blank instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new AR_PdfCrypt2TplHeader();
		}
	}
}
