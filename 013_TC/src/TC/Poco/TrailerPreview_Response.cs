/*
 * Carries a success flag, a report text and a list of emails between a TC.TrailerPreview_Response
 * entity and a JSON-serializable object. FillAutomatically copies values in, ExportToGeminiObject
 * and ExportReferencedObjects write them back, and Protect/UnprotectAutomatically pass a data
 * protector on to the emails. Per-field ignore flags switch off either direction. The
 * Import/ExportReferenceHandling entries for Emails decide whether emails travel as full embedded
 * objects in Emails or as references in Emails_Ref.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

namespace TC.Poco
{

	public class TrailerPreview_Response : SellenorDBEntityTC
	{
		/// <summary>
		/// Nullable, so an unset flag is left out of the JSON and is not written back on export.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? Successful;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Report;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<TrailerPreview_Email> Emails;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<TrailerPreview_Email.ReferenceObject> Emails_Ref;
		protected override void FillAutomatically(SellenorDBEntity e, bool noid)
		{
			var entity = (TC.TrailerPreview_Response)e;
			base.FillAutomatically(entity, noid);
			if (!Successful_Gemini2Poco_Ignore) Successful = entity.Successful;
			if (!Report_Gemini2Poco_Ignore) Report = entity.Report;
			// Emails are copied only when import handling has an entry for them, and an empty
			// source list leaves both Emails and Emails_Ref null. A null entry gives references
			// only; a non-null entry gives full objects, each filled with that entry passed on.
			if (ImportReferenceHandling.ContainsKey(TC.TrailerPreview_Response.MemberSchema.Emails))
			{
				var c_Emails = entity.Emails;
				if (c_Emails.Count != 0)
				{
					var ii = ImportReferenceHandling[TC.TrailerPreview_Response.MemberSchema.Emails];
					if (ii == null)
					{
						Emails_Ref = new List<TrailerPreview_Email.ReferenceObject>();
						foreach (var r in c_Emails)
						{
							var r_o = new TrailerPreview_Email.ReferenceObject();
							r_o.Fill(r);
							Emails_Ref.Add(r_o);
						}
					}
					else
					{
						Emails = new List<TrailerPreview_Email>();
						foreach (var r in c_Emails)
						{
							var r_o = new TrailerPreview_Email();
							r_o.FillEmbedded(r, noid, ii);
							Emails.Add(r_o);
						}
					}
				}
			}
		}
		/// <summary>
		/// Only embedded emails are protected, and only when the governing handling entry is
		/// non-null. The import entry wins when present, so the export entry is checked only if
		/// import has no key for Emails. Null list items are skipped.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			if (Emails != null)
			{
				if (ImportReferenceHandling.ContainsKey(TC.TrailerPreview_Response.MemberSchema.Emails))
				{
					if (ImportReferenceHandling[TC.TrailerPreview_Response.MemberSchema.Emails] != null)
					{
						foreach (var o in Emails)
						{
							if (o == null) continue;
							o.Protect(dataProtector);
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(TC.TrailerPreview_Response.MemberSchema.Emails))
				{
					if (ExportReferenceHandling[TC.TrailerPreview_Response.MemberSchema.Emails] != null)
					{
						foreach (var o in Emails)
						{
							if (o == null) continue;
							o.Protect(dataProtector);
						}
					}
				}
			}
		}
		/// <summary>
		/// Follows the same choice of handling entry as ProtectAutomatically.
		/// </summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			if (Emails != null)
			{
				if (ImportReferenceHandling.ContainsKey(TC.TrailerPreview_Response.MemberSchema.Emails))
				{
					if (ImportReferenceHandling[TC.TrailerPreview_Response.MemberSchema.Emails] != null)
					{
						foreach (var o in Emails)
						{
							if (o == null) continue;
							o.Unprotect(dataProtector);
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(TC.TrailerPreview_Response.MemberSchema.Emails))
				{
					if (ExportReferenceHandling[TC.TrailerPreview_Response.MemberSchema.Emails] != null)
					{
						foreach (var o in Emails)
						{
							if (o == null) continue;
							o.Unprotect(dataProtector);
						}
					}
				}
			}
		}
		
	
		#region Import Ignore

		/// <summary>
		/// Set to true to keep FillAutomatically from overwriting the field; these flags default to
		/// false and are not serialized.
		/// </summary>
		[JsonIgnore]
		protected bool Successful_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Report_Gemini2Poco_Ignore { get; set; }
		
		protected void DeactivateAllGemini2Poco()
		{
			Successful_Gemini2Poco_Ignore = true;
			Report_Gemini2Poco_Ignore = true;
				
		}
		#endregion

		#region Export Ignore

		[JsonIgnore]
		protected bool Successful_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Report_Poco2Gemini_Ignore { get; set; }
		
		protected void DeactivateAllPoco2Gemini()
		{
			Successful_Poco2Gemini_Ignore = true;
			Report_Poco2Gemini_Ignore = true;
		
		}
		#endregion
		/// <summary>
		/// Null fields here are skipped and the target keeps its current value, so export cannot
		/// set Successful or Report to null.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
			var geminiObj = (TC.TrailerPreview_Response)entity;
			base.ExportToGeminiObject(geminiObj);
			if (!Successful_Poco2Gemini_Ignore && Successful.HasValue) geminiObj.Successful = Successful.Value;
			if (!Report_Poco2Gemini_Ignore && Report != null) geminiObj.Report = Report;
			
		}
		/// <summary>
		/// Handles Emails the same way as import. A non-null entry writes the full objects, using
		/// whether the target is being created. A null entry writes references from Emails_Ref.
		/// With no entry, or a null list, nothing is written for Emails.
		/// </summary>
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		{
				var geminiObj = (TC.TrailerPreview_Response)entity;
				base.ExportReferencedObjects(ctx, geminiObj);
				if (ExportReferenceHandling.ContainsKey(TC.TrailerPreview_Response.MemberSchema.Emails))
				{
					var ii = ExportReferenceHandling[TC.TrailerPreview_Response.MemberSchema.Emails];
					if (ii != null)
					{
						if (Emails != null)
						{
							Services.SetChangeLogObject(this , TC.TrailerPreview_Response.MemberSchema.Emails , Emails , ii.LogAsReference);
							Services.SetMultiObject<TrailerPreview_Email, TC.TrailerPreview_Email>(ctx, Emails, geminiObj, TC.TrailerPreview_Response.MemberSchema.Emails, IsCreating(geminiObj), ii);
						}
					}
					else 
					{
						if (Emails_Ref != null)
						{
							Services.SetChangeLogReference(this, TC.TrailerPreview_Response.MemberSchema.Emails, Emails_Ref);
							Services.SetMultiReference<TrailerPreview_Email.ReferenceObject, TC.TrailerPreview_Email>(ctx, Emails_Ref, geminiObj, TC.TrailerPreview_Response.MemberSchema.Emails);
						}
					}
				}
		}


		/// <summary>
		/// Adds no fields of its own; filling only casts to the expected entity type and defers to
		/// the base.
		/// </summary>
		public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
		{
			protected override void FillAutomatically(SellenorDBEntity e)
			{
				var entity = (TC.TrailerPreview_Response)e;
				base.FillAutomatically(entity);
			}
		}
	}

}
