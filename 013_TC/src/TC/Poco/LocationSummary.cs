/*
 * Maps a TC.LocationSummary model entity to and from a JSON-serializable transfer object.
 * FillAutomatically copies the scalar fields and, for each linked object, either a lightweight
 * reference or an embedded copy, chosen by the ImportReferenceHandling entries that the
 * constructor sets up. ExportToGeminiObject writes the scalars back, and ExportReferencedObjects
 * writes the links back through Services according to ExportReferenceHandling.
 * ProtectAutomatically and UnprotectAutomatically pass a data protector to embedded copies but not
 * to references. Per-field Ignore flags let code in this class or a subclass limit which scalars
 * move in either direction.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System;
using System.Linq;
using MemberSchema = TC.LocationSummary.MemberSchema;

namespace TC.Poco
{
   /// <summary>
   /// Corresponds to model class <see cref="TC.LocationSummary"/>
   /// </summary>
   public class LocationSummary : SellenorDBEntityTC
   {
      /// <summary>
      /// The scalars are nullable so that null can mean "not filled" on the way in and "leave
      /// unchanged" on the way out. NullValueHandling.Ignore drops null members from the serialized
      /// JSON, so a partly filled object produces a small payload.
      /// </summary>
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public long? RecipientsType;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public long? Collect;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public long? OlderThan;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public string SummaryDetails;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public string SummaryEntry;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public string Colums;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public long? InjectTo;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public string StartTimes;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public string DisplayName;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public string Comment;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public bool? AllowExternal;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public bool? Paused;
      /// <summary>
      /// Each link has two members: the full embedded object and its _Ref form. For each link,
      /// FillAutomatically fills at most one of the pair, and the link's import entry decides which
      /// one, so a consumer should check both.
      /// </summary>
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public SummaryBase WhitelistSummary;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public SummaryBase.ReferenceObject WhitelistSummary_Ref;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public AddressListBase AddressList;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public AddressListBase.ReferenceObject AddressList_Ref;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public AddressListBase AddressListE;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public AddressListBase.ReferenceObject AddressListE_Ref;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public LocationBase Location;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public LocationBase.ReferenceObject Location_Ref;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public SummaryBase BlacklistSummary;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public SummaryBase.ReferenceObject BlacklistSummary_Ref;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public NotificationTPL Template;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public NotificationTPL.ReferenceObject Template_Ref;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public CollectorInfoBase Collector;
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public CollectorInfoBase.ReferenceObject Collector_Ref;

      /// <summary>
      /// Chooses per link how it is copied. A null import entry means the reference path, so
      /// Template and Collector arrive as _Ref objects. An ImportInfo means an embedded copy, which
      /// applies to the two summaries and the two address lists. On export, Template's null entry
      /// writes back from Template_Ref, and containment entries write back from the embedded
      /// objects. This constructor adds no export entry for Collector and no entry in either map
      /// for Location, so their blocks below run only when such a key is present.
      /// </summary>
      public LocationSummary() : base()
      {
        // Storing null still adds the key, so ContainsKey succeeds. The null value is what selects
        // the reference path, which is different from leaving the key out, because a missing key
        // skips the link entirely.
        ImportReferenceHandling[MemberSchema.Template] = null;
        ImportReferenceHandling[MemberSchema.Collector] = null;
        ImportReferenceHandling[MemberSchema.WhitelistSummary] = new ImportInfo();
        ImportReferenceHandling[MemberSchema.BlacklistSummary] = new ImportInfo();
        ImportReferenceHandling[MemberSchema.AddressList] = new ImportInfo();
        ImportReferenceHandling[MemberSchema.AddressListE] = new ImportInfo();
        ExportReferenceHandling[MemberSchema.Template] = null;
        ExportReferenceHandling[MemberSchema.WhitelistSummary] = ExportInfo.CreateContainment();
        ExportReferenceHandling[MemberSchema.BlacklistSummary] = ExportInfo.CreateContainment();
        ExportReferenceHandling[MemberSchema.AddressList] = ExportInfo.CreateContainment();
        ExportReferenceHandling[MemberSchema.AddressListE] = ExportInfo.CreateContainment();
}


      #region precreate handling
      /// <summary>
      /// Puts no condition on creation: msg stays null and the result is always true.
      /// </summary>
      public override bool CanCreate(out string msg)
      {
         msg = null;
         return true;
      }
      #endregion

      #region FillAutomatically
      /// <summary>
      /// e must be a TC.LocationSummary, because the as cast yields null for any other type. Base
      /// fields are filled first. Next, each scalar is copied unless its Gemini2Poco flag is set.
      /// Last, each link is copied as a reference or an embedded copy.
      /// </summary>
      protected override void FillAutomatically(SellenorDBEntity e, bool noid = false)
      {
         TC.LocationSummary o = (e as TC.LocationSummary);
         base.FillAutomatically((SellenorDBEntity) o, noid);

         // The flags default to false, so unless DeactivateAllGemini2Poco or a setter has run,
         // every scalar is copied, and a null model value overwrites any value already here.
         if (!RecipientsType_Gemini2Poco_Ignore) RecipientsType = o.RecipientsType;
         if (!Collect_Gemini2Poco_Ignore) Collect = o.Collect;
         if (!OlderThan_Gemini2Poco_Ignore) OlderThan = o.OlderThan;
         if (!SummaryDetails_Gemini2Poco_Ignore) SummaryDetails = o.SummaryDetails;
         if (!SummaryEntry_Gemini2Poco_Ignore) SummaryEntry = o.SummaryEntry;
         if (!Colums_Gemini2Poco_Ignore) Colums = o.Colums;
         if (!InjectTo_Gemini2Poco_Ignore) InjectTo = o.InjectTo;
         // StartTimes is the only plain value converted on the way in. ExportToGeminiObject
         // converts it back with PocoEntity.ConvertSellenorTimer, so a value read and written back
         // passes through both conversions.
         if (!StartTimes_Gemini2Poco_Ignore) StartTimes = ConvertSellenorTimer(o.StartTimes);
         if (!DisplayName_Gemini2Poco_Ignore) DisplayName = o.DisplayName;
         if (!Comment_Gemini2Poco_Ignore) Comment = o.Comment;
         if (!AllowExternal_Gemini2Poco_Ignore) AllowExternal = o.AllowExternal;
         if (!Paused_Gemini2Poco_Ignore) Paused = o.Paused;
         // Each link block below follows the same steps. It is skipped when the key is absent or
         // the model's linked object is null, and in that case any earlier value in this object
         // stays as it was. A null entry fills only the _Ref. An ImportInfo builds a fresh
         // embedded object and passes noid and the ImportInfo on to FillEmbedded. With the
         // constructor's entries, WhitelistSummary gets an embedded copy and Template gets only a
         // Template_Ref.
         if (ImportReferenceHandling.ContainsKey (MemberSchema.WhitelistSummary))
         {
            UserlistSummary refd_o = o.WhitelistSummary;
            if (refd_o != null)
            {
               ImportInfo importInfo = ImportReferenceHandling[MemberSchema.WhitelistSummary];
               // ContainsKey was checked just above, so this lookup finds the key; its value alone
               // decides between the two paths.
               if (importInfo == null)
               {
                  WhitelistSummary_Ref = new SummaryBase.ReferenceObject();
                  WhitelistSummary_Ref.Fill(refd_o);
               }
               else
               {
                  // A new instance is created on every fill, so a second fill replaces the earlier
                  // embedded copy instead of merging into it.
                  WhitelistSummary = new SummaryBase();
                  WhitelistSummary.FillEmbedded(refd_o, noid, importInfo);
               }
            }
         }
         if (ImportReferenceHandling.ContainsKey (MemberSchema.AddressList))
         {
            AddressList refd_o = o.AddressList;
            if (refd_o != null)
            {
               ImportInfo importInfo = ImportReferenceHandling[MemberSchema.AddressList];
               if (importInfo == null)
               {
                  AddressList_Ref = new AddressListBase.ReferenceObject();
                  AddressList_Ref.Fill(refd_o);
               }
               else
               {
                  // The this. qualifier makes it clear that the field is assigned, not the
                  // AddressList model type used for refd_o.
                  this.AddressList = new AddressListBase();
                  this.AddressList.FillEmbedded(refd_o, noid, importInfo);
               }
            }
         }
         // AddressListE has keys of its own in both maps, so it can be handled independently of
         // AddressList.
         if (ImportReferenceHandling.ContainsKey (MemberSchema.AddressListE))
         {
            AddressList refd_o = o.AddressListE;
            if (refd_o != null)
            {
               ImportInfo importInfo = ImportReferenceHandling[MemberSchema.AddressListE];
               if (importInfo == null)
               {
                  AddressListE_Ref = new AddressListBase.ReferenceObject();
                  AddressListE_Ref.Fill(refd_o);
               }
               else
               {
                  AddressListE = new AddressListBase();
                  AddressListE.FillEmbedded(refd_o, noid, importInfo);
               }
            }
         }
         // This constructor adds no Location key, so the block is skipped unless
         // ImportReferenceHandling gains one, and then either branch can run depending on the
         // value.
         if (ImportReferenceHandling.ContainsKey (MemberSchema.Location))
         {
            FileSystemLocation refd_o = o.Location;
            if (refd_o != null)
            {
               ImportInfo importInfo = ImportReferenceHandling[MemberSchema.Location];
               if (importInfo == null)
               {
                  Location_Ref = new LocationBase.ReferenceObject();
                  Location_Ref.Fill(refd_o);
               }
               else
               {
                  Location = new LocationBase();
                  Location.FillEmbedded(refd_o, noid, importInfo);
               }
            }
         }
         // BlacklistSummary mirrors WhitelistSummary but uses its own entry, so changing how one
         // summary is copied means changing only that key.
         if (ImportReferenceHandling.ContainsKey (MemberSchema.BlacklistSummary))
         {
            UserlistSummary refd_o = o.BlacklistSummary;
            if (refd_o != null)
            {
               ImportInfo importInfo = ImportReferenceHandling[MemberSchema.BlacklistSummary];
               if (importInfo == null)
               {
                  BlacklistSummary_Ref = new SummaryBase.ReferenceObject();
                  BlacklistSummary_Ref.Fill(refd_o);
               }
               else
               {
                  BlacklistSummary = new SummaryBase();
                  BlacklistSummary.FillEmbedded(refd_o, noid, importInfo);
               }
            }
         }
         if (ImportReferenceHandling.ContainsKey (MemberSchema.Template))
         {
            TC.NotificationTPL refd_o = o.Template;
            if (refd_o != null)
            {
               ImportInfo importInfo = ImportReferenceHandling[MemberSchema.Template];
               if (importInfo == null)
               {
                  Template_Ref = new NotificationTPL.ReferenceObject();
                  Template_Ref.Fill(refd_o);
               }
               else
               {
                  Template = new NotificationTPL();
                  Template.FillEmbedded(refd_o, noid, importInfo);
               }
            }
         }
         // The constructor's null entry sends Collector down the reference path, which fills
         // Collector_Ref and leaves Collector null.
         if (ImportReferenceHandling.ContainsKey (MemberSchema.Collector))
         {
            TC.CollectorInfoBase refd_o = o.Collector;
            if (refd_o != null)
            {
               ImportInfo importInfo = ImportReferenceHandling[MemberSchema.Collector];
               if (importInfo == null)
               {
                  Collector_Ref = new CollectorInfoBase.ReferenceObject();
                  Collector_Ref.Fill(refd_o);
               }
               else
               {
                  Collector = new CollectorInfoBase();
                  Collector.FillEmbedded(refd_o, noid, importInfo);
               }
            }
         }
      }
      #endregion

      #region ProtectAutomatically
      /// <summary>
      /// For each link, the import entry decides when its key exists, and the export entry is
      /// consulted only when the import key is absent. Only a non-null entry, meaning an embedded
      /// copy, leads to Protect, and _Ref objects are never passed to the protector. For example,
      /// Template has null entries, so it is skipped; WhitelistSummary has an ImportInfo, so its
      /// embedded copy is protected.
      /// </summary>
      protected override void ProtectAutomatically(IDataProtector dataProtector)
      {
         if (ImportReferenceHandling.ContainsKey (MemberSchema.WhitelistSummary))
         {
            if (ImportReferenceHandling[MemberSchema.WhitelistSummary] != null)
            {
               // The ?. handles a link that was null in the model and so never received an
               // embedded copy.
               WhitelistSummary?.Protect(dataProtector);
            }
         }
         else if (ExportReferenceHandling.ContainsKey (MemberSchema.WhitelistSummary))
         {
            if (ExportReferenceHandling[MemberSchema.WhitelistSummary] != null)
            {
               WhitelistSummary?.Protect(dataProtector);
            }
         }
         if (ImportReferenceHandling.ContainsKey (MemberSchema.AddressList))
         {
            if (ImportReferenceHandling[MemberSchema.AddressList] != null)
            {
               AddressList?.Protect(dataProtector);
            }
         }
         else if (ExportReferenceHandling.ContainsKey (MemberSchema.AddressList))
         {
            if (ExportReferenceHandling[MemberSchema.AddressList] != null)
            {
               AddressList?.Protect(dataProtector);
            }
         }
         if (ImportReferenceHandling.ContainsKey (MemberSchema.AddressListE))
         {
            if (ImportReferenceHandling[MemberSchema.AddressListE] != null)
            {
               AddressListE?.Protect(dataProtector);
            }
         }
         else if (ExportReferenceHandling.ContainsKey (MemberSchema.AddressListE))
         {
            if (ExportReferenceHandling[MemberSchema.AddressListE] != null)
            {
               AddressListE?.Protect(dataProtector);
            }
         }
         if (ImportReferenceHandling.ContainsKey (MemberSchema.Location))
         {
            if (ImportReferenceHandling[MemberSchema.Location] != null)
            {
               Location?.Protect(dataProtector);
            }
         }
         else if (ExportReferenceHandling.ContainsKey (MemberSchema.Location))
         {
            if (ExportReferenceHandling[MemberSchema.Location] != null)
            {
               Location?.Protect(dataProtector);
            }
         }
         if (ImportReferenceHandling.ContainsKey (MemberSchema.BlacklistSummary))
         {
            if (ImportReferenceHandling[MemberSchema.BlacklistSummary] != null)
            {
               BlacklistSummary?.Protect(dataProtector);
            }
         }
         else if (ExportReferenceHandling.ContainsKey (MemberSchema.BlacklistSummary))
         {
            if (ExportReferenceHandling[MemberSchema.BlacklistSummary] != null)
            {
               BlacklistSummary?.Protect(dataProtector);
            }
         }
         if (ImportReferenceHandling.ContainsKey (MemberSchema.Template))
         {
            if (ImportReferenceHandling[MemberSchema.Template] != null)
            {
               Template?.Protect(dataProtector);
            }
         }
         else if (ExportReferenceHandling.ContainsKey (MemberSchema.Template))
         {
            if (ExportReferenceHandling[MemberSchema.Template] != null)
            {
               Template?.Protect(dataProtector);
            }
         }
         // Collector has a null import entry, so this block skips it and the export check below is
         // not reached for it.
         if (ImportReferenceHandling.ContainsKey (MemberSchema.Collector))
         {
            if (ImportReferenceHandling[MemberSchema.Collector] != null)
            {
               Collector?.Protect(dataProtector);
            }
         }
         else if (ExportReferenceHandling.ContainsKey (MemberSchema.Collector))
         {
            if (ExportReferenceHandling[MemberSchema.Collector] != null)
            {
               Collector?.Protect(dataProtector);
            }
         }
      }
      /// <summary>
      /// Mirrors ProtectAutomatically branch for branch, so the objects unprotected here are the
      /// ones protected there. A change to the conditions in one method needs the same change in
      /// the other, or data would be protected without being restored.
      /// </summary>
      protected override void UnprotectAutomatically(IDataProtector dataProtector)
      {
         if (ImportReferenceHandling.ContainsKey (MemberSchema.WhitelistSummary))
         {
            if (ImportReferenceHandling[MemberSchema.WhitelistSummary] != null)
            {
               WhitelistSummary?.Unprotect(dataProtector);
            }
         }
         else if (ExportReferenceHandling.ContainsKey (MemberSchema.WhitelistSummary))
         {
            if (ExportReferenceHandling[MemberSchema.WhitelistSummary] != null)
            {
               WhitelistSummary?.Unprotect(dataProtector);
            }
         }
         if (ImportReferenceHandling.ContainsKey (MemberSchema.AddressList))
         {
            if (ImportReferenceHandling[MemberSchema.AddressList] != null)
            {
               AddressList?.Unprotect(dataProtector);
            }
         }
         else if (ExportReferenceHandling.ContainsKey (MemberSchema.AddressList))
         {
            if (ExportReferenceHandling[MemberSchema.AddressList] != null)
            {
               AddressList?.Unprotect(dataProtector);
            }
         }
         if (ImportReferenceHandling.ContainsKey (MemberSchema.AddressListE))
         {
            if (ImportReferenceHandling[MemberSchema.AddressListE] != null)
            {
               AddressListE?.Unprotect(dataProtector);
            }
         }
         else if (ExportReferenceHandling.ContainsKey (MemberSchema.AddressListE))
         {
            if (ExportReferenceHandling[MemberSchema.AddressListE] != null)
            {
               AddressListE?.Unprotect(dataProtector);
            }
         }
         if (ImportReferenceHandling.ContainsKey (MemberSchema.Location))
         {
            if (ImportReferenceHandling[MemberSchema.Location] != null)
            {
               Location?.Unprotect(dataProtector);
            }
         }
         else if (ExportReferenceHandling.ContainsKey (MemberSchema.Location))
         {
            if (ExportReferenceHandling[MemberSchema.Location] != null)
            {
               Location?.Unprotect(dataProtector);
            }
         }
         if (ImportReferenceHandling.ContainsKey (MemberSchema.BlacklistSummary))
         {
            if (ImportReferenceHandling[MemberSchema.BlacklistSummary] != null)
            {
               BlacklistSummary?.Unprotect(dataProtector);
            }
         }
         else if (ExportReferenceHandling.ContainsKey (MemberSchema.BlacklistSummary))
         {
            if (ExportReferenceHandling[MemberSchema.BlacklistSummary] != null)
            {
               BlacklistSummary?.Unprotect(dataProtector);
            }
         }
         if (ImportReferenceHandling.ContainsKey (MemberSchema.Template))
         {
            if (ImportReferenceHandling[MemberSchema.Template] != null)
            {
               Template?.Unprotect(dataProtector);
            }
         }
         else if (ExportReferenceHandling.ContainsKey (MemberSchema.Template))
         {
            if (ExportReferenceHandling[MemberSchema.Template] != null)
            {
               Template?.Unprotect(dataProtector);
            }
         }
         if (ImportReferenceHandling.ContainsKey (MemberSchema.Collector))
         {
            if (ImportReferenceHandling[MemberSchema.Collector] != null)
            {
               Collector?.Unprotect(dataProtector);
            }
         }
         else if (ExportReferenceHandling.ContainsKey (MemberSchema.Collector))
         {
            if (ExportReferenceHandling[MemberSchema.Collector] != null)
            {
               Collector?.Unprotect(dataProtector);
            }
         }
      }
      #endregion

      #region for CopyFromGeminiObject
      /// <summary>
      /// When true, a Gemini2Poco flag makes FillAutomatically leave the matching field as it is.
      /// JsonIgnore keeps these flags out of the serialized form. Links have no such flags.
      /// </summary>
      [JsonIgnore]
      protected Boolean RecipientsType_Gemini2Poco_Ignore { get; set; }
      [JsonIgnore]
      protected Boolean Collect_Gemini2Poco_Ignore { get; set; }
      [JsonIgnore]
      protected Boolean OlderThan_Gemini2Poco_Ignore { get; set; }
      [JsonIgnore]
      protected Boolean SummaryDetails_Gemini2Poco_Ignore { get; set; }
      [JsonIgnore]
      protected Boolean SummaryEntry_Gemini2Poco_Ignore { get; set; }
      [JsonIgnore]
      protected Boolean Colums_Gemini2Poco_Ignore { get; set; }
      [JsonIgnore]
      protected Boolean InjectTo_Gemini2Poco_Ignore { get; set; }
      [JsonIgnore]
      protected Boolean StartTimes_Gemini2Poco_Ignore { get; set; }
      [JsonIgnore]
      protected Boolean DisplayName_Gemini2Poco_Ignore { get; set; }
      [JsonIgnore]
      protected Boolean Comment_Gemini2Poco_Ignore { get; set; }
      [JsonIgnore]
      protected Boolean AllowExternal_Gemini2Poco_Ignore { get; set; }
      [JsonIgnore]
      protected Boolean Paused_Gemini2Poco_Ignore { get; set; }
      /// <summary>
      /// Sets the Gemini2Poco flag of every scalar. Code can call this and then clear single flags
      /// so that only chosen fields are copied; for example, clearing just DisplayName's flag
      /// copies only DisplayName, plus the base fields and links.
      /// </summary>
      protected void DeactivateAllGemini2Poco()
      {
         RecipientsType_Gemini2Poco_Ignore = true;
         Collect_Gemini2Poco_Ignore = true;
         OlderThan_Gemini2Poco_Ignore = true;
         SummaryDetails_Gemini2Poco_Ignore = true;
         SummaryEntry_Gemini2Poco_Ignore = true;
         Colums_Gemini2Poco_Ignore = true;
         InjectTo_Gemini2Poco_Ignore = true;
         StartTimes_Gemini2Poco_Ignore = true;
         DisplayName_Gemini2Poco_Ignore = true;
         Comment_Gemini2Poco_Ignore = true;
         AllowExternal_Gemini2Poco_Ignore = true;
         Paused_Gemini2Poco_Ignore = true;
      }
      /// <summary>
      /// When true, a Poco2Gemini flag makes ExportToGeminiObject skip writing the matching model
      /// field.
      /// </summary>
      [JsonIgnore]
      protected Boolean RecipientsType_Poco2Gemini_Ignore { get; set; }
      [JsonIgnore]
      protected Boolean Collect_Poco2Gemini_Ignore { get; set; }
      [JsonIgnore]
      protected Boolean OlderThan_Poco2Gemini_Ignore { get; set; }
      [JsonIgnore]
      protected Boolean SummaryDetails_Poco2Gemini_Ignore { get; set; }
      [JsonIgnore]
      protected Boolean SummaryEntry_Poco2Gemini_Ignore { get; set; }
      [JsonIgnore]
      protected Boolean Colums_Poco2Gemini_Ignore { get; set; }
      [JsonIgnore]
      protected Boolean InjectTo_Poco2Gemini_Ignore { get; set; }
      [JsonIgnore]
      protected Boolean StartTimes_Poco2Gemini_Ignore { get; set; }
      [JsonIgnore]
      protected Boolean DisplayName_Poco2Gemini_Ignore { get; set; }
      [JsonIgnore]
      protected Boolean Comment_Poco2Gemini_Ignore { get; set; }
      [JsonIgnore]
      protected Boolean AllowExternal_Poco2Gemini_Ignore { get; set; }
      [JsonIgnore]
      protected Boolean Paused_Poco2Gemini_Ignore { get; set; }
      /// <summary>
      /// Blocks every scalar write in ExportToGeminiObject. Base fields are still written by the
      /// base call, and links are still written by ExportReferencedObjects.
      /// </summary>
      protected void DeactivateAllPoco2Gemini()
      {
         RecipientsType_Poco2Gemini_Ignore = true;
         Collect_Poco2Gemini_Ignore = true;
         OlderThan_Poco2Gemini_Ignore = true;
         SummaryDetails_Poco2Gemini_Ignore = true;
         SummaryEntry_Poco2Gemini_Ignore = true;
         Colums_Poco2Gemini_Ignore = true;
         InjectTo_Poco2Gemini_Ignore = true;
         StartTimes_Poco2Gemini_Ignore = true;
         DisplayName_Poco2Gemini_Ignore = true;
         Comment_Poco2Gemini_Ignore = true;
         AllowExternal_Poco2Gemini_Ignore = true;
         Paused_Poco2Gemini_Ignore = true;
      }
      /// <summary>
      /// Copy from Poco Instance to GeminiObject
      /// </summary>
      public override void ExportToGeminiObject(SellenorDBEntity entity)
      {
         // entity must be a TC.LocationSummary. The base export runs before the fields below are
         // written.
         TC.LocationSummary o = (entity as TC.LocationSummary);
         base.ExportToGeminiObject(o);

         // A scalar is written only when its flag is clear and its value is non-null, so null here
         // leaves the model's value unchanged and cannot clear it. For example, Paused = null
         // skips the write, while Paused = false writes false.
         if ((!RecipientsType_Poco2Gemini_Ignore) && (RecipientsType != null)) o.RecipientsType = RecipientsType.Value;
         if ((!Collect_Poco2Gemini_Ignore) && (Collect != null)) o.Collect = Collect.Value;
         if ((!OlderThan_Poco2Gemini_Ignore) && (OlderThan != null)) o.OlderThan = OlderThan.Value;
         if ((!SummaryDetails_Poco2Gemini_Ignore) && (SummaryDetails != null)) o.SummaryDetails = SummaryDetails;
         if ((!SummaryEntry_Poco2Gemini_Ignore) && (SummaryEntry != null)) o.SummaryEntry = SummaryEntry;
         if ((!Colums_Poco2Gemini_Ignore) && (Colums != null)) o.Colums = Colums;
         if ((!InjectTo_Poco2Gemini_Ignore) && (InjectTo != null)) o.InjectTo = InjectTo.Value;
         if ((!StartTimes_Poco2Gemini_Ignore) && (StartTimes != null)) o.StartTimes = PocoEntity.ConvertSellenorTimer(StartTimes);
         if ((!DisplayName_Poco2Gemini_Ignore) && (DisplayName != null)) o.DisplayName = DisplayName;
         if ((!Comment_Poco2Gemini_Ignore) && (Comment != null)) o.Comment = Comment;
         if ((!AllowExternal_Poco2Gemini_Ignore) && (AllowExternal != null)) o.AllowExternal = AllowExternal.Value;
         if ((!Paused_Poco2Gemini_Ignore) && (Paused != null)) o.Paused = Paused.Value;
      }
      /// <summary>
      /// Runs the base first, then handles each link. An ExportInfo entry writes the embedded
      /// object, and a null entry writes from the _Ref. In both cases the change log is recorded
      /// before the model link is set. When containment is configured but the embedded object is
      /// null, nothing is written even if a _Ref is filled, because the _Ref branch belongs only to
      /// the null entry.
      /// </summary>
      public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
      {
         TC.LocationSummary o = (entity as TC.LocationSummary);
         base.ExportReferencedObjects(ctx, o);
         if (ExportReferenceHandling.ContainsKey (MemberSchema.WhitelistSummary))
         {
            // This local is named importInfo but holds the export entry; its LogAsReference and
            // the entry itself are passed on to Services.
            ExportInfo importInfo = ExportReferenceHandling[MemberSchema.WhitelistSummary];
            if (importInfo != null)
            {
               if (WhitelistSummary != null)
               {
                  Services.SetChangeLogObject<LocationSummary, SummaryBase>(this, MemberSchema.WhitelistSummary, WhitelistSummary, importInfo.LogAsReference);
                  // The transfer type and the model type are given as type arguments, together
                  // with the context, the target o, the member key, the result of IsCreating(o)
                  // and the ExportInfo.
                  Services.SetSingleObject<SummaryBase, UserlistSummary>(ctx, WhitelistSummary, o, MemberSchema.WhitelistSummary,IsCreating(o), importInfo);
               }
            }
            else if (WhitelistSummary_Ref != null)
            {
               Services.SetChangeLogReference<LocationSummary, SummaryBase.ReferenceObject>(this, MemberSchema.WhitelistSummary, WhitelistSummary_Ref);
               // On the reference path the change log receives the _Ref object itself, and then
               // SetSingleReference sets o's member from that _Ref.
               Services.SetSingleReference<SummaryBase.ReferenceObject, UserlistSummary>(ctx, WhitelistSummary_Ref, o, MemberSchema.WhitelistSummary);
            }
         }
         if (ExportReferenceHandling.ContainsKey (MemberSchema.AddressList))
         {
            ExportInfo importInfo = ExportReferenceHandling[MemberSchema.AddressList];
            if (importInfo != null)
            {
               if (AddressList != null)
               {
                  Services.SetChangeLogObject<LocationSummary, AddressListBase>(this, MemberSchema.AddressList, AddressList, importInfo.LogAsReference);
                  Services.SetSingleObject<AddressListBase, AddressList>(ctx, AddressList, o, MemberSchema.AddressList,IsCreating(o), importInfo);
               }
            }
            else if (AddressList_Ref != null)
            {
               Services.SetChangeLogReference<LocationSummary, AddressListBase.ReferenceObject>(this, MemberSchema.AddressList, AddressList_Ref);
               Services.SetSingleReference<AddressListBase.ReferenceObject, AddressList>(ctx, AddressList_Ref, o, MemberSchema.AddressList);
            }
         }
         if (ExportReferenceHandling.ContainsKey (MemberSchema.AddressListE))
         {
            ExportInfo importInfo = ExportReferenceHandling[MemberSchema.AddressListE];
            if (importInfo != null)
            {
               if (AddressListE != null)
               {
                  Services.SetChangeLogObject<LocationSummary, AddressListBase>(this, MemberSchema.AddressListE, AddressListE, importInfo.LogAsReference);
                  Services.SetSingleObject<AddressListBase, AddressList>(ctx, AddressListE, o, MemberSchema.AddressListE,IsCreating(o), importInfo);
               }
            }
            else if (AddressListE_Ref != null)
            {
               Services.SetChangeLogReference<LocationSummary, AddressListBase.ReferenceObject>(this, MemberSchema.AddressListE, AddressListE_Ref);
               Services.SetSingleReference<AddressListBase.ReferenceObject, AddressList>(ctx, AddressListE_Ref, o, MemberSchema.AddressListE);
            }
         }
         // As on import, this constructor adds no Location export key, so this block runs only
         // when one is present.
         if (ExportReferenceHandling.ContainsKey (MemberSchema.Location))
         {
            ExportInfo importInfo = ExportReferenceHandling[MemberSchema.Location];
            if (importInfo != null)
            {
               if (Location != null)
               {
                  Services.SetChangeLogObject<LocationSummary, LocationBase>(this, MemberSchema.Location, Location, importInfo.LogAsReference);
                  Services.SetSingleObject<LocationBase, FileSystemLocation>(ctx, Location, o, MemberSchema.Location,IsCreating(o), importInfo);
               }
            }
            else if (Location_Ref != null)
            {
               Services.SetChangeLogReference<LocationSummary, LocationBase.ReferenceObject>(this, MemberSchema.Location, Location_Ref);
               Services.SetSingleReference<LocationBase.ReferenceObject, FileSystemLocation>(ctx, Location_Ref, o, MemberSchema.Location);
            }
         }
         if (ExportReferenceHandling.ContainsKey (MemberSchema.BlacklistSummary))
         {
            ExportInfo importInfo = ExportReferenceHandling[MemberSchema.BlacklistSummary];
            if (importInfo != null)
            {
               if (BlacklistSummary != null)
               {
                  Services.SetChangeLogObject<LocationSummary, SummaryBase>(this, MemberSchema.BlacklistSummary, BlacklistSummary, importInfo.LogAsReference);
                  Services.SetSingleObject<SummaryBase, UserlistSummary>(ctx, BlacklistSummary, o, MemberSchema.BlacklistSummary,IsCreating(o), importInfo);
               }
            }
            else if (BlacklistSummary_Ref != null)
            {
               Services.SetChangeLogReference<LocationSummary, SummaryBase.ReferenceObject>(this, MemberSchema.BlacklistSummary, BlacklistSummary_Ref);
               Services.SetSingleReference<SummaryBase.ReferenceObject, UserlistSummary>(ctx, BlacklistSummary_Ref, o, MemberSchema.BlacklistSummary);
            }
         }
         // Template's null export entry selects the reference path here, so only Template_Ref is
         // written back and an embedded Template is not used by this method.
         if (ExportReferenceHandling.ContainsKey (MemberSchema.Template))
         {
            ExportInfo importInfo = ExportReferenceHandling[MemberSchema.Template];
            if (importInfo != null)
            {
               if (Template != null)
               {
                  Services.SetChangeLogObject<LocationSummary, NotificationTPL>(this, MemberSchema.Template, Template, importInfo.LogAsReference);
                  Services.SetSingleObject<NotificationTPL, TC.NotificationTPL>(ctx, Template, o, MemberSchema.Template,IsCreating(o), importInfo);
               }
            }
            else if (Template_Ref != null)
            {
               Services.SetChangeLogReference<LocationSummary, NotificationTPL.ReferenceObject>(this, MemberSchema.Template, Template_Ref);
               Services.SetSingleReference<NotificationTPL.ReferenceObject, TC.NotificationTPL>(ctx, Template_Ref, o, MemberSchema.Template);
            }
         }
         // This constructor adds no Collector export key; without one, neither Collector nor
         // Collector_Ref is written back by this method.
         if (ExportReferenceHandling.ContainsKey (MemberSchema.Collector))
         {
            ExportInfo importInfo = ExportReferenceHandling[MemberSchema.Collector];
            if (importInfo != null)
            {
               if (Collector != null)
               {
                  Services.SetChangeLogObject<LocationSummary, CollectorInfoBase>(this, MemberSchema.Collector, Collector, importInfo.LogAsReference);
                  Services.SetSingleObject<CollectorInfoBase, TC.CollectorInfoBase>(ctx, Collector, o, MemberSchema.Collector,IsCreating(o), importInfo);
               }
            }
            else if (Collector_Ref != null)
            {
               Services.SetChangeLogReference<LocationSummary, CollectorInfoBase.ReferenceObject>(this, MemberSchema.Collector, Collector_Ref);
               Services.SetSingleReference<CollectorInfoBase.ReferenceObject, TC.CollectorInfoBase>(ctx, Collector_Ref, o, MemberSchema.Collector);
            }
         }
      }
      #endregion

      #region Reference object definition

      /// <summary>
      /// Corresponds to model class <see cref="TC.LocationSummary"/>
      /// </summary>
      public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
      {
         #region FillAutomatically
         /// <summary>
         /// The reference form copies only DisplayName on top of the base fields, so the other
         /// scalars and all links are left out of it. e must be a TC.LocationSummary, and the base
         /// fill runs first.
         /// </summary>
         protected override void FillAutomatically(SellenorDBEntity e)
         {
            TC.LocationSummary o = (e as TC.LocationSummary);
            base.FillAutomatically(o);

            DisplayName = o.DisplayName;
         }
         #endregion
      }
      #endregion
   }
}
