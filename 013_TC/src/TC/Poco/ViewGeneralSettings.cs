/*
 * Maps one display-name field between a TC.ViewGeneralSettings entity and a JSON-serializable
 * object, with flags that can turn the copy off in either direction. The protect and unprotect
 * overrides are empty, and ExportReferencedObjects only calls the base.
 */
using Newtonsoft.Json;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

namespace TC.Poco
{

	public class ViewGeneralSettings : SellenorDBEntityTC
	{
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Displayname;
		/// <summary>
		/// The cast throws for an entity of any other type; the base fill runs before the field is
		/// copied.
		/// </summary>
		protected override void FillAutomatically(SellenorDBEntity e, bool noid)
		{
			var entity = (TC.ViewGeneralSettings)e;
			base.FillAutomatically(entity, noid);
			if (!Displayname_Gemini2Poco_Ignore) Displayname = entity.Displayname;
		}
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
		}
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
		}
		
	
		#region Import Ignore

		[JsonIgnore]
		protected bool Displayname_Gemini2Poco_Ignore { get; set; }
		
		protected void DeactivateAllGemini2Poco()
		{
			Displayname_Gemini2Poco_Ignore = true;
				
		}
		#endregion

		#region Export Ignore

		[JsonIgnore]
		protected bool Displayname_Poco2Gemini_Ignore { get; set; }
		
		protected void DeactivateAllPoco2Gemini()
		{
			Displayname_Poco2Gemini_Ignore = true;
		
		}
		#endregion
		/// <summary>
		/// A null Displayname is not exported, so the target keeps its existing value.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
			var geminiObj = (TC.ViewGeneralSettings)entity;
			base.ExportToGeminiObject(geminiObj);
			if (!Displayname_Poco2Gemini_Ignore && Displayname != null) geminiObj.Displayname = Displayname;
			
		}
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		{
				var geminiObj = (TC.ViewGeneralSettings)entity;
				base.ExportReferencedObjects(ctx, geminiObj);
		}


		public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
		{
			protected override void FillAutomatically(SellenorDBEntity e)
			{
				var entity = (TC.ViewGeneralSettings)e;
				base.FillAutomatically(entity);
			}
		}
	}

}
