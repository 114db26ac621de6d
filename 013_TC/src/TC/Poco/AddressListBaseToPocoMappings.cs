/*
 * Fills the POCO from a data entity; this is the counterpart of the export partial.
 * FillAutomatically copies scalars, narrowing by entity type as the export does. For each
 * reference member it consults ImportReferenceHandling: no entry skips the member, a null entry
 * produces a _Ref reference object, and a non-null entry produces an embedded POCO filled through
 * FillEmbedded with the same noid flag and that entry. Scalars are copied as they are, null
 * included, unless their _Gemini2Poco_Ignore flag is set. Each branch assigns freshly created
 * objects, so a member the fill does not reach keeps whatever value it had before.
 */
using System;

using MelvoRa.Gemini;
using MelvoRa.Cymerel;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace TC.Poco
{
    using OBDALIA.Poco;
    public partial class AddressListBase
    {
        // Classes mapped to Poco:
        // AddressListBase (data) -> AddressListBase (OAC)
        // AddressListBase <- AddressListBase (Specific to Poco)
		// AddressListBase <- AddressListGlobal (Specific to Poco)
        // AddressListBase <- AddressList (Specific to Poco)

        [JsonIgnore]
        protected bool SpecialType_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// When true, each _Gemini2Poco_Ignore flag stops FillAutomatically from reading that
        /// scalar, leaving the POCO field unchanged. Only Patterns is preset, by the constructor.
        /// </summary>
        [JsonIgnore]
        protected bool IsExtensible_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool AllowOverride_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool Comment_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool Patterns_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Switches off every scalar import at once. Reference members are still filled, since they
        /// depend only on ImportReferenceHandling.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            SpecialType_Gemini2Poco_Ignore = true;
            IsExtensible_Gemini2Poco_Ignore = true;
            AllowOverride_Gemini2Poco_Ignore = true;
            Comment_Gemini2Poco_Ignore = true;
            DisplayName_Gemini2Poco_Ignore = true;
            Patterns_Gemini2Poco_Ignore = true;
        }

        /// <summary>
        /// The cast requires a TC.AddressListBase. The base class fill runs first with the same
        /// noid flag, and then this class's members are filled.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            var poco = (TC.AddressListBase)e;

            // call FillAutomatically on base class
            base.FillAutomatically(poco, noid);


            // Comment, DisplayName and the type-specific scalars are read only from
            // AddressListNamed entities.
            if (poco is TC.AddressListNamed al_oac)
            {
                // This test uses e while the outer one uses poco; both refer to the same object,
                // so the checks agree.
                if (e is AddressListSpecial al_oac_AddressListSpecial)
                {
                    if (!SpecialType_Gemini2Poco_Ignore)
                    {
                        // Assigned without a null check, so whatever the entity holds replaces any
                        // earlier POCO value.
                        SpecialType = al_oac_AddressListSpecial.SpecialType;
                    }
                }

                // Only AddressListGlobal entities supply IsExtensible, AllowOverride and Override.
                if (e is AddressListGlobal al_oac_AddressListGlobal)
                {
                    if (!IsExtensible_Gemini2Poco_Ignore)
                    {
                        IsExtensible = al_oac_AddressListGlobal.IsExtensible;
                    }
                    if (!AllowOverride_Gemini2Poco_Ignore)
                    {
                        AllowOverride = al_oac_AddressListGlobal.AllowOverride;
                    }
                    // With an entry present and a null Override on the entity, both Override and
                    // Override_Ref are left untouched. They are not reset to null.
                    if (ImportReferenceHandling.ContainsKey(AddressListGlobal.MemberSchema.Override))
                    {
                        var o = al_oac_AddressListGlobal.Override;
                        if (o != null)
                        {
                            var importInfo = ImportReferenceHandling[AddressListGlobal.MemberSchema.Override];
                            if (importInfo == null)
                            {
                                // A null entry yields only a reference. The override's content,
                                // including its Patterns and Enabled flag, is not copied into the
                                // POCO here.
                                Override_Ref = new TenantOverride.ReferenceObject();
                                Override_Ref.Fill(o);
                            }
                            else
                            {
                                // A non-null entry embeds a full TenantOverride POCO, which
                                // receives the same noid flag and the entry itself.
                                Override = new TenantOverride();
                                Override.FillEmbedded(o, noid, importInfo);
                            }
                        }
                    }
                }
                // Unlike the export, null is copied too, so an entity without a comment clears the
                // POCO's Comment.
                if (!Comment_Gemini2Poco_Ignore)
                {
                    // string
                    Comment = al_oac.Comment;
                }
                // DisplayName is copied unconditionally unless ignored, matching Comment.
                if (!DisplayName_Gemini2Poco_Ignore)
                {
                    // string
                    DisplayName = al_oac.DisplayName;
                }
            }
            
            // These members are read only from AddressList entities. The block is independent of
            // the AddressListNamed check above.
            if (poco is AddressList al_oac_AddressList)
            {
                // ServerAdmins becomes a ToolServer.ReferenceObject when the entry is null, or an
                // embedded ToolServer when it is not. ServerReply, ServerNotifier and UAQServer
                // repeat this under their own keys.
                if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.ServerAdmins))
                {
                    var o = al_oac_AddressList.ServerAdmins;
                    if (o != null)
                    {
                        var importInfo = ImportReferenceHandling[AddressList.MemberSchema.ServerAdmins];
                        if (importInfo == null)
                        {
                            ServerAdmins_Ref = new ToolServer.ReferenceObject();
                            ServerAdmins_Ref.Fill(o);
                        }
                        else
                        {
                            ServerAdmins = new ToolServer();
                            ServerAdmins.FillEmbedded(o, noid, importInfo);
                        }
                    }
                }
                // Action is imported as a POCO of the base type ActionBase, whatever entity type
                // the export later writes it as.
                if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.Action))
                {
                    var o = al_oac_AddressList.Action;
                    if (o != null)
                    {
                        var importInfo = ImportReferenceHandling[AddressList.MemberSchema.Action];
                        if (importInfo == null)
                        {
                            Action_Ref = new ActionBase.ReferenceObject();
                            Action_Ref.Fill(o);
                        }
                        else
                        {
                            Action = new ActionBase();
                            Action.FillEmbedded(o, noid, importInfo);
                        }
                    }
                }
                // ActionReRoute is also built as an ActionBase POCO, so both action members share
                // one POCO type on this side.
                if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.ActionReRoute))
                {
                    var o = al_oac_AddressList.ActionReRoute;
                    if (o != null)
                    {
                        var importInfo = ImportReferenceHandling[AddressList.MemberSchema.ActionReRoute];
                        if (importInfo == null)
                        {
                            ActionReRoute_Ref = new ActionBase.ReferenceObject();
                            ActionReRoute_Ref.Fill(o);
                        }
                        else
                        {
                            ActionReRoute = new ActionBase();
                            ActionReRoute.FillEmbedded(o, noid, importInfo);
                        }
                    }
                }
                // Summary is read into a LocationSummary POCO or a reference, independently of the
                // LocationSummary member below.
                if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.Summary))
                {
                    var o = al_oac_AddressList.Summary;
                    if (o != null)
                    {
                        var importInfo = ImportReferenceHandling[AddressList.MemberSchema.Summary];
                        if (importInfo == null)
                        {
                            Summary_Ref = new LocationSummary.ReferenceObject();
                            Summary_Ref.Fill(o);
                        }
                        else
                        {
                            Summary = new LocationSummary();
                            Summary.FillEmbedded(o, noid, importInfo);
                        }
                    }
                }
                // ServerReply follows the ServerAdmins pattern. A null ServerReply on the entity
                // leaves both POCO fields as they were.
                if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.ServerReply))
                {
                    var o = al_oac_AddressList.ServerReply;
                    if (o != null)
                    {
                        var importInfo = ImportReferenceHandling[AddressList.MemberSchema.ServerReply];
                        if (importInfo == null)
                        {
                            ServerReply_Ref = new ToolServer.ReferenceObject();
                            ServerReply_Ref.Fill(o);
                        }
                        else
                        {
                            ServerReply = new ToolServer();
                            ServerReply.FillEmbedded(o, noid, importInfo);
                        }
                    }
                }
                // SpamWhiteList is built as a SpamCritBase POCO. Filljobs later reads the Job of
                // the entity's spam lists, not this POCO.
                if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.SpamWhiteList))
                {
                    var o = al_oac_AddressList.SpamWhiteList;
                    if (o != null)
                    {
                        var importInfo = ImportReferenceHandling[AddressList.MemberSchema.SpamWhiteList];
                        if (importInfo == null)
                        {
                            SpamWhiteList_Ref = new SpamCritBase.ReferenceObject();
                            SpamWhiteList_Ref.Fill(o);
                        }
                        else
                        {
                            SpamWhiteList = new SpamCritBase();
                            SpamWhiteList.FillEmbedded(o, noid, importInfo);
                        }
                    }
                }
                // SLAMAE is filled as SLAMA or SLAMA.ReferenceObject. SLAMAP below uses the same
                // types under its own key.
                if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.SLAMAE))
                {
                    var o = al_oac_AddressList.SLAMAE;
                    if (o != null)
                    {
                        var importInfo = ImportReferenceHandling[AddressList.MemberSchema.SLAMAE];
                        if (importInfo == null)
                        {
                            SLAMAE_Ref = new SLAMA.ReferenceObject();
                            SLAMAE_Ref.Fill(o);
                        }
                        else
                        {
                            SLAMAE = new SLAMA();
                            SLAMAE.FillEmbedded(o, noid, importInfo);
                        }
                    }
                }
                // DomainNotifier is the first of four ToolDomain members, each handled by the same
                // null-entry or embedded choice.
                if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainNotifier))
                {
                    var o = al_oac_AddressList.DomainNotifier;
                    if (o != null)
                    {
                        var importInfo = ImportReferenceHandling[AddressList.MemberSchema.DomainNotifier];
                        if (importInfo == null)
                        {
                            DomainNotifier_Ref = new ToolDomain.ReferenceObject();
                            DomainNotifier_Ref.Fill(o);
                        }
                        else
                        {
                            DomainNotifier = new ToolDomain();
                            DomainNotifier.FillEmbedded(o, noid, importInfo);
                        }
                    }
                }
                // ServerNotifier repeats the ToolServer pattern under its own schema key.
                if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.ServerNotifier))
                {
                    var o = al_oac_AddressList.ServerNotifier;
                    if (o != null)
                    {
                        var importInfo = ImportReferenceHandling[AddressList.MemberSchema.ServerNotifier];
                        if (importInfo == null)
                        {
                            ServerNotifier_Ref = new ToolServer.ReferenceObject();
                            ServerNotifier_Ref.Fill(o);
                        }
                        else
                        {
                            ServerNotifier = new ToolServer();
                            ServerNotifier.FillEmbedded(o, noid, importInfo);
                        }
                    }
                }
                // SLAMAP mirrors SLAMAE, with only the entity member and the key changed.
                if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.SLAMAP))
                {
                    var o = al_oac_AddressList.SLAMAP;
                    if (o != null)
                    {
                        var importInfo = ImportReferenceHandling[AddressList.MemberSchema.SLAMAP];
                        if (importInfo == null)
                        {
                            SLAMAP_Ref = new SLAMA.ReferenceObject();
                            SLAMAP_Ref.Fill(o);
                        }
                        else
                        {
                            SLAMAP = new SLAMA();
                            SLAMAP.FillEmbedded(o, noid, importInfo);
                        }
                    }
                }
                // UAQServer follows the same ToolServer steps as the other server members.
                if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.UAQServer))
                {
                    var o = al_oac_AddressList.UAQServer;
                    if (o != null)
                    {
                        var importInfo = ImportReferenceHandling[AddressList.MemberSchema.UAQServer];
                        if (importInfo == null)
                        {
                            UAQServer_Ref = new ToolServer.ReferenceObject();
                            UAQServer_Ref.Fill(o);
                        }
                        else
                        {
                            UAQServer = new ToolServer();
                            UAQServer.FillEmbedded(o, noid, importInfo);
                        }
                    }
                }
                // Count is read directly, so the entity list must be non-null. An empty list
                // leaves both POCO lists null, so they are omitted from the JSON. Example: two
                // journal jobs and a non-null entry give a two-element JournalAddressList of
                // embedded JobBase POCOs in source order.
                if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.JournalAddressList))
                {
                    var l = al_oac_AddressList.JournalAddressList;
                    if (l.Count > 0)
                    {
                        var importInfo = ImportReferenceHandling[AddressList.MemberSchema.JournalAddressList];
                        if (importInfo == null)
                        {
                            // A new list is created on each fill, so references from an earlier
                            // fill are replaced, not appended to.
                            JournalAddressList_Ref = new System.Collections.Generic.List<JobBase.ReferenceObject>();
                            foreach (var o in l)
                            {
                                var ref_o = new JobBase.ReferenceObject();
                                ref_o.Fill(o);
                                JournalAddressList_Ref.Add(ref_o);
                            }
                        }
                        else
                        {
                            JournalAddressList = new System.Collections.Generic.List<JobBase>();
                            foreach (var o in l)
                            {
                                var member_o = new JobBase();
                                member_o.FillEmbedded(o, noid, importInfo);
                                JournalAddressList.Add(member_o);
                            }
                        }
                    }
                }
                // SpamBlackList is built as a SpamCritBase POCO, the same as SpamWhiteList.
                if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.SpamBlackList))
                {
                    var o = al_oac_AddressList.SpamBlackList;
                    if (o != null)
                    {
                        var importInfo = ImportReferenceHandling[AddressList.MemberSchema.SpamBlackList];
                        if (importInfo == null)
                        {
                            SpamBlackList_Ref = new SpamCritBase.ReferenceObject();
                            SpamBlackList_Ref.Fill(o);
                        }
                        else
                        {
                            SpamBlackList = new SpamCritBase();
                            SpamBlackList.FillEmbedded(o, noid, importInfo);
                        }
                    }
                }
                // DomainInternal uses the ToolDomain pattern under its own key.
                if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainInternal))
                {
                    var o = al_oac_AddressList.DomainInternal;
                    if (o != null)
                    {
                        var importInfo = ImportReferenceHandling[AddressList.MemberSchema.DomainInternal];
                        if (importInfo == null)
                        {
                            DomainInternal_Ref = new ToolDomain.ReferenceObject();
                            DomainInternal_Ref.Fill(o);
                        }
                        else
                        {
                            DomainInternal = new ToolDomain();
                            DomainInternal.FillEmbedded(o, noid, importInfo);
                        }
                    }
                }
                // DomainReply uses the ToolDomain pattern under its own key.
                if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainReply))
                {
                    var o = al_oac_AddressList.DomainReply;
                    if (o != null)
                    {
                        var importInfo = ImportReferenceHandling[AddressList.MemberSchema.DomainReply];
                        if (importInfo == null)
                        {
                            DomainReply_Ref = new ToolDomain.ReferenceObject();
                            DomainReply_Ref.Fill(o);
                        }
                        else
                        {
                            DomainReply = new ToolDomain();
                            DomainReply.FillEmbedded(o, noid, importInfo);
                        }
                    }
                }
                // DomainAdmins is the last of the ToolDomain members.
                if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainAdmins))
                {
                    var o = al_oac_AddressList.DomainAdmins;
                    if (o != null)
                    {
                        var importInfo = ImportReferenceHandling[AddressList.MemberSchema.DomainAdmins];
                        if (importInfo == null)
                        {
                            DomainAdmins_Ref = new ToolDomain.ReferenceObject();
                            DomainAdmins_Ref.Fill(o);
                        }
                        else
                        {
                            DomainAdmins = new ToolDomain();
                            DomainAdmins.FillEmbedded(o, noid, importInfo);
                        }
                    }
                }
                // Admission becomes an AdmissionEntry POCO or an AdmissionEntry.ReferenceObject.
                if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.Admission))
                {
                    var o = al_oac_AddressList.Admission;
                    if (o != null)
                    {
                        var importInfo = ImportReferenceHandling[AddressList.MemberSchema.Admission];
                        if (importInfo == null)
                        {
                            Admission_Ref = new AdmissionEntry.ReferenceObject();
                            Admission_Ref.Fill(o);
                        }
                        else
                        {
                            Admission = new AdmissionEntry();
                            Admission.FillEmbedded(o, noid, importInfo);
                        }
                    }
                }
                // Here the name ReviewOptions refers both to the POCO field and to its type. The
                // reference is ReviewOptions.ReferenceObject.
                if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.ReviewOptions))
                {
                    var o = al_oac_AddressList.ReviewOptions;
                    if (o != null)
                    {
                        var importInfo = ImportReferenceHandling[AddressList.MemberSchema.ReviewOptions];
                        if (importInfo == null)
                        {
                            ReviewOptions_Ref = new ReviewOptions.ReferenceObject();
                            ReviewOptions_Ref.Fill(o);
                        }
                        else
                        {
                            ReviewOptions = new ReviewOptions();
                            ReviewOptions.FillEmbedded(o, noid, importInfo);
                        }
                    }
                }
                // LocationSummary is imported separately from Summary, even though both use
                // LocationSummary POCOs.
                if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.LocationSummary))
                {
                    var o = al_oac_AddressList.LocationSummary;
                    if (o != null)
                    {
                        var importInfo = ImportReferenceHandling[AddressList.MemberSchema.LocationSummary];
                        if (importInfo == null)
                        {
                            LocationSummary_Ref = new LocationSummary.ReferenceObject();
                            LocationSummary_Ref.Fill(o);
                        }
                        else
                        {
                            LocationSummary = new LocationSummary();
                            LocationSummary.FillEmbedded(o, noid, importInfo);
                        }
                    }
                }
                // Tenant is the last AddressList-only member and becomes a TenantProvisioned POCO
                // or a reference.
                if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.Tenant))
                {
                    var o = al_oac_AddressList.Tenant;
                    if (o != null)
                    {
                        var importInfo = ImportReferenceHandling[AddressList.MemberSchema.Tenant];
                        if (importInfo == null)
                        {
                            Tenant_Ref = new TenantProvisioned.ReferenceObject();
                            Tenant_Ref.Fill(o);
                        }
                        else
                        {
                            Tenant = new TenantProvisioned();
                            Tenant.FillEmbedded(o, noid, importInfo);
                        }
                    }
                }
            }
            
            // The constructor sets this flag, so by default the raw string is not copied.
            // FillManually parses the chosen pattern source into PatternItems and PatternList
            // instead.
            if (!Patterns_Gemini2Poco_Ignore)
            {
                // string
                Patterns = poco.Patterns;
            }
            // Reached for every address list. Because the constructor stores null for this key,
            // the default result is ChildrenList_Ref. Example: an entity with three children
            // yields three AddressListBase.ReferenceObject entries, each filled through the nested
            // ReferenceObject's fill.
            if (ImportReferenceHandling.ContainsKey(TC.AddressListBase.MemberSchema.ChildrenList))
            {
                var l = poco.ChildrenList;
                if (l.Count > 0)
                {
                    var importInfo = ImportReferenceHandling[TC.AddressListBase.MemberSchema.ChildrenList];
                    if (importInfo == null)
                    {
                        ChildrenList_Ref = new System.Collections.Generic.List<AddressListBase.ReferenceObject>();
                        foreach (var o in l)
                        {
                            var ref_o = new AddressListBase.ReferenceObject();
                            ref_o.Fill(o);
                            ChildrenList_Ref.Add(ref_o);
                        }
                    }
                    else
                    {
                        ChildrenList = new System.Collections.Generic.List<AddressListBase>();
                        foreach (var o in l)
                        {
                            // Used only when the entry has been replaced with a non-null value.
                            // Each child is then a full AddressListBase POCO, which runs this same
                            // constructor.
                            var member_o = new AddressListBase();
                            member_o.FillEmbedded(o, noid, importInfo);
                            ChildrenList.Add(member_o);
                        }
                    }
                }
            }
            // ParentList must be non-null, as with the other lists. Nothing in these files presets
            // its entry, so whether it becomes references or embedded POCOs depends on the
            // caller's handling map.
            if (ImportReferenceHandling.ContainsKey(TC.AddressListBase.MemberSchema.ParentList))
            {
                var l = poco.ParentList;
                if (l.Count > 0)
                {
                    var importInfo = ImportReferenceHandling[TC.AddressListBase.MemberSchema.ParentList];
                    if (importInfo == null)
                    {
                        ParentList_Ref = new System.Collections.Generic.List<AddressListBase.ReferenceObject>();
                        foreach (var o in l)
                        {
                            var ref_o = new AddressListBase.ReferenceObject();
                            ref_o.Fill(o);
                            ParentList_Ref.Add(ref_o);
                        }
                    }
                    else
                    {
                        ParentList = new System.Collections.Generic.List<AddressListBase>();
                        foreach (var o in l)
                        {
                            var member_o = new AddressListBase();
                            member_o.FillEmbedded(o, noid, importInfo);
                            ParentList.Add(member_o);
                        }
                    }
                }
            }
            // Parent overrides become TenantOverride references or embedded TenantOverride POCOs,
            // matching the single Override member.
            if (ImportReferenceHandling.ContainsKey(TC.AddressListBase.MemberSchema.ParentListOverride))
            {
                var l = poco.ParentListOverride;
                if (l.Count > 0)
                {
                    var importInfo = ImportReferenceHandling[TC.AddressListBase.MemberSchema.ParentListOverride];
                    if (importInfo == null)
                    {
                        ParentListOverride_Ref = new System.Collections.Generic.List<TenantOverride.ReferenceObject>();
                        foreach (var o in l)
                        {
                            var ref_o = new TenantOverride.ReferenceObject();
                            ref_o.Fill(o);
                            ParentListOverride_Ref.Add(ref_o);
                        }
                    }
                    else
                    {
                        ParentListOverride = new System.Collections.Generic.List<TenantOverride>();
                        foreach (var o in l)
                        {
                            var member_o = new TenantOverride();
                            member_o.FillEmbedded(o, noid, importInfo);
                            ParentListOverride.Add(member_o);
                        }
                    }
                }
            }
        }
    }
}
