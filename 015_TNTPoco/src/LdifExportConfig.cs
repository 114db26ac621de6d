/*
 * Maps an LDIF export configuration between a JSON-serializable object and its
 * `TNT.LdifExportConfig` entity, in both directions. `FillAutomatically` reads the entity into
 * this object, and `ExportToGeminiObject` writes the scalar settings back.
 * `ExportReferencedObjects` writes back the related lists and the single connection, either as
 * full objects or as references. The constructor fills `ImportReferenceHandling` and
 * `ExportReferenceHandling`, and these tables choose the mode for each related member;
 * `ProtectAutomatically` and `UnprotectAutomatically` use the same tables to decide which embedded
 * objects to protect. Per-member ignore flags let callers exclude single scalar settings from
 * either direction.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace TNT.Poco
{
    /// <summary>
    /// PocoClass LdifExportConfig
    /// </summary>
    public class LdifExportConfig : SellenorDBEntityTenant
    {
        /// <summary>
        /// All thirteen scalar settings are nullable, so null can mean "not supplied".
        /// `NullValueHandling.Ignore` leaves null members out of the serialized JSON.
        /// `ExportToGeminiObject` writes a setting to the entity only when it has a value.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? DisableLdifExport;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? DisableLocalConfiguration;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? ExportUsers;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? ExportUsersMailEnabledOnly;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? ExportUserThumbnails;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? ExportContacts;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? ExportGroups;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? ExportDynamicGroups;
        /// <summary>
        /// The two retry settings are 64-bit nullable integers. They are copied in both directions
        /// exactly like the booleans, and this class does no range or sign check. A negative or
        /// zero value passes through unchanged.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? RetryWaitSecondsDynamicGroup;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? RetryCountEmptyDynamicGroups;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? Retrieve365UserDataInBlocks;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? SyncMailboxProperties;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? SyncUserProperties;
        /// <summary>
        /// Each related list comes in a pair: a list of full embedded objects and a matching `_Ref`
        /// list of reference objects. `FillAutomatically` fills at most one of the two, based on
        /// whether the member's `ImportReferenceHandling` entry is non-null or null.
        /// `ExportReferencedObjects` uses the `ExportReferenceHandling` entry the same way to
        /// choose which one to write.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<LdifCustomProperty> ContactCustomProperties;
        /// <summary>
        /// Reference-only form of `ContactCustomProperties`. It is filled when the import entry for
        /// that member exists but is null, and it is read back when the export entry exists but is
        /// null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<LdifCustomProperty.ReferenceObject> ContactCustomProperties_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<LdifCustomProperty> MailboxCustomProperties;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<LdifCustomProperty.ReferenceObject> MailboxCustomProperties_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<LdifCustomProperty> UserCustomProperties;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<LdifCustomProperty.ReferenceObject> UserCustomProperties_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<LdifRegexReplaceAction> RegexReplaceActions;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<LdifRegexReplaceAction.ReferenceObject> RegexReplaceActions_Ref;
        /// <summary>
        /// Single related connection, using the same embedded-or-reference pair as the lists. The
        /// code checks it for null rather than for an empty count.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DirectoryConnection DirectoryConnectionAzure;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DirectoryConnection.ReferenceObject DirectoryConnectionAzure_Ref;

        /// <summary>
        /// Initializes a new instance of the <see cref="LdifExportConfig"/> class.
        /// </summary>
        public LdifExportConfig()
        {
            // A non-null `ImportInfo` for these four lists makes `FillAutomatically` copy them as
            // full embedded objects by default. Replacing an entry with null switches that member
            // to references. Removing the key makes `FillAutomatically` skip the member entirely.
            // No entry is registered here for `DirectoryConnectionAzure`, so its import branch
            // runs only if an entry is added after construction.
            ImportReferenceHandling[TNT.LdifExportConfig.MemberSchema.ContactCustomProperties] = new ImportInfo();
            ImportReferenceHandling[TNT.LdifExportConfig.MemberSchema.MailboxCustomProperties] = new ImportInfo();
            ImportReferenceHandling[TNT.LdifExportConfig.MemberSchema.UserCustomProperties] = new ImportInfo();
            ImportReferenceHandling[TNT.LdifExportConfig.MemberSchema.RegexReplaceActions] = new ImportInfo();

            // These export entries make `ExportReferencedObjects` write the four lists as full
            // objects through `SetMultiObject`, with `CreateMissing`, `DeleteUnused` and
            // `ExportData` all set. Setting an entry to null makes that member go through the
            // `_Ref` list instead. As with import, `DirectoryConnectionAzure` gets no entry here.
            ExportReferenceHandling[TNT.LdifExportConfig.MemberSchema.ContactCustomProperties] = new ExportInfo() { CreateMissing = true, DeleteUnused = true, ExportData = true };
            ExportReferenceHandling[TNT.LdifExportConfig.MemberSchema.MailboxCustomProperties] = new ExportInfo() { CreateMissing = true, DeleteUnused = true, ExportData = true };
            ExportReferenceHandling[TNT.LdifExportConfig.MemberSchema.UserCustomProperties] = new ExportInfo() { CreateMissing = true, DeleteUnused = true, ExportData = true };
            ExportReferenceHandling[TNT.LdifExportConfig.MemberSchema.RegexReplaceActions] = new ExportInfo() { CreateMissing = true, DeleteUnused = true, ExportData = true };
        }

        /// <summary>
        /// Places no condition on creation: it returns true in every case, with a null message.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            msg = null;
            return true;
        }


        /// <summary>
        /// Copies the entity's values into this object, first the scalars (each gated by its own
        /// ignore flag) and then the related members (gated by `ImportReferenceHandling`). The
        /// `noid` argument is passed unchanged to the base call and to every `FillEmbedded` call.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // Throws `InvalidCastException` if the entity is not a `TNT.LdifExportConfig`.
            var actual = (TNT.LdifExportConfig)e;

            // Base members are filled before this class's own members.
            base.FillAutomatically(actual, noid);

            // A set ignore flag leaves the current value of that member unchanged rather than
            // clearing it. For example, with `ExportUsers_Gemini2Poco_Ignore` true and
            // `ExportUsers` already true, `ExportUsers` stays true whatever the entity holds.
            if (!DisableLdifExport_Gemini2Poco_Ignore)
            {
                DisableLdifExport = actual.DisableLdifExport;
            }

            if (!DisableLocalConfiguration_Gemini2Poco_Ignore)
            {
                DisableLocalConfiguration = actual.DisableLocalConfiguration;
            }

            if (!ExportUsers_Gemini2Poco_Ignore)
            {
                ExportUsers = actual.ExportUsers;
            }

            if (!ExportUsersMailEnabledOnly_Gemini2Poco_Ignore)
            {
                ExportUsersMailEnabledOnly = actual.ExportUsersMailEnabledOnly;
            }

            if (!ExportUserThumbnails_Gemini2Poco_Ignore)
            {
                ExportUserThumbnails = actual.ExportUserThumbnails;
            }

            if (!ExportContacts_Gemini2Poco_Ignore)
            {
                ExportContacts = actual.ExportContacts;
            }

            if (!ExportGroups_Gemini2Poco_Ignore)
            {
                ExportGroups = actual.ExportGroups;
            }

            if (!ExportDynamicGroups_Gemini2Poco_Ignore)
            {
                ExportDynamicGroups = actual.ExportDynamicGroups;
            }

            // The retry count and wait are copied as they are, with no clamping.
            if (!RetryWaitSecondsDynamicGroup_Gemini2Poco_Ignore)
            {
                RetryWaitSecondsDynamicGroup = actual.RetryWaitSecondsDynamicGroup;
            }

            if (!RetryCountEmptyDynamicGroups_Gemini2Poco_Ignore)
            {
                RetryCountEmptyDynamicGroups = actual.RetryCountEmptyDynamicGroups;
            }

            if (!Retrieve365UserDataInBlocks_Gemini2Poco_Ignore)
            {
                Retrieve365UserDataInBlocks = actual.Retrieve365UserDataInBlocks;
            }

            if (!SyncMailboxProperties_Gemini2Poco_Ignore)
            {
                SyncMailboxProperties = actual.SyncMailboxProperties;
            }

            if (!SyncUserProperties_Gemini2Poco_Ignore)
            {
                SyncUserProperties = actual.SyncUserProperties;
            }

            // The import table has three cases per member. With no key, the member is skipped and
            // both fields keep their prior values. With a null value, the `_Ref` list is built
            // from reference objects. With a non-null value, the full list is built through
            // `FillEmbedded` with that `ImportInfo`.
            if (ImportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.ContactCustomProperties))
            {
                var cl = actual.ContactCustomProperties;

                // An empty entity list leaves both `ContactCustomProperties` and
                // `ContactCustomProperties_Ref` as they were, which is null on a fresh instance.
                // On serialization they are then left out, rather than written as empty arrays.
                if (cl.Count > 0)
                {
                    var imp = ImportReferenceHandling[TNT.LdifExportConfig.MemberSchema.ContactCustomProperties];

                    // A null entry means reference mode: only identifying data is taken from each
                    // item through `ReferenceObject.Fill`, not the whole embedded object.
                    if (imp == null)
                    {
                        ContactCustomProperties_Ref = new List<LdifCustomProperty.ReferenceObject>();

                        foreach (var item in cl)
                        {
                            var p = new LdifCustomProperty.ReferenceObject();
                            p.Fill(item);
                            ContactCustomProperties_Ref.Add(p);
                        }
                    }
                    else
                    {
                        // A new list is assigned, so any earlier content of
                        // `ContactCustomProperties` is replaced, not appended to. Items keep the
                        // entity's order, one POCO per entity item.
                        ContactCustomProperties = new List<LdifCustomProperty>();

                        foreach (var item in cl)
                        {
                            var p = new LdifCustomProperty();
                            p.FillEmbedded(item, noid, imp);
                            ContactCustomProperties.Add(p);
                        }
                    }
                }
            }

            // Same three-way handling as for contact properties, applied to the mailbox properties
            // list.
            if (ImportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.MailboxCustomProperties))
            {
                var cl = actual.MailboxCustomProperties;

                if (cl.Count > 0)
                {
                    var imp = ImportReferenceHandling[TNT.LdifExportConfig.MemberSchema.MailboxCustomProperties];

                    if (imp == null)
                    {
                        MailboxCustomProperties_Ref = new List<LdifCustomProperty.ReferenceObject>();

                        foreach (var item in cl)
                        {
                            var p = new LdifCustomProperty.ReferenceObject();
                            p.Fill(item);
                            MailboxCustomProperties_Ref.Add(p);
                        }
                    }
                    else
                    {
                        MailboxCustomProperties = new List<LdifCustomProperty>();

                        foreach (var item in cl)
                        {
                            var p = new LdifCustomProperty();
                            p.FillEmbedded(item, noid, imp);
                            MailboxCustomProperties.Add(p);
                        }
                    }
                }
            }

            // Same three-way handling, applied to the user properties list.
            if (ImportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.UserCustomProperties))
            {
                var cl = actual.UserCustomProperties;

                if (cl.Count > 0)
                {
                    var imp = ImportReferenceHandling[TNT.LdifExportConfig.MemberSchema.UserCustomProperties];

                    if (imp == null)
                    {
                        UserCustomProperties_Ref = new List<LdifCustomProperty.ReferenceObject>();

                        foreach (var item in cl)
                        {
                            var p = new LdifCustomProperty.ReferenceObject();
                            p.Fill(item);
                            UserCustomProperties_Ref.Add(p);
                        }
                    }
                    else
                    {
                        UserCustomProperties = new List<LdifCustomProperty>();

                        foreach (var item in cl)
                        {
                            var p = new LdifCustomProperty();
                            p.FillEmbedded(item, noid, imp);
                            UserCustomProperties.Add(p);
                        }
                    }
                }
            }

            // Same three-way handling for the regex replace actions, which use
            // `LdifRegexReplaceAction` and its `ReferenceObject` instead of `LdifCustomProperty`.
            if (ImportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.RegexReplaceActions))
            {
                var cl = actual.RegexReplaceActions;

                if (cl.Count > 0)
                {
                    var imp = ImportReferenceHandling[TNT.LdifExportConfig.MemberSchema.RegexReplaceActions];

                    if (imp == null)
                    {
                        RegexReplaceActions_Ref = new List<LdifRegexReplaceAction.ReferenceObject>();

                        foreach (var item in cl)
                        {
                            var p = new LdifRegexReplaceAction.ReferenceObject();
                            p.Fill(item);
                            RegexReplaceActions_Ref.Add(p);
                        }
                    }
                    else
                    {
                        RegexReplaceActions = new List<LdifRegexReplaceAction>();

                        foreach (var item in cl)
                        {
                            var p = new LdifRegexReplaceAction();
                            p.FillEmbedded(item, noid, imp);
                            RegexReplaceActions.Add(p);
                        }
                    }
                }
            }

            // The single connection follows the same key / null / non-null rule as the lists.
            // Because the constructor registers no import entry for it, this block is skipped
            // unless a key has been added.
            if (ImportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.DirectoryConnectionAzure))
            {
                var v = actual.DirectoryConnectionAzure;

                // A null connection on the entity leaves both `DirectoryConnectionAzure` and
                // `DirectoryConnectionAzure_Ref` untouched.
                if (v != null)
                {
                    var imp = ImportReferenceHandling[TNT.LdifExportConfig.MemberSchema.DirectoryConnectionAzure];

                    if (imp == null)
                    {
                        DirectoryConnectionAzure_Ref = new DirectoryConnection.ReferenceObject();
                        DirectoryConnectionAzure_Ref.Fill(v);
                    }
                    else
                    {
                        DirectoryConnectionAzure = new DirectoryConnection();
                        DirectoryConnectionAzure.FillEmbedded(v, noid, imp);
                    }
                }
            }
        }


        /// <summary>
        /// Calls `Protect` on the embedded related objects, but only on those handled as full
        /// objects. For each member, an existing import key decides alone: a non-null entry
        /// protects and a null entry does not. The export entry is consulted only when no import
        /// key exists. Reference-only `_Ref` lists are never passed to the protector here.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // A null list is skipped before any table lookup.
            if (ContactCustomProperties != null)
            {
                // Import takes precedence over export. With the defaults both entries are
                // non-null, so the list is protected. If the import entry were set to null, the
                // list would stay unprotected even though a non-null export entry exists, because
                // the `else if` is not reached.
                if (ImportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.ContactCustomProperties))
                {
                    if (ImportReferenceHandling[TNT.LdifExportConfig.MemberSchema.ContactCustomProperties] != null)
                    {
                        // Null items inside the list are skipped by `?.` and do not throw.
                        foreach (var item in ContactCustomProperties)
                            item?.Protect(dataProtector);
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.ContactCustomProperties) && ExportReferenceHandling[TNT.LdifExportConfig.MemberSchema.ContactCustomProperties] != null)
                {
                    foreach (var item in ContactCustomProperties)
                        item?.Protect(dataProtector);
                }
            }

            if (MailboxCustomProperties != null)
            {
                if (ImportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.MailboxCustomProperties))
                {
                    if (ImportReferenceHandling[TNT.LdifExportConfig.MemberSchema.MailboxCustomProperties] != null)
                    {
                        foreach (var item in MailboxCustomProperties)
                            item?.Protect(dataProtector);
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.MailboxCustomProperties) && ExportReferenceHandling[TNT.LdifExportConfig.MemberSchema.MailboxCustomProperties] != null)
                {
                    foreach (var item in MailboxCustomProperties)
                        item?.Protect(dataProtector);
                }
            }

            if (UserCustomProperties != null)
            {
                if (ImportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.UserCustomProperties))
                {
                    if (ImportReferenceHandling[TNT.LdifExportConfig.MemberSchema.UserCustomProperties] != null)
                    {
                        foreach (var item in UserCustomProperties)
                            item?.Protect(dataProtector);
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.UserCustomProperties) && ExportReferenceHandling[TNT.LdifExportConfig.MemberSchema.UserCustomProperties] != null)
                {
                    foreach (var item in UserCustomProperties)
                        item?.Protect(dataProtector);
                }
            }

            if (RegexReplaceActions != null)
            {
                if (ImportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.RegexReplaceActions))
                {
                    if (ImportReferenceHandling[TNT.LdifExportConfig.MemberSchema.RegexReplaceActions] != null)
                    {
                        foreach (var item in RegexReplaceActions)
                            item?.Protect(dataProtector);
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.RegexReplaceActions) && ExportReferenceHandling[TNT.LdifExportConfig.MemberSchema.RegexReplaceActions] != null)
                {
                    foreach (var item in RegexReplaceActions)
                        item?.Protect(dataProtector);
                }
            }


            // The connection is not null-checked up front like the lists. Instead `?.` makes a
            // null connection a no-op in either branch.
            if (ImportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.DirectoryConnectionAzure))
            {
                if (ImportReferenceHandling[TNT.LdifExportConfig.MemberSchema.DirectoryConnectionAzure] != null)
                    DirectoryConnectionAzure?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.DirectoryConnectionAzure) && ExportReferenceHandling[TNT.LdifExportConfig.MemberSchema.DirectoryConnectionAzure] != null)
                DirectoryConnectionAzure?.Protect(dataProtector);
        }

        /// <summary>
        /// Mirror of `ProtectAutomatically`, calling `Unprotect` under exactly the same
        /// import-then-export decision per member. Keeping the two methods' conditions identical
        /// means any object protected by one is unprotected by the other.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            // A null list is skipped. When it is non-null, the same import-key precedence as in
            // protection decides whether its items are unprotected.
            if (ContactCustomProperties != null)
            {
                if (ImportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.ContactCustomProperties))
                {
                    if (ImportReferenceHandling[TNT.LdifExportConfig.MemberSchema.ContactCustomProperties] != null)
                        foreach (var item in ContactCustomProperties)
                            item?.Unprotect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.ContactCustomProperties) && ExportReferenceHandling[TNT.LdifExportConfig.MemberSchema.ContactCustomProperties] != null)
                    foreach (var item in ContactCustomProperties)
                        item?.Unprotect(dataProtector);
            }

            if (MailboxCustomProperties != null)
            {
                if (ImportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.MailboxCustomProperties))
                {
                    if (ImportReferenceHandling[TNT.LdifExportConfig.MemberSchema.MailboxCustomProperties] != null)
                        foreach (var item in MailboxCustomProperties)
                            item?.Unprotect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.MailboxCustomProperties) && ExportReferenceHandling[TNT.LdifExportConfig.MemberSchema.MailboxCustomProperties] != null)
                    foreach (var item in MailboxCustomProperties)
                        item?.Unprotect(dataProtector);
            }

            if (UserCustomProperties != null)
            {
                if (ImportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.UserCustomProperties))
                {
                    if (ImportReferenceHandling[TNT.LdifExportConfig.MemberSchema.UserCustomProperties] != null)
                        foreach (var item in UserCustomProperties)
                            item?.Unprotect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.UserCustomProperties) && ExportReferenceHandling[TNT.LdifExportConfig.MemberSchema.UserCustomProperties] != null)
                    foreach (var item in UserCustomProperties)
                        item?.Unprotect(dataProtector);
            }

            if (RegexReplaceActions != null)
            {
                if (ImportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.RegexReplaceActions))
                {
                    if (ImportReferenceHandling[TNT.LdifExportConfig.MemberSchema.RegexReplaceActions] != null)
                        foreach (var item in RegexReplaceActions)
                            item?.Unprotect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.RegexReplaceActions) && ExportReferenceHandling[TNT.LdifExportConfig.MemberSchema.RegexReplaceActions] != null)
                    foreach (var item in RegexReplaceActions)
                        item?.Unprotect(dataProtector);
            }


            // As in protection, the import key alone decides when it exists. A null connection is
            // a no-op through `?.`.
            if (ImportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.DirectoryConnectionAzure))
            {
                if (ImportReferenceHandling[TNT.LdifExportConfig.MemberSchema.DirectoryConnectionAzure] != null)
                    DirectoryConnectionAzure?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.DirectoryConnectionAzure) && ExportReferenceHandling[TNT.LdifExportConfig.MemberSchema.DirectoryConnectionAzure] != null)
                DirectoryConnectionAzure?.Unprotect(dataProtector);
        }

        // =====================================================================
        // READ PROPERTIES HANDLING
        // =====================================================================

        [JsonIgnore]
        protected bool DisableLdifExport_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool DisableLocalConfiguration_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool ExportUsers_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool ExportUsersMailEnabledOnly_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool ExportUserThumbnails_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool ExportContacts_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool ExportGroups_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool ExportDynamicGroups_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool RetryWaitSecondsDynamicGroup_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool RetryCountEmptyDynamicGroups_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool Retrieve365UserDataInBlocks_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool SyncMailboxProperties_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool SyncUserProperties_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Sets all thirteen read-side flags, so that `FillAutomatically` copies none of the scalar
        /// settings from the entity. Related members are unaffected, because they are governed only
        /// by `ImportReferenceHandling`. This class has no method that clears the flags again, so a
        /// caller must reset each one individually to re-enable reading.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            DisableLdifExport_Gemini2Poco_Ignore = true;
            DisableLocalConfiguration_Gemini2Poco_Ignore = true;
            ExportUsers_Gemini2Poco_Ignore = true;
            ExportUsersMailEnabledOnly_Gemini2Poco_Ignore = true;
            ExportUserThumbnails_Gemini2Poco_Ignore = true;
            ExportContacts_Gemini2Poco_Ignore = true;
            ExportGroups_Gemini2Poco_Ignore = true;
            ExportDynamicGroups_Gemini2Poco_Ignore = true;
            RetryWaitSecondsDynamicGroup_Gemini2Poco_Ignore = true;
            RetryCountEmptyDynamicGroups_Gemini2Poco_Ignore = true;
            Retrieve365UserDataInBlocks_Gemini2Poco_Ignore = true;
            SyncMailboxProperties_Gemini2Poco_Ignore = true;
            SyncUserProperties_Gemini2Poco_Ignore = true;
        }

        // =====================================================================
        // WRITE PROPERTIES HANDLING
        // =====================================================================

        [JsonIgnore]
        protected bool DisableLdifExport_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool DisableLocalConfiguration_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool ExportUsers_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool ExportUsersMailEnabledOnly_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool ExportUserThumbnails_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool ExportContacts_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool ExportGroups_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool ExportDynamicGroups_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool RetryWaitSecondsDynamicGroup_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool RetryCountEmptyDynamicGroups_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool Retrieve365UserDataInBlocks_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool SyncMailboxProperties_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool SyncUserProperties_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Sets all thirteen write-side flags, so that `ExportToGeminiObject` writes no scalar
        /// setting to the entity. `ExportReferencedObjects` does not check these flags, so related
        /// members are still written.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            DisableLdifExport_Poco2Gemini_Ignore = true;
            DisableLocalConfiguration_Poco2Gemini_Ignore = true;
            ExportUsers_Poco2Gemini_Ignore = true;
            ExportUsersMailEnabledOnly_Poco2Gemini_Ignore = true;
            ExportUserThumbnails_Poco2Gemini_Ignore = true;
            ExportContacts_Poco2Gemini_Ignore = true;
            ExportGroups_Poco2Gemini_Ignore = true;
            ExportDynamicGroups_Poco2Gemini_Ignore = true;
            RetryWaitSecondsDynamicGroup_Poco2Gemini_Ignore = true;
            RetryCountEmptyDynamicGroups_Poco2Gemini_Ignore = true;
            Retrieve365UserDataInBlocks_Poco2Gemini_Ignore = true;
            SyncMailboxProperties_Poco2Gemini_Ignore = true;
            SyncUserProperties_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Writes the scalar settings onto the entity after the base members have been written. A
        /// member is written only when its `_Poco2Gemini_Ignore` flag is false and it has a value.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            // Throws `InvalidCastException` if the entity is not a `TNT.LdifExportConfig`.
            var actual = (TNT.LdifExportConfig)entity;
            base.ExportToGeminiObject(actual);

            // A null setting leaves the entity's current value in place, so partial JSON updates
            // only what it contains. For example, `ExportUsers = null` keeps the entity's existing
            // value, while `ExportUsers = false` writes false.
            if (!DisableLdifExport_Poco2Gemini_Ignore && DisableLdifExport.HasValue)
            {
                actual.DisableLdifExport = DisableLdifExport.Value;
            }

            if (!DisableLocalConfiguration_Poco2Gemini_Ignore && DisableLocalConfiguration.HasValue)
            {
                actual.DisableLocalConfiguration = DisableLocalConfiguration.Value;
            }

            if (!ExportUsers_Poco2Gemini_Ignore && ExportUsers.HasValue)
            {
                actual.ExportUsers = ExportUsers.Value;
            }

            if (!ExportUsersMailEnabledOnly_Poco2Gemini_Ignore && ExportUsersMailEnabledOnly.HasValue)
            {
                actual.ExportUsersMailEnabledOnly = ExportUsersMailEnabledOnly.Value;
            }

            if (!ExportUserThumbnails_Poco2Gemini_Ignore && ExportUserThumbnails.HasValue)
            {
                actual.ExportUserThumbnails = ExportUserThumbnails.Value;
            }

            if (!ExportContacts_Poco2Gemini_Ignore && ExportContacts.HasValue)
            {
                actual.ExportContacts = ExportContacts.Value;
            }

            if (!ExportGroups_Poco2Gemini_Ignore && ExportGroups.HasValue)
            {
                actual.ExportGroups = ExportGroups.Value;
            }

            if (!ExportDynamicGroups_Poco2Gemini_Ignore && ExportDynamicGroups.HasValue)
            {
                actual.ExportDynamicGroups = ExportDynamicGroups.Value;
            }

            // The `long` value is assigned to the entity without bounds checking.
            if (!RetryWaitSecondsDynamicGroup_Poco2Gemini_Ignore && RetryWaitSecondsDynamicGroup.HasValue)
            {
                actual.RetryWaitSecondsDynamicGroup = RetryWaitSecondsDynamicGroup.Value;
            }

            if (!RetryCountEmptyDynamicGroups_Poco2Gemini_Ignore && RetryCountEmptyDynamicGroups.HasValue)
            {
                actual.RetryCountEmptyDynamicGroups = RetryCountEmptyDynamicGroups.Value;
            }

            if (!Retrieve365UserDataInBlocks_Poco2Gemini_Ignore && Retrieve365UserDataInBlocks.HasValue)
            {
                actual.Retrieve365UserDataInBlocks = Retrieve365UserDataInBlocks.Value;
            }

            if (!SyncMailboxProperties_Poco2Gemini_Ignore && SyncMailboxProperties.HasValue)
            {
                actual.SyncMailboxProperties = SyncMailboxProperties.Value;
            }

            if (!SyncUserProperties_Poco2Gemini_Ignore && SyncUserProperties.HasValue)
            {
                actual.SyncUserProperties = SyncUserProperties.Value;
            }
        }

        /// <summary>
        /// Writes the related members to the entity through `Services`, choosing object mode or
        /// reference mode per member from `ExportReferenceHandling`. A missing key skips the
        /// member. Each write is preceded by a change-log call with the same data.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            var actual = (TNT.LdifExportConfig)entity;
            base.ExportReferencedObjects(ctx, actual);

            // Without an export key, neither `ContactCustomProperties` nor
            // `ContactCustomProperties_Ref` is written, whatever they hold.
            if (ExportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.ContactCustomProperties))
            {
                var imp = ExportReferenceHandling[TNT.LdifExportConfig.MemberSchema.ContactCustomProperties];

                // A non-null entry selects object mode. In that mode, a null object list writes
                // nothing and the `_Ref` list is not used as a fallback.
                if (imp != null)
                {
                    if (ContactCustomProperties != null)
                    {
                        // The change log is recorded before the data is applied.
                        // `imp.LogAsReference` is passed so the logging call can record the list
                        // in reference form even in object mode.
                        Services.SetChangeLogObject(this, TNT.LdifExportConfig.MemberSchema.ContactCustomProperties, ContactCustomProperties, imp.LogAsReference);
                        // `IsCreating(actual)` and the `ExportInfo` flags are passed so
                        // `SetMultiObject` gets both whether the owning entity is being created
                        // and the `CreateMissing`, `DeleteUnused` and `ExportData` settings from
                        // the constructor.
                        Services.SetMultiObject<LdifCustomProperty, TNT.LdifCustomProperty>(ctx, ContactCustomProperties, actual, TNT.LdifExportConfig.MemberSchema.ContactCustomProperties, IsCreating(actual), imp);
                    }
                }
                else if (ContactCustomProperties_Ref != null)
                {
                    // Reference mode, reached only when the export entry is null and the `_Ref`
                    // list is non-null: references are logged and then applied through
                    // `SetMultiReference`.
                    Services.SetChangeLogReference(this, TNT.LdifExportConfig.MemberSchema.ContactCustomProperties, ContactCustomProperties_Ref);
                    Services.SetMultiReference<LdifCustomProperty.ReferenceObject, TNT.LdifCustomProperty>(ctx, ContactCustomProperties_Ref, actual, TNT.LdifExportConfig.MemberSchema.ContactCustomProperties);
                }
            }

            // Same object-or-reference handling, applied to the mailbox properties list.
            if (ExportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.MailboxCustomProperties))
            {
                var imp = ExportReferenceHandling[TNT.LdifExportConfig.MemberSchema.MailboxCustomProperties];

                if (imp != null)
                {
                    if (MailboxCustomProperties != null)
                    {
                        Services.SetChangeLogObject(this, TNT.LdifExportConfig.MemberSchema.MailboxCustomProperties, MailboxCustomProperties, imp.LogAsReference);
                        Services.SetMultiObject<LdifCustomProperty, TNT.LdifCustomProperty>(ctx, MailboxCustomProperties, actual, TNT.LdifExportConfig.MemberSchema.MailboxCustomProperties, IsCreating(actual), imp);
                    }
                }
                else if (MailboxCustomProperties_Ref != null)
                {
                    Services.SetChangeLogReference(this, TNT.LdifExportConfig.MemberSchema.MailboxCustomProperties, MailboxCustomProperties_Ref);
                    Services.SetMultiReference<LdifCustomProperty.ReferenceObject, TNT.LdifCustomProperty>(ctx, MailboxCustomProperties_Ref, actual, TNT.LdifExportConfig.MemberSchema.MailboxCustomProperties);
                }
            }

            // Same object-or-reference handling, applied to the user properties list.
            if (ExportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.UserCustomProperties))
            {
                var imp = ExportReferenceHandling[TNT.LdifExportConfig.MemberSchema.UserCustomProperties];

                if (imp != null)
                {
                    if (UserCustomProperties != null)
                    {
                        Services.SetChangeLogObject(this, TNT.LdifExportConfig.MemberSchema.UserCustomProperties, UserCustomProperties, imp.LogAsReference);
                        Services.SetMultiObject<LdifCustomProperty, TNT.LdifCustomProperty>(ctx, UserCustomProperties, actual, TNT.LdifExportConfig.MemberSchema.UserCustomProperties, IsCreating(actual), imp);
                    }
                }
                else if (UserCustomProperties_Ref != null)
                {
                    Services.SetChangeLogReference(this, TNT.LdifExportConfig.MemberSchema.UserCustomProperties, UserCustomProperties_Ref);
                    Services.SetMultiReference<LdifCustomProperty.ReferenceObject, TNT.LdifCustomProperty>(ctx, UserCustomProperties_Ref, actual, TNT.LdifExportConfig.MemberSchema.UserCustomProperties);
                }
            }

            // Same handling for the regex replace actions, using the `LdifRegexReplaceAction`
            // types.
            if (ExportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.RegexReplaceActions))
            {
                var imp = ExportReferenceHandling[TNT.LdifExportConfig.MemberSchema.RegexReplaceActions];

                if (imp != null)
                {
                    if (RegexReplaceActions != null)
                    {
                        Services.SetChangeLogObject(this, TNT.LdifExportConfig.MemberSchema.RegexReplaceActions, RegexReplaceActions, imp.LogAsReference);
                        Services.SetMultiObject<LdifRegexReplaceAction, TNT.LdifRegexReplaceAction>(ctx, RegexReplaceActions, actual, TNT.LdifExportConfig.MemberSchema.RegexReplaceActions, IsCreating(actual), imp);
                    }
                }
                else if (RegexReplaceActions_Ref != null)
                {
                    Services.SetChangeLogReference(this, TNT.LdifExportConfig.MemberSchema.RegexReplaceActions, RegexReplaceActions_Ref);
                    Services.SetMultiReference<LdifRegexReplaceAction.ReferenceObject, TNT.LdifRegexReplaceAction>(ctx, RegexReplaceActions_Ref, actual, TNT.LdifExportConfig.MemberSchema.RegexReplaceActions);
                }
            }

            // The single connection follows the same rules through the `SetSingleObject` and
            // `SetSingleReference` helpers. With no export entry registered by the constructor,
            // this block runs only when a key has been added.
            if (ExportReferenceHandling.ContainsKey(TNT.LdifExportConfig.MemberSchema.DirectoryConnectionAzure))
            {
                var imp = ExportReferenceHandling[TNT.LdifExportConfig.MemberSchema.DirectoryConnectionAzure];

                if (imp != null)
                {
                    if (DirectoryConnectionAzure != null)
                    {
                        Services.SetChangeLogObject(this, TNT.LdifExportConfig.MemberSchema.DirectoryConnectionAzure, DirectoryConnectionAzure, imp.LogAsReference);
                        // Object mode for the connection: it is logged first and then applied with
                        // the creation flag and the entry's settings, as with the lists.
                        Services.SetSingleObject<DirectoryConnection, DirectoryConnectionAzure>(ctx, DirectoryConnectionAzure, actual, TNT.LdifExportConfig.MemberSchema.DirectoryConnectionAzure, IsCreating(actual), imp);
                    }
                }
                else if (DirectoryConnectionAzure_Ref != null)
                {
                    Services.SetChangeLogReference(this, TNT.LdifExportConfig.MemberSchema.DirectoryConnectionAzure, DirectoryConnectionAzure_Ref);
                    Services.SetSingleReference<DirectoryConnection.ReferenceObject, DirectoryConnectionAzure>(ctx, DirectoryConnectionAzure_Ref, actual, TNT.LdifExportConfig.MemberSchema.DirectoryConnectionAzure);
                }
            }

        }

        /// <summary>
        /// Reference form of this configuration, used where another object points to it. It adds no
        /// members of its own.
        /// </summary>
        public new class ReferenceObject : SellenorDBEntityTenant.ReferenceObject
        {
            /// <summary>
            /// Delegates entirely to the base after the cast, so a reference carries only the base
            /// type's fields. A non-`TNT.LdifExportConfig` entity throws `InvalidCastException`.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                var actual = (TNT.LdifExportConfig)e;
                base.FillAutomatically(actual);
            }
        }
    }
}
