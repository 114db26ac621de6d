/*
 * Maps a text identifier and an XML text payload between a TC.XmlBlobs entity and a
 * JSON-serializable object. FillAutomatically copies both fields in unless their import ignore
 * flag is set, and ExportToGeminiObject copies the non-null ones back unless their export ignore
 * flag is set. Each DeactivateAll method sets every flag of one direction at once. Protect and
 * unprotect do nothing, and referenced-object export only runs the base.
 */
using Newtonsoft.Json;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

namespace TC.Poco
{

	public class XmlBlobs : SellenorDBEntityTC
	{
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string UniqueId;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string XmlData;
		/// <summary>
		/// Each field is copied as is, including null, so a null in the entity clears the value
		/// here.
		/// </summary>
		protected override void FillAutomatically(SellenorDBEntity e, bool noid)
		{
			var entity = (TC.XmlBlobs)e;
			base.FillAutomatically(entity, noid);
			if (!UniqueId_Gemini2Poco_Ignore) UniqueId = entity.UniqueId;
			if (!XmlData_Gemini2Poco_Ignore) XmlData = entity.XmlData;
		}
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
		}
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
		}
		
	
		#region Import Ignore

		[JsonIgnore]
		protected bool UniqueId_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool XmlData_Gemini2Poco_Ignore { get; set; }
		
		protected void DeactivateAllGemini2Poco()
		{
			UniqueId_Gemini2Poco_Ignore = true;
			XmlData_Gemini2Poco_Ignore = true;
				
		}
		#endregion

		#region Export Ignore

		[JsonIgnore]
		protected bool UniqueId_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool XmlData_Poco2Gemini_Ignore { get; set; }
		
		protected void DeactivateAllPoco2Gemini()
		{
			UniqueId_Poco2Gemini_Ignore = true;
			XmlData_Poco2Gemini_Ignore = true;
		
		}
		#endregion
		/// <summary>
		/// Null fields are skipped, so export can fill in an id or XML text but never clear one.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
			var geminiObj = (TC.XmlBlobs)entity;
			base.ExportToGeminiObject(geminiObj);
			if (!UniqueId_Poco2Gemini_Ignore && UniqueId != null) geminiObj.UniqueId = UniqueId;
			if (!XmlData_Poco2Gemini_Ignore && XmlData != null) geminiObj.XmlData = XmlData;
			
		}
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		{
				var geminiObj = (TC.XmlBlobs)entity;
				base.ExportReferencedObjects(ctx, geminiObj);
		}


		public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
		{
			protected override void FillAutomatically(SellenorDBEntity e)
			{
				var entity = (TC.XmlBlobs)e;
				base.FillAutomatically(entity);
			}
		}
	}

}
