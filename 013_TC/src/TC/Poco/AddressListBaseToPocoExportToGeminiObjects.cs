/*
 * Copies POCO values back into the data entity. ExportToGeminiObject writes the scalar fields,
 * narrowing by entity type so that SpecialType reaches only AddressListSpecial entities and
 * IsExtensible and AllowOverride only AddressListGlobal ones. A null POCO value or a set
 * _Poco2Gemini_Ignore flag leaves the entity value untouched. ExportReferencedObjects handles each
 * reference member through ExportReferenceHandling: with no entry the member is skipped, with a
 * non-null entry the embedded POCO is written as an object, and with a null entry the matching
 * _Ref field is linked as a reference. In both cases a change-log entry is recorded before the
 * entity member is set.
 */
using System;
using System.Linq;

using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Cymerel;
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
        protected bool SpecialType_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Each _Poco2Gemini_Ignore flag, when true, stops ExportToGeminiObject from writing that
        /// scalar. All of them start false except Patterns, which the constructor sets.
        /// </summary>
        [JsonIgnore]
        protected bool IsExtensible_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool AllowOverride_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool Comment_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool Patterns_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Turns off every scalar export at once, so only referenced objects and the hand-written
        /// pattern logic still change the entity. Nothing in these files turns the flags back on.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            SpecialType_Poco2Gemini_Ignore = true;
            IsExtensible_Poco2Gemini_Ignore = true;
            AllowOverride_Poco2Gemini_Ignore = true;
            Comment_Poco2Gemini_Ignore = true;
            DisplayName_Poco2Gemini_Ignore = true;
            Patterns_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// The cast requires a TC.AddressListBase and throws InvalidCastException otherwise. The
        /// base class export runs first, and the assignments below are applied after it.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            var poco = (TC.AddressListBase)entity;

            // call ExportToGeminiObject on base class
            base.ExportToGeminiObject(poco);

            // Comment, DisplayName and the type-specific scalars are written only for
            // AddressListNamed entities. Other address lists receive at most Patterns from this
            // method.
            if (poco is TC.AddressListNamed al_oac)
            {
                // Reached only when the entity is both AddressListNamed and AddressListSpecial.
                if (poco is AddressListSpecial al_oac_AddressListSpecial)
                {
                    if (!SpecialType_Poco2Gemini_Ignore)
                    {
                        // Without this null check, reading SpecialType.Value would throw. With it,
                        // an absent value leaves the entity's SpecialType as it was.
                        if (SpecialType != null)
                            al_oac_AddressListSpecial.SpecialType = SpecialType.Value;
                    }
                }


                // IsExtensible and AllowOverride exist only on AddressListGlobal, and each has its
                // own ignore flag.
                if (poco is AddressListGlobal al_oac_AddressListGlobal)
                {
                    if (!IsExtensible_Poco2Gemini_Ignore)
                    {
                        if (IsExtensible != null)
                            al_oac_AddressListGlobal.IsExtensible = IsExtensible.Value;
                    }
                    if (!AllowOverride_Poco2Gemini_Ignore)
                    {
                        // The entity's AllowOverride written here is the value
                        // BeforeExportToGeminiObject reads to choose the override path.
                        if (AllowOverride != null)
                            al_oac_AddressListGlobal.AllowOverride = AllowOverride.Value;
                    }
                }

                // Only null is skipped. An empty string still overwrites the entity's Comment.
                if (!Comment_Poco2Gemini_Ignore)
                {
                    if (Comment != null)
                        // string
                        al_oac.Comment = Comment;
                }
                // The same rule applies to DisplayName: null keeps the entity value, and any
                // string, empty included, replaces it.
                if (!DisplayName_Poco2Gemini_Ignore)
                {
                    if (DisplayName != null)
                        // string
                        al_oac.DisplayName = DisplayName;
                }

            }

            // Reached for every address list. The constructor sets Patterns_Poco2Gemini_Ignore, so
            // by default this copy is skipped and BeforeExportToGeminiObject writes the pattern
            // string instead.
            if (!Patterns_Poco2Gemini_Ignore)
            {
                if (Patterns != null)
                    // string
                    poco.Patterns = Patterns;
            }
        }


        // Information from Backend to Frontend ***********************************************************************************************
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            // Same cast requirement as in ExportToGeminiObject. The base export of referenced
            // objects runs before this class's members.
            var poco = (TC.AddressListBase)entity;

            // call the export on the based class
            base.ExportReferencedObjects(ctx, poco);

            // The Override member lives only on AddressListGlobal, which is checked inside the
            // AddressListNamed guard.
            if (poco is TC.AddressListNamed)
            {
                if (poco is AddressListGlobal al_OAC_AddressListGlobal)
                {
                    // With no entry, Override is left alone. With a non-null entry, the embedded
                    // Override is logged and written as an AddressListGlobalOverride; a null
                    // Override then does nothing, even if Override_Ref is set. With a null entry,
                    // Override_Ref is logged and linked instead.
                    if (ExportReferenceHandling.ContainsKey(AddressListGlobal.MemberSchema.Override))
                    {
                        var exportInfo = ExportReferenceHandling[AddressListGlobal.MemberSchema.Override];
                        if (exportInfo != null)
                        {
                            if (Override != null)
                            {
                                // The change log is recorded from the POCO value before
                                // SetSingleObject changes the entity, with
                                // exportInfo.LogAsReference passed through unchanged.
                                Services.SetChangeLogObject<AddressListBase, TenantOverride>(this, AddressListGlobal.MemberSchema.Override, Override, exportInfo.LogAsReference);
                                // The first type argument is the POCO type and the second is the
                                // entity type the member is written as. IsCreating(entity) and the
                                // same exportInfo are passed along with the context.
                                Services.SetSingleObject<TenantOverride, AddressListGlobalOverride>(ctx, Override, al_OAC_AddressListGlobal, AddressListGlobal.MemberSchema.Override, IsCreating(al_OAC_AddressListGlobal), exportInfo);
                            }
                        }
                        else if (Override_Ref != null)
                        {
                            Services.SetChangeLogReference<AddressListBase, TenantOverride.ReferenceObject>(this, AddressListGlobal.MemberSchema.Override, Override_Ref);
                            // The reference path takes only the context, the _Ref value, the
                            // entity and the member schema; no handling entry is passed.
                            Services.SetSingleReference<TenantOverride.ReferenceObject, AddressListGlobalOverride>(ctx, Override_Ref, al_OAC_AddressListGlobal, AddressListGlobal.MemberSchema.Override);
                        }
                    }
                }
            }
            // These members exist only on AddressList, so this block runs for that type alone. It
            // is not nested under the AddressListNamed check.
            if (poco is AddressList al_OAC_AddressList)
            {
                // ServerAdmins is exported as TC.ToolServer. ServerReply, ServerNotifier and
                // UAQServer below use the same entity type and the same three-way choice on the
                // handling entry.
                if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.ServerAdmins))
                {
                    var exportInfo = ExportReferenceHandling[AddressList.MemberSchema.ServerAdmins];
                    if (exportInfo != null)
                    {
                        if (ServerAdmins != null)
                        {
                            Services.SetChangeLogObject<AddressListBase, ToolServer>(this, AddressList.MemberSchema.ServerAdmins, ServerAdmins, exportInfo.LogAsReference);
                            Services.SetSingleObject<ToolServer, TC.ToolServer>(ctx, ServerAdmins, al_OAC_AddressList, AddressList.MemberSchema.ServerAdmins, IsCreating(al_OAC_AddressList), exportInfo);
                        }
                    }
                    else if (ServerAdmins_Ref != null)
                    {
                        Services.SetChangeLogReference<AddressListBase, ToolServer.ReferenceObject>(this, AddressList.MemberSchema.ServerAdmins, ServerAdmins_Ref);
                        Services.SetSingleReference<ToolServer.ReferenceObject, TC.ToolServer>(ctx, ServerAdmins_Ref, al_OAC_AddressList, AddressList.MemberSchema.ServerAdmins);
                    }
                }
                // Action is written into the entity as ActionNotification, in both the object form
                // and the reference form.
                if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.Action))
                {
                    var exportInfo = ExportReferenceHandling[AddressList.MemberSchema.Action];
                    if (exportInfo != null)
                    {
                        if (Action != null)
                        {
                            Services.SetChangeLogObject<AddressListBase, ActionBase>(this, AddressList.MemberSchema.Action, Action, exportInfo.LogAsReference);
                            Services.SetSingleObject<ActionBase, ActionNotification>(ctx, Action, al_OAC_AddressList, AddressList.MemberSchema.Action, IsCreating(al_OAC_AddressList), exportInfo);
                        }
                    }
                    else if (Action_Ref != null)
                    {
                        Services.SetChangeLogReference<AddressListBase, ActionBase.ReferenceObject>(this, AddressList.MemberSchema.Action, Action_Ref);
                        Services.SetSingleReference<ActionBase.ReferenceObject, ActionNotification>(ctx, Action_Ref, al_OAC_AddressList, AddressList.MemberSchema.Action);
                    }
                }
                // ActionReRoute uses TC.ActionReRoute as its entity type, so the two action
                // members map to different entity classes even though both POCOs are ActionBase.
                if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.ActionReRoute))
                {
                    var exportInfo = ExportReferenceHandling[AddressList.MemberSchema.ActionReRoute];
                    if (exportInfo != null)
                    {
                        if (ActionReRoute != null)
                        {
                            Services.SetChangeLogObject<AddressListBase, ActionBase>(this, AddressList.MemberSchema.ActionReRoute, ActionReRoute, exportInfo.LogAsReference);
                            Services.SetSingleObject<ActionBase, TC.ActionReRoute>(ctx, ActionReRoute, al_OAC_AddressList, AddressList.MemberSchema.ActionReRoute, IsCreating(al_OAC_AddressList), exportInfo);
                        }
                    }
                    else if (ActionReRoute_Ref != null)
                    {
                        Services.SetChangeLogReference<AddressListBase, ActionBase.ReferenceObject>(this, AddressList.MemberSchema.ActionReRoute, ActionReRoute_Ref);
                        Services.SetSingleReference<ActionBase.ReferenceObject, TC.ActionReRoute>(ctx, ActionReRoute_Ref, al_OAC_AddressList, AddressList.MemberSchema.ActionReRoute);
                    }
                }
                // Summary is exported as TC.LocationSummary. The separate LocationSummary member
                // further down uses the same entity type but its own schema key and handling
                // entry.
                if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.Summary))
                {
                    var exportInfo = ExportReferenceHandling[AddressList.MemberSchema.Summary];
                    if (exportInfo != null)
                    {
                        if (Summary != null)
                        {
                            Services.SetChangeLogObject<AddressListBase, LocationSummary>(this, AddressList.MemberSchema.Summary, Summary, exportInfo.LogAsReference);
                            Services.SetSingleObject<LocationSummary, TC.LocationSummary>(ctx, Summary, al_OAC_AddressList, AddressList.MemberSchema.Summary, IsCreating(al_OAC_AddressList), exportInfo);
                        }
                    }
                    else if (Summary_Ref != null)
                    {
                        Services.SetChangeLogReference<AddressListBase, LocationSummary.ReferenceObject>(this, AddressList.MemberSchema.Summary, Summary_Ref);
                        Services.SetSingleReference<LocationSummary.ReferenceObject, TC.LocationSummary>(ctx, Summary_Ref, al_OAC_AddressList, AddressList.MemberSchema.Summary);
                    }
                }
                // ServerReply follows the ServerAdmins pattern under its own schema key. An entry
                // present with a null ServerReply and a set ServerReply_Ref exports nothing,
                // because the reference path is taken only when the entry is null.
                if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.ServerReply))
                {
                    var exportInfo = ExportReferenceHandling[AddressList.MemberSchema.ServerReply];
                    if (exportInfo != null)
                    {
                        if (ServerReply != null)
                        {
                            Services.SetChangeLogObject<AddressListBase, ToolServer>(this, AddressList.MemberSchema.ServerReply, ServerReply, exportInfo.LogAsReference);
                            Services.SetSingleObject<ToolServer, TC.ToolServer>(ctx, ServerReply, al_OAC_AddressList, AddressList.MemberSchema.ServerReply, IsCreating(al_OAC_AddressList), exportInfo);
                        }
                    }
                    else if (ServerReply_Ref != null)
                    {
                        Services.SetChangeLogReference<AddressListBase, ToolServer.ReferenceObject>(this, AddressList.MemberSchema.ServerReply, ServerReply_Ref);
                        Services.SetSingleReference<ToolServer.ReferenceObject, TC.ToolServer>(ctx, ServerReply_Ref, al_OAC_AddressList, AddressList.MemberSchema.ServerReply);
                    }
                }
                // SpamWhiteList is written as SpamDCWhiteList. SpamBlackList below shares the
                // SpamCritBase POCO type but is written as SpamDCBlackList.
                if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.SpamWhiteList))
                {
                    var exportInfo = ExportReferenceHandling[AddressList.MemberSchema.SpamWhiteList];
                    if (exportInfo != null)
                    {
                        if (SpamWhiteList != null)
                        {
                            Services.SetChangeLogObject<AddressListBase, SpamCritBase>(this, AddressList.MemberSchema.SpamWhiteList, SpamWhiteList, exportInfo.LogAsReference);
                            Services.SetSingleObject<SpamCritBase, SpamDCWhiteList>(ctx, SpamWhiteList, al_OAC_AddressList, AddressList.MemberSchema.SpamWhiteList, IsCreating(al_OAC_AddressList), exportInfo);
                        }
                    }
                    else if (SpamWhiteList_Ref != null)
                    {
                        Services.SetChangeLogReference<AddressListBase, SpamCritBase.ReferenceObject>(this, AddressList.MemberSchema.SpamWhiteList, SpamWhiteList_Ref);
                        Services.SetSingleReference<SpamCritBase.ReferenceObject, SpamDCWhiteList>(ctx, SpamWhiteList_Ref, al_OAC_AddressList, AddressList.MemberSchema.SpamWhiteList);
                    }
                }
                // SLAMAE is exported as TC.SLAMA. SLAMAP further down uses the same POCO and
                // entity types under its own key.
                if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.SLAMAE))
                {
                    var exportInfo = ExportReferenceHandling[AddressList.MemberSchema.SLAMAE];
                    if (exportInfo != null)
                    {
                        if (SLAMAE != null)
                        {
                            Services.SetChangeLogObject<AddressListBase, SLAMA>(this, AddressList.MemberSchema.SLAMAE, SLAMAE, exportInfo.LogAsReference);
                            Services.SetSingleObject<SLAMA, TC.SLAMA>(ctx, SLAMAE, al_OAC_AddressList, AddressList.MemberSchema.SLAMAE, IsCreating(al_OAC_AddressList), exportInfo);
                        }
                    }
                    else if (SLAMAE_Ref != null)
                    {
                        Services.SetChangeLogReference<AddressListBase, SLAMA.ReferenceObject>(this, AddressList.MemberSchema.SLAMAE, SLAMAE_Ref);
                        Services.SetSingleReference<SLAMA.ReferenceObject, TC.SLAMA>(ctx, SLAMAE_Ref, al_OAC_AddressList, AddressList.MemberSchema.SLAMAE);
                    }
                }
                // DomainNotifier is the first of four ToolDomain members exported as
                // TC.ToolDomain. DomainInternal, DomainReply and DomainAdmins follow with
                // identical steps.
                if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainNotifier))
                {
                    var exportInfo = ExportReferenceHandling[AddressList.MemberSchema.DomainNotifier];
                    if (exportInfo != null)
                    {
                        if (DomainNotifier != null)
                        {
                            Services.SetChangeLogObject<AddressListBase, ToolDomain>(this, AddressList.MemberSchema.DomainNotifier, DomainNotifier, exportInfo.LogAsReference);
                            Services.SetSingleObject<ToolDomain, TC.ToolDomain>(ctx, DomainNotifier, al_OAC_AddressList, AddressList.MemberSchema.DomainNotifier, IsCreating(al_OAC_AddressList), exportInfo);
                        }
                    }
                    else if (DomainNotifier_Ref != null)
                    {
                        Services.SetChangeLogReference<AddressListBase, ToolDomain.ReferenceObject>(this, AddressList.MemberSchema.DomainNotifier, DomainNotifier_Ref);
                        Services.SetSingleReference<ToolDomain.ReferenceObject, TC.ToolDomain>(ctx, DomainNotifier_Ref, al_OAC_AddressList, AddressList.MemberSchema.DomainNotifier);
                    }
                }
                // ServerNotifier follows the same steps as the other ToolServer members under its
                // own schema key.
                if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.ServerNotifier))
                {
                    var exportInfo = ExportReferenceHandling[AddressList.MemberSchema.ServerNotifier];
                    if (exportInfo != null)
                    {
                        if (ServerNotifier != null)
                        {
                            Services.SetChangeLogObject<AddressListBase, ToolServer>(this, AddressList.MemberSchema.ServerNotifier, ServerNotifier, exportInfo.LogAsReference);
                            Services.SetSingleObject<ToolServer, TC.ToolServer>(ctx, ServerNotifier, al_OAC_AddressList, AddressList.MemberSchema.ServerNotifier, IsCreating(al_OAC_AddressList), exportInfo);
                        }
                    }
                    else if (ServerNotifier_Ref != null)
                    {
                        Services.SetChangeLogReference<AddressListBase, ToolServer.ReferenceObject>(this, AddressList.MemberSchema.ServerNotifier, ServerNotifier_Ref);
                        Services.SetSingleReference<ToolServer.ReferenceObject, TC.ToolServer>(ctx, ServerNotifier_Ref, al_OAC_AddressList, AddressList.MemberSchema.ServerNotifier);
                    }
                }
                // SLAMAP mirrors the SLAMAE block, with only the POCO fields and the schema key
                // changed.
                if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.SLAMAP))
                {
                    var exportInfo = ExportReferenceHandling[AddressList.MemberSchema.SLAMAP];
                    if (exportInfo != null)
                    {
                        if (SLAMAP != null)
                        {
                            Services.SetChangeLogObject<AddressListBase, SLAMA>(this, AddressList.MemberSchema.SLAMAP, SLAMAP, exportInfo.LogAsReference);
                            Services.SetSingleObject<SLAMA, TC.SLAMA>(ctx, SLAMAP, al_OAC_AddressList, AddressList.MemberSchema.SLAMAP, IsCreating(al_OAC_AddressList), exportInfo);
                        }
                    }
                    else if (SLAMAP_Ref != null)
                    {
                        Services.SetChangeLogReference<AddressListBase, SLAMA.ReferenceObject>(this, AddressList.MemberSchema.SLAMAP, SLAMAP_Ref);
                        Services.SetSingleReference<SLAMA.ReferenceObject, TC.SLAMA>(ctx, SLAMAP_Ref, al_OAC_AddressList, AddressList.MemberSchema.SLAMAP);
                    }
                }
                // UAQServer uses the same ToolServer steps under its own schema key.
                if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.UAQServer))
                {
                    var exportInfo = ExportReferenceHandling[AddressList.MemberSchema.UAQServer];
                    if (exportInfo != null)
                    {
                        if (UAQServer != null)
                        {
                            Services.SetChangeLogObject<AddressListBase, ToolServer>(this, AddressList.MemberSchema.UAQServer, UAQServer, exportInfo.LogAsReference);
                            Services.SetSingleObject<ToolServer, TC.ToolServer>(ctx, UAQServer, al_OAC_AddressList, AddressList.MemberSchema.UAQServer, IsCreating(al_OAC_AddressList), exportInfo);
                        }
                    }
                    else if (UAQServer_Ref != null)
                    {
                        Services.SetChangeLogReference<AddressListBase, ToolServer.ReferenceObject>(this, AddressList.MemberSchema.UAQServer, UAQServer_Ref);
                        Services.SetSingleReference<ToolServer.ReferenceObject, TC.ToolServer>(ctx, UAQServer_Ref, al_OAC_AddressList, AddressList.MemberSchema.UAQServer);
                    }
                }
                // A list member, so it uses SetMultiObject and SetMultiReference with
                // JobJournaling as the entity type. Only a null list skips the object path; an
                // empty POCO list still reaches SetMultiObject.
                if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.JournalAddressList))
                {
                    var exportInfo = ExportReferenceHandling[AddressList.MemberSchema.JournalAddressList];
                    if (exportInfo != null)
                    {
                        if (JournalAddressList != null)
                        {
                            // The whole list is logged as one change-log entry for the member, not
                            // one entry per element.
                            Services.SetChangeLogObject<AddressListBase, JobBase>(this, AddressList.MemberSchema.JournalAddressList, JournalAddressList, exportInfo.LogAsReference);
                            Services.SetMultiObject<JobBase, JobJournaling>(ctx, JournalAddressList, al_OAC_AddressList, AddressList.MemberSchema.JournalAddressList, IsCreating(al_OAC_AddressList), exportInfo);
                        }
                    }
                    else if (JournalAddressList_Ref != null)
                    {
                        Services.SetChangeLogReference<AddressListBase, JobBase.ReferenceObject>(this, AddressList.MemberSchema.JournalAddressList, JournalAddressList_Ref);
                        Services.SetMultiReference<JobBase.ReferenceObject, JobJournaling>(ctx, JournalAddressList_Ref, al_OAC_AddressList, AddressList.MemberSchema.JournalAddressList);
                    }
                }
                // SpamBlackList is exported as SpamDCBlackList. Its handling is otherwise the same
                // as SpamWhiteList.
                if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.SpamBlackList))
                {
                    var exportInfo = ExportReferenceHandling[AddressList.MemberSchema.SpamBlackList];
                    if (exportInfo != null)
                    {
                        if (SpamBlackList != null)
                        {
                            Services.SetChangeLogObject<AddressListBase, SpamCritBase>(this, AddressList.MemberSchema.SpamBlackList, SpamBlackList, exportInfo.LogAsReference);
                            Services.SetSingleObject<SpamCritBase, SpamDCBlackList>(ctx, SpamBlackList, al_OAC_AddressList, AddressList.MemberSchema.SpamBlackList, IsCreating(al_OAC_AddressList), exportInfo);
                        }
                    }
                    else if (SpamBlackList_Ref != null)
                    {
                        Services.SetChangeLogReference<AddressListBase, SpamCritBase.ReferenceObject>(this, AddressList.MemberSchema.SpamBlackList, SpamBlackList_Ref);
                        Services.SetSingleReference<SpamCritBase.ReferenceObject, SpamDCBlackList>(ctx, SpamBlackList_Ref, al_OAC_AddressList, AddressList.MemberSchema.SpamBlackList);
                    }
                }
                // DomainInternal is exported as TC.ToolDomain with the same three-way choice on
                // the handling entry.
                if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainInternal))
                {
                    var exportInfo = ExportReferenceHandling[AddressList.MemberSchema.DomainInternal];
                    if (exportInfo != null)
                    {
                        if (DomainInternal != null)
                        {
                            Services.SetChangeLogObject<AddressListBase, ToolDomain>(this, AddressList.MemberSchema.DomainInternal, DomainInternal, exportInfo.LogAsReference);
                            Services.SetSingleObject<ToolDomain, TC.ToolDomain>(ctx, DomainInternal, al_OAC_AddressList, AddressList.MemberSchema.DomainInternal, IsCreating(al_OAC_AddressList), exportInfo);
                        }
                    }
                    else if (DomainInternal_Ref != null)
                    {
                        Services.SetChangeLogReference<AddressListBase, ToolDomain.ReferenceObject>(this, AddressList.MemberSchema.DomainInternal, DomainInternal_Ref);
                        Services.SetSingleReference<ToolDomain.ReferenceObject, TC.ToolDomain>(ctx, DomainInternal_Ref, al_OAC_AddressList, AddressList.MemberSchema.DomainInternal);
                    }
                }
                // DomainReply uses the same ToolDomain steps under its own schema key.
                if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainReply))
                {
                    var exportInfo = ExportReferenceHandling[AddressList.MemberSchema.DomainReply];
                    if (exportInfo != null)
                    {
                        if (DomainReply != null)
                        {
                            Services.SetChangeLogObject<AddressListBase, ToolDomain>(this, AddressList.MemberSchema.DomainReply, DomainReply, exportInfo.LogAsReference);
                            Services.SetSingleObject<ToolDomain, TC.ToolDomain>(ctx, DomainReply, al_OAC_AddressList, AddressList.MemberSchema.DomainReply, IsCreating(al_OAC_AddressList), exportInfo);
                        }
                    }
                    else if (DomainReply_Ref != null)
                    {
                        Services.SetChangeLogReference<AddressListBase, ToolDomain.ReferenceObject>(this, AddressList.MemberSchema.DomainReply, DomainReply_Ref);
                        Services.SetSingleReference<ToolDomain.ReferenceObject, TC.ToolDomain>(ctx, DomainReply_Ref, al_OAC_AddressList, AddressList.MemberSchema.DomainReply);
                    }
                }
                // DomainAdmins is the last of the ToolDomain members and is handled identically to
                // the others.
                if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainAdmins))
                {
                    var exportInfo = ExportReferenceHandling[AddressList.MemberSchema.DomainAdmins];
                    if (exportInfo != null)
                    {
                        if (DomainAdmins != null)
                        {
                            Services.SetChangeLogObject<AddressListBase, ToolDomain>(this, AddressList.MemberSchema.DomainAdmins, DomainAdmins, exportInfo.LogAsReference);
                            Services.SetSingleObject<ToolDomain, TC.ToolDomain>(ctx, DomainAdmins, al_OAC_AddressList, AddressList.MemberSchema.DomainAdmins, IsCreating(al_OAC_AddressList), exportInfo);
                        }
                    }
                    else if (DomainAdmins_Ref != null)
                    {
                        Services.SetChangeLogReference<AddressListBase, ToolDomain.ReferenceObject>(this, AddressList.MemberSchema.DomainAdmins, DomainAdmins_Ref);
                        Services.SetSingleReference<ToolDomain.ReferenceObject, TC.ToolDomain>(ctx, DomainAdmins_Ref, al_OAC_AddressList, AddressList.MemberSchema.DomainAdmins);
                    }
                }
                // Admission is exported as TC.AdmissionEntry.
                if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.Admission))
                {
                    var exportInfo = ExportReferenceHandling[AddressList.MemberSchema.Admission];
                    if (exportInfo != null)
                    {
                        if (Admission != null)
                        {
                            Services.SetChangeLogObject<AddressListBase, AdmissionEntry>(this, AddressList.MemberSchema.Admission, Admission, exportInfo.LogAsReference);
                            Services.SetSingleObject<AdmissionEntry, TC.AdmissionEntry>(ctx, Admission, al_OAC_AddressList, AddressList.MemberSchema.Admission, IsCreating(al_OAC_AddressList), exportInfo);
                        }
                    }
                    else if (Admission_Ref != null)
                    {
                        Services.SetChangeLogReference<AddressListBase, AdmissionEntry.ReferenceObject>(this, AddressList.MemberSchema.Admission, Admission_Ref);
                        Services.SetSingleReference<AdmissionEntry.ReferenceObject, TC.AdmissionEntry>(ctx, Admission_Ref, al_OAC_AddressList, AddressList.MemberSchema.Admission);
                    }
                }
                // The POCO field and its type share the name ReviewOptions. The first type
                // argument is the POCO class, the second is TC.ReviewOptions.
                if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.ReviewOptions))
                {
                    var exportInfo = ExportReferenceHandling[AddressList.MemberSchema.ReviewOptions];
                    if (exportInfo != null)
                    {
                        if (ReviewOptions != null)
                        {
                            Services.SetChangeLogObject<AddressListBase, ReviewOptions>(this, AddressList.MemberSchema.ReviewOptions, ReviewOptions, exportInfo.LogAsReference);
                            Services.SetSingleObject<ReviewOptions, TC.ReviewOptions>(ctx, ReviewOptions, al_OAC_AddressList, AddressList.MemberSchema.ReviewOptions, IsCreating(al_OAC_AddressList), exportInfo);
                        }
                    }
                    else if (ReviewOptions_Ref != null)
                    {
                        Services.SetChangeLogReference<AddressListBase, ReviewOptions.ReferenceObject>(this, AddressList.MemberSchema.ReviewOptions, ReviewOptions_Ref);
                        Services.SetSingleReference<ReviewOptions.ReferenceObject, TC.ReviewOptions>(ctx, ReviewOptions_Ref, al_OAC_AddressList, AddressList.MemberSchema.ReviewOptions);
                    }
                }
                // The LocationSummary member is exported independently of Summary, even though
                // both map to TC.LocationSummary.
                if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.LocationSummary))
                {
                    var exportInfo = ExportReferenceHandling[AddressList.MemberSchema.LocationSummary];
                    if (exportInfo != null)
                    {
                        if (LocationSummary != null)
                        {
                            Services.SetChangeLogObject<AddressListBase, LocationSummary>(this, AddressList.MemberSchema.LocationSummary, LocationSummary, exportInfo.LogAsReference);
                            Services.SetSingleObject<LocationSummary, TC.LocationSummary>(ctx, LocationSummary, al_OAC_AddressList, AddressList.MemberSchema.LocationSummary, IsCreating(al_OAC_AddressList), exportInfo);
                        }
                    }
                    else if (LocationSummary_Ref != null)
                    {
                        Services.SetChangeLogReference<AddressListBase, LocationSummary.ReferenceObject>(this, AddressList.MemberSchema.LocationSummary, LocationSummary_Ref);
                        Services.SetSingleReference<LocationSummary.ReferenceObject, TC.LocationSummary>(ctx, LocationSummary_Ref, al_OAC_AddressList, AddressList.MemberSchema.LocationSummary);
                    }
                }
                // Tenant is exported as TC.TenantProvisioned. This is the last AddressList-only
                // member.
                if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.Tenant))
                {
                    var exportInfo = ExportReferenceHandling[AddressList.MemberSchema.Tenant];
                    if (exportInfo != null)
                    {
                        if (Tenant != null)
                        {
                            Services.SetChangeLogObject<AddressListBase, TenantProvisioned>(this, AddressList.MemberSchema.Tenant, Tenant, exportInfo.LogAsReference);
                            Services.SetSingleObject<TenantProvisioned, TC.TenantProvisioned>(ctx, Tenant, al_OAC_AddressList, AddressList.MemberSchema.Tenant, IsCreating(al_OAC_AddressList), exportInfo);
                        }
                    }
                    else if (Tenant_Ref != null)
                    {
                        Services.SetChangeLogReference<AddressListBase, TenantProvisioned.ReferenceObject>(this, AddressList.MemberSchema.Tenant, Tenant_Ref);
                        Services.SetSingleReference<TenantProvisioned.ReferenceObject, TC.TenantProvisioned>(ctx, Tenant_Ref, al_OAC_AddressList, AddressList.MemberSchema.Tenant);
                    }
                }
            }
            // Applies to every address list. The constructor stores null for this key, so by
            // default the object branch is skipped and ChildrenList_Ref is linked with
            // SetMultiReference. A ChildrenList built by FillWithOverride is exported only if the
            // entry is replaced with a non-null value.
            if (ExportReferenceHandling.ContainsKey(TC.AddressListBase.MemberSchema.ChildrenList))
            {
                var exportInfo = ExportReferenceHandling[TC.AddressListBase.MemberSchema.ChildrenList];
                if (exportInfo != null)
                {
                    if (ChildrenList != null)
                    {
                        Services.SetChangeLogObject<AddressListBase, AddressListBase>(this, TC.AddressListBase.MemberSchema.ChildrenList, ChildrenList, exportInfo.LogAsReference);
                        // The entity argument here is poco itself rather than a subtype variable,
                        // because this member is defined on every address list.
                        Services.SetMultiObject<AddressListBase, TC.AddressListBase>(ctx, ChildrenList, poco, TC.AddressListBase.MemberSchema.ChildrenList, IsCreating(poco), exportInfo);
                    }
                }
                else if (ChildrenList_Ref != null)
                {
                    Services.SetChangeLogReference<AddressListBase, AddressListBase.ReferenceObject>(this, TC.AddressListBase.MemberSchema.ChildrenList, ChildrenList_Ref);
                    Services.SetMultiReference<AddressListBase.ReferenceObject, TC.AddressListBase>(ctx, ChildrenList_Ref, poco, TC.AddressListBase.MemberSchema.ChildrenList);
                }
            }
            // ParentList uses the same multi-object and multi-reference calls as ChildrenList, but
            // nothing in these files presets its handling entry.
            if (ExportReferenceHandling.ContainsKey(TC.AddressListBase.MemberSchema.ParentList))
            {
                var exportInfo = ExportReferenceHandling[TC.AddressListBase.MemberSchema.ParentList];
                if (exportInfo != null)
                {
                    if (ParentList != null)
                    {
                        Services.SetChangeLogObject<AddressListBase, AddressListBase>(this, TC.AddressListBase.MemberSchema.ParentList, ParentList, exportInfo.LogAsReference);
                        Services.SetMultiObject<AddressListBase, TC.AddressListBase>(ctx, ParentList, poco, TC.AddressListBase.MemberSchema.ParentList, IsCreating(poco), exportInfo);
                    }
                }
                else if (ParentList_Ref != null)
                {
                    Services.SetChangeLogReference<AddressListBase, AddressListBase.ReferenceObject>(this, TC.AddressListBase.MemberSchema.ParentList, ParentList_Ref);
                    Services.SetMultiReference<AddressListBase.ReferenceObject, TC.AddressListBase>(ctx, ParentList_Ref, poco, TC.AddressListBase.MemberSchema.ParentList);
                }
            }
            // ParentListOverride elements are written as AddressListGlobalOverride, the same
            // entity type as the single Override member.
            if (ExportReferenceHandling.ContainsKey(TC.AddressListBase.MemberSchema.ParentListOverride))
            {
                var exportInfo = ExportReferenceHandling[TC.AddressListBase.MemberSchema.ParentListOverride];
                if (exportInfo != null)
                {
                    if (ParentListOverride != null)
                    {
                        Services.SetChangeLogObject<AddressListBase, TenantOverride>(this, TC.AddressListBase.MemberSchema.ParentListOverride, ParentListOverride, exportInfo.LogAsReference);
                        Services.SetMultiObject<TenantOverride, AddressListGlobalOverride>(ctx, ParentListOverride, poco, TC.AddressListBase.MemberSchema.ParentListOverride, IsCreating(poco), exportInfo);
                    }
                }
                else if (ParentListOverride_Ref != null)
                {
                    Services.SetChangeLogReference<AddressListBase, TenantOverride.ReferenceObject>(this, TC.AddressListBase.MemberSchema.ParentListOverride, ParentListOverride_Ref);
                    Services.SetMultiReference<TenantOverride.ReferenceObject, AddressListGlobalOverride>(ctx, ParentListOverride_Ref, poco, TC.AddressListBase.MemberSchema.ParentListOverride);
                }
            }
        }
    }
}
