/*
 * Holds, for each built-in role, a recipe of which permission schemas and which of their access
 * elements get switched to allowed, and applies that recipe to a role's permission records. A role
 * is matched to its recipe in Defaults by its RoleId, or by its ObjectID when RoleId is 0; roles
 * without a recipe are left alone. The private ResetPermissionsToDefault does the work: for each
 * permission whose schema the tenant filter keeps, it writes filtered ChangeTo or RevertTo values
 * into access elements, then either attaches the permission to the role or copies its values onto
 * the role's existing permission for that schema. GetPermissionsFor runs this pass on a fresh full
 * or empty starting set and returns that set, AddDefaultPermissions uses the same pass only for
 * its side effect on the role, and the public reset overloads work on permissions passed in
 * directly.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.ObjectAccess;
using MelvoRa.Msx.Frontend.Webclient.Authentication.PermissionFilters;
using ObjAccess;
using System.Collections.Generic;
using System.Linq;
using static MelvoRa.Gemini.SellenorDBEntity;
using static ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    /// <summary>
    /// This class/framework helps to set the rights of roles, namely for the default-roles as sent out with
    /// <see cref="MelvoRa.Msx.Frontend.Webclient.Authentication.DefaultPermissions.Role"/>.
    /// 
    /// The construct assumes that in the database, there are two indicators for which permissions actually are used.
    /// 1. the objectID of the role
    /// 2. since 25.0, the role id. For all previous installations, that value was 0, for new ones, it is set during
    /// startup (as of 04.2025)
    /// </summary>
    public static class DefaultPermissions
    {
        /****************** DefaultRoles *****************/
        public enum Role
        {
            // Editable by configuration_admin
            ADMIN_QUARANTINE = -1,

            // Editable by configuration_admin
            ROLE_ADMIN = -2,

            // Editable by password_management
            PASSWORD_MANAGEMENT = -3,

            // Editable by trailer_editor
            TRAILER_MANAGEMENT = -4,

            // not editable, perhaps by global_admin with a new permissionfilter
            COCKPIT = -5,

            // Editable by configuration_admin
            REVIEWER_QUARANTINE = -6,

            // Editable by configuration_admin
            DLP = -7,

            // not editable, perhaps by global_admin with a new permissionfilter
            USER_QUARANTINE = -8,

            // Editable by configuration_admin
            TRAILER_EDITOR = -9,

            // Editable by configuration_admin
            TRAILER_VIEWER = -10,

            // Editable by configuration_admin
            CONFIGURATION_ADMIN = -11,

            // Editable by role_admin
            GLOBAL_ADMIN = -12,

            // Editable
            CLERK_ADMIN = -13,

            // Editable
            CLERK_USER = -14,

            // Editable
            IMPERSONATOR = -15,
        }
        /// <summary>
        /// This array contains all DefaultRoles which offer full permissions
        /// </summary>
        public static readonly long[] AdminRoles = new[] {
            (long)Role.ADMIN_QUARANTINE,
            (long)Role.ROLE_ADMIN,
            (long)Role.PASSWORD_MANAGEMENT,
            (long)Role.TRAILER_MANAGEMENT,
            (long)Role.COCKPIT,
            (long)Role.CONFIGURATION_ADMIN,
            (long)Role.GLOBAL_ADMIN,
            (long)Role.CLERK_ADMIN,
        };

        /// <summary>
        /// Roles whose computed defaults start from PermissionServices.FullPermissions instead of
        /// NoPermissions. IsBasedOnFullPermission matches a role if either its ObjectID or its
        /// RoleId is in this list, so a role with RoleId -12 counts whatever its ObjectID is.
        /// </summary>
        private static readonly long[] FullPermissionRoles = new[] {
            (long)Role.GLOBAL_ADMIN,
        };
        /// <summary>
        /// Find and overwrite defaults.
        /// </summary>
        private static readonly Dictionary<long, Permission> Defaults;

        /// <summary>
        /// Runs once, before the class is first used. Every one of the fifteen Role values gets an
        /// entry, keyed by its negative value cast to long. InitSchemataToChange entries switch
        /// every access element of each listed schema. SchemataToChange entries can hold some
        /// elements out through InvertedSettings, or can name the only elements to switch through
        /// LimitToSchemaElements. Adding a key that is already present would make the initializer's
        /// Add throw, and the class would then fail to initialize.
        /// </summary>
        static DefaultPermissions()
        {
            // Registers the schema set before the dictionary initializer below reads any
            // ClassSchema or MemberSchema value.
            ObjAccess.Root.RegisterSchema(SellenorRFLSchemaSet.Create());

            // Each value is a private Permission recipe, not a stored ObjAccess.Permission. Only
            // the reset pass reads these recipes.
            Defaults = new Dictionary<long, Permission>
            {
                { (long)Role.ADMIN_QUARANTINE, new Permission
                    {
                        InitSchemataToChange = new[]
                        {
                            Perm_AdminQuarantine.ClassSchema,
                        },
                    }
                },

                { (long)Role.ROLE_ADMIN, new Permission
                    {
                        InitSchemataToChange = new[]
                        {
                            Perm_Role.ClassSchema,
                        },
                    }
                },

                { (long)Role.PASSWORD_MANAGEMENT, new Permission
                    {
                        InitSchemataToChange = new[]
                        {
                            Perm_PasswordManagement.ClassSchema,
                        },
                    }
                },

                { (long)Role.TRAILER_MANAGEMENT, new Permission
                    {
                        InitSchemataToChange = new[]
                        {
                            Perm_TrailerAtta.ClassSchema,
                            Perm_TrailerAttaCategory.ClassSchema,
                            Perm_TrailerDocument.ClassSchema,
                            Perm_TrailerDocumentCategory.ClassSchema,
                            Perm_TrailerImage.ClassSchema,
                            Perm_TrailerImageCategory.ClassSchema,
                            Perm_TrailerPolicy.ClassSchema,
                            Perm_TrailerDataSource.ClassSchema,
                            Perm_TrailerPositionPattern.ClassSchema,
                            Perm_TrailerPreview.ClassSchema,
                        },
                    }
                },

                { (long)Role.COCKPIT, new Permission
                    {
                        InitSchemataToChange = new[]
                        {
                            Perm_LiveData.ClassSchema,
                            Perm_Statistics.ClassSchema,
                        },
                    }
                },

                { (long)Role.REVIEWER_QUARANTINE, new Permission
                    {
                        InitSchemataToChange = new[]
                        {
                            Perm_ReviewQuarantine.ClassSchema,
                        },
                    }
                },

                { (long)Role.DLP, new Permission
                    {
                        InitSchemataToChange = new[]
                        {
                            Perm_Dlp.ClassSchema,
                        },
                    }
                },

                { (long)Role.USER_QUARANTINE, new Permission
                    {
                        SchemataToChange = new[]
                        {
                            new SchemaToChange(Perm_UserQuarantine.ClassSchema),
                            new SchemaToChange(Perm_UserLists.ClassSchema)
                            {
                                InvertedSettings = new[] { Perm_UserLists.MemberSchema.SeeForOthers } },
                        },
                    }
                },

                { (long)Role.TRAILER_EDITOR, new Permission
                    {
                        SchemataToChange = new[]
                        {
                            new SchemaToChange(Perm_TrailerAtta.ClassSchema)
                            {
                                // For these seven trailer schemas, every access element except
                                // SeeAll is set to ChangeTo, and SeeAll gets RevertTo. This recipe
                                // does not set RevertTo, so that is the default value of Access.
                                // Trailer policy and data source have no entry here: they are left
                                // as given, or reset to RevertTo when resetNone is true. Preview
                                // is limited to View and SeeForOthers.
                                InvertedSettings = new[]
                                {
                                    ObjAccess.PermissionConfiguration.MemberSchema.SeeAll,
                                }
                            },
                            new SchemaToChange(Perm_TrailerDocument.ClassSchema)
                            {
                                InvertedSettings = new[]
                                {
                                    ObjAccess.PermissionConfiguration.MemberSchema.SeeAll,
                                }
                            },
                            new SchemaToChange(Perm_TrailerImage.ClassSchema)
                            {
                                InvertedSettings = new[]
                                {
                                    ObjAccess.PermissionConfiguration.MemberSchema.SeeAll,
                                }
                            },
                            new SchemaToChange(Perm_TrailerAttaCategory.ClassSchema)
                            {
                                InvertedSettings = new[]
                                {
                                    ObjAccess.PermissionConfiguration.MemberSchema.SeeAll,
                                }
                            },
                            new SchemaToChange(Perm_TrailerDocumentCategory.ClassSchema)
                            {
                                InvertedSettings = new[]
                                {
                                    ObjAccess.PermissionConfiguration.MemberSchema.SeeAll,
                                }
                            },
                            new SchemaToChange(Perm_TrailerImageCategory.ClassSchema)
                            {
                                InvertedSettings = new[]
                                {
                                    ObjAccess.PermissionConfiguration.MemberSchema.SeeAll,
                                }
                            },
                            new SchemaToChange(Perm_TrailerPositionPattern.ClassSchema)
                            {
                                InvertedSettings = new[]
                                {
                                    ObjAccess.PermissionConfiguration.MemberSchema.SeeAll,
                                }
                            },
                            new SchemaToChange(Perm_TrailerPreview.ClassSchema)
                            {
                                LimitToSchemaElements = new SellenorRFLSchemaElement[]
                                {
                                    PermissionViewable.MemberSchema.View,
                                    Perm_TrailerPreview.MemberSchema.SeeForOthers
                                },
                            },
                        },
                    }
                },

                { (long)Role.TRAILER_VIEWER, new Permission
                    {
                        SchemataToChange = new[]
                        {
                            new SchemaToChange(Perm_TrailerAtta.ClassSchema)
                            {
                                // Only View and SeeOrphaned are switched to ChangeTo. No
                                // InvertedSettings are given, so the other elements of these
                                // schemas keep whatever value the permission already had. The
                                // preview schema gets View alone.
                                LimitToSchemaElements = new SellenorRFLSchemaElement[]
                                {
                                    PermissionViewable.MemberSchema.View,
                                    ObjAccess.PermissionConfiguration.MemberSchema.SeeOrphaned
                                }
                            },
                            new SchemaToChange(Perm_TrailerAttaCategory.ClassSchema)
                            {
                                LimitToSchemaElements = new SellenorRFLSchemaElement[]
                                {
                                    PermissionViewable.MemberSchema.View,
                                    ObjAccess.PermissionConfiguration.MemberSchema.SeeOrphaned
                                }
                            },
                            new SchemaToChange(Perm_TrailerDocument.ClassSchema)
                            {
                                LimitToSchemaElements = new SellenorRFLSchemaElement[]
                                {
                                    PermissionViewable.MemberSchema.View,
                                    ObjAccess.PermissionConfiguration.MemberSchema.SeeOrphaned
                                }
                            },
                            new SchemaToChange(Perm_TrailerDocumentCategory.ClassSchema)
                            {
                                LimitToSchemaElements = new SellenorRFLSchemaElement[]
                                {
                                    PermissionViewable.MemberSchema.View,
                                    ObjAccess.PermissionConfiguration.MemberSchema.SeeOrphaned
                                }
                            },
                            new SchemaToChange(Perm_TrailerImage.ClassSchema)
                            {
                                LimitToSchemaElements = new SellenorRFLSchemaElement[]
                                {
                                    PermissionViewable.MemberSchema.View,
                                    ObjAccess.PermissionConfiguration.MemberSchema.SeeOrphaned
                                }
                            },
                            new SchemaToChange(Perm_TrailerImageCategory.ClassSchema)
                            {
                                LimitToSchemaElements = new SellenorRFLSchemaElement[]
                                {
                                    PermissionViewable.MemberSchema.View,
                                    ObjAccess.PermissionConfiguration.MemberSchema.SeeOrphaned
                                }
                            },
                            new SchemaToChange(Perm_TrailerPositionPattern.ClassSchema)
                            {
                                LimitToSchemaElements = new SellenorRFLSchemaElement[]
                                {
                                    PermissionViewable.MemberSchema.View,
                                    ObjAccess.PermissionConfiguration.MemberSchema.SeeOrphaned
                                }
                            },
                            new SchemaToChange(Perm_TrailerPreview.ClassSchema)
                            {
                                LimitToSchemaElements = new SellenorRFLSchemaElement[]
                                {
                                    PermissionViewable.MemberSchema.View
                                },
                            },
                        },
                    }
                },

                // Editable
                { (long)Role.CONFIGURATION_ADMIN, new Permission
                    {
                        InitSchemataToChange = new[]
                        {
                            Perm_AddressListBase.ClassSchema,
                            Perm_ClerkAdmin.ClassSchema,
                            Perm_Clerk_Absence.ClassSchema,
                            Perm_Clerk_DeputyNotificationTpl.ClassSchema,
                            Perm_Clerk_SenderNotificationTpl.ClassSchema,
                            Perm_Clerk_Image.ClassSchema,
                            Perm_Clerk_Delegation.ClassSchema,
                            Perm_Clerk_Policy.ClassSchema,
                            Perm_ConfigData.ClassSchema,
                            Perm_CryptChannelMap.ClassSchema,
                            Perm_DBConnection.ClassSchema,
                            Perm_DelegationUser.ClassSchema,
                            Perm_EPAntivirus.ClassSchema,
                            Perm_EPCrypt.ClassSchema,
                            Perm_EPPdfCrypt2.ClassSchema,
                            Perm_EPWinCert.ClassSchema,
                            Perm_FingerPrint.ClassSchema,
                            Perm_FingerPrintCategory.ClassSchema,
                            Perm_JobBase.ClassSchema,
                            Perm_LocationBase.ClassSchema,
                            Perm_NotificationTPL.ClassSchema,
                            Perm_PdfCrypt2Image.ClassSchema,
                            Perm_PdfCrypt2Tpl.ClassSchema,
                            Perm_PwdMgmt.ClassSchema,
                            Perm_TrailerAtta.ClassSchema,
                            Perm_TrailerAttaCategory.ClassSchema,
                            Perm_TrailerDataSource.ClassSchema,
                            Perm_TrailerDocument.ClassSchema,
                            Perm_TrailerDocumentCategory.ClassSchema,
                            Perm_TrailerImage.ClassSchema,
                            Perm_TrailerImageCategory.ClassSchema,
                            Perm_TrailerPolicy.ClassSchema,
                            Perm_TrailerPositionPattern.ClassSchema,
                            Perm_WordList.ClassSchema,
                        },
                    }
                },

                // Always all permissions
                { (long)Role.GLOBAL_ADMIN, new Permission
                    {
                        RevertTo = Access.Allowed
                    }
                },

                { (long)Role.CLERK_ADMIN, new Permission
                    {
                        InitSchemataToChange = new[]
                        {
                            Perm_Clerk_Absence.ClassSchema,
                            Perm_Clerk_DeputyNotificationTpl.ClassSchema,
                            Perm_Clerk_SenderNotificationTpl.ClassSchema,
                            Perm_Clerk_Delegation.ClassSchema,
                            Perm_Clerk_Image.ClassSchema,
                            Perm_Clerk_Policy.ClassSchema,
                            Perm_ClerkAdmin.ClassSchema,
                        },
                    }
                },

                { (long)Role.CLERK_USER, new Permission
                    {
                        SchemataToChange = new[]
                        {
                            new SchemaToChange(Perm_Clerk_Absence.ClassSchema)
                            {
                                // Absence has no limit, so all its access elements except SeeAll
                                // and SeeOrphaned become ChangeTo, and those two get RevertTo.
                                // Each of the three schemas after it switches only View.
                                InvertedSettings = new[] {
                                    ObjAccess.PermissionConfiguration.MemberSchema.SeeAll,
                                    ObjAccess.PermissionConfiguration.MemberSchema.SeeOrphaned
                                }
                            },
                            new SchemaToChange(Perm_Clerk_Image.ClassSchema)
                            {
                                LimitToSchemaElements = new[]
                                {
                                    PermissionViewable.MemberSchema.View,
                                }
                            },
                            new SchemaToChange(Perm_Clerk_DeputyNotificationTpl.ClassSchema)
                            {
                                LimitToSchemaElements = new[]
                                {
                                    PermissionViewable.MemberSchema.View,
                                }
                            },
                            new SchemaToChange(Perm_Clerk_SenderNotificationTpl.ClassSchema)
                            {
                                LimitToSchemaElements = new[]
                                {
                                    PermissionViewable.MemberSchema.View,
                                }
                            }
                        }
                    }
                },
                { (long)Role.IMPERSONATOR, new Permission
                    {
                         SchemataToChange = new[]
                            {
                                new SchemaToChange(Perm_TNT_Tenant.ClassSchema)
                                {
                                    // Each tenant schema switches only its own Impersonate
                                    // element. Other elements of these schemas are untouched by
                                    // the recipe, and other schemas change only when resetNone is
                                    // true.
                                    LimitToSchemaElements = new[]
                                    {
                                        Perm_TNT_Tenant.MemberSchema.Impersonate,
                                    }
                                },
                                new SchemaToChange(Perm_TNT_Server.ClassSchema)
                                {
                                    LimitToSchemaElements = new[]
                                    {
                                        Perm_TNT_Server.MemberSchema.Impersonate,
                                    }
                                },
                                new SchemaToChange(Perm_TNT_MasterConfig.ClassSchema)
                                {
                                    LimitToSchemaElements = new[]
                                    {
                                        Perm_TNT_MasterConfig.MemberSchema.Impersonate,
                                    }
                                }
                            }
                    }
                }
            };
        }

        /// <summary>
        /// Gets the permissions that would have been assigned to the <paramref name="role"/>, if it would have been newly created.
        /// </summary>
        /// <remarks>
        /// This algorithm first checks the ObjectID of the <paramref name="role" />. If it is one of the 'known default roles'
        /// (Defaults), the algorithm runs. Else, it looks for the RoleId. If IT is part of the known default roles, the
        /// algorithm also runs. Else, the result of the algorithm is an empty list
        /// </remarks>
        /// <param name="role"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        private static IEnumerable<ObjAccess.Permission> GetPermissionsFor(SellenorDBContext context, ObjAccess.Role role, ITenantPermissionFilter filter)
        {
            // A role matched by FullPermissionRoles starts from the full set, and every other role
            // starts from the empty set. The reset below writes into these same objects, and the
            // return statement hands back these objects.
            var previousPermissions = IsBasedOnFullPermission(role)
                ? PermissionServices.FullPermissions
                : PermissionServices.NoPermissions;

            // Runs with resetNone false, so schemas absent from the recipe keep their starting-set
            // values. For a schema the role lacks, CopyToContext makes a copy in context and the
            // lambda sets that copy's Role. For a schema the role already has, the values are
            // copied onto the existing permission. Calling this method therefore adds to or
            // changes the role's permissions as a side effect.
            ResetPermissionsToDefault(context, role, previousPermissions, filter,
                MelvoRa.Gemini.Contexts.CopyToContext,
                (r1, p) => { p.Role = role; },
                false);

            // Roles that are not default roles get an empty list; otherwise the starting set is
            // returned, limited to schemas the filter keeps, with its elements already changed in
            // place by the reset above.
            long roleId = role.RoleId == 0 ? role.ObjectID : role.RoleId;
            // Uses the same id choice as the reset: RoleId -14 with ObjectID 523 selects -14,
            // while RoleId 0 with ObjectID -12 selects -12.
            if (!Defaults.ContainsKey(roleId)) return Enumerable.Empty<ObjAccess.Permission>();
            // The list holds the starting-set objects, not the copies attached to the role in
            // context. ToList fixes the result, so filter.Use is not run again when the caller
            // enumerates it.
            return previousPermissions.Where(p => filter.Use(p.Schema)).ToList();
        }

        /// <summary>
        /// Gets the permissions for the role, to know whether the full permission filter should be applied.
        /// There are rules. The DefaultPermissions.FullPermissionRoles allow all access and therefore are also used
        /// for setting the permissionconfig for the customer, if the filter is a Full-Permission-Filter.
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        private static bool IsBasedOnFullPermission(ObjAccess.Role role)
        {
            // Checks both ids on their own, unlike the RoleId-then-ObjectID choice used for
            // Defaults. A role with ObjectID -12 and RoleId -14 therefore starts from full
            // permissions, yet gets the CLERK_USER recipe applied.
            return FullPermissionRoles.Contains(role.ObjectID) || FullPermissionRoles.Contains(role.RoleId);
        }

        /// <summary>
        /// Uses the role's own DBContext, so any permissions the computation adds to the role are
        /// copied into that context.
        /// </summary>
        public static IEnumerable<ObjAccess.Permission> GetPermissionsFor(ObjAccess.Role role, ITenantPermissionFilter filter)
        {
            return GetPermissionsFor(role.DBContext, role, filter);
        }

        /// <summary>
        /// Computes the whole default set, with the same side effect on the role. It returns the
        /// entry whose schema equals permissionSchema, or null when the role has no recipe or the
        /// filter drops that schema.
        /// </summary>
        public static ObjAccess.Permission GetPermissionFor(ObjAccess.Role role, SellenorRFLSchema permissionSchema, ITenantPermissionFilter filter)
        {
            return GetPermissionsFor(role.DBContext, role, filter).FirstOrDefault(p => p.Schema == permissionSchema);
        }

        /// <summary>
        /// Attaches to role a copy in context of each permission that GetMissing returns for the
        /// role's current list and the filter lets through. No recipe from Defaults is applied
        /// here, so the copies keep the values they were given.
        /// </summary>
        public static void AddMissingPermissions(SellenorDBContext context, ObjAccess.Role role, ITenantPermissionFilter filter)
        {
            var missingPermissions = PermissionServices.GetMissing(role.Permissions);
            foreach (var permission in filter.Filter(missingPermissions))
            {
                // The object returned by CopyToContext is the one attached to role. The items from
                // the filtered sequence are not attached themselves.
                context.CopyToContext(permission).Role = role;
            }

        }

        /// <summary>
        /// Discards the returned list and is called only for its side effect. Recipe permissions
        /// the role lacks are copied into context and attached, and values are overwritten on the
        /// permissions it has. Roles without a recipe are unchanged.
        /// </summary>
        public static void AddDefaultPermissions(SellenorDBContext context, ObjAccess.Role role, ITenantPermissionFilter filter)
        {
            GetPermissionsFor(context, role, filter);
        }

        /// <summary>
        /// Resets the role's own permissions in place with resetNone true. Recipe schemas get their
        /// elements switched, and every other schema the filter keeps has all its access elements
        /// set to the recipe's RevertTo.
        /// </summary>
        public static void ResetPermissionsToDefault(SellenorDBContext ctx, ObjAccess.Role r, ITenantPermissionFilter f)
        {
            ResetPermissionsToDefault(ctx, r, r.Permissions, f);
        }

        /// <summary>
        /// Like the overload above, but for any set of permissions. No addToRole is passed, so a
        /// permission whose schema the role lacks is changed but not attached. One whose schema the
        /// role has is copied onto the role's permission.
        /// </summary>
        public static void ResetPermissionsToDefault(SellenorDBContext ctx, ObjAccess.Role r, IEnumerable<ObjAccess.Permission> permissions, ITenantPermissionFilter f)
        {
            ResetPermissionsToDefault(ctx, r, permissions, f, null, null, true);
        }

        /// <summary>
        /// Receives the permission being processed and returns the object to attach. A null result
        /// falls back to that permission itself.
        /// </summary>
        private delegate ObjAccess.Permission ImportFunc(SellenorDBContext ctx, ObjAccess.Permission p);
        /// <summary>
        /// Called only for schemas the role does not hold yet, with the object chosen from
        /// ImportFunc.
        /// </summary>
        private delegate void AddToRoleFunc(ObjAccess.Role r, ObjAccess.Permission p);

        /// <summary>
        /// For each permission, this first rewrites p's access elements according to the role's
        /// recipe, then merges p into the role. resetNone decides what happens to schemas the
        /// recipe does not name: true sets all their access elements to RevertTo, false leaves them
        /// as given. Every value written is the result of f.Filter for that schema and element.
        /// </summary>
        private static void ResetPermissionsToDefault(SellenorDBContext ctx,
            ObjAccess.Role r, IEnumerable<ObjAccess.Permission> permissions, ITenantPermissionFilter f,
            ImportFunc import, AddToRoleFunc addToRole,
            bool resetNone)
        {
            // Prefers RoleId and falls back to ObjectID when RoleId is 0. For example, RoleId 0
            // with ObjectID -2 selects the ROLE_ADMIN recipe.
            long roleId = r.RoleId == 0 ? r.ObjectID : r.RoleId;
            // Every key in Defaults is negative, so a role whose chosen id is positive is left
            // untouched and nothing is added.
            if (!Defaults.ContainsKey(roleId)) return;
            var role = Defaults[roleId];

            // Permissions whose schema f.Use rejects are skipped entirely: they are neither
            // changed nor merged into the role.
            foreach (ObjAccess.Permission p in permissions)
            {
                if (f.Use(p.Schema))
                {
                    using (new KeepValueIfUnchanged(p))
                    {
                        // Returns null for a schema the recipe does not name. Recipes built with
                        // InitSchemataToChange produce their entries anew on each search.
                        var changeSchema = role.SchemataToChange
                                                .FirstOrDefault(stc => stc.Schema == p.Schema);

                        ObjAccess.Permission existingPermission = null;

                        if (changeSchema != null)
                        {
                            // With no limit, every access element of the schema except the
                            // inverted ones gets ChangeTo. For Perm_Clerk_Absence under
                            // CLERK_USER, SeeAll and SeeOrphaned are held out here and set to
                            // RevertTo afterwards.
                            if (changeSchema.LimitToSchemaElements == null)
                            {
                                var elementsToChange = AccessServices.GetAccessSchemaElements(changeSchema.Schema)
                                        .Except(changeSchema.InvertedSettings);

                                foreach (var element in elementsToChange)
                                {
                                    element.SetData(p, f.Filter(p.Schema, element, role.ChangeTo));
                                }
                            }
                            else
                            {
                                // With a limit, only the listed elements are set to allow, and
                                // these values pass through the tenant filter. Elements of the schema that
                                // are not listed keep whatever value p already had.
                                var elementsToChange = changeSchema.LimitToSchemaElements
                                             .Except(changeSchema.InvertedSettings);

                                foreach (var element in elementsToChange)
                                {
                                    element.SetData(p, f.Filter(p.Schema, element, role.ChangeTo));
                                }
                            }

                            // Runs in both branches and after the allowed values. An element
                            // listed both in a limit and in InvertedSettings therefore ends with
                            // RevertTo. In recipes that leave RevertTo unset, this writes the
                            // default value of Access.
                            foreach (var element in changeSchema.InvertedSettings)
                            {
                                element.SetData(p, f.Filter(p.Schema, element, role.RevertTo));
                            }
                        }
                        else if (resetNone)
                        {
                            // Reached when the recipe does not name this schema and resetNone is
                            // true. GLOBAL_ADMIN's recipe names no schema and sets RevertTo to
                            // Allowed, so under the public reset all its access elements become
                            // whatever the filter returns for Allowed.
                            foreach (var element in AccessServices.GetAccessSchemaElements(p.Schema))
                            {
                                element.SetData(p, f.Filter(p.Schema, element, role.RevertTo));
                            }
                        }

                        // Finds the role's first permission with the same schema. When p came from
                        // r.Permissions, this finds p itself, unless an earlier entry shares its
                        // schema.
                        existingPermission = r.Permissions.FirstOrDefault(p1 => p1.Schema == p.Schema);
                        if (existingPermission == null)
                        {
                            // import is CopyToContext when called from GetPermissionsFor, and null
                            // from the public overloads, where p itself is used.
                            var permissionToInsert = (import?.Invoke(ctx, p)) ?? p;

                            // With no addToRole, as in the public overloads, p stays detached from
                            // the role even though its elements were changed above.
                            if (addToRole != null)
                            {
                                addToRole(r, permissionToInsert);
                            }
                        }
                        else
                        {
                            using (new KeepValueIfUnchanged(existingPermission))
                            {
                                // Writes p's values over the role's existing permission for the
                                // same schema. Only that schema's property elements are written,
                                // using the SetValues option.
                                SellenorReflection.CopyData(existingPermission, p, existingPermission.Schema.PropertyElements,
                                    (long)SellenorReflection.ECopyDataOptions.SetValues);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// One schema inside a recipe. By default, all its access elements are switched to
        /// ChangeTo. InvertedSettings lists elements that get RevertTo instead. A non-null
        /// LimitToSchemaElements replaces the full element list as the set to switch.
        /// </summary>
        private class SchemaToChange
        {
            internal SchemaToChange(SellenorRFLSchema schema)
            {
                Schema = schema;
            }

            /// <summary>
            /// Empty by default, so both the Except and the inverted-settings loop do nothing
            /// unless this is set.
            /// </summary>
            public IEnumerable<SellenorRFLSchemaElement> InvertedSettings { get; set; } = new SellenorRFLSchemaElement[0];
            /// <summary>
            /// The key a permission's schema is compared against when the reset looks for its
            /// entry.
            /// </summary>
            public SellenorRFLSchema Schema { get; }

            /// <summary>
            /// If set, changes only these elements. This ignores the setting of InvertedSettings.
            /// </summary>
            public IEnumerable<SellenorRFLSchemaElement> LimitToSchemaElements { get; set; }
        }

        /// <summary>
        /// Recipe for one default role. InitSchemataToChange wraps plain schemas, while
        /// SchemataToChange takes prepared entries. Both write the same property, so if an
        /// initializer set both, the one assigned last would win.
        /// </summary>
        private class Permission
        {
            public IEnumerable<SellenorRFLSchema> InitSchemataToChange
            {
                set
                {
                    // Select is deferred, so each enumeration of SchemataToChange creates new
                    // SchemaToChange objects. These have empty InvertedSettings and no limit.
                    SchemataToChange = value.Select(s => new SchemaToChange(s));
                }
            }
            /// <summary>
            /// Empty by default, so a recipe like GLOBAL_ADMIN's matches no schema, and only
            /// RevertTo affects its result.
            /// </summary>
            public IEnumerable<SchemaToChange> SchemataToChange { get; set; } = new SchemaToChange[0];
            /// <summary>
            /// Value written to inverted elements, and, when resetNone is true, to every access
            /// element of schemas outside the recipe. Only GLOBAL_ADMIN sets it, to Allowed. Every
            /// other recipe leaves it at the enum's default value.
            /// </summary>
            public ObjAccess.Root.Access RevertTo { get; set; }
            /// <summary>
            /// Has no setter, so it is Allowed for every recipe. It is the value written to each
            /// element that is switched.
            /// </summary>
            public ObjAccess.Root.Access ChangeTo { get; } = Access.Allowed;
        }
    }
}
