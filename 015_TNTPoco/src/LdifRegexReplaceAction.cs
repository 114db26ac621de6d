/*
 * Moves a tenant's LDIF regex replacement settings between the stored entity and a JSON object:
 * FillAutomatically copies the base fields and then the three strings in, and ExportToGeminiObject
 * writes them back after the base export, skipping nulls.
 */
namespace TNT.Poco
{
	using Newtonsoft.Json;

	/// <summary>
	/// Serializable copy of a regular expression replacement applied to a directory attribute on LDIF export.
	/// </summary>
	public class LdifRegexReplaceAction : SellenorDBEntityTenant
	{
		#region Fields
		/// <summary>
		/// Null fields are left out of the JSON output.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string DirectoryName;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Pattern;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Replacement;
		#endregion

		/// <summary>
		/// Creation is never refused, and no message is returned.
		/// </summary>
		public override bool CanCreate(out string msg)
		{
			msg = null;
			return true;
		}

		protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
		{
			// The cast throws InvalidCastException for any other entity type.
			var entity = (TNT.LdifRegexReplaceAction)e;
			base.FillAutomatically(entity, noid);
			this.DirectoryName = entity.DirectoryName;
			this.Pattern = entity.Pattern;
			this.Replacement = entity.Replacement;
		}

		/// <summary>
		/// A null value never overwrites the stored field.
		/// </summary>
		public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
		{
			var gemini = (TNT.LdifRegexReplaceAction)entity;
			base.ExportToGeminiObject(gemini);
			if (this.DirectoryName != null) { gemini.DirectoryName = this.DirectoryName; }
			if (this.Pattern != null) { gemini.Pattern = this.Pattern; }
			if (this.Replacement != null) { gemini.Replacement = this.Replacement; }
		}

		/// <summary>
		/// Adds no members to the base reference type.
		/// </summary>
		public class ReferenceObject : SellenorDBEntityTenant.ReferenceObject
		{
		}
	}
}
