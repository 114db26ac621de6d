using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System;

namespace DBSchema.Poco
{
    /// <summary>der "echte" Poco.</summary>
    public class DLPCollectAtta : SellenorDBEntity
    {
		#region member pocos
	

				/// <summary>es exisitert auch eine member ref variante.</summary>
				[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
				public DLPCollect ParentEntry;

				/// <summary>es gibt auch eine member variante.</summary>
				[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
				public DLPCollect.ReferenceObject ParentEntry_Ref;

		#endregion

        #region Gemini2Poco
        
				/// <summary>entity poco classes/view entspricht Poco.
				/// </summary>

				[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
				public string CollectConfigID;

				/// <summary>entity poco classes/view entspricht Poco.
				/// </summary>

				[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
				public System.DateTime? CollectBegin;

				/// <summary>entity poco classes/view entspricht Poco.
				/// </summary>

				[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
				public System.DateTime? CollectEnd;

				/// <summary>entity poco classes/view entspricht Poco.
				/// </summary>

				[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
				public string Server;

				/// <summary>entity poco classes/view entspricht Poco.
				/// </summary>

				[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
				public string Sender;

				/// <summary>entity poco classes entspricht Poco.
				/// </summary>

				[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
				public string CategoryID;

				/// <summary>entity poco classes entspricht Poco.
				/// </summary>

				[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
				public long? Count;

				/// <summary>entity poco classes entspricht Poco.
				/// </summary>

				[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
				public long? CountMin;

				/// <summary>entity poco classes entspricht Poco.
				/// </summary>

				[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
				public long? CountMax;

				/// <summary>entity poco classes entspricht Poco.
				/// </summary>

				[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
				public long? Size;

				/// <summary>entity poco classes entspricht Poco.
				/// </summary>

				[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
				public long? SizeMin;

				/// <summary>entity poco classes entspricht Poco.
				/// </summary>

				[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
				public long? SizeMax;
				/// <summary>Kopiert den Datenbank-Entity in die Poco-Struktur.
				/// </summary>
				protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
				{
					// The cast throws InvalidCastException if the entity is not a
					// DBSchema.DLPCollectAtta, so callers must pass the matching record type.
					DBSchema.DLPCollectAtta entity = (DBSchema.DLPCollectAtta)e;
					// The base fill runs first so the shared entity fields are set before the
					// fields of this class are copied.
					base.FillAutomatically(entity, noid);
			
					// CollectConfigID, CollectBegin, CollectEnd, Server and Sender exist only on
					// the view entity; on a plain table entity these five fields keep whatever
					// value they already had.
					var viewEntity = entity as DBSchema.DLPCollectAttaView;
					if (viewEntity != null)
					{
						// Each Gemini2Poco_Ignore flag left at false lets the field be
						// overwritten; a flag set to true keeps the current value of the field on
						// this object.
						if(!this.CollectConfigID_Gemini2Poco_Ignore)
						{
							this.CollectConfigID = viewEntity.CollectConfigID;
						}
			
						if(!this.CollectBegin_Gemini2Poco_Ignore)
						{
							// Dates go through PocoEntity.ConvertSellenorDateTime so that the Gemini
							// date type becomes a nullable System.DateTime; the export path uses
							// the same converter in the other direction.
							this.CollectBegin = PocoEntity.ConvertSellenorDateTime(viewEntity.CollectBegin);
						}
			
						if(!this.CollectEnd_Gemini2Poco_Ignore)
						{
							this.CollectEnd = PocoEntity.ConvertSellenorDateTime(viewEntity.CollectEnd);
						}
			
						if(!this.Server_Gemini2Poco_Ignore)
						{
							this.Server = viewEntity.Server;
						}
			
						if(!this.Sender_Gemini2Poco_Ignore)
						{
							this.Sender = viewEntity.Sender;
						}
			
					}
			
					// Unlike the view fields, these fields are copied unconditionally, including
					// null values from the entity.
					if(!this.CategoryID_Gemini2Poco_Ignore)
					{
						this.CategoryID = entity.CategoryID;
					}
			
					if(!this.Count_Gemini2Poco_Ignore)
					{
						this.Count = entity.Count;
					}
			
					if(!this.CountMin_Gemini2Poco_Ignore)
					{
						this.CountMin = entity.CountMin;
					}
			
					if(!this.CountMax_Gemini2Poco_Ignore)
					{
						this.CountMax = entity.CountMax;
					}
			
					if(!this.Size_Gemini2Poco_Ignore)
					{
						this.Size = entity.Size;
					}
			
					if(!this.SizeMin_Gemini2Poco_Ignore)
					{
						this.SizeMin = entity.SizeMin;
					}
			
					if(!this.SizeMax_Gemini2Poco_Ignore)
					{
						this.SizeMax = entity.SizeMax;
					}

			
					// The parent is loaded only when ImportReferenceHandling has an entry for
					// ParentEntry; without that entry both ParentEntry and ParentEntry_Ref stay
					// untouched.
					if (ImportReferenceHandling.ContainsKey(DBSchema.DLPCollectAtta.MemberSchema.ParentEntry))
					{
						var refEntId = entity.ParentEntry;
			
						// A record without a parent leaves both ParentEntry and ParentEntry_Ref
						// unset, so JSON output omits them because of NullValueHandling.Ignore.
						if (refEntId != null)
						{
							var config = ImportReferenceHandling[DBSchema.DLPCollectAtta.MemberSchema.ParentEntry];
			            
							// A null config means the parent is imported as a reference only; a
							// non-null config embeds a full DLPCollect, filled with the same noid
							// flag and that config.
							if (config == null)
							{
								this.ParentEntry_Ref = new DLPCollect.ReferenceObject();
								this.ParentEntry_Ref.Fill(refEntId);
							}
							else
							{
								this.ParentEntry = new DLPCollect();
								this.ParentEntry.FillEmbedded(refEntId, noid, config);
							}
						}
					}
			
				}

				/// <summary>Schutz des Datensatzes.</summary>
				protected override void ProtectAutomatically(IDataProtector dataProtector)
				{
			
					// Only an embedded ParentEntry is protected; a reference-only parent has a
					// null config and is left alone. The import entry wins when a key exists in
					// both the import and export maps.
					if (ImportReferenceHandling.ContainsKey(DBSchema.DLPCollectAtta.MemberSchema.ParentEntry))
				    {
				        var config = ImportReferenceHandling[DBSchema.DLPCollectAtta.MemberSchema.ParentEntry];
				        	if (config != null)
							{

						        // The null-conditional call skips a parent that was never filled,
						        // for example when the record had no parent.
						        this.ParentEntry?.Protect(dataProtector);

							}
				    }
				    else if (ExportReferenceHandling.ContainsKey(DBSchema.DLPCollectAtta.MemberSchema.ParentEntry))
				    {
				        var config = ExportReferenceHandling[DBSchema.DLPCollectAtta.MemberSchema.ParentEntry];
				        	if (config != null)
							{

						        this.ParentEntry?.Protect(dataProtector);

							}
				    }
				}
				
				/// <summary>Entschutz des Datensatzes.</summary>
				protected override void UnprotectAutomatically(IDataProtector dataProtector)
				{
							
					// This mirrors ProtectAutomatically, with the same lookup order and the same
					// null handling, so that protecting and then unprotecting covers the same
					// nested record.
					if (ImportReferenceHandling.ContainsKey(DBSchema.DLPCollectAtta.MemberSchema.ParentEntry))
				    {
				        var config = ImportReferenceHandling[DBSchema.DLPCollectAtta.MemberSchema.ParentEntry];
				        	if (config != null)
							{

						        this.ParentEntry?.Unprotect(dataProtector);

							}
				    }
				    else if (ExportReferenceHandling.ContainsKey(DBSchema.DLPCollectAtta.MemberSchema.ParentEntry))
				    {
				        var config = ExportReferenceHandling[DBSchema.DLPCollectAtta.MemberSchema.ParentEntry];
				        	if (config != null)
							{

						        this.ParentEntry?.Unprotect(dataProtector);

							}
				    }

				}
        #endregion

        #region Poco2Gemini

		        #region Deactivate
        
				/// <summary>
				/// Konfiguration für Dirty-Check als Poco auf Gemini --> auf false setzen wenn mit aktualisiert werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool CollectConfigID_Gemini2Poco_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Poco auf Gemini --> auf false setzen wenn mit aktualisiert werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool CollectBegin_Gemini2Poco_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Poco auf Gemini --> auf false setzen wenn mit aktualisiert werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool CollectEnd_Gemini2Poco_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Poco auf Gemini --> auf false setzen wenn mit aktualisiert werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool Server_Gemini2Poco_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Poco auf Gemini --> auf false setzen wenn mit aktualisiert werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool Sender_Gemini2Poco_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Poco auf Gemini --> auf false setzen wenn mit aktualisiert werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool CategoryID_Gemini2Poco_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Poco auf Gemini --> auf false setzen wenn mit aktualisiert werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool Count_Gemini2Poco_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Poco auf Gemini --> auf false setzen wenn mit aktualisiert werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool CountMin_Gemini2Poco_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Poco auf Gemini --> auf false setzen wenn mit aktualisiert werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool CountMax_Gemini2Poco_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Poco auf Gemini --> auf false setzen wenn mit aktualisiert werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool Size_Gemini2Poco_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Poco auf Gemini --> auf false setzen wenn mit aktualisiert werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool SizeMin_Gemini2Poco_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Poco auf Gemini --> auf false setzen wenn mit aktualisiert werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool SizeMax_Gemini2Poco_Ignore { get; set; }
		        
		        /// <summary>
		        /// Setzt den Ignore-Zustand aller Felder der Klasses auf True.
		        /// </summary>
		        protected void DeactivateAllGemini2Poco()
		        {
					// After this call FillAutomatically copies no field of this class, so a caller
					// must switch individual flags back to false to read selected fields.
					this.CollectConfigID_Gemini2Poco_Ignore = true;
					this.CollectBegin_Gemini2Poco_Ignore = true;
					this.CollectEnd_Gemini2Poco_Ignore = true;
					this.Server_Gemini2Poco_Ignore = true;
					this.Sender_Gemini2Poco_Ignore = true;
					this.CategoryID_Gemini2Poco_Ignore = true;
					this.Count_Gemini2Poco_Ignore = true;
					this.CountMin_Gemini2Poco_Ignore = true;
					this.CountMax_Gemini2Poco_Ignore = true;
					this.Size_Gemini2Poco_Ignore = true;
					this.SizeMin_Gemini2Poco_Ignore = true;
					this.SizeMax_Gemini2Poco_Ignore = true;
				}
		        #endregion
		        
		        #region Deactivate
        
				/// <summary>
				/// Konfiguration für Dirty-Check als Gemini auf Poco --> auf false wenn mit geschrieben werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool CollectConfigID_Poco2Gemini_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Gemini auf Poco --> auf false wenn mit geschrieben werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool CollectBegin_Poco2Gemini_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Gemini auf Poco --> auf false wenn mit geschrieben werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool CollectEnd_Poco2Gemini_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Gemini auf Poco --> auf false wenn mit geschrieben werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool Server_Poco2Gemini_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Gemini auf Poco --> auf false wenn mit geschrieben werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool Sender_Poco2Gemini_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Gemini auf Poco --> auf false wenn mit geschrieben werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool CategoryID_Poco2Gemini_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Gemini auf Poco --> auf false wenn mit geschrieben werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool Count_Poco2Gemini_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Gemini auf Poco --> auf false wenn mit geschrieben werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool CountMin_Poco2Gemini_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Gemini auf Poco --> auf false wenn mit geschrieben werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool CountMax_Poco2Gemini_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Gemini auf Poco --> auf false wenn mit geschrieben werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool Size_Poco2Gemini_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Gemini auf Poco --> auf false wenn mit geschrieben werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool SizeMin_Poco2Gemini_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Gemini auf Poco --> auf false wenn mit geschrieben werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool SizeMax_Poco2Gemini_Ignore { get; set; }
		        
		        /// <summary>
		        /// Setzt den Ignore-Zustand aller Felder der Klasses auf True.
		        /// </summary>
		        protected void DeactivateAllPoco2Gemini()
		        {
					// After this call ExportToGeminiObject writes no field of this class to the
					// entity, so a caller can switch single fields back on to update only those.
					this.CollectConfigID_Poco2Gemini_Ignore = true;
					this.CollectBegin_Poco2Gemini_Ignore = true;
					this.CollectEnd_Poco2Gemini_Ignore = true;
					this.Server_Poco2Gemini_Ignore = true;
					this.Sender_Poco2Gemini_Ignore = true;
					this.CategoryID_Poco2Gemini_Ignore = true;
					this.Count_Poco2Gemini_Ignore = true;
					this.CountMin_Poco2Gemini_Ignore = true;
					this.CountMax_Poco2Gemini_Ignore = true;
					this.Size_Poco2Gemini_Ignore = true;
					this.SizeMin_Poco2Gemini_Ignore = true;
					this.SizeMax_Poco2Gemini_Ignore = true;
				}
		        #endregion

		/// <summary>
        /// Copy der Informationen vom Poco zurck in die Gemini-Business-Entity, ggf mssen Referenzen vorher eingelesen sein.
        /// </summary>
        /// <param name="entity">Gemini-Entity aus der Datenbank.</param>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {	
				// The cast throws if the target is not a DBSchema.DLPCollectAtta.
				DBSchema.DLPCollectAtta e = (DBSchema.DLPCollectAtta)entity;
							
				base.ExportToGeminiObject(e);


					// The view-only fields are written only when the target is a
					// DLPCollectAttaView; on a plain entity they are skipped without any error.
					var viewEntity = e as DBSchema.DLPCollectAttaView;
					if (viewEntity != null)
					{
			
						// A null value on this object never clears a database field: both a null
						// and an ignored field leave the entity value unchanged.
						if(!this.CollectConfigID_Poco2Gemini_Ignore && this.CollectConfigID != null)
						{
							viewEntity.CollectConfigID = this.CollectConfigID;
						}
			
						if(!this.CollectBegin_Poco2Gemini_Ignore && this.CollectBegin != null)
						{
							viewEntity.CollectBegin = PocoEntity.ConvertSellenorDateTime(this.CollectBegin.Value);
						}
			
						if(!this.CollectEnd_Poco2Gemini_Ignore && this.CollectEnd != null)
						{
							viewEntity.CollectEnd = PocoEntity.ConvertSellenorDateTime(this.CollectEnd.Value);
						}
			
						if(!this.Server_Poco2Gemini_Ignore && this.Server != null)
						{
							viewEntity.Server = this.Server;
						}
			
						if(!this.Sender_Poco2Gemini_Ignore && this.Sender != null)
						{
							viewEntity.Sender = this.Sender;
						}
			
					}
			
					// Numeric fields are written through .Value, which the null check above makes
					// safe, so a missing count keeps the stored count rather than setting it to 0.
					if(!this.CategoryID_Poco2Gemini_Ignore && this.CategoryID != null)
					{
						e.CategoryID = this.CategoryID;
					}
			
					if(!this.Count_Poco2Gemini_Ignore && this.Count != null)
					{
						e.Count = this.Count.Value;
					}
			
					if(!this.CountMin_Poco2Gemini_Ignore && this.CountMin != null)
					{
						e.CountMin = this.CountMin.Value;
					}
			
					if(!this.CountMax_Poco2Gemini_Ignore && this.CountMax != null)
					{
						e.CountMax = this.CountMax.Value;
					}
			
					if(!this.Size_Poco2Gemini_Ignore && this.Size != null)
					{
						e.Size = this.Size.Value;
					}
			
					if(!this.SizeMin_Poco2Gemini_Ignore && this.SizeMin != null)
					{
						e.SizeMin = this.SizeMin.Value;
					}
			
					if(!this.SizeMax_Poco2Gemini_Ignore && this.SizeMax != null)
					{
						e.SizeMax = this.SizeMax.Value;
					}


		}

        /// <summary>
        /// Exportiert die Referenzen der Member nach Gemini-Datenbank.
        /// </summary>
        /// <param name="ctx">Der Gemini-Kontext.</param>
        /// <param name="entity">Referenzobjekt.</param>
        public override void ExportReferencedObjects(SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
        {	
				// The cast throws if the target is not a DBSchema.DLPCollectAtta.
				DBSchema.DLPCollectAtta e = (DBSchema.DLPCollectAtta)entity;
			
				base.ExportReferencedObjects(ctx, e);
			

				// The parent link is written only when ExportReferenceHandling has an entry for
				// ParentEntry; without that entry the stored link stays as it is.
				if (ExportReferenceHandling.ContainsKey(DBSchema.DLPCollectAtta.MemberSchema.ParentEntry))
				{
					var config = ExportReferenceHandling[DBSchema.DLPCollectAtta.MemberSchema.ParentEntry];
		                    
					if (config != null)
				    {
				        // With a config, only the embedded ParentEntry is written, with the change
				        // log first and then the entity; ParentEntry_Ref is ignored even if it is
				        // set.
				        if (this.ParentEntry != null)
				        {			
							// Copy der Referenz vom Poco zurck in die Gemini-Business-Entity.
							Services.SetChangeLogObject<DLPCollectAtta, DLPCollect>(this, DBSchema.DLPCollectAtta.MemberSchema.ParentEntry, this.ParentEntry, config.LogAsReference);
							Services.SetSingleObject<DLPCollect, DBSchema.DLPCollect>(ctx, this.ParentEntry, e, DBSchema.DLPCollectAtta.MemberSchema.ParentEntry, IsCreating(e), config);
				        }
					}
				    else if (this.ParentEntry_Ref != null)
				    {
						// Copy der Referenz vom Poco zurck in die Gemini-Business-Entity.
						Services.SetChangeLogReference<DLPCollectAtta, DLPCollect.ReferenceObject>(this, DBSchema.DLPCollectAtta.MemberSchema.ParentEntry, this.ParentEntry_Ref);
				        // Without a config, the reference object sets the link. If both
				        // ParentEntry and ParentEntry_Ref are null, nothing is changed.
				        Services.SetSingleReference<DLPCollect.ReferenceObject, DBSchema.DLPCollect>(ctx, this.ParentEntry_Ref, e, DBSchema.DLPCollectAtta.MemberSchema.ParentEntry);
				    }
				}

		}
    
        #endregion

        /// <summary>Referenz auf den Datensatz.</summary>
        public class ReferenceObject : SellenorDBEntity.ReferenceObject
        {
            /// <summary>Kopiert den Datenbank-Entity in die Referenz.</summary>
            protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
            {
                // The cast throws if the entity is not a DBSchema.DLPCollectAtta; the reference
                // carries only what the base class fills.
                DBSchema.DLPCollectAtta entity = (DBSchema.DLPCollectAtta)e;
                base.FillAutomatically(entity);
            }
        }

    }
}
