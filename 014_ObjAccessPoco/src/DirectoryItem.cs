/*
 * Converts directory users and groups into a JSON-serializable poco and back again. On the way in,
 * the constructor seeds ImportReferenceHandling so that access rights and roles arrive as
 * reference objects. FillAutomatically and FillManually then copy the scalar fields and, for each
 * relation, either embedded pocos or *_Ref lists. The static Fill overloads populate an entity
 * directly from Active Directory data. On the way out, ExportToGeminiObject writes non-null
 * scalars onto the entity, and ExportReferencedObjects passes the lists selected by
 * ExportReferenceHandling to Services. Two sets of per-field ignore flags, one for each direction,
 * control the scalar copies, and nested comparers order items by display name and match them by
 * directory identifier.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using MelvoRa.Extensions.Directory;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace ObjAccess.Poco {
    
    /// <summary>
    /// Serves users and groups alike. Relation lists are filled from DirectoryUser.MemberSchema or
    /// DirectoryGroup.MemberSchema keys, depending on the runtime type of the entity.
    /// AccessRightsByItem uses the DirectoryItem schema key, so it applies to either type.
    /// </summary>
    public class DirectoryItem: SellenorDBEntityObjAccess {

        /// <summary>
        /// Stays null unless FillManually sees a contact, so its JSON property is either true or
        /// missing. On export, null leaves the entity's flag unchanged.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsContact;
        
        /// <summary>
        /// Holds embedded access-right pocos. It is filled only when the import entry for the
        /// relation carries an ImportInfo. Otherwise FillAutomatically fills AccessRights_Ref, and
        /// this list stays null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<AccessRight> AccessRights;
        
        /// <summary>
        /// Holds the reference form of the same relation. The constructor maps AccessRights to a
        /// null info, so this is the list a freshly built poco fills for users and groups.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<AccessRight.ReferenceObject> AccessRights_Ref;
        
        /// <summary>
        /// The entity's DelegationUser collection, converted to Delegation pocos. The constructor
        /// seeds no key for this relation, so nothing is imported unless a caller adds one.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Delegation> DelegationsTo;
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Delegation.ReferenceObject> DelegationsTo_Ref;
        
        /// <summary>
        /// Same scheme as DelegationsTo, but for the DelegationsBy collection. Its embedded and
        /// reference lists are mutually exclusive per fill.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Delegation> DelegationsBy;
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Delegation.ReferenceObject> DelegationsBy_Ref;
        
        /// <summary>
        /// Embedded roles. The constructor sets a null info for both schema keys, so by default
        /// roles come in as Roles_Ref instead.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Role> Roles;
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Role.ReferenceObject> Roles_Ref;
        
        /// <summary>
        /// Set only by FillManually, and only to true, for dynamic groups. For a user it stays null
        /// and is omitted from JSON.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsDynamic;
        
        /// <summary>
        /// Required by CanCreate. Also the sort key for Comparer and the single field
        /// ReferenceObject adds to its base.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName;
        
        /// <summary>
        /// Required by CanCreate. It is the equality key of SameDirectoryIdentifier, and
        /// GetHashCode there must not receive null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DirectoryIdentifier;
        
        /// <summary>
        /// The directory Fill overloads never leave this null: a missing mail value becomes an
        /// empty string.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string MainEmailAddress;
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ExternalTenantIdentifier;
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Telephone;
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string MobilePhone;
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Title;
        
        /// <summary>
        /// Access rights keyed by the DirectoryItem schema member. No constructor default exists
        /// for this key, so it is only imported when a caller registers it.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<AccessRight> AccessRightsByItem;
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<AccessRight.ReferenceObject> AccessRightsByItem_Ref;
        
        /// <summary>
        /// Sets up the default inbound behaviour. The constructor body does not touch the other
        /// relations or any outbound flags.
        /// </summary>
        public DirectoryItem() {
                // These two flags make FillAutomatically skip IsContact and IsDynamic.
                // FillManually then leaves both fields null unless the entity reports true.
                IsDynamic_Gemini2Poco_Ignore = true;
                IsContact_Gemini2Poco_Ignore = true;
                // A present key with a null value means "import as references". For a user with
                // three access rights, FillAutomatically builds AccessRights_Ref with three
                // entries and leaves AccessRights null.
                ImportReferenceHandling[DirectoryUser.MemberSchema.AccessRights] = null;
                ImportReferenceHandling[DirectoryGroup.MemberSchema.AccessRights] = null;
                ImportReferenceHandling[DirectoryUser.MemberSchema.Roles] = null;
                ImportReferenceHandling[DirectoryGroup.MemberSchema.Roles] = null;
            }
				
        /// <summary>
        /// Writes onto the entity itself, not onto a poco. Telephone, MobilePhone and Title are
        /// left as they were, and MainEmailAddress is only assigned when the mail attribute has at
        /// least one value.
        /// </summary>
        public static void Fill(ObjAccess.DirectoryItem item, DirectoryEntry directoryEntry) {
                item.DisplayName = directoryEntry.GetDisplayName();
                item.DirectoryIdentifier = directoryEntry.GetIdentifier();

                // Do not decrypt mail property and get from AD using SDK as AD always returns properly unencrypted values
                if(directoryEntry.Properties["mail"].Count > 0)
                    item.MainEmailAddress = (string)directoryEntry.Properties["mail"][0] ?? String.Empty;
            }
				
        /// <summary>
        /// Same mapping as the DirectoryEntry overload, plus telephone, mobile and title, but it works
        /// from a search result. A missing mail value becomes an empty string rather than null.
        /// </summary>
        public static void Fill(ObjAccess.DirectoryItem item, SearchResult searchResult) {
                item.DisplayName = searchResult.GetDisplayName();
                item.DirectoryIdentifier = searchResult.GetIdentifier();
                item.MainEmailAddress = searchResult.GetMail() ?? String.Empty;
                // Unlike mail, these three values are stored exactly as the extension methods
                // return them, so they may be null.
                item.Telephone = searchResult.GetTelephoneNumber();
                item.MobilePhone = searchResult.GetMobile();
                item.Title = searchResult.GetTitle();
            }

        /// <summary>
        /// Sets the two flags only when the entity reports true and never writes false. This pairs
        /// with the constructor's ignore flags, which keep FillAutomatically from copying the raw
        /// value.
        /// </summary>
        protected override void FillManually(SellenorDBEntity e, bool noid)
        {
            // The base entity fields are filled first. The switch below only adds to them.
            base.FillManually(e, noid);
            // The pattern match selects the branch by runtime type. An entity of any other type
            // gets only the base fill.
            switch (e)
            {
                case DirectoryUser user:
                    {
                        if (user.IsContact)
                            IsContact = true;
                        break;
                    }
                case DirectoryGroup group:
                    {
                        if (group.IsDynamic)
                            IsDynamic = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// Null checks only: empty strings pass. On failure the message names the schema through
        /// _SchemaName, and on success msg is set to null as the out contract requires.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            if (DisplayName == null || DirectoryIdentifier == null)
            {
                msg = $"Pocos of schema {_SchemaName} must provide DisplayName and DirectoryIdentifier to create " +
                      $"objects";
                return false;
            }

            msg = null;
            return true;
        }

        /// <summary>
        /// Seven attribute names. A new array is built on every get, so a caller that changes its
        /// copy affects no other caller.
        /// </summary>
        public static string[] RequiredActiveDirectoryProperties {
            get { return new string[] {"mail", "displayName", "distinguishedName", "objectSid", "telephoneNumber", "mobile", "title"}; } }
				
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // Throws InvalidCastException for an entity that is not a DirectoryItem. Every branch
            // below depends on this cast.
            ObjAccess.DirectoryItem item = (ObjAccess.DirectoryItem) e;
            
            base.FillAutomatically(item, noid);

            // DirectoryUser
            if (item is DirectoryUser user) {
                // The constructor sets this flag to true, so by default the raw IsContact value is
                // not copied here.
                if(!IsContact_Gemini2Poco_Ignore)
                    IsContact = user.IsContact;

                // A missing key skips the relation entirely. Both the embedded list and the _Ref
                // list then stay null and are omitted from JSON.
                if (ImportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.AccessRights)) {
                    SellenorDBCollection<ObjAccess.AccessRight> accessrights = user.AccessRights;
                    // An empty collection also leaves both lists null rather than empty, so a
                    // serialized poco never carries an empty AccessRights array from this path.
                    if (accessrights.Count > 0) {
                        ImportInfo info = ImportReferenceHandling[DirectoryUser.MemberSchema.AccessRights];
                        // A non-null ImportInfo chooses embedded pocos, filled with FillEmbedded
                        // and the same noid flag. A null info chooses lightweight reference
                        // objects.
                        if (info != null) {
                            AccessRights = new List<AccessRight>();
                            foreach (ObjAccess.AccessRight obj in accessrights) {
                                AccessRight poco = new AccessRight();
                                poco.FillEmbedded(obj, noid, info);
                                AccessRights.Add(poco);
                            }
                        }
                        else {
                            // Reference objects are filled from the entity alone. No ImportInfo or
                            // noid is passed down.
                            AccessRights_Ref = new List<AccessRight.ReferenceObject>();
                            foreach (ObjAccess.AccessRight obj in accessrights) {
                                AccessRight.ReferenceObject poco = new AccessRight.ReferenceObject();
                                poco.Fill(obj);
                                AccessRights_Ref.Add(poco);
                            }
                        }
                    }
                }
                // Same decision chain for the user's outgoing delegations. Each DelegationUser
                // entity becomes a Delegation poco or a Delegation.ReferenceObject.
                if (ImportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.DelegationsTo)) {
                    SellenorDBCollection<DelegationUser> delegationss = user.DelegationsTo;
                    if (delegationss.Count > 0) {
                        ImportInfo info = ImportReferenceHandling[DirectoryUser.MemberSchema.DelegationsTo];
                        if (info != null) {
                            DelegationsTo = new List<Delegation>();
                            foreach (DelegationUser obj in delegationss) {
                                Delegation poco = new Delegation();
                                poco.FillEmbedded(obj, noid, info);
                                DelegationsTo.Add(poco);
                            }
                        }
                        else {
                            DelegationsTo_Ref = new List<Delegation.ReferenceObject>();
                            foreach (DelegationUser obj in delegationss) {
                                Delegation.ReferenceObject poco = new Delegation.ReferenceObject();
                                poco.Fill(obj);
                                DelegationsTo_Ref.Add(poco);
                            }
                        }
                    }
                }
                // Incoming delegations follow the identical pattern, under their own schema key.
                if (ImportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.DelegationsBy)) {
                    SellenorDBCollection<DelegationUser> delegationss = user.DelegationsBy;
                    if (delegationss.Count > 0) {
                        ImportInfo info = ImportReferenceHandling[DirectoryUser.MemberSchema.DelegationsBy];
                        if (info != null) {
                            DelegationsBy = new List<Delegation>();
                            foreach (DelegationUser obj in delegationss) {
                                Delegation poco = new Delegation();
                                poco.FillEmbedded(obj, noid, info);
                                DelegationsBy.Add(poco);
                            }
                        }
                        else {
                            DelegationsBy_Ref = new List<Delegation.ReferenceObject>();
                            foreach (DelegationUser obj in delegationss) {
                                Delegation.ReferenceObject poco = new Delegation.ReferenceObject();
                                poco.Fill(obj);
                                DelegationsBy_Ref.Add(poco);
                            }
                        }
                    }
                }
                // Roles follow the same pattern. The constructor's null entry makes Roles_Ref the
                // default outcome.
                if (ImportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.Roles)) {
                    SellenorDBCollection<ObjAccess.Role> roles = user.Roles;
                    if (roles.Count > 0) {
                        ImportInfo info = ImportReferenceHandling[DirectoryUser.MemberSchema.Roles];
                        if (info != null) {
                            Roles = new List<Role>();
                            foreach (ObjAccess.Role obj in roles) {
                                Role poco = new Role();
                                poco.FillEmbedded(obj, noid, info);
                                Roles.Add(poco);
                            }
                        }
                        else {
                            Roles_Ref = new List<Role.ReferenceObject>();
                            foreach (ObjAccess.Role obj in roles) {
                                Role.ReferenceObject poco = new Role.ReferenceObject();
                                poco.Fill(obj);
                                Roles_Ref.Add(poco);
                            }
                        }
                    }
                }
            }
            // DirectoryGroup
            if (item is DirectoryGroup group) {
                // Mirrors the IsContact handling. The constructor sets this flag, so IsDynamic is
                // normally set only through FillManually.
                if(!IsDynamic_Gemini2Poco_Ignore)
                    IsDynamic = group.IsDynamic;
                
                // The group block writes the same poco fields as the user block, but reads the
                // group schema keys. A different import setting for groups therefore changes only
                // how group entities are mapped.
                if (ImportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.AccessRights)) {
                    SellenorDBCollection<ObjAccess.AccessRight> accessrights = group.AccessRights;
                    if (accessrights.Count > 0) {
                        ImportInfo info = ImportReferenceHandling[DirectoryGroup.MemberSchema.AccessRights];
                        if (info != null) {
                            AccessRights = new List<AccessRight>();
                            foreach (ObjAccess.AccessRight obj in accessrights) {
                                AccessRight poco = new AccessRight();
                                poco.FillEmbedded(obj, noid, info);
                                AccessRights.Add(poco);
                            }
                        }
                        else {
                            AccessRights_Ref = new List<AccessRight.ReferenceObject>();
                            foreach (ObjAccess.AccessRight obj in accessrights) {
                                AccessRight.ReferenceObject poco = new AccessRight.ReferenceObject();
                                poco.Fill(obj);
                                AccessRights_Ref.Add(poco);
                            }
                        }
                    }
                }
                if (ImportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.DelegationsTo)) {
                    SellenorDBCollection<DelegationUser> delegationss = group.DelegationsTo;
                    if (delegationss.Count > 0) {
                        ImportInfo info = ImportReferenceHandling[DirectoryGroup.MemberSchema.DelegationsTo];
                        if (info != null) {
                            DelegationsTo = new List<Delegation>();
                            foreach (DelegationUser obj in delegationss) {
                                Delegation poco = new Delegation();
                                poco.FillEmbedded(obj, noid, info);
                                DelegationsTo.Add(poco);
                            }
                        }
                        else {
                            DelegationsTo_Ref = new List<Delegation.ReferenceObject>();
                            foreach (DelegationUser obj in delegationss) {
                                Delegation.ReferenceObject poco = new Delegation.ReferenceObject();
                                poco.Fill(obj);
                                DelegationsTo_Ref.Add(poco);
                            }
                        }
                    }
                }
                if (ImportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.DelegationsBy)) {
                    SellenorDBCollection<DelegationUser> delegationss = group.DelegationsBy;
                    if (delegationss.Count > 0) {
                        ImportInfo info = ImportReferenceHandling[DirectoryGroup.MemberSchema.DelegationsBy];
                        if (info != null) {
                            DelegationsBy = new List<Delegation>();
                            foreach (DelegationUser obj in delegationss) {
                                Delegation poco = new Delegation();
                                poco.FillEmbedded(obj, noid, info);
                                DelegationsBy.Add(poco);
                            }
                        }
                        else {
                            DelegationsBy_Ref = new List<Delegation.ReferenceObject>();
                            foreach (DelegationUser obj in delegationss) {
                                Delegation.ReferenceObject poco = new Delegation.ReferenceObject();
                                poco.Fill(obj);
                                DelegationsBy_Ref.Add(poco);
                            }
                        }
                    }
                }
                if (ImportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.Roles)) {
                    SellenorDBCollection<ObjAccess.Role> roles = group.Roles;
                    if (roles.Count > 0) {
                        ImportInfo info = ImportReferenceHandling[DirectoryGroup.MemberSchema.Roles];
                        if (info != null) {
                            Roles = new List<Role>();
                            foreach (ObjAccess.Role obj in roles) {
                                Role poco = new Role();
                                poco.FillEmbedded(obj, noid, info);
                                Roles.Add(poco);
                            }
                        }
                        else {
                            Roles_Ref = new List<Role.ReferenceObject>();
                            foreach (ObjAccess.Role obj in roles) {
                                Role.ReferenceObject poco = new Role.ReferenceObject();
                                poco.Fill(obj);
                                Roles_Ref.Add(poco);
                            }
                        }
                    }
                }
            }
            // DirectoryItem
            if(!DisplayName_Gemini2Poco_Ignore)
                DisplayName = item.DisplayName;
            // These copies run for every directory item, user or group, and copy null values as
            // they are. ExportToGeminiObject, by contrast, skips nulls.
            if(!DirectoryIdentifier_Gemini2Poco_Ignore)
                DirectoryIdentifier = item.DirectoryIdentifier;
            if(!MainEmailAddress_Gemini2Poco_Ignore)
                MainEmailAddress = item.MainEmailAddress;
            if(!ExternalTenantIdentifier_Gemini2Poco_Ignore)
                ExternalTenantIdentifier = item.ExternalTenantIdentifier;
            if(!Telephone_Gemini2Poco_Ignore)
                Telephone = item.Telephone;
            if(!MobilePhone_Gemini2Poco_Ignore)
                MobilePhone = item.MobilePhone;
            if(!Title_Gemini2Poco_Ignore)
                Title = item.Title;
            
            // Uses the DirectoryItem schema key, so it runs regardless of whether the entity is a
            // user or a group. Otherwise it follows the same count, info and reference rules as
            // the relations above.
            if (ImportReferenceHandling.ContainsKey(ObjAccess.DirectoryItem.MemberSchema.AccessRightsByItem)) {
                SellenorDBCollection<ObjAccess.AccessRight> accessrights = item.AccessRightsByItem;
                if (accessrights.Count > 0) {
                    ImportInfo info = ImportReferenceHandling[ObjAccess.DirectoryItem.MemberSchema.AccessRightsByItem];
                    if (info != null) {
                        AccessRightsByItem = new List<AccessRight>();
                        foreach (ObjAccess.AccessRight obj in accessrights) {
                            AccessRight poco = new AccessRight();
                            poco.FillEmbedded(obj, noid, info);
                            AccessRightsByItem.Add(poco);
                        }
                    }
                    else {
                        AccessRightsByItem_Ref = new List<AccessRight.ReferenceObject>();
                        foreach (ObjAccess.AccessRight obj in accessrights) {
                            AccessRight.ReferenceObject poco = new AccessRight.ReferenceObject();
                            poco.Fill(obj);
                            AccessRightsByItem_Ref.Add(poco);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the data protector's Protect over every embedded access right, delegation and role.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector) {
            ProcessEmbeddedObjects(obj => obj.Protect(dataProtector), obj => obj.Protect(dataProtector), obj => obj.Protect(dataProtector));
        }

        /// <summary>
        /// The inverse of ProtectAutomatically, and it goes through the same selection logic. A
        /// list that was protected is therefore also selected for unprotecting, as long as the
        /// handling dictionaries are unchanged.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector) {
            ProcessEmbeddedObjects(obj => obj.Unprotect(dataProtector), obj => obj.Unprotect(dataProtector), obj => obj.Unprotect(dataProtector));
        }

        /// <summary>
        /// Runs an action on embedded lists only, never on *_Ref lists. For each member, an
        /// ImportReferenceHandling key decides on its own, even when its value is null.
        /// ExportReferenceHandling is consulted only when no import key exists. A list is processed
        /// only when the deciding entry carries an info object. User and group blocks test the same
        /// fields against their own schema keys; a delegation list the user block has processed is
        /// not processed again by the group block.
        /// </summary>
        private void ProcessEmbeddedObjects(Action<AccessRight> accessRightAction, Action<Delegation> delegationAction, Action<Role> roleAction) {
            // DirectoryUser
            if (AccessRights != null) {
                // When the import key exists, its value alone decides, even when it is null. The
                // export dictionary is consulted only when there is no import key at all.
                if (ImportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.AccessRights)) {
                    if (ImportReferenceHandling[DirectoryUser.MemberSchema.AccessRights] != null)
                        ForEachItem(AccessRights, accessRightAction);
                }
                else if (ExportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.AccessRights) && ExportReferenceHandling[DirectoryUser.MemberSchema.AccessRights] != null)
                    ForEachItem(AccessRights, accessRightAction);
            }
            // Records whether the user block already processed DelegationsTo, so the group block
            // does not run the action twice. Example: an import user key with info processes the
            // list and sets this flag to true. A user key with a null value processes nothing and
            // leaves the flag false, so the group keys still get their turn.
            bool delegationsToDone = false;
            if (DelegationsTo != null) {
                if (ImportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.DelegationsTo)) {
                    if (ImportReferenceHandling[DirectoryUser.MemberSchema.DelegationsTo] != null) {
                        ForEachItem(DelegationsTo, delegationAction);
                        delegationsToDone = true;
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.DelegationsTo) && ExportReferenceHandling[DirectoryUser.MemberSchema.DelegationsTo] != null) {
                    ForEachItem(DelegationsTo, delegationAction);
                    delegationsToDone = true;
                }
            }
            // Same guard for DelegationsBy, checked by the group block below.
            bool delegationsByDone = false;
            if (DelegationsBy != null) {
                if (ImportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.DelegationsBy)) {
                    if (ImportReferenceHandling[DirectoryUser.MemberSchema.DelegationsBy] != null) {
                        ForEachItem(DelegationsBy, delegationAction);
                        delegationsByDone = true;
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.DelegationsBy) && ExportReferenceHandling[DirectoryUser.MemberSchema.DelegationsBy] != null) {
                    ForEachItem(DelegationsBy, delegationAction);
                    delegationsByDone = true;
                }
            }
            if (Roles != null) {
                if (ImportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.Roles)) {
                    if (ImportReferenceHandling[DirectoryUser.MemberSchema.Roles] != null)
                        ForEachItem(Roles, roleAction);
                }
                else if (ExportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.Roles) && ExportReferenceHandling[DirectoryUser.MemberSchema.Roles] != null)
                    ForEachItem(Roles, roleAction);
            }
            // DirectoryGroup
            if (AccessRights != null) {
                if (ImportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.AccessRights)) {
                    if (ImportReferenceHandling[DirectoryGroup.MemberSchema.AccessRights] != null)
                        ForEachItem(AccessRights, accessRightAction);
                }
                else if (ExportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.AccessRights) && ExportReferenceHandling[DirectoryGroup.MemberSchema.AccessRights] != null)
                    ForEachItem(AccessRights, accessRightAction);
            }
            // Runs only if the user block did nothing with this list. It then applies the same
            // import-before-export precedence, using the group schema keys.
            if (DelegationsTo != null && !delegationsToDone) {
                if (ImportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.DelegationsTo)) {
                    if (ImportReferenceHandling[DirectoryGroup.MemberSchema.DelegationsTo] != null)
                        ForEachItem(DelegationsTo, delegationAction);
                }
                else if (ExportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.DelegationsTo) && ExportReferenceHandling[DirectoryGroup.MemberSchema.DelegationsTo] != null)
                    ForEachItem(DelegationsTo, delegationAction);
            }
            // Same guard and precedence for DelegationsBy.
            if (DelegationsBy != null && !delegationsByDone) {
                if (ImportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.DelegationsBy)) {
                    if (ImportReferenceHandling[DirectoryGroup.MemberSchema.DelegationsBy] != null)
                        ForEachItem(DelegationsBy, delegationAction);
                }
                else if (ExportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.DelegationsBy) && ExportReferenceHandling[DirectoryGroup.MemberSchema.DelegationsBy] != null)
                    ForEachItem(DelegationsBy, delegationAction);
            }
            if (Roles != null) {
                if (ImportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.Roles)) {
                    if (ImportReferenceHandling[DirectoryGroup.MemberSchema.Roles] != null)
                        ForEachItem(Roles, roleAction);
                }
                else if (ExportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.Roles) && ExportReferenceHandling[DirectoryGroup.MemberSchema.Roles] != null)
                    ForEachItem(Roles, roleAction);
            }
            // DirectoryItem
            if (AccessRightsByItem != null) {
                // The DirectoryItem key governs AccessRightsByItem independently of the user and
                // group blocks.
                if (ImportReferenceHandling.ContainsKey(ObjAccess.DirectoryItem.MemberSchema.AccessRightsByItem)) {
                    if (ImportReferenceHandling[ObjAccess.DirectoryItem.MemberSchema.AccessRightsByItem] != null)
                        ForEachItem(AccessRightsByItem, accessRightAction);
                }
                else if (ExportReferenceHandling.ContainsKey(ObjAccess.DirectoryItem.MemberSchema.AccessRightsByItem) && ExportReferenceHandling[ObjAccess.DirectoryItem.MemberSchema.AccessRightsByItem] != null)
                    ForEachItem(AccessRightsByItem, accessRightAction);
            }
        }

        /// <summary>
        /// Skips null elements, so a list containing a null entry does not make the action throw.
        /// The list itself must not be null, and every caller checks that first.
        /// </summary>
        private static void ForEachItem<T>(List<T> list, Action<T> action) where T: class {
            foreach (T obj in list) {
                if (obj != null)
                    action(obj);
            }
        }

        /// <summary>
        /// When set, FillAutomatically leaves the matching poco field untouched. These flags are
        /// excluded from JSON.
        /// </summary>
        [JsonIgnore]
        protected bool IsContact_Gemini2Poco_Ignore { get; set; } // Added if activated
        [JsonIgnore]
        protected bool IsDynamic_Gemini2Poco_Ignore { get; set; } // Added if activated
        [JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore { get; set; } // Added if activated
        [JsonIgnore]
        protected bool DirectoryIdentifier_Gemini2Poco_Ignore { get; set; } // Added if activated
        [JsonIgnore]
        protected bool MainEmailAddress_Gemini2Poco_Ignore { get; set; } // Added if activated
        [JsonIgnore]
        protected bool ExternalTenantIdentifier_Gemini2Poco_Ignore { get; set; } // Added if activated
        [JsonIgnore]
        protected bool Telephone_Gemini2Poco_Ignore { get; set; } // Added if activated
        [JsonIgnore]
        protected bool MobilePhone_Gemini2Poco_Ignore { get; set; } // Added if activated
        [JsonIgnore]
        protected bool Title_Gemini2Poco_Ignore { get; set; } // Added if activated
        
        /// <summary>
        /// Turns off every scalar copy in FillAutomatically. Relation lists are still governed by
        /// ImportReferenceHandling, and FillManually can still set IsContact or IsDynamic to true.
        /// </summary>
        protected void DeactivateAllGemini2Poco() {
            IsContact_Gemini2Poco_Ignore = true;
            IsDynamic_Gemini2Poco_Ignore = true;
            DisplayName_Gemini2Poco_Ignore = true;
            DirectoryIdentifier_Gemini2Poco_Ignore = true;
            MainEmailAddress_Gemini2Poco_Ignore = true;
            ExternalTenantIdentifier_Gemini2Poco_Ignore = true;
            Telephone_Gemini2Poco_Ignore = true;
            MobilePhone_Gemini2Poco_Ignore = true;
            Title_Gemini2Poco_Ignore = true;
        }
        
        /// <summary>
        /// When set, ExportToGeminiObject does not write the matching field back to the entity.
        /// These flags are also kept out of JSON.
        /// </summary>
        [JsonIgnore]
        protected bool IsContact_Poco2Gemini_Ignore { get; set; } // Added if activated
        [JsonIgnore]
        protected bool IsDynamic_Poco2Gemini_Ignore { get; set; } // Added if activated
        [JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore { get; set; } // Added if activated
        [JsonIgnore]
        protected bool DirectoryIdentifier_Poco2Gemini_Ignore { get; set; } // Added if activated
        [JsonIgnore]
        protected bool MainEmailAddress_Poco2Gemini_Ignore { get; set; } // Added if activated
        [JsonIgnore]
        protected bool ExternalTenantIdentifier_Poco2Gemini_Ignore { get; set; } // Added if activated
        [JsonIgnore]
        protected bool Telephone_Poco2Gemini_Ignore { get; set; } // Added if activated
        [JsonIgnore]
        protected bool MobilePhone_Poco2Gemini_Ignore { get; set; } // Added if activated
        [JsonIgnore]
        protected bool Title_Poco2Gemini_Ignore { get; set; } // Added if activated
        
        /// <summary>
        /// Blocks every scalar write in ExportToGeminiObject. ExportReferencedObjects does not read
        /// these flags and still exports lists.
        /// </summary>
        protected void DeactivateAllPoco2Gemini() {
            IsContact_Poco2Gemini_Ignore = true;
            IsDynamic_Poco2Gemini_Ignore = true;
            DisplayName_Poco2Gemini_Ignore = true;
            DirectoryIdentifier_Poco2Gemini_Ignore = true;
            MainEmailAddress_Poco2Gemini_Ignore = true;
            ExternalTenantIdentifier_Poco2Gemini_Ignore = true;
            Telephone_Poco2Gemini_Ignore = true;
            MobilePhone_Poco2Gemini_Ignore = true;
            Title_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Casts to DirectoryItem, which throws for other entity types, and lets the base export
        /// run before the directory-specific fields. A field is written only when its flag is clear
        /// and its value is non-null.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            var item = (ObjAccess.DirectoryItem)entity;
            base.ExportToGeminiObject(item);
            // DirectoryUser
            if (item is DirectoryUser user) {
                // The cast to bool is reached only after the null check. A poco without IsContact
                // therefore leaves the user's flag unchanged.
                if(!IsContact_Poco2Gemini_Ignore && (IsContact != null))
                    user.IsContact = (bool) IsContact; // could be skipped in DeactivateAllPoco2Gemini
            }
            // DirectoryGroup
            if (item is DirectoryGroup group) {
                if(!IsDynamic_Poco2Gemini_Ignore && (IsDynamic != null))
                    group.IsDynamic = (bool) IsDynamic; // could be skipped in DeactivateAllPoco2Gemini
            }
            // DirectoryItem
            if(!DisplayName_Poco2Gemini_Ignore && DisplayName != null)
                item.DisplayName = DisplayName; // could be skipped in DeactivateAllPoco2Gemini
            // Null means "no change" here. An empty string is not null and overwrites the entity
            // value. For example, MainEmailAddress = "" clears the address, while MainEmailAddress
            // = null keeps it.
            if(!DirectoryIdentifier_Poco2Gemini_Ignore && DirectoryIdentifier != null)
                item.DirectoryIdentifier = DirectoryIdentifier; // could be skipped in DeactivateAllPoco2Gemini
            if(!MainEmailAddress_Poco2Gemini_Ignore && MainEmailAddress != null)
                item.MainEmailAddress = MainEmailAddress; // could be skipped in DeactivateAllPoco2Gemini
            if(!ExternalTenantIdentifier_Poco2Gemini_Ignore && ExternalTenantIdentifier != null)
                item.ExternalTenantIdentifier = ExternalTenantIdentifier; // could be skipped in DeactivateAllPoco2Gemini
            if(!Telephone_Poco2Gemini_Ignore && Telephone != null)
                item.Telephone = Telephone; // could be skipped in DeactivateAllPoco2Gemini
            if(!MobilePhone_Poco2Gemini_Ignore && MobilePhone != null)
                item.MobilePhone = MobilePhone; // could be skipped in DeactivateAllPoco2Gemini
            if(!Title_Poco2Gemini_Ignore && Title != null)
                item.Title = Title; // could be skipped in DeactivateAllPoco2Gemini
        }

        /// <summary>
        /// Pushes relation lists onto the entity according to ExportReferenceHandling. If a key is
        /// missing or the chosen list is null, no Services call is made for that relation.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity) {
            // Throws InvalidCastException for a non-directory entity. The base export runs before
            // any relation is handled.
            var item = (ObjAccess.DirectoryItem) entity;
            
            base.ExportReferencedObjects(ctx, item);
            
            // DirectoryUser
            if (item is DirectoryUser user) {
                if(ExportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.AccessRights)) {
                    ExportInfo info = ExportReferenceHandling[DirectoryUser.MemberSchema.AccessRights];
                    // A non-null ExportInfo selects the embedded list. A null info selects the
                    // _Ref list, mirroring the convention FillAutomatically uses for import.
                    if(info != null) {
                        if(AccessRights != null) {
                            // The change log is recorded from the poco list before SetMultiObject
                            // applies it. SetMultiObject also gets IsCreating for the entity and
                            // the ExportInfo.
                            Services.SetChangeLogObject<ObjAccess.Poco.DirectoryItem, ObjAccess.Poco.AccessRight>(this, DirectoryUser.MemberSchema.AccessRights, AccessRights, info.LogAsReference);
                            Services.SetMultiObject<ObjAccess.Poco.AccessRight, ObjAccess.AccessRight>(ctx, AccessRights, user, DirectoryUser.MemberSchema.AccessRights, IsCreating(user), info);
                        }
                    }
                    else {
                        // Reference export uses the _Ref list only. Any embedded AccessRights list
                        // is ignored on this path.
                        if(AccessRights_Ref != null) {
                            Services.SetChangeLogReference<ObjAccess.Poco.DirectoryItem, ObjAccess.Poco.AccessRight.ReferenceObject>(this, DirectoryUser.MemberSchema.AccessRights, AccessRights_Ref);
                            Services.SetMultiReference<ObjAccess.Poco.AccessRight.ReferenceObject, ObjAccess.AccessRight>(ctx, AccessRights_Ref, user, DirectoryUser.MemberSchema.AccessRights);
                        }
                    }
                }
                // Outgoing delegations are applied as DelegationUser entities, using the same
                // object-or-reference choice.
                if(ExportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.DelegationsTo)) {
                    ExportInfo info = ExportReferenceHandling[DirectoryUser.MemberSchema.DelegationsTo];
                    if(info != null) {
                        if(DelegationsTo != null) {
                            Services.SetChangeLogObject<ObjAccess.Poco.DirectoryItem, ObjAccess.Poco.Delegation>(this, DirectoryUser.MemberSchema.DelegationsTo, DelegationsTo, info.LogAsReference);
                            Services.SetMultiObject<ObjAccess.Poco.Delegation, ObjAccess.DelegationUser>(ctx, DelegationsTo, user, DirectoryUser.MemberSchema.DelegationsTo, IsCreating(user), info);
                        }
                    }
                    else {
                        if(DelegationsTo_Ref != null) {
                            Services.SetChangeLogReference<ObjAccess.Poco.DirectoryItem, ObjAccess.Poco.Delegation.ReferenceObject>(this, DirectoryUser.MemberSchema.DelegationsTo, DelegationsTo_Ref);
                            Services.SetMultiReference<ObjAccess.Poco.Delegation.ReferenceObject, ObjAccess.DelegationUser>(ctx, DelegationsTo_Ref, user, DirectoryUser.MemberSchema.DelegationsTo);
                        }
                    }
                }
                // Incoming delegations follow the same steps under their own schema key.
                if(ExportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.DelegationsBy)) {
                    ExportInfo info = ExportReferenceHandling[DirectoryUser.MemberSchema.DelegationsBy];
                    if(info != null) {
                        if(DelegationsBy != null) {
                            Services.SetChangeLogObject<ObjAccess.Poco.DirectoryItem, ObjAccess.Poco.Delegation>(this, DirectoryUser.MemberSchema.DelegationsBy, DelegationsBy, info.LogAsReference);
                            Services.SetMultiObject<ObjAccess.Poco.Delegation, ObjAccess.DelegationUser>(ctx, DelegationsBy, user, DirectoryUser.MemberSchema.DelegationsBy, IsCreating(user), info);
                        }
                    }
                    else {
                        if(DelegationsBy_Ref != null) {
                            Services.SetChangeLogReference<ObjAccess.Poco.DirectoryItem, ObjAccess.Poco.Delegation.ReferenceObject>(this, DirectoryUser.MemberSchema.DelegationsBy, DelegationsBy_Ref);
                            Services.SetMultiReference<ObjAccess.Poco.Delegation.ReferenceObject, ObjAccess.DelegationUser>(ctx, DelegationsBy_Ref, user, DirectoryUser.MemberSchema.DelegationsBy);
                        }
                    }
                }
                // Roles follow the same export pattern.
                if(ExportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.Roles)) {
                    ExportInfo info = ExportReferenceHandling[DirectoryUser.MemberSchema.Roles];
                    if(info != null) {
                        if(Roles != null) {
                            Services.SetChangeLogObject<ObjAccess.Poco.DirectoryItem, ObjAccess.Poco.Role>(this, DirectoryUser.MemberSchema.Roles, Roles, info.LogAsReference);
                            Services.SetMultiObject<ObjAccess.Poco.Role, ObjAccess.Role>(ctx, Roles, user, DirectoryUser.MemberSchema.Roles, IsCreating(user), info);
                        }
                    }
                    else {
                        if(Roles_Ref != null) {
                            Services.SetChangeLogReference<ObjAccess.Poco.DirectoryItem, ObjAccess.Poco.Role.ReferenceObject>(this, DirectoryUser.MemberSchema.Roles, Roles_Ref);
                            Services.SetMultiReference<ObjAccess.Poco.Role.ReferenceObject, ObjAccess.Role>(ctx, Roles_Ref, user, DirectoryUser.MemberSchema.Roles);
                        }
                    }
                }
            }
            // Group export reads the same poco lists as the user export, but under the group
            // schema keys.
            if (item is ObjAccess.DirectoryGroup group) {
                if(ExportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.AccessRights)) {
                    ExportInfo info = ExportReferenceHandling[DirectoryGroup.MemberSchema.AccessRights];
                    if(info != null) {
                        if(AccessRights != null) {
                            Services.SetChangeLogObject<ObjAccess.Poco.DirectoryItem, ObjAccess.Poco.AccessRight>(this, DirectoryGroup.MemberSchema.AccessRights, AccessRights, info.LogAsReference);
                            Services.SetMultiObject<ObjAccess.Poco.AccessRight, ObjAccess.AccessRight>(ctx, AccessRights, group, DirectoryGroup.MemberSchema.AccessRights, IsCreating(group), info);
                        }
                    }
                    else {
                        if(AccessRights_Ref != null) {
                            Services.SetChangeLogReference<ObjAccess.Poco.DirectoryItem, ObjAccess.Poco.AccessRight.ReferenceObject>(this, DirectoryGroup.MemberSchema.AccessRights, AccessRights_Ref);
                            Services.SetMultiReference<ObjAccess.Poco.AccessRight.ReferenceObject, ObjAccess.AccessRight>(ctx, AccessRights_Ref, group, DirectoryGroup.MemberSchema.AccessRights);
                        }
                    }
                }
                if(ExportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.DelegationsTo)) {
                    ExportInfo info = ExportReferenceHandling[DirectoryGroup.MemberSchema.DelegationsTo];
                    if(info != null) {
                        if(DelegationsTo != null) {
                            Services.SetChangeLogObject<ObjAccess.Poco.DirectoryItem, ObjAccess.Poco.Delegation>(this, DirectoryGroup.MemberSchema.DelegationsTo, DelegationsTo, info.LogAsReference);
                            Services.SetMultiObject<ObjAccess.Poco.Delegation, ObjAccess.DelegationUser>(ctx, DelegationsTo, group, DirectoryGroup.MemberSchema.DelegationsTo, IsCreating(group), info);
                        }
                    }
                    else {
                        if(DelegationsTo_Ref != null) {
                            Services.SetChangeLogReference<ObjAccess.Poco.DirectoryItem, ObjAccess.Poco.Delegation.ReferenceObject>(this, DirectoryGroup.MemberSchema.DelegationsTo, DelegationsTo_Ref);
                            Services.SetMultiReference<ObjAccess.Poco.Delegation.ReferenceObject, ObjAccess.DelegationUser>(ctx, DelegationsTo_Ref, group, DirectoryGroup.MemberSchema.DelegationsTo);
                        }
                    }
                }
                if(ExportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.DelegationsBy)) {
                    ExportInfo info = ExportReferenceHandling[DirectoryGroup.MemberSchema.DelegationsBy];
                    if(info != null) {
                        if(DelegationsBy != null) {
                            Services.SetChangeLogObject<ObjAccess.Poco.DirectoryItem, ObjAccess.Poco.Delegation>(this, DirectoryGroup.MemberSchema.DelegationsBy, DelegationsBy, info.LogAsReference);
                            Services.SetMultiObject<ObjAccess.Poco.Delegation, ObjAccess.DelegationUser>(ctx, DelegationsBy, group, DirectoryGroup.MemberSchema.DelegationsBy, IsCreating(group), info);
                        }
                    }
                    else {
                        if(DelegationsBy_Ref != null) {
                            Services.SetChangeLogReference<ObjAccess.Poco.DirectoryItem, ObjAccess.Poco.Delegation.ReferenceObject>(this, DirectoryGroup.MemberSchema.DelegationsBy, DelegationsBy_Ref);
                            Services.SetMultiReference<ObjAccess.Poco.Delegation.ReferenceObject, ObjAccess.DelegationUser>(ctx, DelegationsBy_Ref, group, DirectoryGroup.MemberSchema.DelegationsBy);
                        }
                    }
                }
                if(ExportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.Roles)) {
                    ExportInfo info = ExportReferenceHandling[DirectoryGroup.MemberSchema.Roles];
                    if(info != null) {
                        if(Roles != null) {
                            Services.SetChangeLogObject<ObjAccess.Poco.DirectoryItem, ObjAccess.Poco.Role>(this, DirectoryGroup.MemberSchema.Roles, Roles, info.LogAsReference);
                            Services.SetMultiObject<ObjAccess.Poco.Role, ObjAccess.Role>(ctx, Roles, group, DirectoryGroup.MemberSchema.Roles, IsCreating(group), info);
                        }
                    }
                    else {
                        if(Roles_Ref != null) {
                            Services.SetChangeLogReference<ObjAccess.Poco.DirectoryItem, ObjAccess.Poco.Role.ReferenceObject>(this, DirectoryGroup.MemberSchema.Roles, Roles_Ref);
                            Services.SetMultiReference<ObjAccess.Poco.Role.ReferenceObject, ObjAccess.Role>(ctx, Roles_Ref, group, DirectoryGroup.MemberSchema.Roles);
                        }
                    }
                }
            }
            
            // AccessRightsByItem is exported for every directory item, after any user or group
            // relations. The generic arguments of the change-log calls are left to type inference.
            if(ExportReferenceHandling.ContainsKey(ObjAccess.DirectoryItem.MemberSchema.AccessRightsByItem)) {
                ExportInfo info = ExportReferenceHandling[ObjAccess.DirectoryItem.MemberSchema.AccessRightsByItem];
                if(info != null) {
                    if(AccessRightsByItem != null) {
                        // As for the other relations, the change-log entry comes first, and then
                        // SetMultiObject writes the embedded list onto the entity.
                        Services.SetChangeLogObject(this, ObjAccess.DirectoryItem.MemberSchema.AccessRightsByItem, AccessRightsByItem, info.LogAsReference);
                        Services.SetMultiObject<AccessRight, ObjAccess.AccessRight>(ctx, AccessRightsByItem, item, ObjAccess.DirectoryItem.MemberSchema.AccessRightsByItem, IsCreating(item), info);
                    }
                }
                else {
                    // Reference export for AccessRightsByItem, used when the export entry's info
                    // is null.
                    if(AccessRightsByItem_Ref != null) {
                        Services.SetChangeLogReference(this, ObjAccess.DirectoryItem.MemberSchema.AccessRightsByItem, AccessRightsByItem_Ref);
                        Services.SetMultiReference<AccessRight.ReferenceObject, ObjAccess.AccessRight>(ctx, AccessRightsByItem_Ref, item, ObjAccess.DirectoryItem.MemberSchema.AccessRightsByItem);
                    }
                }
            }
        }
        
        /// <summary>
        /// Orders items by DisplayName with invariant culture, ignoring case. A null DisplayName
        /// sorts before any string, and a null item throws on member access.
        /// </summary>
        public class Comparer<T>: IComparer<T> where T: ObjAccess.DirectoryItem {
            public int Compare(T x, T y) {
                // Example: "alice" against "Bob" gives a negative result, so alice sorts first
                // even though uppercase letters come first in ordinal order.
                return string.Compare(x.DisplayName, y.DisplayName, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Treats two items as the same when their DirectoryIdentifier values match, ignoring case
        /// under invariant culture. This is intended for use with Distinct or hashed collections.
        /// </summary>
        public class SameDirectoryIdentifier<T>: IEqualityComparer<T> where T: ObjAccess.DirectoryItem 
        {
            public bool Equals(T x, T y) {
                return string.Equals(x.DirectoryIdentifier, y.DirectoryIdentifier, StringComparison.InvariantCultureIgnoreCase);
            }

            public int GetHashCode(T obj) {
                // Uses the same comparer as Equals, so identifiers that differ only in case hash
                // alike. A null DirectoryIdentifier makes StringComparer.GetHashCode throw
                // ArgumentNullException.
                return StringComparer.InvariantCultureIgnoreCase.GetHashCode(obj.DirectoryIdentifier);
            }
        }

        /// <summary>
        /// The lightweight form used in the *_Ref lists. It carries the base reference data plus
        /// the display name.
        /// </summary>
        public class ReferenceObject: SellenorDBEntityObjAccess.ReferenceObject
        {
            /// <summary>
            /// Casts to DirectoryItem, which throws for other entities, and lets the base fill run
            /// before DisplayName is added.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e) {
                var item = (ObjAccess.DirectoryItem) e;
                base.FillAutomatically(item);
                DisplayName = item.DisplayName;
            }
        }
    }
}
