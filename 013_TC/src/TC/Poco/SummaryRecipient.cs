using TC;
using System;
using System.Linq;
using Newtonsoft.Json;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MemberSchema = TC.SummaryRecipient.MemberSchema;
namespace TC.Poco
{
	/// <summary>
	/// Represents SummaryRecipient  entities.
	/// <para>Some properties may be missing in this class definition if there was never any data added to instances of this type.</para>
	/// </summary>
	public partial class SummaryRecipient : TC.Poco.SellenorDBEntityTC
	{
		/// <summary>
		/// RecipientId
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public System.String RecipientId;
		/// <summary>
		/// RequestLink
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public System.String RequestLink;
		/// <summary>
		/// Item
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public TC.Poco.LocItem Item;
		/// <summary>
		/// Item - for references
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public LocItem.ReferenceObject Item_Ref;
		/// <summary>
		/// Fills all properties from a database entity.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="noid"></param>
		protected override void FillAutomatically(SellenorDBEntity e, bool noid = false)
		{
			// The cast throws InvalidCastException for entities other than TC.SummaryRecipient;
			// the base fill runs first.
			var ent = (TC.SummaryRecipient)e;
			base.FillAutomatically(ent, noid);
			// Null values on the entity are copied too, unlike the export direction.
			if (!this.RecipientId_Gemini2Poco_Ignore)
			{
				this.RecipientId = ent.RecipientId;
			}
			if (!this.RequestLink_Gemini2Poco_Ignore)
			{
				this.RequestLink = ent.RequestLink;
			}
			// Without an import entry for Item, neither Item nor Item_Ref is changed.
			if (this.ImportReferenceHandling.ContainsKey(MemberSchema.Item))
			{
				// this schema member is embedded
				var valueToImport = ent.Item;
				// A null Item on the entity keeps both fields as they were.
				if (valueToImport != null)
				{
					ImportInfo importInfo = this.ImportReferenceHandling[MemberSchema.Item];
					// A null ImportInfo fills only Item_Ref. A non-null one embeds a full LocItem,
					// passing noid and importInfo down.
					if (importInfo == null)
					{
						this.Item_Ref = new LocItem.ReferenceObject();
						this.Item_Ref.Fill(valueToImport);
					}
					else
					{
						this.Item = new LocItem();
						this.Item.FillEmbedded(valueToImport, noid, importInfo);
					}
				}
			}
		}
		/// <summary>
		/// Only an embedded Item is protected. The import map takes precedence over the export map,
		/// and a key mapped to null skips protection.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			if (this.ImportReferenceHandling.ContainsKey(MemberSchema.Item))
			{
				if (this.ImportReferenceHandling[MemberSchema.Item] != null)
				{
					this.Item?.Protect(dataProtector);
				}
			} else if (this.ExportReferenceHandling.ContainsKey(MemberSchema.Item))
			{
				if (this.ExportReferenceHandling[MemberSchema.Item] != null)
				{
					this.Item?.Protect(dataProtector);
				}
			}
		}
		/// <summary>
		/// Must keep the same conditions as ProtectAutomatically so the same Item is unprotected.
		/// </summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			if (this.ImportReferenceHandling.ContainsKey(MemberSchema.Item))
			{
				if (this.ImportReferenceHandling[MemberSchema.Item] != null)
				{
					this.Item?.Unprotect(dataProtector);
				}
			} else if (this.ExportReferenceHandling.ContainsKey(MemberSchema.Item))
			{
				if (this.ExportReferenceHandling[MemberSchema.Item] != null)
				{
					this.Item?.Unprotect(dataProtector);
				}
			}
		}
		/// <summary>
		/// ignore RecipientId
		/// </summary>
		[JsonIgnore]
		protected bool RecipientId_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// ignore RequestLink
		/// </summary>
		[JsonIgnore]
		protected bool RequestLink_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// ignores all properties - handy starting point to write a custom converter
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			// Item has no flag and is still imported after this call.
			this.RecipientId_Gemini2Poco_Ignore = true;
			this.RequestLink_Gemini2Poco_Ignore = true;
		}
		/// <summary>
		/// ignore RecipientId
		/// </summary>
		[JsonIgnore]
		protected bool RecipientId_Poco2Gemini_Ignore { get; set; }
		/// <summary>
		/// ignore RequestLink
		/// </summary>
		[JsonIgnore]
		protected bool RequestLink_Poco2Gemini_Ignore { get; set; }
		/// <summary>
		/// ignores all properties - handy starting point to write a custom converter
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
			this.RecipientId_Poco2Gemini_Ignore = true;
			this.RequestLink_Poco2Gemini_Ignore = true;
		}
		/// <summary>
		/// Converts this Poco to a database entity.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
			// Null members are skipped, so this path never clears RecipientId or RequestLink on
			// the entity.
			TC.SummaryRecipient ent = (TC.SummaryRecipient)entity;
			base.ExportToGeminiObject(ent);
			if (!this.RecipientId_Poco2Gemini_Ignore && this.RecipientId != null)
			{
				ent.RecipientId = this.RecipientId;
			}
			if (!this.RequestLink_Poco2Gemini_Ignore && this.RequestLink != null)
			{
				ent.RequestLink = this.RequestLink;
			}
		}
		/// <summary>
		/// Exports included entities from object graph that can be exported.
		/// </summary>
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		{
			var ent = (TC.SummaryRecipient)entity;
			base.ExportReferencedObjects(ctx, ent);
			// Item is written only when ExportReferenceHandling has an entry for it.
			if (this.ExportReferenceHandling.ContainsKey(MemberSchema.Item))
			{
				// A non-null ExportInfo writes the embedded Item and ignores Item_Ref. A null one
				// writes Item_Ref when it is set.
				ExportInfo exportInfo = this.ExportReferenceHandling[MemberSchema.Item];
				if (exportInfo != null)
				{
					if (this.Item != null) 
					{
						Services.SetChangeLogObject(this, MemberSchema.Item, this.Item, exportInfo.LogAsReference);
						Services.SetSingleObject<LocItem, TC.LocItem>(ctx, this.Item, ent, MemberSchema.Item, this.IsCreating(ent), exportInfo);
					}
				} else if (this.Item_Ref != null)
				{
					Services.SetChangeLogReference(this, MemberSchema.Item, this.Item_Ref);
					Services.SetSingleReference<LocItem.ReferenceObject, TC.LocItem>(ctx, this.Item_Ref, ent, MemberSchema.Item);
				}
			}
		}
		/// <summary>
		/// Represents SummaryRecipient in import/export scenarios to express "pointers" to objects.
		/// <para>Some properties may be missing in this class definition if there was never any data added to instances of this type.</para>
		/// </summary>
		public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
		{
			/// <summary>
			/// Fills all properties from a database entity, it takes members of this class and asks source entity for values.
			/// If a property is not set in this class, it remains unchanged during this operation. Only values in the source
			/// that are not null will be transferred to this instance.
			/// </summary>
			/// <param name="e"></param>
			protected override void FillAutomatically(SellenorDBEntity e)
			{
				// The cast rejects other entity types; all values come from the base fill.
				var ent = (TC.SummaryRecipient)e;
				base.FillAutomatically(ent);
			}
		}	// End of ReferenceObject
	}
}
