/*
 * Declares SpamCCBusinessWords, a SpamCCWords subtype with no members of its own. Its schema,
 * keyed spccbuw, is created lazily and gets the fully initialized SpamCCWords schema as its parent
 * before being marked complete. Cloning and construction simply defer to the base class.
 */
using System.IO;
using MelvoRa.Gemini;

namespace TC
{
	/// <summary>
	/// DO NOT USE THIS CLASS! USE SellenorSQLContext.CreateFromSchema() TO INSTANTIATE THE CLASS!
	/// </summary>
	public class SpamCCBusinessWords : SpamCCWords
	{
		private static SellenorRFLSchema _schema;
		/// <summary>
		/// A call with true returns the bare schema. A call with false links the parent and class
		/// key only while Complete is false, so this runs at most once.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "spccbuw", "SpamCCBusinessWords", "urn:schemas:group-ag:content-classes:spamccbusinesswords", "SpamCCBusinessWords", typeof(SpamCCBusinessWords).Namespace);
			if (!ignoreInitialization)
			{
				if (!_schema.Complete)
				{
					_schema.Parent = SpamCCWords.GetRFLClassSchema(false);
					_schema.Tags["classkey"] = "spccbuw";
					
					_schema.Complete = true;
				}
			}
		}
		
		public class MemberSchema : SpamCCWords.MemberSchema
		{
			
		}
		
		#region General methods
		
		public SpamCCBusinessWords()
		{
		}

		public SpamCCBusinessWords(SpamCCBusinessWords other) : base(other)
		{
		}

		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) { InitSchema(ignoreInitialization); return _schema; }
		public override SellenorRFLSchema Schema { get { return _schema; } }
		public SpamCCBusinessWords Clone() { return (SpamCCBusinessWords)CloneRFL(); }
		public override SellenorReflection CloneRFL() { return new SpamCCBusinessWords(this); }
		private static SellenorReflection CreateRFL() { return new SpamCCBusinessWords(); }
		
		#endregion
	}

}
