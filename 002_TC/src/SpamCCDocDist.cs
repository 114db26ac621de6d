/*
 * Declares SpamCCDocDist, a SpamComCritBase subtype that adds no members. Its schema, keyed
 * spccdd, is created on first request, linked to the fully built SpamComCritBase schema and marked
 * complete. The constructors, Clone and the factory only pass through to the base class.
 */
using System.IO;
using MelvoRa.Gemini;

namespace TC
{
	/// <summary>
	/// DO NOT USE THIS CLASS! USE SellenorSQLContext.CreateFromSchema() TO INSTANTIATE THE CLASS!
	/// </summary>
	public class SpamCCDocDist : SpamComCritBase
	{
		private static SellenorRFLSchema _schema;
		/// <summary>
		/// True yields only the bare schema object. False sets the parent and class key, and does
		/// so only while Complete is still false.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "spccdd", "SpamCCDocDist", "urn:schemas:group-ag:content-classes:spamccdocdist", "SpamCCDocDist", typeof(SpamCCDocDist).Namespace);
			if (!ignoreInitialization)
			{
				if (!_schema.Complete)
				{
					_schema.Parent = SpamComCritBase.GetRFLClassSchema(false);
					_schema.Tags["classkey"] = "spccdd";
					
					_schema.Complete = true;
				}
			}
		}
		
		public class MemberSchema : SpamComCritBase.MemberSchema
		{
			
		}
		
		#region General methods
		
		public SpamCCDocDist()
		{
		}

		public SpamCCDocDist(SpamCCDocDist other) : base(other)
		{
		}

		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) { InitSchema(ignoreInitialization); return _schema; }
		public override SellenorRFLSchema Schema { get { return _schema; } }
		public SpamCCDocDist Clone() { return (SpamCCDocDist)CloneRFL(); }
		public override SellenorReflection CloneRFL() { return new SpamCCDocDist(this); }
		private static SellenorReflection CreateRFL() { return new SpamCCDocDist(); }
		
		#endregion
	}

}
