/*
 * Declares SpamCCBodyWords, a SpamCCWords subtype that adds no fields or elements of its own. Its
 * schema, keyed spccbw, is created on first request, linked to the fully built SpamCCWords schema
 * as its parent, and marked complete. The constructors, Clone and the factory only pass through to
 * the base class.
 */
using System.IO;
using MelvoRa.Gemini;

namespace TC
{
	/// <summary>
	/// DO NOT USE THIS CLASS! USE SellenorSQLContext.CreateFromSchema() TO INSTANTIATE THE CLASS!
	/// </summary>
	public class SpamCCBodyWords : SpamCCWords
	{
		private static SellenorRFLSchema _schema;
		/// <summary>
		/// With ignoreInitialization true, only the bare schema object is created. Otherwise the
		/// parent link and class key are set once, guarded by Complete.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "spccbw", "SpamCCBodyWords", "urn:schemas:group-ag:content-classes:spamccbodywords", "SpamCCBodyWords", typeof(SpamCCBodyWords).Namespace);
			if (!ignoreInitialization)
			{
				if (!_schema.Complete)
				{
					_schema.Parent = SpamCCWords.GetRFLClassSchema(false);
					_schema.Tags["classkey"] = "spccbw";
					
					_schema.Complete = true;
				}
			}
		}
		
		public class MemberSchema : SpamCCWords.MemberSchema
		{
			
		}
		
		#region General methods
		
		public SpamCCBodyWords()
		{
		}

		public SpamCCBodyWords(SpamCCBodyWords other) : base(other)
		{
		}

		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) { InitSchema(ignoreInitialization); return _schema; }
		public override SellenorRFLSchema Schema { get { return _schema; } }
		public SpamCCBodyWords Clone() { return (SpamCCBodyWords)CloneRFL(); }
		public override SellenorReflection CloneRFL() { return new SpamCCBodyWords(this); }
		private static SellenorReflection CreateRFL() { return new SpamCCBodyWords(); }
		
		#endregion
	}

}
