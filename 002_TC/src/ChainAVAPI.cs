/*
 * Defines a chain type marked obsolete that adds nothing to ChainBase beyond its own schema
 * identity. The Obsolete attribute with false makes any use of the type a compiler warning rather
 * than an error. InitSchema copies the same message into a deprecated schema tag.
 */
using System;

namespace TC
{
	#region Class Definition

	[Obsolete("17.1; Has never been used", false)]
	public class ChainAVAPI
		: ChainBase
	{
		#region Schema Information

		private static MelvoRa.Gemini.SellenorRFLSchema _schema;
#pragma warning disable CS0618
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL), "chav", "ChainAVAPI", "urn:schemas:group-ag:content-classes:chainavapi", "ChainAVAPI", typeof(ChainAVAPI).Namespace);
			}

			if (!ignoreInitialization && !_schema.Complete)
			{
				// The parent is fetched with false so the ChainBase schema, with its members, is
				// completed before this one links to it.
				_schema.Parent = ChainBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "chav";
				_schema.Tags["deprecated"] = "17.1; Has never been used";
				_schema.Complete = true;
			}
		}
#pragma warning restore CS0618

		/// <summary>
		/// Empty: all members come from ChainBase.MemberSchema.
		/// </summary>
		public new class MemberSchema
			: ChainBase.MemberSchema
		{
		}

		#endregion
		#region Constructors

		public ChainAVAPI()
		{
		}

		public ChainAVAPI(ChainAVAPI other)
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

		public new ChainAVAPI Clone()
		{
			return (ChainAVAPI) this.CloneRFL();
		}

		/// <summary>
		/// Goes through the copy constructor so the cast in Clone holds.
		/// </summary>
		public override MelvoRa.Gemini.SellenorReflection CloneRFL()
		{
			return new ChainAVAPI(this);
		}

		private static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			return new ChainAVAPI();
		}

		#endregion
	}

	#endregion
}
