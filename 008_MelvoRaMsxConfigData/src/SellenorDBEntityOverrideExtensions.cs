using MelvoRa.Gemini;

namespace MelvoRa.Msx.ConfigData
{
	internal static class SellenorDBEntityOverrideExtensions
	{
		/// <summary>
		/// An entity is overrideable when its schema has an Override relation.
		/// </summary>
		public static bool IsOverrideable(this SellenorDBEntity entity)
		{
			return entity.Schema.RelationElements.GetOverrideRelation() != null;
		}
	}
}
