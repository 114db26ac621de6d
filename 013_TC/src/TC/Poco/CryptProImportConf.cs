/*
 * Mirrors the TC.CryptProImportConf entity as a JSON-serializable object that holds two FPSlama
 * members and a list of jobs. Each member is held either as a full embedded object or as a
 * ReferenceObject. FillAutomatically chooses between them from the per-member handling in
 * ImportReferenceHandling. ExportReferencedObjects writes them back to an entity by the same
 * null-or-not rule, but reads ExportReferenceHandling instead. ProtectAutomatically and
 * UnprotectAutomatically pass a data protector down to the embedded objects only, because a
 * reference carries none of the member's own data. The class has no scalar members, so its scalar
 * copy steps reduce to the base class calls.
 */
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;



using Newtonsoft.Json;

using TC;

namespace TC.Poco
{
  /// <summary>
  /// Each reference member is a pair of fields: the embedded form and the _Ref form.
  /// FillAutomatically sets at most one of the two per member, and NullValueHandling.Ignore keeps
  /// the unset one out of the JSON.
  /// </summary>
  public class CryptProImportConf : SellenorDBEntityTC
  {
    /// <summary>
    /// Embedded copy, set only when the import handling for CertFPs is non-null.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public FPSlama CertFPs;

    /// <summary>
    /// Reference-only form of CertFPs, set when the import handling for the member is null.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public FPSlama.ReferenceObject CertFPs_Ref;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public FPSlama PGPFPs;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public FPSlama.ReferenceObject PGPFPs_Ref;

    /// <summary>
    /// Embedded job copies, filled with the same handling for every element; Jobs_Ref is the
    /// reference-only form of the same member.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<JobBase> Jobs;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<JobBase.ReferenceObject> Jobs_Ref;


    /// <summary>
    /// Runs the base fill first, then one block per reference member. A member whose key is missing
    /// from ImportReferenceHandling is left untouched, so both its fields stay as they were.
    /// </summary>
    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
    {
      // e is expected to be a TC.CryptProImportConf, because the member reads below go through
      // obj.
      var obj = e as TC.CryptProImportConf;
      base.FillAutomatically((SellenorDBEntity)obj, noid);
      if (this.ImportReferenceHandling.ContainsKey(TC.CryptProImportConf.MemberSchema.CertFPs))
      {
        var target = obj.CertFPs;
        if (target != null)
        {
          var referenceHandling = this.ImportReferenceHandling[TC.CryptProImportConf.MemberSchema.CertFPs];
          // A present key with a null value means "reference only": just the identifying data of
          // the target is copied into CertFPs_Ref, and CertFPs stays null.
          if (referenceHandling == null)
          {
            this.CertFPs_Ref = new FPSlama.ReferenceObject();
            this.CertFPs_Ref.Fill(target);
          }
          else
          {
            // A non-null handling value means a deep copy. FillEmbedded receives the same handling
            // and noid, so nested members follow the same rules.
            this.CertFPs = new FPSlama();
            this.CertFPs.FillEmbedded(target, noid, referenceHandling);
          }
        }
      }
      if (this.ImportReferenceHandling.ContainsKey(TC.CryptProImportConf.MemberSchema.PGPFPs))
      {
        var target = obj.PGPFPs;
        if (target != null)
        {
          var referenceHandling = this.ImportReferenceHandling[TC.CryptProImportConf.MemberSchema.PGPFPs];
          if (referenceHandling == null)
          {
            this.PGPFPs_Ref = new FPSlama.ReferenceObject();
            this.PGPFPs_Ref.Fill(target);
          }
          else
          {
            this.PGPFPs = new FPSlama();
            this.PGPFPs.FillEmbedded(target, noid, referenceHandling);
          }
        }
      }
      if (this.ImportReferenceHandling.ContainsKey(TC.CryptProImportConf.MemberSchema.Jobs))
      {
        var targetList = obj.Jobs;
        // An empty list sets neither Jobs nor Jobs_Ref, so both stay null and neither appears in
        // the JSON. With three jobs and non-null handling, Jobs gets three new JobBase objects,
        // each filled with the same handling.
        if (targetList.Count > 0)
        {
          var referenceHandling = this.ImportReferenceHandling[TC.CryptProImportConf.MemberSchema.Jobs];
          if (referenceHandling == null)
          {
            // A fresh list replaces any earlier Jobs_Ref, with one ReferenceObject for each source
            // job, in the source order.
            this.Jobs_Ref = new List<JobBase.ReferenceObject>();
            foreach (var t in targetList)
            {
              var v = new JobBase.ReferenceObject();
              v.Fill(t);
              this.Jobs_Ref.Add(v);
            }
          } 
          else
          {
            this.Jobs = new List<JobBase>();
            foreach (var t in targetList)
            {
              var v = new JobBase();
              v.FillEmbedded(t, noid, referenceHandling);
              this.Jobs.Add(v);
            }
            
          }
        }
      }
    }


