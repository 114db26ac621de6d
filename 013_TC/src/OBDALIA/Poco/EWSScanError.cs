/*
 * Maps a stored TC.EWSScanError to and from a JSON-ready object with Source, Details, Message and
 * one linked scan result database. FillAutomatically copies the stored values in, and
 * ImportReferenceHandling decides whether the link arrives as a full embedded copy or only as a
 * reference. ExportToGeminiObject writes the plain fields back, and ExportReferencedObjects writes
 * the link, with ExportReferenceHandling picking object or reference. Per-field ignore flags, one
 * set for each direction, let a subclass stop fields from being copied.
 */
using TC;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace OBDALIA.Poco
{
    using TC.Poco;
	/// <summary>
	/// JSON-ready copy of a stored TC.EWSScanError. Fields left null are left out of the
	/// JSON. The linked EWSScanResultDatabase comes either in full in EWSScanResultDatabaseError or
	/// as a reference in EWSScanResultDatabaseError_Ref, and one fill sets only one of them.
	/// </summary>
	public class EWSScanError : SellenorDBEntityTC
	{
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string Source;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string Details;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string Message;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public TC.Poco.EWSScanResultDatabase EWSScanResultDatabaseError;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public TC.Poco.EWSScanResultDatabase.ReferenceObject EWSScanResultDatabaseError_Ref;

    /// <summary>
    /// Copies the stored entity into this object after the base class fills the shared members, so
    /// every field here is set after the inherited ones.
    /// </summary>
    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
		{
			// Throws InvalidCastException when e is not an TC.EWSScanError.
			TC.EWSScanError o = (TC.EWSScanError)e;
      base.FillAutomatically(o, noid);

      // The Gemini2Poco flags start false, so each field is copied unless a subclass has set its
      // flag or called DeactivateAllGemini2Poco.
      if(!this.Source_Gemini2Poco_Ignore)
        
      {
        this.Source = o.Source;
      }
        
      if(!this.Details_Gemini2Poco_Ignore)
        
      {
        this.Details = o.Details;
      }
        
      if(!this.Message_Gemini2Poco_Ignore)
        
      {
        this.Message = o.Message;
      }
        
        // Without an entry for this member both link fields stay null. A null ImportInfo yields
        // only a reference object, and a non-null one yields a full embedded copy that is filled
        // with the same noid and import info.
        if (this.ImportReferenceHandling.ContainsKey(TC.EWSScanError.MemberSchema.EWSScanResultDatabaseError))
        {
          TC.EWSScanResultDatabase ref_EWSScanResultDatabase_o = o.EWSScanResultDatabaseError;
          if (ref_EWSScanResultDatabase_o != null)
          {
            MelvoRa.Gemini.Poco.ImportInfo iref_119918 = this.ImportReferenceHandling[TC.EWSScanError.MemberSchema.EWSScanResultDatabaseError];
            if (iref_119918 == null)
            {
              this.EWSScanResultDatabaseError_Ref = new EWSScanResultDatabase.ReferenceObject();
              this.EWSScanResultDatabaseError_Ref.Fill((TC.EWSScanResultDatabase) ref_EWSScanResultDatabase_o);
            }
            else
            {
              this.EWSScanResultDatabaseError = new EWSScanResultDatabase();
              this.EWSScanResultDatabaseError.FillEmbedded((SellenorDBEntity)ref_EWSScanResultDatabase_o, noid, iref_119918);
            }
          }
        }

  }
		
		/// <summary>
		/// Only the embedded EWSScanResultDatabaseError is protected, never the _Ref form. When the
		/// import map has this key, the export map is not checked, even if the import entry is
		/// null.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
      if (this.ImportReferenceHandling.ContainsKey(TC.EWSScanError.MemberSchema.EWSScanResultDatabaseError))
      {
        if (this.ImportReferenceHandling[TC.EWSScanError.MemberSchema.EWSScanResultDatabaseError] != null)
        {
          this.EWSScanResultDatabaseError?.Protect(dataProtector);
        }
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.EWSScanError.MemberSchema.EWSScanResultDatabaseError))
      {
        if (this.ExportReferenceHandling[TC.EWSScanError.MemberSchema.EWSScanResultDatabaseError] != null)
        {
          this.EWSScanResultDatabaseError?.Protect(dataProtector);
        }
      }

    }
    
    /// <summary>
    /// Mirrors ProtectAutomatically condition for condition, so an object protected under a given
    /// pair of handling maps is unprotected under the same maps.
    /// </summary>
    protected override void UnprotectAutomatically(IDataProtector dataProtector)
    {
      if (this.ImportReferenceHandling.ContainsKey(TC.EWSScanError.MemberSchema.EWSScanResultDatabaseError))
      {
        if (this.ImportReferenceHandling[TC.EWSScanError.MemberSchema.EWSScanResultDatabaseError] != null)
        {
          this.EWSScanResultDatabaseError?.Unprotect(dataProtector);
        }
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.EWSScanError.MemberSchema.EWSScanResultDatabaseError))
      {
        if (this.ExportReferenceHandling[TC.EWSScanError.MemberSchema.EWSScanResultDatabaseError] != null)
        {
          this.EWSScanResultDatabaseError?.Unprotect(dataProtector);
        }
      }

    }
    
    /// <summary>
    /// Each flag blocks copying of one field from the stored entity into this object in
    /// FillAutomatically.
    /// </summary>
    [JsonIgnore]
    protected bool Source_Gemini2Poco_Ignore { get; set; } = false;
    
    [JsonIgnore]
    protected bool Details_Gemini2Poco_Ignore { get; set; } = false;
    
    [JsonIgnore]
    protected bool Message_Gemini2Poco_Ignore { get; set; } = false;
    
    /// <summary>
    /// After this call FillAutomatically copies none of the three text fields, yet the linked
    /// object is still filled because ImportReferenceHandling alone controls it.
    /// </summary>
    protected void DeactivateAllGemini2Poco()
    {      
      this.Source_Gemini2Poco_Ignore = true;
          
      this.Details_Gemini2Poco_Ignore = true;
          
      this.Message_Gemini2Poco_Ignore = true;
    }
    
    /// <summary>
    /// Each flag blocks one field from being written back to the stored entity in
    /// ExportToGeminiObject.
    /// </summary>
    [JsonIgnore]
    protected bool Source_Poco2Gemini_Ignore { get; set; } = false;
    
    [JsonIgnore]
    protected bool Details_Poco2Gemini_Ignore { get; set; } = false;
    
    [JsonIgnore]
    protected bool Message_Poco2Gemini_Ignore { get; set; } = false;
    
    protected void DeactivateAllPoco2Gemini()
    {      
      this.Source_Poco2Gemini_Ignore = true;
          
      this.Details_Poco2Gemini_Ignore = true;
          
      this.Message_Poco2Gemini_Ignore = true;
    }

    /// <summary>
    /// A null field counts as no change, so it never clears a stored value. For example, with
    /// Source "x" and Message null, only Source is written and the stored Message keeps its old
    /// text.
    /// </summary>
    public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
      TC.EWSScanError o = (TC.EWSScanError)entity;
      base.ExportToGeminiObject(o);

      if (!this.Source_Poco2Gemini_Ignore)
        if(this.Source != null)
        {
          o.Source = this.Source;
        }
  
      if (!this.Details_Poco2Gemini_Ignore)
        if(this.Details != null)
        {
          o.Details = this.Details;
        }
  
      if (!this.Message_Poco2Gemini_Ignore)
        if(this.Message != null)
        {
          o.Message = this.Message;
        }
      
    }

    /// <summary>
    /// Writes the link only when ExportReferenceHandling has an entry for it. A non-null ExportInfo
    /// sends the embedded object, and a null one sends only the reference.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
      TC.EWSScanError o = (TC.EWSScanError)entity;
      base.ExportReferencedObjects(ctx, o);

      if (this.ExportReferenceHandling.ContainsKey(TC.EWSScanError.MemberSchema.EWSScanResultDatabaseError))
      {
        MelvoRa.Gemini.Poco.ExportInfo eref_for_Gemini = this.ExportReferenceHandling[TC.EWSScanError.MemberSchema.EWSScanResultDatabaseError];
        if (eref_for_Gemini != null)
        {

          if (this.EWSScanResultDatabaseError != null)
          {

            // The change log entry is written before the object is set, and LogAsReference decides
            // whether the log keeps the object or just its reference.
            Services.SetChangeLogObject(this, TC.EWSScanError.MemberSchema.EWSScanResultDatabaseError, this.EWSScanResultDatabaseError, eref_for_Gemini.LogAsReference);
            Services.SetSingleObject<EWSScanResultDatabase, TC.EWSScanResultDatabase>(ctx, this.EWSScanResultDatabaseError, o, TC.EWSScanError.MemberSchema.EWSScanResultDatabaseError, this.IsCreating(o), eref_for_Gemini);

          }
        }
        else
        {

          // This branch reads only the _Ref field, so an embedded object filled under a null
          // ExportInfo is not written.
          if (this.EWSScanResultDatabaseError_Ref != null)
          {
            Services.SetChangeLogReference(this, TC.EWSScanError.MemberSchema.EWSScanResultDatabaseError, this.EWSScanResultDatabaseError_Ref);
            Services.SetSingleReference<EWSScanResultDatabase.ReferenceObject, TC.EWSScanResultDatabase>(ctx, this.EWSScanResultDatabaseError_Ref, o, TC.EWSScanError.MemberSchema.EWSScanResultDatabaseError);            
          }
        }

      }

    }

    public EWSScanError()
		{
		}
    
  /// <summary>
  /// Adds no fields of its own, and its cast makes filling with any other entity type throw before
  /// the base fill runs.
  /// </summary>
  public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
  {
    protected override void FillAutomatically(SellenorDBEntity e)
		{
			TC.EWSScanError o = (TC.EWSScanError)e;
      base.FillAutomatically(o);

    }
  }
}
}
