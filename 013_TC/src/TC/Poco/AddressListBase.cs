/*
 * Maps address-list entities to a JSON-serializable POCO and back, adding hand-written logic on
 * top of the generated mapping partials. FillManually chooses between the entity's own Patterns
 * and an enabled tenant override's Patterns, parses the chosen string into PatternItems and
 * PatternList, and gathers job references from the parent lists. BeforeExportToGeminiObject does
 * the reverse: it joins PatternItems or PatternList back into one pattern string and writes it
 * either to the override or to the entity. The constructor switches off the generated copying of
 * the raw Patterns string in both directions, so pattern data moves only through this file. It
 * also marks ChildrenList for reference-only handling. The nested ReferenceObject is the form used
 * when other objects point at an address list, carrying its ID, display name, MasterID and schema
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini;
using MelvoRa.Cymerel;
using TC;
using TC.Poco;

namespace TC.Poco
{
    using OBDALIA.Poco;
    public partial class AddressListBase : SellenorDBEntityTC, IOverridable
    {
        /// <summary>
        /// Filled from and written to AddressListSpecial entities only, by the mapping partials. A
        /// null value is left out of the JSON and, on export, leaves the entity's SpecialType
        /// unchanged.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? SpecialType;
        /// <summary>
        /// Mapped only for AddressListGlobal entities.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsExtensible;
        /// <summary>
        /// Copied from AddressListGlobal entities. When BeforeExportToGeminiObject decides where
        /// patterns go, it reads the entity's own AllowOverride, not this field.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? AllowOverride;
        /// <summary>
        /// The embedded form is set on import when the Override handling entry is non-null;
        /// Override_Ref holds the reference form when the entry is null. Every member/_Ref pair
        /// below follows this rule, and normally only one of each pair is filled.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TenantOverride Override;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TenantOverride.ReferenceObject Override_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Comment;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName;
        /// <summary>
        /// This member and the following ones up to Tenant exist only on AddressList entities. For
        /// any other list type the mapping partials leave them null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolServer ServerAdmins;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolServer.ReferenceObject ServerAdmins_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ActionBase Action;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ActionBase.ReferenceObject Action_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ActionBase ActionReRoute;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ActionBase.ReferenceObject ActionReRoute_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocationSummary Summary;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocationSummary.ReferenceObject Summary_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolServer ServerReply;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolServer.ReferenceObject ServerReply_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public SpamCritBase SpamWhiteList;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public SpamCritBase.ReferenceObject SpamWhiteList_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public SLAMA SLAMAE;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public SLAMA.ReferenceObject SLAMAE_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolDomain DomainNotifier;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolDomain.ReferenceObject DomainNotifier_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolServer ServerNotifier;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolServer.ReferenceObject ServerNotifier_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public SLAMA SLAMAP;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public SLAMA.ReferenceObject SLAMAP_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolServer UAQServer;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolServer.ReferenceObject UAQServer_Ref;
        /// <summary>
        /// List members are filled on import only when the source list has at least one element. An
        /// empty source leaves both this list and its _Ref null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<JobBase> JournalAddressList;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<JobBase.ReferenceObject> JournalAddressList_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public SpamCritBase SpamBlackList;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public SpamCritBase.ReferenceObject SpamBlackList_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolDomain DomainInternal;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolDomain.ReferenceObject DomainInternal_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolDomain DomainReply;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolDomain.ReferenceObject DomainReply_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolDomain DomainAdmins;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolDomain.ReferenceObject DomainAdmins_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AdmissionEntry Admission;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AdmissionEntry.ReferenceObject Admission_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ReviewOptions ReviewOptions;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ReviewOptions.ReferenceObject ReviewOptions_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocationSummary LocationSummary;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocationSummary.ReferenceObject LocationSummary_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TenantProvisioned Tenant;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TenantProvisioned.ReferenceObject Tenant_Ref;
        /// <summary>
        /// The raw pattern string. The constructor turns off its generated copying in both
        /// directions, so it normally stays null and PatternItems and PatternList carry the data
        /// instead.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Patterns;
        /// <summary>
        /// The generated import fills only ChildrenList_Ref, because the constructor maps this
        /// member's handling entry to null. FillWithOverride is the path that fills this embedded
        /// list.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<AddressListBase> ChildrenList;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<AddressListBase.ReferenceObject> ChildrenList_Ref;
        /// <summary>
        /// FillManually does not read this field. Filljobs walks the entity's ParentList directly.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<AddressListBase> ParentList;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<AddressListBase.ReferenceObject> ParentList_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TenantOverride> ParentListOverride;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TenantOverride.ReferenceObject> ParentListOverride_Ref;

        /// <summary>
        /// Null or OverrideData lets FillManually use an override, and OverrideData also forces the
        /// override on when its Enabled flag is false. Any other value keeps the entity's own
        /// patterns.
        /// </summary>
        protected OverrideOption? OverrideOption { get; set; }

        /// <summary>
        /// Sets up the handling flags before any fill or export runs, so the generated partials see
        /// them on every instance, including the children created in FillWithOverride.
        /// </summary>
        public AddressListBase()
        {
            Patterns_Gemini2Poco_Ignore = true;
            // Storing the key with a null value selects reference handling. Import then builds
            // ChildrenList_Ref, export links ChildrenList_Ref, and the protection passes skip the
            // children.
            ImportReferenceHandling[TC.AddressListBase.MemberSchema.ChildrenList] = null;
            Patterns_Poco2Gemini_Ignore = true;
            ExportReferenceHandling[TC.AddressListBase.MemberSchema.ChildrenList] = null;
        }

        /// <summary>
        /// The parsed form of the active pattern string. On export it takes precedence over
        /// PatternList when both are set.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<AddressListPatternItem> PatternItems { get; set; }

        /// <summary>
        /// The same patterns as PatternItems, as plain strings. It is used on export only when
        /// PatternItems is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<string> PatternList { get; set; }

        /// <summary>
        /// DefaultValueHandling.Ignore drops this from the JSON while it is null. AddJobReference
        /// creates it lazily with a JobReferenceComparer, so references that comparer deems equal
        /// are stored once.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public HashSet<JobBase.ReferenceObject> Jobs { get; set; }

        /// <summary>
        /// Set only while filling from an AddressListGlobal that has an override. On export, a
        /// non-null value is copied to the override's Enabled flag.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? OverrideEnabled { get; private set; }

        /// <summary>
        /// Taken from the override's LastModDate whenever an override exists, even if that override
        /// is then not used for the patterns.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastModDateOverride { get; private set; }

		/// <summary>
		/// Runs the common base fill first, then picks the pattern source. Example: an
		/// AddressListGlobal whose override has Enabled false, with OverrideOption null, gets
		/// OverrideEnabled false and falls through to its own Patterns. The same entity with
		/// OverrideOption OverrideData gets true and uses the override's Patterns and children.
		/// </summary>
		protected override void FillManually(SellenorDBEntity e, bool noid)
        {

            // fill common fields
            base.FillManually(e, noid);

            // switch on the override mechanism if an AddressListGlobal with an override is filling
            if (e is AddressListGlobal all && all.Override != null)
            {
                // Starts as false, so any OverrideOption other than null or OverrideData leaves it
                // false and reaches the non-override path below.
                OverrideEnabled = false;
                // Recorded before the option check, so it is set even when the override ends up
                // unused.
                LastModDateOverride = MelvoRa.Gemini.Poco.Services.GetPocoDateTime(all.Override.LastModDate);

                if (this.OverrideOption == null || this.OverrideOption == TC.Poco.OverrideOption.OverrideData)
                {					
					OverrideEnabled = all.Override.Enabled || this.OverrideOption == TC.Poco.OverrideOption.OverrideData;
                    // The cast is safe because the line above has just assigned a non-null value.
                    if ((bool)OverrideEnabled)
                    {
                        // Takes PatternItems, PatternList and ChildrenList from the override
                        // instead of the entity.
                        FillWithOverride(all);
                        Filljobs(all);
                        // Returning here skips FillWithoutOverride, which would otherwise replace
                        // the override patterns with the entity's own.
                        return;
                    }
                }
            }

            // The cast requires e to be a TC.AddressListBase; any other entity throws
            // InvalidCastException here.
            var poco = (TC.AddressListBase)e;
            FillWithoutOverride(poco);
            // Jobs are gathered on both paths, always from the entity's ParentList and never from
            // the override.
            Filljobs(poco);
        }

        /// <summary>
        /// Ignores null jobs, so callers can pass possibly-null members without checking them
        /// first.
        /// </summary>
        private void AddJobReference(TC.JobBase job)
        {
            if (job == null)
                return;

            // initialize our ReferenceObject hashset in case its not set
            if (Jobs == null)
                Jobs = new HashSet<JobBase.ReferenceObject>(new JobReferenceComparer());

            // finally, make sure we have the job in our collection (if ReferenceObject's were equal, this Add has no effect)
            var jobRef = CreateReferenceObject(job);
            // HashSet.Add leaves the set unchanged when the comparer finds an equal reference
            // already there.
            Jobs.Add(jobRef);
        }

        /// <summary>
        /// fills the Jobs (usually we want to do this only on the bottom address list!)
        /// this works recursievly, so there is no need to examine children - every address list has references to its
        /// parent address lists, so we only need to examine the parent address lists of this
        /// </summary>
        /// <param name="entity"></param>
        private void Filljobs(TC.AddressListBase entity)
        {
            // Looks only at the direct entries of entity.ParentList and skips any entry that is
            // not an AddressList. The list must be non-null, since foreach on null throws.
            foreach (TC.AddressListBase p in entity.ParentList)
            {
                if (!(p is AddressList al))
                    continue;

                // The job of each spam list is collected through AddJobReference, which also
                // covers a null Job.
                if (al.SpamBlackList != null)
                    AddJobReference(al.SpamBlackList.Job);


                if (al.SpamWhiteList != null)
                    AddJobReference(al.SpamWhiteList.Job);

                // Both JobSen and JobRec of SLAMAE are added. SLAMAP below is handled the same
                // way.
                if (al.SLAMAE != null)
                {
                    if (al.SLAMAE.JobSen != null)
                        AddJobReference(al.SLAMAE.JobSen);
                    if (al.SLAMAE.JobRec != null)
                        AddJobReference(al.SLAMAE.JobRec);
                }
                if (al.SLAMAP != null)
                {
                    if (al.SLAMAP.JobSen != null)
                        AddJobReference(al.SLAMAP.JobSen);
                    if (al.SLAMAP.JobRec != null)
                        AddJobReference(al.SLAMAP.JobRec);
                }
                // The result of GetJobForAction goes through AddJobReference, which drops a null
                // result.
                if (al.Action != null)
                    AddJobReference(al.Action.GetJobForAction());
                if (al.ActionReRoute != null)
                    AddJobReference(al.ActionReRoute.GetJobForAction());
            }
        }

        /// <summary>
        /// Reads both the patterns and the children from the override, not from the entity.
        /// </summary>
        private void FillWithOverride(AddressListGlobal entity)
        {
            // The converter parses the string once and then serves both the item form and the
            // string form.
            var converter = AddressListConverter.FromString(entity.Override.Patterns);
            PatternItems = converter.AsItemList();
            PatternList = converter.AsStringList();

            // Each override child gets a fresh POCO filled through FillManually. A child that is
            // itself an AddressListGlobal with an override therefore resolves it the same way,
            // with OverrideOption null on the new instance.
            ChildrenList = entity.Override.ChildrenList.Select(child =>
            {
                // we call fill manually on children because this is a poco-2-poco mapping and parents are needed
                // to calculate patterns
                AddressListBase addressListBase = new AddressListBase();
                addressListBase.FillManually(child, false);

                return addressListBase;
            }).ToList();
        }

        /// <summary>
        /// Only the pattern members are set on this path; ChildrenList stays as the generated fill
        /// left it.
        /// </summary>
        private void FillWithoutOverride(TC.AddressListBase entity)
        {
            var converter = AddressListConverter.FromString(entity.Patterns);
            PatternItems = converter.AsItemList();
            PatternList = converter.AsStringList();
        }

        /// <summary>
        /// Returns null for a null job. Otherwise it returns a new reference filled from that job.
        /// </summary>
        private JobBase.ReferenceObject CreateReferenceObject(TC.JobBase job)
        {
            if (job == null)
                return null;

            var jobRef = new JobBase.ReferenceObject();
            jobRef.Fill(job);
            return jobRef;
        }

        /// <summary>
        /// Always permits creation and reports no message.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            msg = null;
            return true;
        }

        // information from Frontend to Backend *******************************************************************************************************

        public override void BeforeExportToGeminiObject(SellenorDBEntity entity)
        {
            // The override path needs all three conditions. Example: a global list with
            // AllowOverride true that is not the master entity takes the else branch, and its own
            // Patterns are written.
            if (entity is AddressListGlobal all && all.AllowOverride && entity.IsMasterEntity())
            {
                if (all.Override == null)
                {
                    // Creates the override on demand and registers it with the same DBContext
                    // before anything is written to it.
                    var ovr = Services.CreateEntity<AddressListGlobalOverride>(all.DBContext);
                    all.Override = ovr;
                    all.DBContext.UpdateEntity(ovr);
                }
                // The using block disposes the KeepModificationDate scope on every exit, including
                // the early return below.
                using (new SellenorDBEntity.KeepModificationDate(all.Override))
                {					
					// A null OverrideEnabled leaves the stored Enabled flag as it is.
					if (OverrideEnabled != null)
						all.Override.Enabled = (bool)OverrideEnabled;
                    // A disabled override keeps its stored patterns. Because this is the override
                    // branch, the entity's own Patterns are not written either.
                    if (!all.Override.Enabled)
                        return;

                    // PatternItems wins when both are set. If both are null, no pattern string is
                    // written.
                    if (PatternItems != null)
                        all.Override.Patterns = ConvertPatternItemsToPattern();
                    else if (PatternList != null)
                        all.Override.Patterns = ConvertPatternListToPattern();
                }
            }
            else
            {
                // Here the patterns are written straight into the entity's Patterns member.
                var poco = (TC.AddressListBase)entity;

                if (PatternItems != null)
                    poco.Patterns = ConvertPatternItemsToPattern();
                else if (PatternList != null)
                    poco.Patterns = ConvertPatternListToPattern();
            }
        }

        /// <summary>
        /// Joins PatternItems into the single pattern string that FromString parses on the fill
        /// side.
        /// </summary>
        private string ConvertPatternItemsToPattern()
        {
            return AddressListConverter.FromList(PatternItems).AsAddressListString();
        }

        private string ConvertPatternListToPattern()
        {
            return AddressListConverter.FromList(PatternList).AsAddressListString();
        }

        /// <summary>
        /// Builds the reference from this POCO's own values, not from a data entity.
        /// </summary>
        public AddressListBase.ReferenceObject AsReferenceObject() => new AddressListBase.ReferenceObject(this);

        /// <summary>
        /// Adds MasterId and SchemaName to the base reference so that receivers can find the master
        /// record and the concrete schema.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Serialized as MasterID and omitted when null.
            /// </summary>
            [JsonProperty("MasterID", NullValueHandling = NullValueHandling.Ignore)]
            public long? MasterId { get; private set; }

            [JsonProperty("_SchemaName", NullValueHandling = NullValueHandling.Ignore)]
            public string SchemaName { get; private set; }

            public ReferenceObject()
            {
            }

            /// <summary>
            /// Copies the POCO's ID, DisplayName, MasterID and _SchemaName directly.
            /// </summary>
            public ReferenceObject(AddressListBase o)
            {
                base.ObjectID = o.ID;
                base.DisplayName = o.DisplayName;
                MasterId = o.MasterID;
                SchemaName = o._SchemaName;
            }

            /// <summary>
            /// Fills from a data entity. MasterId and SchemaName come only from address lists, and
            /// DisplayName only from AddressListNamed entities.
            /// </summary>
            protected override void FillManually(SellenorDBEntity entity)
            {
                base.FillManually(entity);

                if (entity is TC.AddressListBase)
                {
                    MasterId = entity.MasterID;
                    // The cast requires the entity to be a SellenorReflection; the class name of
                    // its schema becomes SchemaName.
                    SchemaName = ((SellenorReflection)entity).Schema.ClassName;
                }

                // Replaces the display name the base fill set with the named list's own
                // DisplayName.
                if (entity is TC.AddressListNamed named)
                    base.DisplayName = named.DisplayName;
            }

            /// <summary>
            /// The cast requires a TC.AddressListBase before delegating to the base fill.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                var poco = (TC.AddressListBase)e;
                base.FillAutomatically(poco);
            }
        }
    }
}