    /// <summary>
    /// Protects only members held in embedded form; a null handling value marks a reference, which
    /// has nothing to protect.
    /// </summary>
    protected override void ProtectAutomatically(IDataProtector dataProtector)
    {
      // An entry in ImportReferenceHandling takes precedence. ExportReferenceHandling is consulted
      // only when the import map has no key for the member.
      if (this.ImportReferenceHandling.ContainsKey(TC.CryptProImportConf.MemberSchema.CertFPs))
      {
        var mustSetProtect = this.ImportReferenceHandling[TC.CryptProImportConf.MemberSchema.CertFPs];
        if (mustSetProtect != null)
          this.CertFPs?.Protect(dataProtector);
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.CryptProImportConf.MemberSchema.CertFPs))
      {
        var mustSetProtect = this.ExportReferenceHandling[TC.CryptProImportConf.MemberSchema.CertFPs];
        if (mustSetProtect != null)
          this.CertFPs?.Protect(dataProtector);
      }
      if (this.ImportReferenceHandling.ContainsKey(TC.CryptProImportConf.MemberSchema.PGPFPs))
      {
        var mustSetProtect = this.ImportReferenceHandling[TC.CryptProImportConf.MemberSchema.PGPFPs];
        if (mustSetProtect != null)
          this.PGPFPs?.Protect(dataProtector);
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.CryptProImportConf.MemberSchema.PGPFPs))
      {
        var mustSetProtect = this.ExportReferenceHandling[TC.CryptProImportConf.MemberSchema.PGPFPs];
        if (mustSetProtect != null)
          this.PGPFPs?.Protect(dataProtector);
      }
      // The outer null check is needed because foreach over a null list would throw. Null elements
      // inside the list are skipped by t?.
      if (this.Jobs != null)
      {
        if (this.ImportReferenceHandling.ContainsKey(TC.CryptProImportConf.MemberSchema.Jobs))
        {
          var mustSetProtect = this.ImportReferenceHandling[TC.CryptProImportConf.MemberSchema.Jobs];
          if (mustSetProtect != null)
            foreach (var t in this.Jobs)
              t?.Protect(dataProtector);
        }
        else if (this.ExportReferenceHandling.ContainsKey(TC.CryptProImportConf.MemberSchema.Jobs))
        {
          var mustSetProtect = this.ExportReferenceHandling[TC.CryptProImportConf.MemberSchema.Jobs];
          if (mustSetProtect != null)
            foreach (var t in this.Jobs)
              t?.Protect(dataProtector);
        }
      }
    }


    /// <summary>
    /// Mirrors ProtectAutomatically with the same member order and the same precedence rule,
    /// calling Unprotect instead.
    /// </summary>
    protected override void UnprotectAutomatically(IDataProtector dataProtector)
    {
      if (this.ImportReferenceHandling.ContainsKey(TC.CryptProImportConf.MemberSchema.CertFPs))
      {
        var mustSetProtect = this.ImportReferenceHandling[TC.CryptProImportConf.MemberSchema.CertFPs];
        if (mustSetProtect != null)
          this.CertFPs?.Unprotect(dataProtector);
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.CryptProImportConf.MemberSchema.CertFPs))
      {
        var mustSetProtect = this.ExportReferenceHandling[TC.CryptProImportConf.MemberSchema.CertFPs];
        if (mustSetProtect != null)
          this.CertFPs?.Unprotect(dataProtector);
      }
      if (this.ImportReferenceHandling.ContainsKey(TC.CryptProImportConf.MemberSchema.PGPFPs))
      {
        var mustSetProtect = this.ImportReferenceHandling[TC.CryptProImportConf.MemberSchema.PGPFPs];
        if (mustSetProtect != null)
          this.PGPFPs?.Unprotect(dataProtector);
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.CryptProImportConf.MemberSchema.PGPFPs))
      {
        var mustSetProtect = this.ExportReferenceHandling[TC.CryptProImportConf.MemberSchema.PGPFPs];
        if (mustSetProtect != null)
          this.PGPFPs?.Unprotect(dataProtector);
      }
      if (this.Jobs != null)
      {
        if (this.ImportReferenceHandling.ContainsKey(TC.CryptProImportConf.MemberSchema.Jobs))
        {
          var mustSetProtect = this.ImportReferenceHandling[TC.CryptProImportConf.MemberSchema.Jobs];
          if (mustSetProtect != null)
            foreach (var t in this.Jobs)
              t?.Unprotect(dataProtector);
        }
        else if (this.ExportReferenceHandling.ContainsKey(TC.CryptProImportConf.MemberSchema.Jobs))
        {
          var mustSetProtect = this.ExportReferenceHandling[TC.CryptProImportConf.MemberSchema.Jobs];
          if (mustSetProtect != null)
            foreach (var t in this.Jobs)
              t?.Unprotect(dataProtector);
        }
      }
    }

    /// <summary>
    /// Left empty because the class has no scalar members with Gemini2Poco ignore flags.
    /// </summary>
    protected void DeactivateAllGemini2Poco()
    {
    }

    protected void DeactivateAllPoco2Gemini()
    {
    }

    /// <summary>
    /// Copies only what the base class handles; the reference members are written by
    /// ExportReferencedObjects, which needs a context.
    /// </summary>
    public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
      var obj = entity as TC.CryptProImportConf;
      base.ExportToGeminiObject(obj);
    }

    /// <summary>
    /// For each member keyed in ExportReferenceHandling, records a change-log entry and then links
    /// or writes the value on obj. A member whose field for the chosen mode is null is skipped.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
      var obj = entity as TC.CryptProImportConf;
      base.ExportReferencedObjects(ctx, obj);
      if (ExportReferenceHandling.ContainsKey(TC.CryptProImportConf.MemberSchema.CertFPs))
      {
        var exportMode = ExportReferenceHandling[TC.CryptProImportConf.MemberSchema.CertFPs];
        // A null exportMode selects the reference path, which reads CertFPs_Ref and ignores
        // CertFPs even when CertFPs is set.
        if (exportMode == null)
        {
          if (this.CertFPs_Ref != null)
          {
            // The change-log entry is recorded before the reference is set on the entity.
            Services.SetChangeLogReference(this, TC.CryptProImportConf.MemberSchema.CertFPs, this.CertFPs_Ref);
            Services.SetSingleReference<FPSlama.ReferenceObject, TC.FPSlama>(ctx, this.CertFPs_Ref, obj, TC.CryptProImportConf.MemberSchema.CertFPs);
          }

        }
        else
        {
          if (this.CertFPs != null)
          {
            // exportMode.LogAsReference decides whether the change log records the embedded object
            // as a reference.
            Services.SetChangeLogObject(this, TC.CryptProImportConf.MemberSchema.CertFPs, this.CertFPs, exportMode.LogAsReference);
            // IsCreating(obj) and exportMode are passed on so the embedded FPSlama is written
            // under the same rules as this object.
            Services.SetSingleObject<FPSlama, TC.FPSlama>(ctx, this.CertFPs, obj, TC.CryptProImportConf.MemberSchema.CertFPs, this.IsCreating(obj), exportMode);
          }

        }

      }
      if (ExportReferenceHandling.ContainsKey(TC.CryptProImportConf.MemberSchema.PGPFPs))
      {
        var exportMode = ExportReferenceHandling[TC.CryptProImportConf.MemberSchema.PGPFPs];
        if (exportMode == null)
        {
          if (this.PGPFPs_Ref != null)
          {
            Services.SetChangeLogReference(this, TC.CryptProImportConf.MemberSchema.PGPFPs, this.PGPFPs_Ref);
            Services.SetSingleReference<FPSlama.ReferenceObject, TC.FPSlama>(ctx, this.PGPFPs_Ref, obj, TC.CryptProImportConf.MemberSchema.PGPFPs);
          }

        }
        else
        {
          if (this.PGPFPs != null)
          {
            Services.SetChangeLogObject(this, TC.CryptProImportConf.MemberSchema.PGPFPs, this.PGPFPs, exportMode.LogAsReference);
            Services.SetSingleObject<FPSlama, TC.FPSlama>(ctx, this.PGPFPs, obj, TC.CryptProImportConf.MemberSchema.PGPFPs, this.IsCreating(obj), exportMode);
          }

        }

      }
      if (ExportReferenceHandling.ContainsKey(TC.CryptProImportConf.MemberSchema.Jobs))
      {
        var exportMode = ExportReferenceHandling[TC.CryptProImportConf.MemberSchema.Jobs];
        if (exportMode == null)
        {
          if (this.Jobs_Ref != null)
          {
            Services.SetChangeLogReference(this, TC.CryptProImportConf.MemberSchema.Jobs, this.Jobs_Ref);
            // The list element type is JobBase, but references resolve to JobCryptProImport
            // entities.
            Services.SetMultiReference<JobBase.ReferenceObject, JobCryptProImport>(ctx, this.Jobs_Ref, obj, TC.CryptProImportConf.MemberSchema.Jobs);
          }

        }
        else
        {
          if (this.Jobs != null)
          {
            Services.SetChangeLogObject(this, TC.CryptProImportConf.MemberSchema.Jobs, this.Jobs, exportMode.LogAsReference);
            // The embedded jobs are written as JobCryptProImport entities, under the same
            // exportMode for all of them.
            Services.SetMultiObject<JobBase, JobCryptProImport>(ctx, this.Jobs, obj, TC.CryptProImportConf.MemberSchema.Jobs, this.IsCreating(obj), exportMode);
          }

        }

      }
    }

    /// <summary>
    /// The reference form of this entity adds nothing beyond the base reference data.
    /// </summary>
    public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
    {
      protected override void FillAutomatically(SellenorDBEntity e)
      {
        var obj = e as TC.CryptProImportConf;
        base.FillAutomatically((SellenorDBEntity)obj);
      }
    }

  }

}
