/*
 * Maps a stored TC.EWSScanItemFilter to and from a JSON-ready object holding item and property
 * settings, a compare value and a linked scan configuration. FillAutomatically reads
 * CompareOperation only when the stored filter is a relation or content filter, so for any other
 * filter it stays null. ExportToGeminiObject writes it back under the same type check.
 * ImportReferenceHandling and ExportReferenceHandling decide whether the linked configuration
 * travels embedded or as a reference. Per-field ignore flags for each direction let a subclass
 * keep chosen fields from being copied.
 */
using TC;
using System;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace OBDALIA.Poco
{
    using TC.Poco;
	/// <summary>
	/// JSON-ready copy of a stored TC.EWSScanItemFilter. CompareOperation exists only on the
	/// relation and content filter subtypes, while the other fields are common to all filters. Null
	/// fields are left out of the JSON.
	/// </summary>
	public class EWSScanItemFilter : SellenorDBEntityTC
	{
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Int64? CompareOperation;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Int64? ItemType;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string PropertyName;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Int64? PropertyType;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string CompareValue;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public TC.Poco.EWSScanConfiguration ScanConfiguration;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public TC.Poco.EWSScanConfiguration.ReferenceObject ScanConfiguration_Ref;

    /// <summary>
    /// Fills this object from the stored filter once the base class has set the shared members.
    /// </summary>
    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
		{
			// Throws InvalidCastException when e is not an TC.EWSScanItemFilter.
			TC.EWSScanItemFilter o = (TC.EWSScanItemFilter)e;
      base.FillAutomatically(o, noid);
      {
        // A filter that is neither a relation nor a content filter has no CompareOperation, so the
        // field keeps its current value, which is null on a new object.
        if(o is TC.EWSScanItemRelationFilter range_o)
        {
          if(!this.CompareOperation_Gemini2Poco_Ignore)
          {          
            this.CompareOperation = range_o.CompareOperation;
          }
        }
      }
      {
        if(o is TC.EWSScanItemContentFilter range_o)
        {
          if(!this.CompareOperation_Gemini2Poco_Ignore)
          {          
            this.CompareOperation = range_o.CompareOperation;
          }
        }
      }
        
      // The remaining fields come from the base filter type, so every filter kind sets them unless
      // their Gemini2Poco flag is on.
      if(!this.ItemType_Gemini2Poco_Ignore)
        
      {
        this.ItemType = o.ItemType;
      }
        
      if(!this.PropertyName_Gemini2Poco_Ignore)
        
      {
        this.PropertyName = o.PropertyName;
      }
        
      if(!this.PropertyType_Gemini2Poco_Ignore)
        
      {
        this.PropertyType = o.PropertyType;
      }
        
      if(!this.CompareValue_Gemini2Poco_Ignore)
        
      {
        this.CompareValue = o.CompareValue;
      }
        
        // Without an entry for ScanConfiguration both link fields stay null. A null ImportInfo
        // fills only ScanConfiguration_Ref, while a non-null one builds a full embedded copy from
        // the same noid and import info.
        if (this.ImportReferenceHandling.ContainsKey(TC.EWSScanItemFilter.MemberSchema.ScanConfiguration))
        {
          TC.EWSScanConfiguration ref_EWSScanConfiguration_o = o.ScanConfiguration;
          if (ref_EWSScanConfiguration_o != null)
          {
            MelvoRa.Gemini.Poco.ImportInfo iref_101867 = this.ImportReferenceHandling[TC.EWSScanItemFilter.MemberSchema.ScanConfiguration];
            if (iref_101867 == null)
            {
              this.ScanConfiguration_Ref = new EWSScanConfiguration.ReferenceObject();
              this.ScanConfiguration_Ref.Fill((TC.EWSScanConfiguration) ref_EWSScanConfiguration_o);
            }
            else
            {
              this.ScanConfiguration = new EWSScanConfiguration();
              this.ScanConfiguration.FillEmbedded((SellenorDBEntity)ref_EWSScanConfiguration_o, noid, iref_101867);
            }
          }
        }

  }
		
		/// <summary>
		/// Only the embedded ScanConfiguration is protected, never ScanConfiguration_Ref. Any
		/// import entry for the key wins over the export map, so a null import entry means nothing
		/// is protected.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
      if (this.ImportReferenceHandling.ContainsKey(TC.EWSScanItemFilter.MemberSchema.ScanConfiguration))
      {
        if (this.ImportReferenceHandling[TC.EWSScanItemFilter.MemberSchema.ScanConfiguration] != null)
        {
          this.ScanConfiguration?.Protect(dataProtector);
        }
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.EWSScanItemFilter.MemberSchema.ScanConfiguration))
      {
        if (this.ExportReferenceHandling[TC.EWSScanItemFilter.MemberSchema.ScanConfiguration] != null)
        {
          this.ScanConfiguration?.Protect(dataProtector);
        }
      }

    }
    
    /// <summary>
    /// Uses the same conditions as ProtectAutomatically, so the data can be restored only when both
    /// handling maps match those used to protect it.
    /// </summary>
    protected override void UnprotectAutomatically(IDataProtector dataProtector)
    {
      if (this.ImportReferenceHandling.ContainsKey(TC.EWSScanItemFilter.MemberSchema.ScanConfiguration))
      {
        if (this.ImportReferenceHandling[TC.EWSScanItemFilter.MemberSchema.ScanConfiguration] != null)
        {
          this.ScanConfiguration?.Unprotect(dataProtector);
        }
      }
      else if (this.ExportReferenceHandling.ContainsKey(TC.EWSScanItemFilter.MemberSchema.ScanConfiguration))
      {
        if (this.ExportReferenceHandling[TC.EWSScanItemFilter.MemberSchema.ScanConfiguration] != null)
        {
          this.ScanConfiguration?.Unprotect(dataProtector);
        }
      }

    }
    
    /// <summary>
    /// These flags block single fields in FillAutomatically. All of them default to false.
    /// </summary>
    [JsonIgnore]
    protected bool CompareOperation_Gemini2Poco_Ignore { get; set; } = false;
    
    [JsonIgnore]
    protected bool ItemType_Gemini2Poco_Ignore { get; set; } = false;
    
    [JsonIgnore]
    protected bool PropertyName_Gemini2Poco_Ignore { get; set; } = false;
    
    [JsonIgnore]
    protected bool PropertyType_Gemini2Poco_Ignore { get; set; } = false;
    
    [JsonIgnore]
    protected bool CompareValue_Gemini2Poco_Ignore { get; set; } = false;
    
    /// <summary>
    /// After this call no plain field is copied in, but the linked configuration is still handled
    /// through ImportReferenceHandling.
    /// </summary>
    protected void DeactivateAllGemini2Poco()
    {      
      this.CompareOperation_Gemini2Poco_Ignore = true;
          
      this.ItemType_Gemini2Poco_Ignore = true;
          
      this.PropertyName_Gemini2Poco_Ignore = true;
          
      this.PropertyType_Gemini2Poco_Ignore = true;
          
      this.CompareValue_Gemini2Poco_Ignore = true;
    }
    
    /// <summary>
    /// These flags block single fields in ExportToGeminiObject. All of them default to false.
    /// </summary>
    [JsonIgnore]
    protected bool CompareOperation_Poco2Gemini_Ignore { get; set; } = false;
    
    [JsonIgnore]
    protected bool ItemType_Poco2Gemini_Ignore { get; set; } = false;
    
    [JsonIgnore]
    protected bool PropertyName_Poco2Gemini_Ignore { get; set; } = false;
    
    [JsonIgnore]
    protected bool PropertyType_Poco2Gemini_Ignore { get; set; } = false;
    
    [JsonIgnore]
    protected bool CompareValue_Poco2Gemini_Ignore { get; set; } = false;
    
    protected void DeactivateAllPoco2Gemini()
    {      
      this.CompareOperation_Poco2Gemini_Ignore = true;
          
      this.ItemType_Poco2Gemini_Ignore = true;
          
      this.PropertyName_Poco2Gemini_Ignore = true;
          
      this.PropertyType_Poco2Gemini_Ignore = true;
          
      this.CompareValue_Poco2Gemini_Ignore = true;
    }

    /// <summary>
    /// Writes non-null fields to the stored filter and leaves the others unchanged. A null value
    /// therefore cannot clear a stored column.
    /// </summary>
    public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
      TC.EWSScanItemFilter o = (TC.EWSScanItemFilter)entity;
      base.ExportToGeminiObject(o);

      // CompareOperation goes only to a relation or content filter. For a base filter with
      // CompareOperation 3, nothing is written and the value is dropped without an error.
      if (!this.CompareOperation_Poco2Gemini_Ignore)
        if (this.CompareOperation != null && o is TC.EWSScanItemRelationFilter range_o)
          range_o.CompareOperation = (Int64)this.CompareOperation;
  
      if (!this.CompareOperation_Poco2Gemini_Ignore)
        if (this.CompareOperation != null && o is TC.EWSScanItemContentFilter range_o)
          range_o.CompareOperation = (Int64)this.CompareOperation;
  
      // The cast to Int64 runs only after the null check, so it cannot throw for a missing value.
      if (!this.ItemType_Poco2Gemini_Ignore)
        if(this.ItemType != null)
        {
          o.ItemType = (Int64)this.ItemType;
        }
  
      if (!this.PropertyName_Poco2Gemini_Ignore)
        if(this.PropertyName != null)
        {
          o.PropertyName = this.PropertyName;
        }
  
      if (!this.PropertyType_Poco2Gemini_Ignore)
        if(this.PropertyType != null)
        {
          o.PropertyType = (Int64)this.PropertyType;
        }
  
      if (!this.CompareValue_Poco2Gemini_Ignore)
        if(this.CompareValue != null)
        {
          o.CompareValue = this.CompareValue;
        }
      
    }

    /// <summary>
    /// Does nothing for the link unless ExportReferenceHandling holds the ScanConfiguration key. A
    /// non-null ExportInfo writes the embedded object and records a change log entry first, and a
    /// null one writes ScanConfiguration_Ref.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
      TC.EWSScanItemFilter o = (TC.EWSScanItemFilter)entity;
      base.ExportReferencedObjects(ctx, o);

      if (this.ExportReferenceHandling.ContainsKey(TC.EWSScanItemFilter.MemberSchema.ScanConfiguration))
      {
        MelvoRa.Gemini.Poco.ExportInfo eref_for_Gemini = this.ExportReferenceHandling[TC.EWSScanItemFilter.MemberSchema.ScanConfiguration];
        if (eref_for_Gemini != null)
        {

          if (this.ScanConfiguration != null)
          {

            Services.SetChangeLogObject(this, TC.EWSScanItemFilter.MemberSchema.ScanConfiguration, this.ScanConfiguration, eref_for_Gemini.LogAsReference);
            // IsCreating(o) is passed along so the service can tell a new filter from an existing
            // one when it sets the configuration.
            Services.SetSingleObject<EWSScanConfiguration, TC.EWSScanConfiguration>(ctx, this.ScanConfiguration, o, TC.EWSScanItemFilter.MemberSchema.ScanConfiguration, this.IsCreating(o), eref_for_Gemini);

          }
        }
        else
        {

          // Under a null ExportInfo only the reference form is read, so an embedded
          // ScanConfiguration on this object is not exported here.
          if (this.ScanConfiguration_Ref != null)
          {
            Services.SetChangeLogReference(this, TC.EWSScanItemFilter.MemberSchema.ScanConfiguration, this.ScanConfiguration_Ref);
            Services.SetSingleReference<EWSScanConfiguration.ReferenceObject, TC.EWSScanConfiguration>(ctx, this.ScanConfiguration_Ref, o, TC.EWSScanItemFilter.MemberSchema.ScanConfiguration);            
          }
        }

      }

    }

    public EWSScanItemFilter()
		{
		}
    
  /// <summary>
  /// Adds nothing beyond the base reference, but its cast rejects any entity that is not a
  /// TC.EWSScanItemFilter.
  /// </summary>
  public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
  {
    protected override void FillAutomatically(SellenorDBEntity e)
		{
			TC.EWSScanItemFilter o = (TC.EWSScanItemFilter)e;
      base.FillAutomatically(o);

    }
  }
}
}
