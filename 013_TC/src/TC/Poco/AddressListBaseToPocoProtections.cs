/*
 * Applies an IDataProtector to the embedded POCOs this address list holds in ProtectAutomatically,
 * and reverses it in UnprotectAutomatically with the same member order and conditions. For each
 * member the import map is checked first: if ImportReferenceHandling has the key, only its value
 * decides, and ExportReferenceHandling is consulted only when the import map lacks the key. A
 * non-null entry marks the member as embedded, so that object is passed to Protect or Unprotect; a
 * null entry marks reference form, and no _Ref field is ever touched. Null members and null list
 * elements are skipped through null-conditional calls. Scalars such as Comment, DisplayName and
 * Patterns are not handled here.
 */
using System;

using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Cymerel;
using Newtonsoft.Json;

namespace TC.Poco
{
    public partial class AddressListBase
    {
        // Classes mapped to Poco:
        // AddressListBase (data) -> AddressListBase (OAC)
        // AddressListBase <- AddressListBase (Specific to Poco)
		// AddressListBase <- AddressListGlobal (Specific to Poco)
        // AddressListBase <- AddressList (Specific to Poco)

        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {

            // Keyed by AddressListGlobal.MemberSchema.Override but applied whatever the entity
            // type, since only the POCO field is examined.
            if (ImportReferenceHandling.ContainsKey(AddressListGlobal.MemberSchema.Override))
            {
                // Example: an import entry present but null skips Override here, and the export
                // map is not checked at all because of the else-if.
                if (ImportReferenceHandling[AddressListGlobal.MemberSchema.Override] != null)
                    Override?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressListGlobal.MemberSchema.Override))
            {
                if (ExportReferenceHandling[AddressListGlobal.MemberSchema.Override] != null)
                    Override?.Protect(dataProtector);
            }
            // ServerAdmins is protected only when its active entry is non-null, the same condition
            // under which the mapping partials use the embedded ToolServer rather than
            // ServerAdmins_Ref.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.ServerAdmins))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.ServerAdmins] != null)
                    ServerAdmins?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.ServerAdmins))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.ServerAdmins] != null)
                    ServerAdmins?.Protect(dataProtector);
            }
            // Action is handled the same way. Only the embedded ActionBase POCO is passed to the
            // protector.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.Action))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.Action] != null)
                    Action?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.Action))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.Action] != null)
                    Action?.Protect(dataProtector);
            }
            // ActionReRoute has its own key, so it can be protected while Action is not, or the
            // other way round.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.ActionReRoute))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.ActionReRoute] != null)
                    ActionReRoute?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.ActionReRoute))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.ActionReRoute] != null)
                    ActionReRoute?.Protect(dataProtector);
            }
            // Summary and LocationSummary are checked under separate keys, although both hold
            // LocationSummary POCOs.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.Summary))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.Summary] != null)
                    Summary?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.Summary))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.Summary] != null)
                    Summary?.Protect(dataProtector);
            }
            // ServerReply follows the same import-first rule.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.ServerReply))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.ServerReply] != null)
                    ServerReply?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.ServerReply))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.ServerReply] != null)
                    ServerReply?.Protect(dataProtector);
            }
            // SpamWhiteList and SpamBlackList are checked independently under their own keys.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.SpamWhiteList))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.SpamWhiteList] != null)
                    SpamWhiteList?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.SpamWhiteList))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.SpamWhiteList] != null)
                    SpamWhiteList?.Protect(dataProtector);
            }
            // SLAMAE is protected under its own key. SLAMAP below is decided separately.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.SLAMAE))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.SLAMAE] != null)
                    SLAMAE?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.SLAMAE))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.SLAMAE] != null)
                    SLAMAE?.Protect(dataProtector);
            }
            // DomainNotifier is the first of the four ToolDomain members, each decided by its own
            // key.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainNotifier))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.DomainNotifier] != null)
                    DomainNotifier?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainNotifier))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.DomainNotifier] != null)
                    DomainNotifier?.Protect(dataProtector);
            }
            // ServerNotifier follows the same rule as the other ToolServer members.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.ServerNotifier))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.ServerNotifier] != null)
                    ServerNotifier?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.ServerNotifier))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.ServerNotifier] != null)
                    ServerNotifier?.Protect(dataProtector);
            }
            // SLAMAP is checked under its own key, independently of SLAMAE.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.SLAMAP))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.SLAMAP] != null)
                    SLAMAP?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.SLAMAP))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.SLAMAP] != null)
                    SLAMAP?.Protect(dataProtector);
            }
            // UAQServer is the last single ToolServer member in this pass.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.UAQServer))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.UAQServer] != null)
                    UAQServer?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.UAQServer))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.UAQServer] != null)
                    UAQServer?.Protect(dataProtector);
            }
            // The list is checked for null before the key lookups because foreach on a null list
            // throws. Elements are still called through ?. so a null element is skipped.
            if (JournalAddressList != null)
            {
                if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.JournalAddressList))
                {
                    if (ImportReferenceHandling[AddressList.MemberSchema.JournalAddressList] != null)
                        foreach (var jour_Element in JournalAddressList)
                            jour_Element?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.JournalAddressList))
                {
                    if (ExportReferenceHandling[AddressList.MemberSchema.JournalAddressList] != null)
                        foreach (var jour_Element in JournalAddressList)
                            jour_Element?.Protect(dataProtector);
                }
            }


            // SpamBlackList follows the same rule. Its position after the journal list mirrors the
            // unprotect pass below.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.SpamBlackList))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.SpamBlackList] != null)
                    SpamBlackList?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.SpamBlackList))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.SpamBlackList] != null)
                    SpamBlackList?.Protect(dataProtector);
            }
            // DomainInternal is decided by its own key.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainInternal))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.DomainInternal] != null)
                    DomainInternal?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainInternal))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.DomainInternal] != null)
                    DomainInternal?.Protect(dataProtector);
            }
            // DomainReply is decided by its own key.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainReply))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.DomainReply] != null)
                    DomainReply?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainReply))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.DomainReply] != null)
                    DomainReply?.Protect(dataProtector);
            }
            // DomainAdmins is decided by its own key.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainAdmins))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.DomainAdmins] != null)
                    DomainAdmins?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainAdmins))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.DomainAdmins] != null)
                    DomainAdmins?.Protect(dataProtector);
            }
            // Admission is protected only in embedded form.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.Admission))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.Admission] != null)
                    Admission?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.Admission))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.Admission] != null)
                    Admission?.Protect(dataProtector);
            }
            // ReviewOptions is protected only in embedded form.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.ReviewOptions))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.ReviewOptions] != null)
                    ReviewOptions?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.ReviewOptions))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.ReviewOptions] != null)
                    ReviewOptions?.Protect(dataProtector);
            }
            // LocationSummary is protected under its own key, separate from Summary.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.LocationSummary))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.LocationSummary] != null)
                    LocationSummary?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.LocationSummary))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.LocationSummary] != null)
                    LocationSummary?.Protect(dataProtector);
            }
            // Tenant is the last single member handled in this pass.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.Tenant))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.Tenant] != null)
                    Tenant?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.Tenant))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.Tenant] != null)
                    Tenant?.Protect(dataProtector);
            }
            // Example: the constructor stores a null import entry for ChildrenList, so the first
            // branch protects nothing and the else-if never reaches the export map. Children
            // created by FillWithOverride are therefore not protected unless the entry is replaced
            // with a non-null value.
            if (ChildrenList != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.AddressListBase.MemberSchema.ChildrenList))
                {
                    if (ImportReferenceHandling[TC.AddressListBase.MemberSchema.ChildrenList] != null)
                        foreach (var childr_Element in ChildrenList)
                            childr_Element?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(TC.AddressListBase.MemberSchema.ChildrenList))
                {
                    if (ExportReferenceHandling[TC.AddressListBase.MemberSchema.ChildrenList] != null)
                        foreach (var childr_Element in ChildrenList)
                            childr_Element?.Protect(dataProtector);
                }
            }
            // ParentList elements are protected one by one when the active entry is non-null.
            if (ParentList != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.AddressListBase.MemberSchema.ParentList))
                {
                    if (ImportReferenceHandling[TC.AddressListBase.MemberSchema.ParentList] != null)
                        foreach (var paren_Element in ParentList)
                            paren_Element?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(TC.AddressListBase.MemberSchema.ParentList))
                {
                    if (ExportReferenceHandling[TC.AddressListBase.MemberSchema.ParentList] != null)
                        foreach (var paren_Element in ParentList)
                            paren_Element?.Protect(dataProtector);
                }
            }
            // ParentListOverride elements are TenantOverride POCOs, protected one by one in the
            // same way as the single Override.
            if (ParentListOverride != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.AddressListBase.MemberSchema.ParentListOverride))
                {
                    if (ImportReferenceHandling[TC.AddressListBase.MemberSchema.ParentListOverride] != null)
                        foreach (var paren_Element in ParentListOverride)
                            paren_Element?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(TC.AddressListBase.MemberSchema.ParentListOverride))
                {
                    if (ExportReferenceHandling[TC.AddressListBase.MemberSchema.ParentListOverride] != null)
                        foreach (var paren_Element in ParentListOverride)
                            paren_Element?.Protect(dataProtector);
                }
            }

        }

        /// <summary>
        /// Uses the same keys, conditions and member order as ProtectAutomatically. A member
        /// protected there is the one unprotected here, as long as the handling maps do not change
        /// between the two calls.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {

            // The same import-first rule as in the protect pass. A present import key, even with a
            // null value, hides any export entry.
            if (ImportReferenceHandling.ContainsKey(AddressListGlobal.MemberSchema.Override))
            {
                if (ImportReferenceHandling[AddressListGlobal.MemberSchema.Override] != null)
                    Override?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressListGlobal.MemberSchema.Override))
            {
                if (ExportReferenceHandling[AddressListGlobal.MemberSchema.Override] != null)
                    Override?.Unprotect(dataProtector);
            }
            // ServerAdmins is unprotected only in embedded form, matching the protect pass.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.ServerAdmins))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.ServerAdmins] != null)
                    ServerAdmins?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.ServerAdmins))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.ServerAdmins] != null)
                    ServerAdmins?.Unprotect(dataProtector);
            }
            // Action mirrors its protect branch exactly.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.Action))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.Action] != null)
                    Action?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.Action))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.Action] != null)
                    Action?.Unprotect(dataProtector);
            }
            // ActionReRoute mirrors its protect branch under its own key.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.ActionReRoute))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.ActionReRoute] != null)
                    ActionReRoute?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.ActionReRoute))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.ActionReRoute] != null)
                    ActionReRoute?.Unprotect(dataProtector);
            }
            // Summary mirrors its protect branch.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.Summary))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.Summary] != null)
                    Summary?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.Summary))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.Summary] != null)
                    Summary?.Unprotect(dataProtector);
            }
            // ServerReply mirrors its protect branch.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.ServerReply))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.ServerReply] != null)
                    ServerReply?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.ServerReply))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.ServerReply] != null)
                    ServerReply?.Unprotect(dataProtector);
            }
            // SpamWhiteList mirrors its protect branch.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.SpamWhiteList))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.SpamWhiteList] != null)
                    SpamWhiteList?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.SpamWhiteList))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.SpamWhiteList] != null)
                    SpamWhiteList?.Unprotect(dataProtector);
            }
            // SLAMAE mirrors its protect branch.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.SLAMAE))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.SLAMAE] != null)
                    SLAMAE?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.SLAMAE))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.SLAMAE] != null)
                    SLAMAE?.Unprotect(dataProtector);
            }
            // DomainNotifier mirrors its protect branch.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainNotifier))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.DomainNotifier] != null)
                    DomainNotifier?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainNotifier))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.DomainNotifier] != null)
                    DomainNotifier?.Unprotect(dataProtector);
            }
            // ServerNotifier mirrors its protect branch.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.ServerNotifier))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.ServerNotifier] != null)
                    ServerNotifier?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.ServerNotifier))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.ServerNotifier] != null)
                    ServerNotifier?.Unprotect(dataProtector);
            }
            // SLAMAP mirrors its protect branch.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.SLAMAP))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.SLAMAP] != null)
                    SLAMAP?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.SLAMAP))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.SLAMAP] != null)
                    SLAMAP?.Unprotect(dataProtector);
            }
            // UAQServer mirrors its protect branch.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.UAQServer))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.UAQServer] != null)
                    UAQServer?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.UAQServer))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.UAQServer] != null)
                    UAQServer?.Unprotect(dataProtector);
            }
            // The same outer null guard as in the protect pass keeps foreach from running on a
            // null list.
            if (JournalAddressList != null)
            {
                if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.JournalAddressList))
                {
                    if (ImportReferenceHandling[AddressList.MemberSchema.JournalAddressList] != null)
                        foreach (var jour_Element in JournalAddressList)
                            jour_Element?.Unprotect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.JournalAddressList))
                {
                    if (ExportReferenceHandling[AddressList.MemberSchema.JournalAddressList] != null)
                        foreach (var jour_Element in JournalAddressList)
                            jour_Element?.Unprotect(dataProtector);
                }
            }


            // SpamBlackList mirrors its protect branch.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.SpamBlackList))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.SpamBlackList] != null)
                    SpamBlackList?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.SpamBlackList))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.SpamBlackList] != null)
                    SpamBlackList?.Unprotect(dataProtector);
            }
            // DomainInternal mirrors its protect branch.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainInternal))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.DomainInternal] != null)
                    DomainInternal?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainInternal))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.DomainInternal] != null)
                    DomainInternal?.Unprotect(dataProtector);
            }
            // DomainReply mirrors its protect branch.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainReply))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.DomainReply] != null)
                    DomainReply?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainReply))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.DomainReply] != null)
                    DomainReply?.Unprotect(dataProtector);
            }
            // DomainAdmins mirrors its protect branch.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainAdmins))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.DomainAdmins] != null)
                    DomainAdmins?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.DomainAdmins))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.DomainAdmins] != null)
                    DomainAdmins?.Unprotect(dataProtector);
            }
            // Admission mirrors its protect branch.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.Admission))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.Admission] != null)
                    Admission?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.Admission))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.Admission] != null)
                    Admission?.Unprotect(dataProtector);
            }
            // ReviewOptions mirrors its protect branch.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.ReviewOptions))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.ReviewOptions] != null)
                    ReviewOptions?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.ReviewOptions))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.ReviewOptions] != null)
                    ReviewOptions?.Unprotect(dataProtector);
            }
            // LocationSummary mirrors its protect branch.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.LocationSummary))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.LocationSummary] != null)
                    LocationSummary?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.LocationSummary))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.LocationSummary] != null)
                    LocationSummary?.Unprotect(dataProtector);
            }
            // Tenant mirrors its protect branch.
            if (ImportReferenceHandling.ContainsKey(AddressList.MemberSchema.Tenant))
            {
                if (ImportReferenceHandling[AddressList.MemberSchema.Tenant] != null)
                    Tenant?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AddressList.MemberSchema.Tenant))
            {
                if (ExportReferenceHandling[AddressList.MemberSchema.Tenant] != null)
                    Tenant?.Unprotect(dataProtector);
            }
            // With the constructor's null import entry, children are skipped here exactly as they
            // were in the protect pass.
            if (ChildrenList != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.AddressListBase.MemberSchema.ChildrenList))
                {
                    if (ImportReferenceHandling[TC.AddressListBase.MemberSchema.ChildrenList] != null)
                        foreach (var childr_Element in ChildrenList)
                            childr_Element?.Unprotect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(TC.AddressListBase.MemberSchema.ChildrenList))
                {
                    if (ExportReferenceHandling[TC.AddressListBase.MemberSchema.ChildrenList] != null)
                        foreach (var childr_Element in ChildrenList)
                            childr_Element?.Unprotect(dataProtector);
                }
            }
            // ParentList elements are unprotected one by one when the active entry is non-null.
            if (ParentList != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.AddressListBase.MemberSchema.ParentList))
                {
                    if (ImportReferenceHandling[TC.AddressListBase.MemberSchema.ParentList] != null)
                        foreach (var paren_Element in ParentList)
                            paren_Element?.Unprotect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(TC.AddressListBase.MemberSchema.ParentList))
                {
                    if (ExportReferenceHandling[TC.AddressListBase.MemberSchema.ParentList] != null)
                        foreach (var paren_Element in ParentList)
                            paren_Element?.Unprotect(dataProtector);
                }
            }
            // ParentListOverride elements are unprotected one by one, the last step of the pass.
            if (ParentListOverride != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.AddressListBase.MemberSchema.ParentListOverride))
                {
                    if (ImportReferenceHandling[TC.AddressListBase.MemberSchema.ParentListOverride] != null)
                        foreach (var paren_Element in ParentListOverride)
                            paren_Element?.Unprotect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(TC.AddressListBase.MemberSchema.ParentListOverride))
                {
                    if (ExportReferenceHandling[TC.AddressListBase.MemberSchema.ParentListOverride] != null)
                        foreach (var paren_Element in ParentListOverride)
                            paren_Element?.Unprotect(dataProtector);
                }
            }

        }

    }
}
