/*
 * Decides which permission schemas and permission items are offered within a tenant. The
 * constructor fills FilterItems: it adds the foreign-user filters only when IgnoreIfForeign is
 * false and the user comes from a foreign directory, and it adds the always-used filters in every
 * case. Use returns false to hide whole schemas. It always hides tenant- and KMS-prefixed
 * permission classes and the DB connection class. For foreign users it also hides the quarantine
 * and user-list classes, and it hides user licensing when the tenant has it switched off.
 */
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication.PermissionFilters
{
    internal sealed class TenantsPermissionFilter : TenantPermissionFilter
    {
        /// <summary>
        /// Added for every user: delete on user quarantine and start update on server admin.
        /// </summary>
        private static readonly List<SchemaToFilter> AllwaysUsedFilters = new List<SchemaToFilter>()
        {
            new SchemaToFilter(ObjAccess.Perm_UserQuarantine.ClassSchema, ObjAccess.PermissionQuarantine.MemberSchema.Delete),
            new SchemaToFilter(ObjAccess.Perm_ServerAdmin.ClassSchema, ObjAccess.Perm_ServerAdmin.MemberSchema.StartUpdate)
        };
        /// <summary>
        /// Added only for foreign-directory users. Some entries carry a DependentSE alongside their
        /// main schema element.
        /// </summary>
        private static readonly List<SchemaToFilter> ForeignUserFilters = new List<SchemaToFilter>()
        {
            new SchemaToFilter(ObjAccess.Perm_Clerk_Absence.ClassSchema, ObjAccess.PermissionCreateable.MemberSchema.Create),
            new SchemaToFilter(ObjAccess.Perm_Clerk_Absence.ClassSchema, ObjAccess.Perm_Clerk_Absence.MemberSchema.CreatePeriodic),
            new SchemaToFilter(ObjAccess.Perm_Clerk_Delegation.ClassSchema, ObjAccess.PermissionCreateable.MemberSchema.Create),
            new SchemaToFilter(ObjAccess.Perm_TrailerPreview.ClassSchema, ObjAccess.PermissionViewable.MemberSchema.View) { DependentSE = ObjAccess.Perm_TrailerPreview.MemberSchema.SeeForOthers },
            new SchemaToFilter(ObjAccess.Perm_UserLists.ClassSchema, ObjAccess.PermissionEditable.MemberSchema.Edit),
            new SchemaToFilter(ObjAccess.Perm_UserLists.ClassSchema, ObjAccess.PermissionViewable.MemberSchema.View) { DependentSE = ObjAccess.Perm_UserLists.MemberSchema.SeeForOthers },
            new SchemaToFilter(ObjAccess.Perm_DelegationUser.ClassSchema, ObjAccess.PermissionViewable.MemberSchema.View) { DependentSE = ObjAccess.Perm_DelegationUser.MemberSchema.ViewOthers },
            new SchemaToFilter(ObjAccess.Perm_DelegationUser.ClassSchema, ObjAccess.PermissionEditable.MemberSchema.Edit) { DependentSE = ObjAccess.Perm_DelegationUser.MemberSchema.EditOthers }
        };
        
        private readonly TNT.Tenant _tenant;
        private readonly User _user;
        private readonly WebClientConfiguration _configurationWebClient;

        internal TenantsPermissionFilter(TNT.Tenant tenant, User user, bool ignoreIfForeign, IOptionsMonitor<WebClientConfiguration> configurationWebClient) : base(ignoreIfForeign)
        {
            this._tenant = tenant;
            this._user = user;
            // Captures CurrentValue once, so both the constructor and Use judge foreignness
            // against the same configuration.
            this._configurationWebClient = configurationWebClient.CurrentValue;

            // This is the same condition that Use checks, which keeps the filter items and the
            // hidden schemas consistent for a given user.
            if (!IgnoreIfForeign && _user.IsFromForeignDirectory(_configurationWebClient))
            {
                this.FilterItems.AddRange(ForeignUserFilters);
            }

            // Appended after any foreign-user filters, so those come first in FilterItems.
            this.FilterItems.AddRange(AllwaysUsedFilters);
        }

        public override bool Use(MelvoRa.Gemini.SellenorRFLSchema s)
        {
            // The prefix checks ignore case, so a class named "perm_tnt_x" is hidden as well.
            if (s.ClassName.StartsWith("Perm_TNT_", StringComparison.OrdinalIgnoreCase) ||
                s.ClassName.StartsWith("Perm_KMS_", StringComparison.OrdinalIgnoreCase) ||
                s == ObjAccess.Perm_DBConnection.ClassSchema)
            {
                return false;
            }

            // Re-evaluated on every call instead of being cached from the constructor.
            if (!IgnoreIfForeign && _user.IsFromForeignDirectory(_configurationWebClient))
            {
                if (s == ObjAccess.Perm_UserQuarantine.ClassSchema || s == ObjAccess.Perm_ReviewQuarantine.ClassSchema)
                {
                    return false;
                }

                if (s == ObjAccess.Perm_UserLists.ClassSchema)
                {
                    return false;
                }
            }

            // Hide the user licensing permission for tenant if user licensing is not active
            if (this._tenant.ActivateUserLicencing == false && s == ObjAccess.Perm_UserLicensing.ClassSchema)
            {
                return false;
            }

            return true;
        }        
    }
}
