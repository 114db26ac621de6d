using TC;
using System;
using System.Linq;
using Newtonsoft.Json;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MemberSchema = TC.StatusSyncServer.MemberSchema;
namespace TC.Poco
{
	/// <summary>
	/// Represents StatusSyncServer  entities.
	/// <para>Some properties may be missing in this class definition if there was never any data added to instances of this type.</para>
	/// </summary>
	public partial class StatusSyncServer : TC.Poco.SellenorDBEntityTC
	{
		/// <summary>
		/// ServerName
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public System.String ServerName;
		/// <summary>
		/// StatusDetails
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public System.String StatusDetails;
		/// <summary>
		/// IsGood
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public System.Nullable<System.Boolean> IsGood;
		/// <summary>
		/// OutOfSync
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public TC.Poco.StatusSync OutOfSync;
		/// <summary>
		/// OutOfSync - for references
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public StatusSync.ReferenceObject OutOfSync_Ref;
		/// <summary>
		/// Rejected
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public TC.Poco.StatusSync Rejected;
		/// <summary>
		/// Rejected - for references
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public StatusSync.ReferenceObject Rejected_Ref;
		/// <summary>
		/// Fills all properties from a database entity.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="noid"></param>
		protected override void FillAutomatically(SellenorDBEntity e, bool noid = false)
		{
			// The cast throws InvalidCastException when e is not a TC.StatusSyncServer. The base
			// fill runs first, so inherited members are set before the ones below.
			var ent = (TC.StatusSyncServer)e;
			base.FillAutomatically(ent, noid);
			// This direction copies nulls across, so a null on the entity clears the value here.
			// ExportToGeminiObject does the opposite and skips nulls.
			if (!this.ServerName_Gemini2Poco_Ignore)
			{
				this.ServerName = ent.ServerName;
			}
			if (!this.StatusDetails_Gemini2Poco_Ignore)
			{
				this.StatusDetails = ent.StatusDetails;
			}
			if (!this.IsGood_Gemini2Poco_Ignore)
			{
				this.IsGood = ent.IsGood;
			}
			// When ImportReferenceHandling has no entry for OutOfSync, neither OutOfSync nor
			// OutOfSync_Ref is touched.
			if (this.ImportReferenceHandling.ContainsKey(MemberSchema.OutOfSync))
			{
				// this schema member is embedded
				var valueToImport = ent.OutOfSync;
				// A null source value leaves both fields as they were rather than clearing them.
				if (valueToImport != null)
				{
					ImportInfo importInfo = this.ImportReferenceHandling[MemberSchema.OutOfSync];
					// A null ImportInfo imports only a pointer into OutOfSync_Ref. A non-null one
					// copies the whole object into OutOfSync and passes noid and importInfo down.
					if (importInfo == null)
					{
						this.OutOfSync_Ref = new StatusSync.ReferenceObject();
						this.OutOfSync_Ref.Fill(valueToImport);
					}
					else
					{
						this.OutOfSync = new StatusSync();
						this.OutOfSync.FillEmbedded(valueToImport, noid, importInfo);
					}
				}
			}
			// Rejected follows the same rules as OutOfSync above.
			if (this.ImportReferenceHandling.ContainsKey(MemberSchema.Rejected))
			{
				// this schema member is embedded
				var valueToImport = ent.Rejected;
				if (valueToImport != null)
				{
					ImportInfo importInfo = this.ImportReferenceHandling[MemberSchema.Rejected];
					if (importInfo == null)
					{
						this.Rejected_Ref = new StatusSync.ReferenceObject();
						this.Rejected_Ref.Fill(valueToImport);
					}
					else
					{
						this.Rejected = new StatusSync();
						this.Rejected.FillEmbedded(valueToImport, noid, importInfo);
					}
				}
			}
		}
		/// <summary>
		/// Only embedded objects are protected; a key mapped to null means the member is carried as
		/// a reference and is skipped. Import handling takes precedence, and export handling is
		/// read only when the import map lacks the key.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			if (this.ImportReferenceHandling.ContainsKey(MemberSchema.OutOfSync))
			{
				if (this.ImportReferenceHandling[MemberSchema.OutOfSync] != null)
				{
					this.OutOfSync?.Protect(dataProtector);
				}
			} else if (this.ExportReferenceHandling.ContainsKey(MemberSchema.OutOfSync))
			{
				if (this.ExportReferenceHandling[MemberSchema.OutOfSync] != null)
				{
					this.OutOfSync?.Protect(dataProtector);
				}
			}
			if (this.ImportReferenceHandling.ContainsKey(MemberSchema.Rejected))
			{
				if (this.ImportReferenceHandling[MemberSchema.Rejected] != null)
				{
					this.Rejected?.Protect(dataProtector);
				}
			} else if (this.ExportReferenceHandling.ContainsKey(MemberSchema.Rejected))
			{
				if (this.ExportReferenceHandling[MemberSchema.Rejected] != null)
				{
					this.Rejected?.Protect(dataProtector);
				}
			}
		}
		/// <summary>
		/// Keep these conditions identical to ProtectAutomatically, so a member is unprotected
		/// under the same handling that protected it.
		/// </summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			if (this.ImportReferenceHandling.ContainsKey(MemberSchema.OutOfSync))
			{
				if (this.ImportReferenceHandling[MemberSchema.OutOfSync] != null)
				{
					this.OutOfSync?.Unprotect(dataProtector);
				}
			} else if (this.ExportReferenceHandling.ContainsKey(MemberSchema.OutOfSync))
			{
				if (this.ExportReferenceHandling[MemberSchema.OutOfSync] != null)
				{
					this.OutOfSync?.Unprotect(dataProtector);
				}
			}
			if (this.ImportReferenceHandling.ContainsKey(MemberSchema.Rejected))
			{
				if (this.ImportReferenceHandling[MemberSchema.Rejected] != null)
				{
					this.Rejected?.Unprotect(dataProtector);
				}
			} else if (this.ExportReferenceHandling.ContainsKey(MemberSchema.Rejected))
			{
				if (this.ExportReferenceHandling[MemberSchema.Rejected] != null)
				{
					this.Rejected?.Unprotect(dataProtector);
				}
			}
		}
		/// <summary>
		/// ignore ServerName
		/// </summary>
		[JsonIgnore]
		protected bool ServerName_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// ignore StatusDetails
		/// </summary>
		[JsonIgnore]
		protected bool StatusDetails_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// ignore IsGood
		/// </summary>
		[JsonIgnore]
		protected bool IsGood_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// ignores all properties - handy starting point to write a custom converter
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			// Only scalar members have flags, so OutOfSync and Rejected are still filled after
			// this call, as ImportReferenceHandling decides.
			this.ServerName_Gemini2Poco_Ignore = true;
			this.StatusDetails_Gemini2Poco_Ignore = true;
			this.IsGood_Gemini2Poco_Ignore = true;
		}
		/// <summary>
		/// ignore ServerName
		/// </summary>
		[JsonIgnore]
		protected bool ServerName_Poco2Gemini_Ignore { get; set; }
		/// <summary>
		/// ignore StatusDetails
		/// </summary>
		[JsonIgnore]
		protected bool StatusDetails_Poco2Gemini_Ignore { get; set; }
		/// <summary>
		/// ignore IsGood
		/// </summary>
		[JsonIgnore]
		protected bool IsGood_Poco2Gemini_Ignore { get; set; }
		/// <summary>
		/// ignores all properties - handy starting point to write a custom converter
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
			this.ServerName_Poco2Gemini_Ignore = true;
			this.StatusDetails_Poco2Gemini_Ignore = true;
			this.IsGood_Poco2Gemini_Ignore = true;
		}
		/// <summary>
		/// Converts this Poco to a database entity.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
			// A null member means "leave the entity's value unchanged", so this path cannot clear
			// a field on the entity.
			TC.StatusSyncServer ent = (TC.StatusSyncServer)entity;
			base.ExportToGeminiObject(ent);
			if (!this.ServerName_Poco2Gemini_Ignore && this.ServerName != null)
			{
				ent.ServerName = this.ServerName;
			}
			if (!this.StatusDetails_Poco2Gemini_Ignore && this.StatusDetails != null)
			{
				ent.StatusDetails = this.StatusDetails;
			}
			if (!this.IsGood_Poco2Gemini_Ignore && this.IsGood != null)
			{
				// The null check above guarantees IsGood has a value here.
				ent.IsGood = this.IsGood.Value;
			}
		}
		/// <summary>
		/// Exports included entities from object graph that can be exported.
		/// </summary>
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		{
			var ent = (TC.StatusSyncServer)entity;
			base.ExportReferencedObjects(ctx, ent);
			// A member with no entry in ExportReferenceHandling is not written at all.
			if (this.ExportReferenceHandling.ContainsKey(MemberSchema.OutOfSync))
			{
				ExportInfo exportInfo = this.ExportReferenceHandling[MemberSchema.OutOfSync];
				// A non-null ExportInfo writes the full OutOfSync object and ignores OutOfSync_Ref
				// even when it is set. A null one writes only OutOfSync_Ref.
				if (exportInfo != null)
				{
					if (this.OutOfSync != null) 
					{
						Services.SetChangeLogObject(this, MemberSchema.OutOfSync, this.OutOfSync, exportInfo.LogAsReference);
						Services.SetSingleObject<StatusSync, TC.StatusSync>(ctx, this.OutOfSync, ent, MemberSchema.OutOfSync, this.IsCreating(ent), exportInfo);
					}
				} else if (this.OutOfSync_Ref != null)
				{
					Services.SetChangeLogReference(this, MemberSchema.OutOfSync, this.OutOfSync_Ref);
					Services.SetSingleReference<StatusSync.ReferenceObject, TC.StatusSync>(ctx, this.OutOfSync_Ref, ent, MemberSchema.OutOfSync);
				}
			}
			// Rejected uses the same selection between object and reference as OutOfSync.
			if (this.ExportReferenceHandling.ContainsKey(MemberSchema.Rejected))
			{
				ExportInfo exportInfo = this.ExportReferenceHandling[MemberSchema.Rejected];
				if (exportInfo != null)
				{
					if (this.Rejected != null) 
					{
						Services.SetChangeLogObject(this, MemberSchema.Rejected, this.Rejected, exportInfo.LogAsReference);
						Services.SetSingleObject<StatusSync, TC.StatusSync>(ctx, this.Rejected, ent, MemberSchema.Rejected, this.IsCreating(ent), exportInfo);
					}
				} else if (this.Rejected_Ref != null)
				{
					Services.SetChangeLogReference(this, MemberSchema.Rejected, this.Rejected_Ref);
					Services.SetSingleReference<StatusSync.ReferenceObject, TC.StatusSync>(ctx, this.Rejected_Ref, ent, MemberSchema.Rejected);
				}
			}
		}
		/// <summary>
		/// Represents StatusSyncServer in import/export scenarios to express "pointers" to objects.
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
				// The cast rejects entities of any other type. This class adds no members, so all
				// values come from the base fill.
				var ent = (TC.StatusSyncServer)e;
				base.FillAutomatically(ent);
			}
		}	// End of ReferenceObject
	}
}
