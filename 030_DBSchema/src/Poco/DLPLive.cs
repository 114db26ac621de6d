using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DBSchema.Poco
{
    /// <summary>der "echte" Poco.</summary>
    public class DLPLive : SellenorDBEntity
    {
        #region member pocos
		
			/// <summary>es exisitert auch eine member ref variante.</summary>
			[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public List<DLPLiveAtta> Attachments;
			
			/// <summary>es gibt auch eine member variante.</summary>
			[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public List<DLPLiveAtta.ReferenceObject> Attachments_Ref;
		
        #endregion
        #region Gemini2Poco

			/// <summary>entity poco classes/view entspricht Poco.
			/// </summary>

			[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public string CollectConfigID;

			/// <summary>entity poco classes/view entspricht Poco.
			/// </summary>

			[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public System.DateTime? Date;

			/// <summary>entity poco classes/view entspricht Poco.
			/// </summary>

			[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public string Server;

			/// <summary>entity poco classes/view entspricht Poco.
			/// </summary>

			[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public string Sender;

			/// <summary>entity poco classes/view entspricht Poco.
			/// </summary>

			[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public long? CurMailCount;

			/// <summary>entity poco classes/view entspricht Poco.
			/// </summary>

			[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public long? CurMailSizeSum;

			/// <summary>entity poco classes/view entspricht Poco.
			/// </summary>

			[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public long? CurBodySizeSum;

			/// <summary>entity poco classes/view entspricht Poco.
			/// </summary>

			[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public long? CurRecipientCount;

			/// <summary>entity poco classes/view entspricht Poco.
			/// </summary>

			[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public long? CurAttachmentCount;
        /// <summary>Kopiert den Datenbank-Entity in die Poco-Struktur.
        /// </summary>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            // The cast throws if the entity is not a DBSchema.DLPLive; the base class fills the
            // shared fields first.
            DBSchema.DLPLive entity = (DBSchema.DLPLive)e;
            base.FillAutomatically(entity, noid);
	
			// The fields are read straight from the entity, since there is no view split here; a
			// flag set to true keeps the current value of the field on this object.
			if(!this.CollectConfigID_Gemini2Poco_Ignore)
			{
				this.CollectConfigID = entity.CollectConfigID;
			}

			if(!this.Date_Gemini2Poco_Ignore)
			{
				// The conversion mirrors the one in ExportToGeminiObject so that a date survives a
				// round trip.
				this.Date = PocoEntity.ConvertSellenorDateTime(entity.Date);
			}

			if(!this.Server_Gemini2Poco_Ignore)
			{
				this.Server = entity.Server;
			}

			if(!this.Sender_Gemini2Poco_Ignore)
			{
				this.Sender = entity.Sender;
			}

			if(!this.CurMailCount_Gemini2Poco_Ignore)
			{
				this.CurMailCount = entity.CurMailCount;
			}

			if(!this.CurMailSizeSum_Gemini2Poco_Ignore)
			{
				this.CurMailSizeSum = entity.CurMailSizeSum;
			}

			if(!this.CurBodySizeSum_Gemini2Poco_Ignore)
			{
				this.CurBodySizeSum = entity.CurBodySizeSum;
			}

			if(!this.CurRecipientCount_Gemini2Poco_Ignore)
			{
				this.CurRecipientCount = entity.CurRecipientCount;
			}

			if(!this.CurAttachmentCount_Gemini2Poco_Ignore)
			{
				this.CurAttachmentCount = entity.CurAttachmentCount;
			}


            // Attachments are loaded only when ImportReferenceHandling has an entry for
            // Attachments; otherwise both lists stay untouched.
            if (ImportReferenceHandling.ContainsKey(DBSchema.DLPLive.MemberSchema.Attachments))
            {
                var refEntIds = entity.Attachments;

                // Count is read without a null check, so entity.Attachments must not be null. With
                // zero attachments both lists stay null and are omitted from JSON.
                if (refEntIds.Count > 0)
                {
                    var config = ImportReferenceHandling[DBSchema.DLPLive.MemberSchema.Attachments];
            
                    // A null config builds reference objects only; a non-null config embeds full
                    // DLPLiveAtta records. Either way a new list replaces any earlier one, and the
                    // entity order is kept.
                    if (config == null)
                    {
                        this.Attachments_Ref = new List<DLPLiveAtta.ReferenceObject>();
                        foreach (var refContext in refEntIds)
                        {
                            var refObject = new DLPLiveAtta.ReferenceObject();
                            refObject.Fill(refContext);
                            this.Attachments_Ref.Add(refObject);
                        }
                    }
                    else
                    {
                        this.Attachments = new List<DLPLiveAtta>();
                        foreach (var refContext in refEntIds)
                        {
                            var refObject = new DLPLiveAtta();
                            refObject.FillEmbedded(refContext, noid, config);
                            this.Attachments.Add(refObject);
                        }
                    }
                }
            }

        }

        /// <summary>Schutz des Datensatzes.</summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
			// Only embedded Attachments are protected, and only when a config exists; the import
			// map is checked before the export map. Null entries in the list are skipped.
			if (this.Attachments != null)
	        {
			    if (ImportReferenceHandling.ContainsKey(DBSchema.DLPLive.MemberSchema.Attachments))
			    {
			        var config = ImportReferenceHandling[DBSchema.DLPLive.MemberSchema.Attachments];
			        	if (config != null)
				        {
                            foreach(var context in this.Attachments)
                            {
    							if(context != null)
    							{
    							    context.Protect(dataProtector);
    							}
                            }
						}
			    }
			    else if (ExportReferenceHandling.ContainsKey(DBSchema.DLPLive.MemberSchema.Attachments))
			    {
			        var config = ExportReferenceHandling[DBSchema.DLPLive.MemberSchema.Attachments];
			        	if (config != null)
				        {
                            foreach(var context in this.Attachments)
                            {
    							if(context != null)
    							{
    							    context.Protect(dataProtector);
    							}
                            }
						}
			    }
			}
		}
		
		/// <summary>Unprotect Methode von Datensatz.</summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			// This mirrors ProtectAutomatically so that exactly the same attachment records get
			// unprotected.
			if (this.Attachments != null)
	        {
				if (ImportReferenceHandling.ContainsKey(DBSchema.DLPLive.MemberSchema.Attachments))
			    {
			        var config = ImportReferenceHandling[DBSchema.DLPLive.MemberSchema.Attachments];
			        	if (config != null)
				        {
                            foreach(var context in this.Attachments)
                            {
    							if(context != null)
    							{
    						        context.Unprotect(dataProtector);
    							}
                            }
						}
			    }
			    else if (ExportReferenceHandling.ContainsKey(DBSchema.DLPLive.MemberSchema.Attachments))
			    {
			        var config = ExportReferenceHandling[DBSchema.DLPLive.MemberSchema.Attachments];
			        	if (config != null)
				        {
                            foreach(var context in this.Attachments)
                            {
    							if(context != null)
    							{
    						        context.Unprotect(dataProtector);
    							}
                            }
						}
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
				protected bool Date_Gemini2Poco_Ignore { get; set; }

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
				protected bool CurMailCount_Gemini2Poco_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Poco auf Gemini --> auf false setzen wenn mit aktualisiert werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool CurMailSizeSum_Gemini2Poco_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Poco auf Gemini --> auf false setzen wenn mit aktualisiert werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool CurBodySizeSum_Gemini2Poco_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Poco auf Gemini --> auf false setzen wenn mit aktualisiert werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool CurRecipientCount_Gemini2Poco_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Poco auf Gemini --> auf false setzen wenn mit aktualisiert werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool CurAttachmentCount_Gemini2Poco_Ignore { get; set; }
		        
		        /// <summary>
		        /// Setzt den Ignore-Zustand aller Felder der Klasses auf True.
		        /// </summary>
		        protected void DeactivateAllGemini2Poco()
		        {
					// After this call FillAutomatically copies none of the nine fields; reset
					// single flags to false to read selected fields.
					this.CollectConfigID_Gemini2Poco_Ignore = true;
					this.Date_Gemini2Poco_Ignore = true;
					this.Server_Gemini2Poco_Ignore = true;
					this.Sender_Gemini2Poco_Ignore = true;
					this.CurMailCount_Gemini2Poco_Ignore = true;
					this.CurMailSizeSum_Gemini2Poco_Ignore = true;
					this.CurBodySizeSum_Gemini2Poco_Ignore = true;
					this.CurRecipientCount_Gemini2Poco_Ignore = true;
					this.CurAttachmentCount_Gemini2Poco_Ignore = true;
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
				protected bool Date_Poco2Gemini_Ignore { get; set; }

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
				protected bool CurMailCount_Poco2Gemini_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Gemini auf Poco --> auf false wenn mit geschrieben werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool CurMailSizeSum_Poco2Gemini_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Gemini auf Poco --> auf false wenn mit geschrieben werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool CurBodySizeSum_Poco2Gemini_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Gemini auf Poco --> auf false wenn mit geschrieben werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool CurRecipientCount_Poco2Gemini_Ignore { get; set; }

				/// <summary>
				/// Konfiguration für Dirty-Check als Gemini auf Poco --> auf false wenn mit geschrieben werden soll.
				/// </summary>
				[JsonIgnore]
				protected bool CurAttachmentCount_Poco2Gemini_Ignore { get; set; }
		        
		        /// <summary>
		        /// Setzt den Ignore-Zustand aller Felder der Klasses auf True.
		        /// </summary>
		        protected void DeactivateAllPoco2Gemini()
		        {
					// After this call ExportToGeminiObject writes none of the nine fields.
					this.CollectConfigID_Poco2Gemini_Ignore = true;
					this.Date_Poco2Gemini_Ignore = true;
					this.Server_Poco2Gemini_Ignore = true;
					this.Sender_Poco2Gemini_Ignore = true;
					this.CurMailCount_Poco2Gemini_Ignore = true;
					this.CurMailSizeSum_Poco2Gemini_Ignore = true;
					this.CurBodySizeSum_Poco2Gemini_Ignore = true;
					this.CurRecipientCount_Poco2Gemini_Ignore = true;
					this.CurAttachmentCount_Poco2Gemini_Ignore = true;
				}
		        #endregion

		/// <summary>
        /// Copy der Informationen vom Poco zurck in die Gemini-Business-Entity, ggf mssen Referenzen vorher eingelesen sein.
        /// </summary>
        /// <param name="entity">Gemini-Entity aus der Datenbank.</param>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {	
			// The cast throws if the target is not a DBSchema.DLPLive.
			DBSchema.DLPLive e = (DBSchema.DLPLive)entity;
						
			base.ExportToGeminiObject(e);


			// A null or ignored field on this object leaves the entity value unchanged, so a
			// counter that was not set is never reset to 0.
			if(!this.CollectConfigID_Poco2Gemini_Ignore && this.CollectConfigID != null)
			{
				e.CollectConfigID = this.CollectConfigID;
			}

			if(!this.Date_Poco2Gemini_Ignore && this.Date != null)
			{
				e.Date = PocoEntity.ConvertSellenorDateTime(this.Date.Value);
			}

			if(!this.Server_Poco2Gemini_Ignore && this.Server != null)
			{
				e.Server = this.Server;
			}

			if(!this.Sender_Poco2Gemini_Ignore && this.Sender != null)
			{
				e.Sender = this.Sender;
			}

			if(!this.CurMailCount_Poco2Gemini_Ignore && this.CurMailCount != null)
			{
				e.CurMailCount = this.CurMailCount.Value;
			}

			if(!this.CurMailSizeSum_Poco2Gemini_Ignore && this.CurMailSizeSum != null)
			{
				e.CurMailSizeSum = this.CurMailSizeSum.Value;
			}

			if(!this.CurBodySizeSum_Poco2Gemini_Ignore && this.CurBodySizeSum != null)
			{
				e.CurBodySizeSum = this.CurBodySizeSum.Value;
			}

			if(!this.CurRecipientCount_Poco2Gemini_Ignore && this.CurRecipientCount != null)
			{
				e.CurRecipientCount = this.CurRecipientCount.Value;
			}

			if(!this.CurAttachmentCount_Poco2Gemini_Ignore && this.CurAttachmentCount != null)
			{
				e.CurAttachmentCount = this.CurAttachmentCount.Value;
			}

		}

        /// <summary>
        /// Exportiert die Referenzen der Member nach Gemini-Datenbank.
        /// </summary>
        /// <param name="ctx">Der Gemini-Kontext.</param>
        /// <param name="entity">Referenzobjekt.</param>
        public override void ExportReferencedObjects(SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
        {		
			// The cast throws if the target is not a DBSchema.DLPLive.
			DBSchema.DLPLive e = (DBSchema.DLPLive)entity;
					
			base.ExportReferencedObjects(ctx, e);		
			

			if (ExportReferenceHandling.ContainsKey(DBSchema.DLPLive.MemberSchema.Attachments))
			{
				var config = ExportReferenceHandling[DBSchema.DLPLive.MemberSchema.Attachments];

				// With a config, the embedded Attachments list is written through SetMultiObject,
				// with the change log first; Attachments_Ref is ignored then.
				if (config != null)
			    {
					if (this.Attachments != null)
					{			
						// Copy der Referenz vom Poco zurck in die Gemini-Business-Entity.
						Services.SetChangeLogObject<DLPLive, DLPLiveAtta>(this, DBSchema.DLPLive.MemberSchema.Attachments, this.Attachments, config.LogAsReference);
		                Services.SetMultiObject<DLPLiveAtta, DBSchema.DLPLiveAtta>(ctx, this.Attachments, e, DBSchema.DLPLive.MemberSchema.Attachments, IsCreating(e), config);
					}
			    }
			    else if (this.Attachments_Ref != null)
			    {
					// Copy der Referenz vom Poco zurck in die Gemini-Business-Entity.
					Services.SetChangeLogReference<DLPLive, DLPLiveAtta.ReferenceObject>(this, DBSchema.DLPLive.MemberSchema.Attachments, this.Attachments_Ref);
                    // Without a config, the reference list sets the links; a null list leaves the
                    // stored attachments unchanged.
                    Services.SetMultiReference<DLPLiveAtta.ReferenceObject, DBSchema.DLPLiveAtta>(ctx, this.Attachments_Ref, e, DBSchema.DLPLive.MemberSchema.Attachments);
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
                // The cast throws if the entity is not a DBSchema.DLPLive; the reference carries
                // only what the base class fills.
                DBSchema.DLPLive entity = (DBSchema.DLPLive)e;
                base.FillAutomatically(entity);
            }
        }
    }
}
