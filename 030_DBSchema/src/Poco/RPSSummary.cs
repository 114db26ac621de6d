/*
 * Maps an RPSSummary database entity to and from a JSON-serializable object that holds mail and
 * recipient counters, a name server, a summary time window and a list of RPSJob children.
 * FillAutomatically copies values in from the database entity, and ExportToGeminiObject writes
 * scalar values back. ExportReferencedObjects writes the RPSJob children, either as reference
 * objects or as embedded objects, depending on the reference-handling maps inherited from the base
 * class. Per-field flags can suppress copying in either direction. ProtectAutomatically and
 * UnprotectAutomatically can pass a data protector down to embedded RPSJob entries.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft;
using Newtonsoft.Json;

namespace DBSchema.Poco {
  public class RPSSummary : SellenorDBEntity  {
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Nullable<Int64> MailsIn;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Nullable<Int64> MailsOut;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public String NameServer;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Nullable<Int64> RecipientsIn;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Nullable<Int64> RecipientsOut;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Nullable<DateTime> SummaryEnd;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Nullable<DateTime> SummaryStart;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<RPSJob> RSJob;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<RPSJob.ReferenceObject> RSJob_Ref; 

    /// <summary>
    /// Copies each scalar field from the database entity unless its Gemini2Poco flag is set,
    /// converting both DateTime values through PocoEntity.ConvertSellenorDateTime. The cast throws
    /// InvalidCastException if e is not a DBSchema.RPSSummary.
    /// </summary>
    protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid) {
      DBSchema.RPSSummary src = (DBSchema.RPSSummary) e; 
      base.FillAutomatically(src, noid); 
      if (!MailsIn_Gemini2Poco_Ignore) {
        MailsIn = src.MailsIn;
      }
      if (!MailsOut_Gemini2Poco_Ignore) {
        MailsOut = src.MailsOut;
      }
      if (!NameServer_Gemini2Poco_Ignore) {
        NameServer = src.NameServer;
      }
      if (!RecipientsIn_Gemini2Poco_Ignore) {
        RecipientsIn = src.RecipientsIn;
      }
      if (!RecipientsOut_Gemini2Poco_Ignore) {
        RecipientsOut = src.RecipientsOut;
      }
      if (!SummaryEnd_Gemini2Poco_Ignore) {
        SummaryEnd = PocoEntity.ConvertSellenorDateTime(src.SummaryEnd);
      }
      if (!SummaryStart_Gemini2Poco_Ignore) {
        SummaryStart = PocoEntity.ConvertSellenorDateTime(src.SummaryStart);
      }
      // RSJob has no ignore flag, and its import is controlled only by this key. With no key,
      // neither RSJob nor RSJob_Ref is touched. With the key and a null value, each child becomes
      // a ReferenceObject. With an ImportInfo, each child is filled as a full RPSJob and the
      // ImportInfo is passed down.
      if (ImportReferenceHandling.ContainsKey(DBSchema.RPSSummary.MemberSchema.RSJob)) {
        // do ReferenceHandling
        SellenorDBCollection<DBSchema.RPSJob> mbr = src.RSJob; 
        // An empty child collection leaves both lists unchanged, so a fill from an entity with
        // zero jobs does not create an empty list.
        if (mbr.Count > 0) {
          ImportInfo ii_RSJob = ImportReferenceHandling[DBSchema.RPSSummary.MemberSchema.RSJob]; 
          if (ii_RSJob is null) {
            // ImportReferenceHandling active -> do to Reference-Objects  
            RSJob_Ref = new List<RPSJob.ReferenceObject>(); 
            foreach(var ent  in mbr) {
              RPSJob.ReferenceObject obj = new RPSJob.ReferenceObject(); 
              obj.Fill(ent); 
              RSJob_Ref.Add(obj); 
            }
          } else {
            // embedded Objects 
            RSJob = new List<RPSJob>(); 
            foreach( var ent in mbr ) {
              RPSJob obj = new RPSJob(); 
              obj.FillEmbedded(ent, noid, ii_RSJob);
              RSJob.Add(obj);
            }
          }
        }
      }
    }
    /// <summary>
    /// Protects embedded RPSJob entries only when they are handled as full objects. If the import
    /// map has the RSJob key, that entry decides and the export map is not consulted; otherwise the
    /// export map must hold a non-null entry. Null list items are skipped.
    /// </summary>
    protected override void ProtectAutomatically(IDataProtector dataProtector) {
      if (RSJob != null) {
        if (ImportReferenceHandling.ContainsKey(DBSchema.RPSSummary.MemberSchema.RSJob)) {
          if (ImportReferenceHandling[DBSchema.RPSSummary.MemberSchema.RSJob] != null) {
            foreach (RPSJob ent in RSJob) {
              if (ent != null) {
                ent.Protect(dataProtector); 
              }
            }
          }
        } else {
          if (ExportReferenceHandling.ContainsKey(DBSchema.RPSSummary.MemberSchema.RSJob)
          &&  ExportReferenceHandling[DBSchema.RPSSummary.MemberSchema.RSJob] != null) {
            foreach (RPSJob ent in RSJob) {
              if (ent != null) {
                ent.Protect(dataProtector); 
              }
            }
          }
        }
      }
    }
    /// <summary>
    /// Uses the same map checks as ProtectAutomatically, so the maps decide in the same way which
    /// entries are unprotected.
    /// </summary>
    protected override void UnprotectAutomatically(IDataProtector dataProtector) {
      if (RSJob != null) {
        if (ImportReferenceHandling.ContainsKey(DBSchema.RPSSummary.MemberSchema.RSJob)) {
          if (ImportReferenceHandling[DBSchema.RPSSummary.MemberSchema.RSJob] != null) {
            foreach (RPSJob ent in RSJob) {
              if (ent != null) {
                ent.Unprotect(dataProtector);
              }
            }
          }
        } else {
          if (ExportReferenceHandling.ContainsKey(DBSchema.RPSSummary.MemberSchema.RSJob)
          &&  ExportReferenceHandling[DBSchema.RPSSummary.MemberSchema.RSJob] != null) {
            foreach (RPSJob ent in RSJob) {
              if (ent != null) {
                ent.Unprotect(dataProtector);
              }
            }
          }
        }
      }
    }

    #region Gemini2Poco Ignore 

    [JsonIgnore]
    protected bool MailsIn_Gemini2Poco_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool MailsOut_Gemini2Poco_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool NameServer_Gemini2Poco_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool RecipientsIn_Gemini2Poco_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool RecipientsOut_Gemini2Poco_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool SummaryEnd_Gemini2Poco_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool SummaryStart_Gemini2Poco_Ignore { set; get; } = false;

    /// <summary>
    /// Sets every Gemini2Poco flag, so FillAutomatically copies no scalar field; RSJob import is
    /// not affected. A derived class can call this and then clear single flags to copy only chosen
    /// fields.
    /// </summary>
    protected void DeactivateAllGemini2Poco() {
      MailsIn_Gemini2Poco_Ignore = true;
      MailsOut_Gemini2Poco_Ignore = true;
      NameServer_Gemini2Poco_Ignore = true;
      RecipientsIn_Gemini2Poco_Ignore = true;
      RecipientsOut_Gemini2Poco_Ignore = true;
      SummaryEnd_Gemini2Poco_Ignore = true;
      SummaryStart_Gemini2Poco_Ignore = true;
    }
    #endregion

    #region Poco2Gemini Ignore 

    [JsonIgnore]
    protected bool MailsIn_Poco2Gemini_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool MailsOut_Poco2Gemini_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool NameServer_Poco2Gemini_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool RecipientsIn_Poco2Gemini_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool RecipientsOut_Poco2Gemini_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool SummaryEnd_Poco2Gemini_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool SummaryStart_Poco2Gemini_Ignore { set; get; } = false;

    /// <summary>
    /// After this call ExportToGeminiObject writes no scalar field, while ExportReferencedObjects
    /// still handles RSJob.
    /// </summary>
    protected void DeactivateAllPoco2Gemini() {
      MailsIn_Poco2Gemini_Ignore = true;
      MailsOut_Poco2Gemini_Ignore = true;
      NameServer_Poco2Gemini_Ignore = true;
      RecipientsIn_Poco2Gemini_Ignore = true;
      RecipientsOut_Poco2Gemini_Ignore = true;
      SummaryEnd_Poco2Gemini_Ignore = true;
      SummaryStart_Poco2Gemini_Ignore = true;
    }
    #endregion

    /// <summary>
    /// Writes each scalar field into the database entity unless its Poco2Gemini flag is set. A null
    /// value is skipped rather than written, so it never clears the target: if MailsIn is null and
    /// dest.MailsIn is 42, dest.MailsIn stays 42.
    /// </summary>
    public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity) {
      DBSchema.RPSSummary dest = (DBSchema.RPSSummary) entity; 
      base.ExportToGeminiObject(dest); 
      if (!MailsIn_Poco2Gemini_Ignore) {
        if (MailsIn != null) {
         dest.MailsIn = (Int64) MailsIn;
        }
      }
      if (!MailsOut_Poco2Gemini_Ignore) {
        if (MailsOut != null) {
         dest.MailsOut = (Int64) MailsOut;
        }
      }
      if (!NameServer_Poco2Gemini_Ignore) {
        if (NameServer != null) {
         dest.NameServer = NameServer;
        }
      }
      if (!RecipientsIn_Poco2Gemini_Ignore) {
        if (RecipientsIn != null) {
         dest.RecipientsIn = (Int64) RecipientsIn;
        }
      }
      if (!RecipientsOut_Poco2Gemini_Ignore) {
        if (RecipientsOut != null) {
         dest.RecipientsOut = (Int64) RecipientsOut;
        }
      }
      if (!SummaryEnd_Poco2Gemini_Ignore) {
        if (SummaryEnd != null) {
         dest.SummaryEnd = PocoEntity.ConvertSellenorDateTime((DateTime) SummaryEnd);
        }
      }
      if (!SummaryStart_Poco2Gemini_Ignore) {
        if (SummaryStart != null) {
         dest.SummaryStart = PocoEntity.ConvertSellenorDateTime((DateTime) SummaryStart);
        }
      }
    }

    /// <summary>
    /// Writes the RSJob children after the base references. A null ExportInfo sends RSJob_Ref as
    /// references. A non-null one sends RSJob as embedded objects, passing the ExportInfo, whether
    /// dest is being created, and ei.LogAsReference for the change log. In both branches the
    /// change-log call comes before the write. With no key, or with a null list for the chosen
    /// mode, nothing is written.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity) {
      DBSchema.RPSSummary dest = (DBSchema.RPSSummary) entity; 
      base.ExportReferencedObjects(ctx, dest);
      // Regular ReferenceHandling. 
      if (ExportReferenceHandling.ContainsKey(DBSchema.RPSSummary.MemberSchema.RSJob)) {
        ExportInfo ei = ExportReferenceHandling[DBSchema.RPSSummary.MemberSchema.RSJob]; 
        if (ei is null) {
          // ExportReferenceHandling active -> do to Reference-Objects  
          if (RSJob_Ref != null) {
            Services.SetChangeLogReference(this, DBSchema.RPSSummary.MemberSchema.RSJob, RSJob_Ref); 
            Services.SetMultiReference<RPSJob.ReferenceObject, DBSchema.RPSJob>(ctx, RSJob_Ref, dest, DBSchema.RPSSummary.MemberSchema.RSJob); 
          }
        } else {
          // else embedded Objects 
          if (RSJob != null) {
            Services.SetChangeLogObject(this, DBSchema.RPSSummary.MemberSchema.RSJob, RSJob, ei.LogAsReference); 
            Services.SetMultiObject<RPSJob, DBSchema.RPSJob>(ctx, RSJob, dest, DBSchema.RPSSummary.MemberSchema.RSJob, IsCreating(dest), ei); 
          }
        }
      }
    }

    /// <summary>
    /// Reference form of an RPSSummary. It adds no fields of its own and fills only what the base
    /// reference object fills.
    /// </summary>
    public class ReferenceObject : SellenorDBEntity.ReferenceObject {
      protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e) {
        DBSchema.RPSSummary src = (DBSchema.RPSSummary) e; 
        base.FillAutomatically(src); 
      }
    }
  }
}
