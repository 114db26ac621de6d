/*
 * Declares an access-right type derived from AccessRight_KMSServerBase that adds no members and
 * builds its reflection schema on first request. InitSchema creates the static schema once. Unless
 * initialization is skipped, it then attaches the base class schema as parent, tags the class key
 * and marks the schema complete. Cloning runs through CloneRFL and the copy constructor.
 */
using MelvoRa.Gemini;

namespace ObjAccess
{
	public class AR_KMSServer : AccessRight_KMSServerBase
	{
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if(_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "arkmssrv", "AR_KMSServer", "urn:schemas:group-ag:content-classes:ar_kmsserver", "AR_KMSServer", typeof(AR_KMSServer).Namespace);
			}
			if(!ignoreInitialization && !_schema.Complete)
			{
				// Calling the base with false completes the base schema first. The parent chain is
				// therefore finished before this schema is flagged complete.
				_schema.Parent = AccessRight_KMSServerBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "arkmssrv";
				_schema.Complete = true;
			}
		}

		public AR_KMSServer()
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

		public new class MemberSchema : AccessRight_KMSServerBase.MemberSchema
		{
			public MemberSchema()
				: base()
			{
			}
		}

		/// <summary>
		/// Returns the static field as it stands. It does not call InitSchema itself.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get { return _schema; }
		}

		public AR_KMSServer(AR_KMSServer other)
			: base(other)
		{
		}

		public new AR_KMSServer Clone()
		{
			return (AR_KMSServer)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new AR_KMSServer(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new AR_KMSServer();
		}
	}
}
