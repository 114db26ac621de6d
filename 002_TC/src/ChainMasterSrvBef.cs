/*
 * Chain type that adds a single optional link to an EWSScanConfiguration. The link is stored on
 * the configuration's ChainBefore element rather than on the chain. InitSchema completes
 * ChainBase's schema first and then adds the EWSConfiguration relation, tagged single in both
 * directions.
 */
namespace TC
{
	#region Class Definition

	public class ChainMasterSrvBef
		: ChainBase
	{
		#region Schema Information

		private static MelvoRa.Gemini.SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL), "chmsb", "ChainMasterSrvBef", "urn:schemas:group-ag:content-classes:chainmastersrvbef", "ChainMasterSrvBef", typeof(ChainMasterSrvBef).Namespace);
			}

			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = ChainBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "chmsb";
				// The configuration schema is fetched with true, so only its object is created
				// here and its member setup does not run.
				MemberSchema.EWSConfiguration = _schema.AddPureRelationElement("EWSConfiguration", EWSScanConfiguration.GetRFLClassSchema(true), "ChainBefore", string.Empty);
				MemberSchema.EWSConfiguration.Tags["gemini::generated"] = "true";
				MemberSchema.EWSConfiguration.Tags["gemini::reftype"] = "single";
				MemberSchema.EWSConfiguration.Tags["gemini::reversereftype"] = "single";
				_schema.Complete = true;
			}
		}

		public new class MemberSchema
			: ChainBase.MemberSchema
		{
#pragma warning disable CS0109
			public static new MelvoRa.Gemini.SellenorRFLSchemaElement EWSConfiguration
			{
				get; internal set;
			}
#pragma warning restore CS0109
		}

		#endregion
		#region Properties

		public new EWSScanConfiguration EWSConfiguration
		{
			// Returns the configuration whose ChainBefore element holds this ObjectID.
			get	{ return MelvoRa.Gemini.Contexts.GetInstanceFrom<EWSScanConfiguration>(this.DBContext, EWSScanConfiguration.MemberSchema.ChainBefore, this.ObjectID); }
			// Reassigning unlinks the old configuration before linking the new one. With A
			// current, setting B clears A.ChainBefore and sets B.ChainBefore to this; setting null
			// only clears A; setting A again just sets A.ChainBefore to this once more.
			set	{ EWSScanConfiguration c = this.EWSConfiguration; if (c != value) { if (c != null) { c.ChainBefore = null; } } if (value != null) { value.ChainBefore = this; } }
		}

		#endregion
		#region Constructors

		public ChainMasterSrvBef()
		{
		}

		/// <summary>
		/// Copies only base data; the configuration link is found through ChainBefore, not held in
		/// a field.
		/// </summary>
		public ChainMasterSrvBef(ChainMasterSrvBef other)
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

		public new ChainMasterSrvBef Clone()
		{
			return (ChainMasterSrvBef) this.CloneRFL();
		}

		public override MelvoRa.Gemini.SellenorReflection CloneRFL()
		{
			return new ChainMasterSrvBef(this);
		}

		private static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			return new ChainMasterSrvBef();
		}

		#endregion
	}

	#endregion
}
