/*
 * Chain type that adds no members to ChainBase and differs only in its own schema identity and
 * class key. GetRFLClassSchema creates its schema on the first call. Unless ignoreInitialization
 * is true, it then completes ChainBase's schema and sets it as parent.
 */
namespace TC
{
	#region Class Definition

	public class ChainMasterSrvGenAft
		: ChainBase
	{
		#region Schema Information

		private static MelvoRa.Gemini.SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL), "chmsga", "ChainMasterSrvGenAft", "urn:schemas:group-ag:content-classes:chainmastersrvgenaft", "ChainMasterSrvGenAft", typeof(ChainMasterSrvGenAft).Namespace);
			}

			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = ChainBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "chmsga";
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// Empty: all members come from ChainBase.MemberSchema.
		/// </summary>
		public new class MemberSchema
			: ChainBase.MemberSchema
		{
		}

		#endregion
		#region Constructors

		public ChainMasterSrvGenAft()
		{
		}

		public ChainMasterSrvGenAft(ChainMasterSrvGenAft other)
			: base(other)
		{
		}

		#endregion
		#region RFL Overrides

		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
		{
			get	{ return GetRFLClassSchema(false); }
		}

		public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override MelvoRa.Gemini.SellenorRFLSchema Schema
		{
			get	{ return _schema; }
		}

		/// <summary>
		/// Relies on CloneRFL returning this exact type for the cast.
		/// </summary>
		public new ChainMasterSrvGenAft Clone()
		{
			return (ChainMasterSrvGenAft) this.CloneRFL();
		}

		public override MelvoRa.Gemini.SellenorReflection CloneRFL()
		{
			return new ChainMasterSrvGenAft(this);
		}

		/// <summary>
		/// Passed as the factory delegate when InitSchema creates the schema.
		/// </summary>
		private static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			return new ChainMasterSrvGenAft();
		}

		#endregion
	}

	#endregion
}
