/*
 * Maps a directory connection record between a Gemini database entity and a JSON-serializable
 * POCO, covering three connection kinds that are reached by casting the entity to
 * DirectoryConnectionLDIF, DirectoryConnectionAzure or DirectoryConnectionAD. FillAutomatically
 * copies entity fields into the POCO unless a per-field Gemini2Poco flag is set.
 * ExportToGeminiObject writes non-null POCO fields back unless a Poco2Gemini flag is set, and
 * ExportReferencedObjects writes the Tenant and LdifExportConfig links. Each link is either
 * embedded as a full object or kept as a ReferenceObject, depending on whether
 * ImportReferenceHandling or ExportReferenceHandling holds a non-null entry for its key. Seven
 * secret fields have Protect and Unprotect pairs that swap the plain value for an encrypted copy
 * through an IDataProtector, and export leaves a secret out while it is marked encrypted.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using MelvoRa.Gemini;  // SellenorDBEntity
using MelvoRa.Gemini.Poco;  // PocoEntity

namespace TNT.Poco
{
// Class from schema 'DirectoryConnection'
public class DirectoryConnection : SellenorDBEntityTenant
{
    // Members from class 'DirectoryConnection'
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string Filename;
    /// <summary>
    /// Tenant and Tenant_Ref hold the same link in two forms: the full embedded object when a
    /// non-null ImportInfo is registered for a tenant key, or only a reference when the registered
    /// entry is null. The LDIF, Azure and AD branches of FillAutomatically all write to this one
    /// pair, each under its own schema key, so if more than one branch runs, the last one decides
    /// what is stored.
    /// </summary>
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public Tenant Tenant;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public Tenant.ReferenceObject Tenant_Ref;
    /// <summary>
    /// Nullable so that an unset value differs from false. Export writes the entity's value only
    /// when this has a value, while import assigns whatever the entity holds; the other bool? and
    /// long? fields follow the same rule.
    /// </summary>
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public bool? UseConsent;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string ClientId;
    /// <summary>
    /// Plain form of a protected secret. ProtectClientSecretKey moves it into
    /// ClientSecretKeyEncrypted and sets it to null, after which the null-ignore setting drops it
    /// from serialized JSON and ExportToGeminiObject no longer writes it to the entity.
    /// </summary>
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string ClientSecretKey;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string PSClientId;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string TenantId;
    /// <summary>
    /// Imported from the Azure entity like the other fields, but the constructor turns on its
    /// Poco2Gemini ignore flag. Because of that, ExportToGeminiObject does not write it back unless
    /// that flag is cleared again.
    /// </summary>
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string LastConsentedId;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string LDIFFilename;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string AzureIdentifierLDIFField;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public long? AzureGroupSearchDepth;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string EWSUser;
    /// <summary>
    /// One of the seven protected secrets, handled by ProtectEWSPassword and UnprotectEWSPassword.
    /// O365DirectoryPassword, EWSCertificateToLoginPassword, ADPassword, ADAccountForestPassword
    /// and EWSScanPassword use the same pattern with their own flag and encrypted copy.
    /// </summary>
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string EWSPassword;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string O365DirectoryUser;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string O365DirectoryPassword;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string AzureFilterContacts;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string AzureFilterGroups;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string AzureFilterUsers;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public bool? EWSUseCertificateToLogin;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string EWSCertificateToLogin;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string EWSCertificateToLoginPassword;
    /// <summary>
    /// Embedded-or-reference pair like Tenant, but read and written only for Azure entities. The
    /// constructor registers non-null import and export entries for its key, so by default it is
    /// imported as a full embedded object and exported through SetSingleObject rather than as a
    /// reference.
    /// </summary>
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public LdifExportConfig LdifExportConfig;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public LdifExportConfig.ReferenceObject LdifExportConfig_Ref;
    /// <summary>
    /// Single-server form kept alongside ADServers. The manual fill and the pre-export hook move a
    /// non-blank value into the list and then blank this field, so the list is the form carried
    /// forward. ADAccountForestServer and ADAccountForestServers follow the same rule.
    /// </summary>
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string ADServer;
    /// <summary>
    /// Converted from and to the entity's string-array type by
    /// PocoEntity.ConvertSellenorWStringArray in both directions. Import replaces the whole list,
    /// and export writes it even when it is empty, since only null is skipped.
    /// </summary>
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public List<string> ADServers;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string ADUser;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string ADPassword;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string ADRoot;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string ADFilter;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public long? ADGroupSearchDepth;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string ADAccountForestServer;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public List<string> ADAccountForestServers;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string ADAccountForestUser;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string ADAccountForestPassword;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string ADAccountForestRoot;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string ADAccountForestFilter;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public long? ADAccountForestGroupSearchDepth;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string EWSScanUsername;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string EWSScanPassword;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string EWSCAS;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public long? EWSExchangeVersion;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public bool? LdapOverSsl;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public bool? UseADAccountForest;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public bool? EwsUpdateAutoReply;
    /// <summary>
    /// Kept as a string in the POCO. PocoEntity.ConvertSellenorTimer turns the entity's timer value
    /// into this form on import and back on export. Together with EwsUpdateAutoReply it is read
    /// from and written to the base entity type, so it is copied for every connection kind and not
    /// only inside a typed branch.
    /// </summary>
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string EwsUpdateAutoReplyTimer;
    /// <summary>
    /// Sets the default field and reference rules before any fill or export runs. A reference key
    /// that is absent from ImportReferenceHandling or ExportReferenceHandling is skipped entirely
    /// by the import, export and protection code, so only keys registered here or elsewhere take
    /// part.
    /// </summary>
    public DirectoryConnection()
    {
        // Makes LastConsentedId one-way: it is still read from the entity by FillAutomatically,
        // but ExportToGeminiObject skips it.
        LastConsentedId_Poco2Gemini_Ignore = true;
        // A non-null ImportInfo makes FillAutomatically build a full LdifExportConfig through
        // FillEmbedded instead of only filling LdifExportConfig_Ref. A null entry under the same
        // key would switch the import to reference-only.
        ImportReferenceHandling[DirectoryConnectionAzure.MemberSchema.LdifExportConfig] = new ImportInfo();
        // A non-null ExportInfo makes ExportReferencedObjects take the embedded path for
        // LdifExportConfig and pass this object, with the three options set here, to
        // SetSingleObject unchanged. If the entry were null, only LdifExportConfig_Ref would be
        // written.
        ExportReferenceHandling[DirectoryConnectionAzure.MemberSchema.LdifExportConfig] = new ExportInfo {
                CreateMissing = true
            
            , DeleteUnused = true
            
            , ExportData = true};
    }
    /// <summary>
    /// Creation is not refused for any instance: the out message is always null and the result is
    /// always true.
    /// </summary>
    public override bool CanCreate(out string msg)
    {
        msg = null;
        return true;
    }
    // Entity from schema 'DirectoryConnectionAD'
    protected override void FillManually(SellenorDBEntity e, bool noid)
    {
        // Unlike FillAutomatically, this uses 'as', so an entity that is not a
        // DirectoryConnectionAD is passed over instead of causing an InvalidCastException. The
        // noid argument is not used here.
        DirectoryConnectionAD p = e as DirectoryConnectionAD;
        if(p != null)
        {
            // Only AD entities carry ADServer and ADAccountForestServer, so the single-to-list
            // folding applies to them alone.
            ActiveDirectoryServerFillManually(p);
        }
    }
    public override void BeforeExportToGeminiObject(SellenorDBEntity entity)
    {
        // The POCO-side server folding is likewise limited to AD targets. For LDIF and Azure
        // entities, the AD fields on this POCO are left exactly as they are.
        if(entity is DirectoryConnectionAD)
        {
            ActiveDirectoryServerBeforeExportToGeminiObject();
        }
    }
    /// <summary>
    /// Moves a single stored server name into the server list form. The name is appended only when
    /// it is not blank and the entity's own list is missing or empty. For example, ADServer "dc1"
    /// with an empty stored list gives ADServers ["dc1"]. Whenever the entity carries a single
    /// name, the local single value is cleared, even if nothing was appended.
    /// </summary>
    private void ActiveDirectoryServerFillManually(DirectoryConnectionAD ad)
    {
        // The local list is created up front so that the append below cannot hit null. As a
        // result, ADServers is never null after this method, even when nothing is added to it.
        if(ADServers == null)
            ADServers = new List<string>();
        // The checks read the entity's values, not this POCO's. If FillAutomatically has already
        // copied the entity list into ADServers, appending only when the entity list is empty
        // keeps the same server from being listed twice.
        if(ad.ADServer != null)
        {
            if(!string.IsNullOrWhiteSpace(ad.ADServer) && (ad.ADServers == null || ad.ADServers.Count == 0))
            {
                ADServers.Add(ad.ADServer);
            }
            // A null entity value skips this whole block, so any ADServer already on the POCO is
            // left untouched in that case.
            ADServer = null;
        }
        // The forest pair is checked independently of the main pair, so the forest list can gain a
        // value even when the main list did not, and the reverse.
        if(ADAccountForestServers == null)
            ADAccountForestServers = new List<string>();
        if(ad.ADAccountForestServer != null)
        {
            if(!string.IsNullOrWhiteSpace(ad.ADAccountForestServer) && (ad.ADAccountForestServers == null || ad.ADAccountForestServers.Count == 0))
            {
                ADAccountForestServers.Add(ad.ADAccountForestServer);
            }
            ADAccountForestServer = null;
        }
    }
    /// <summary>
    /// Works only on this POCO's own values, unlike the manual fill, which reads the entity. The
    /// single value becomes a one-item list only when the list is null; an existing list, even an
    /// empty one, is kept, and the single value is dropped. Example: ADServer "dc1" with ADServers
    /// null gives ADServers ["dc1"] and ADServer "".
    /// </summary>
    private void ActiveDirectoryServerBeforeExportToGeminiObject()
    {
        if(!string.IsNullOrWhiteSpace(ADServer) && ADServers == null)
            ADServers = new List<string>{ADServer};
        // Set to empty rather than null. ExportToGeminiObject writes ADServer whenever it is
        // non-null, so if export runs after this hook, the entity's single-server field is
        // overwritten with an empty string instead of being left alone.
        ADServer = string.Empty;
        if(!string.IsNullOrWhiteSpace(ADAccountForestServer) && ADAccountForestServers == null)
            ADAccountForestServers = new List<string>{ADAccountForestServer};
        // The forest server is blanked the same way, and it likewise reaches the entity as an
        // empty string if a later export runs.
        ADAccountForestServer = string.Empty;
    }
    // Top entity from schema 'DirectoryConnection'
    // Entity from schema 'DirectoryConnection'
    // Entity from schema 'DirectoryConnectionLDIF'
    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
    {
        // Direct cast: an entity that is not a TNT.DirectoryConnection throws InvalidCastException
        // here. The base fill runs first, and then each typed branch below runs when the entity
        // casts to that type. More than one branch can run for a single entity.
        TNT.DirectoryConnection p = (TNT.DirectoryConnection)e;
        base.FillAutomatically(p, noid);
        // Every field copy in the branches below assigns the entity value even when it is null, so
        // import overwrites earlier POCO values. Only a set Gemini2Poco flag keeps the old value.
        // This is the reverse of export, which skips null POCO values.
        DirectoryConnectionLDIF l_0 = p as DirectoryConnectionLDIF;
        if(l_0 != null)
        {
            // Fields
            if (!Filename_Gemini2Poco_Ignore)
            {
                // Filename is the only plain field in the LDIF branch; the rest of that branch
                // handles the tenant link.
                Filename = l_0.Filename;
            }
            // References
            if (ImportReferenceHandling.ContainsKey(DirectoryConnectionLDIF.MemberSchema.Tenant))
            {
                // Reached only when the tenant key of this schema is registered for import. A null
                // tenant on the entity leaves Tenant and Tenant_Ref as they were, so an old link
                // is not cleared by import.
                TNT.Tenant l_1 = l_0.Tenant;
                if (l_1 != null)
                {
                    ImportInfo l_2 = ImportReferenceHandling[DirectoryConnectionLDIF.MemberSchema.Tenant];
                    // A registered but null ImportInfo means reference-only, and only Tenant_Ref
                    // is built. A non-null ImportInfo means a new Tenant is created and filled
                    // through FillEmbedded with the same noid and that ImportInfo.
                    if (l_2 == null)
                    {
                        Tenant_Ref = new Tenant.ReferenceObject();
                        Tenant_Ref.Fill(l_1);
                    }
                    else
                    {
                        // A new Tenant object replaces whatever this.Tenant held before rather
                        // than updating it, and Tenant_Ref from an earlier fill is left in place.
                        this.Tenant = new Tenant();
                        this.Tenant.FillEmbedded(l_1, noid, l_2);
                    }
                }
            }
        }
        // Entity from schema 'DirectoryConnectionAzure'
        DirectoryConnectionAzure l_3 = p as DirectoryConnectionAzure;
        // Independent of the LDIF branch above. If an entity matched both casts, both blocks would
        // copy their fields, and both would write the shared Tenant pair.
        if(l_3 != null)
        {
            // Fields
            if (!UseConsent_Gemini2Poco_Ignore)
            {
                UseConsent = l_3.UseConsent;
            }
            if (!ClientId_Gemini2Poco_Ignore)
            {
                ClientId = l_3.ClientId;
            }
            if (!ClientSecretKey_Gemini2Poco_Ignore)
            {
                // Copies the plain secret from the entity without touching
                // IsClientSecretKeyEncrypted or ClientSecretKeyEncrypted. If the flag is still
                // true from an earlier protection, ProtectClientSecretKey will skip this new value
                // and ExportToGeminiObject will leave it out. The other imported secrets behave
                // the same way.
                ClientSecretKey = l_3.ClientSecretKey;
            }
            if (!PSClientId_Gemini2Poco_Ignore)
            {
                PSClientId = l_3.PSClientId;
            }
            if (!TenantId_Gemini2Poco_Ignore)
            {
                TenantId = l_3.TenantId;
            }
            if (!LastConsentedId_Gemini2Poco_Ignore)
            {
                LastConsentedId = l_3.LastConsentedId;
            }
            if (!LDIFFilename_Gemini2Poco_Ignore)
            {
                LDIFFilename = l_3.LDIFFilename;
            }
            if (!AzureIdentifierLDIFField_Gemini2Poco_Ignore)
            {
                AzureIdentifierLDIFField = l_3.AzureIdentifierLDIFField;
            }
            if (!AzureGroupSearchDepth_Gemini2Poco_Ignore)
            {
                AzureGroupSearchDepth = l_3.AzureGroupSearchDepth;
            }
            if (!EWSUser_Gemini2Poco_Ignore)
            {
                EWSUser = l_3.EWSUser;
            }
            if (!EWSPassword_Gemini2Poco_Ignore)
            {
                EWSPassword = l_3.EWSPassword;
            }
            if (!O365DirectoryUser_Gemini2Poco_Ignore)
            {
                O365DirectoryUser = l_3.O365DirectoryUser;
            }
            if (!O365DirectoryPassword_Gemini2Poco_Ignore)
            {
                O365DirectoryPassword = l_3.O365DirectoryPassword;
            }
            if (!AzureFilterContacts_Gemini2Poco_Ignore)
            {
                AzureFilterContacts = l_3.AzureFilterContacts;
            }
            if (!AzureFilterGroups_Gemini2Poco_Ignore)
            {
                AzureFilterGroups = l_3.AzureFilterGroups;
            }
            if (!AzureFilterUsers_Gemini2Poco_Ignore)
            {
                AzureFilterUsers = l_3.AzureFilterUsers;
            }
            if (!EWSUseCertificateToLogin_Gemini2Poco_Ignore)
            {
                EWSUseCertificateToLogin = l_3.EWSUseCertificateToLogin;
            }
            if (!EWSCertificateToLogin_Gemini2Poco_Ignore)
            {
                EWSCertificateToLogin = l_3.EWSCertificateToLogin;
            }
            if (!EWSCertificateToLoginPassword_Gemini2Poco_Ignore)
            {
                EWSCertificateToLoginPassword = l_3.EWSCertificateToLoginPassword;
            }
            // References
            if (ImportReferenceHandling.ContainsKey(DirectoryConnectionAzure.MemberSchema.LdifExportConfig))
            {
                // A null LdifExportConfig on the entity leaves both POCO forms of it as they were.
                TNT.LdifExportConfig l_4 = l_3.LdifExportConfig;
                if (l_4 != null)
                {
                    // With the constructor's default entry, this ImportInfo is non-null, so the
                    // embedded path runs and LdifExportConfig_Ref is not written.
                    ImportInfo l_5 = ImportReferenceHandling[DirectoryConnectionAzure.MemberSchema.LdifExportConfig];
                    if (l_5 == null)
                    {
                        LdifExportConfig_Ref = new LdifExportConfig.ReferenceObject();
                        LdifExportConfig_Ref.Fill(l_4);
                    }
                    else
                    {
                        this.LdifExportConfig = new LdifExportConfig();
                        this.LdifExportConfig.FillEmbedded(l_4, noid, l_5);
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(DirectoryConnectionAzure.MemberSchema.Tenant))
            {
                // Same tenant handling as the LDIF branch, but under the Azure schema key. It
                // writes the same Tenant and Tenant_Ref fields, so it replaces what the LDIF
                // branch stored if both ran.
                TNT.Tenant l_6 = l_3.Tenant;
                if (l_6 != null)
                {
                    ImportInfo l_7 = ImportReferenceHandling[DirectoryConnectionAzure.MemberSchema.Tenant];
                    if (l_7 == null)
                    {
                        Tenant_Ref = new Tenant.ReferenceObject();
                        Tenant_Ref.Fill(l_6);
                    }
                    else
                    {
                        this.Tenant = new Tenant();
                        this.Tenant.FillEmbedded(l_6, noid, l_7);
                    }
                }
            }
        }
        // Entity from schema 'DirectoryConnectionAD'
        DirectoryConnectionAD l_8 = p as DirectoryConnectionAD;
        // AD branch. ADServer and ADServers are both copied as stored;
        // ActiveDirectoryServerFillManually folds the single value into the list using the
        // entity's values rather than these copies.
        if(l_8 != null)
        {
            // Fields
            if (!ADServer_Gemini2Poco_Ignore)
            {
                ADServer = l_8.ADServer;
            }
            if (!ADServers_Gemini2Poco_Ignore)
            {
                // Replaces the whole list with a converted copy of the entity's array. Nothing
                // already in the POCO list is kept.
                ADServers = PocoEntity.ConvertSellenorWStringArray(l_8.ADServers);
            }
            if (!ADUser_Gemini2Poco_Ignore)
            {
                ADUser = l_8.ADUser;
            }
            if (!ADPassword_Gemini2Poco_Ignore)
            {
                ADPassword = l_8.ADPassword;
            }
            if (!ADRoot_Gemini2Poco_Ignore)
            {
                ADRoot = l_8.ADRoot;
            }
            if (!ADFilter_Gemini2Poco_Ignore)
            {
                ADFilter = l_8.ADFilter;
            }
            if (!ADGroupSearchDepth_Gemini2Poco_Ignore)
            {
                ADGroupSearchDepth = l_8.ADGroupSearchDepth;
            }
            if (!ADAccountForestServer_Gemini2Poco_Ignore)
            {
                ADAccountForestServer = l_8.ADAccountForestServer;
            }
            if (!ADAccountForestServers_Gemini2Poco_Ignore)
            {
                ADAccountForestServers = PocoEntity.ConvertSellenorWStringArray(l_8.ADAccountForestServers);
            }
            if (!ADAccountForestUser_Gemini2Poco_Ignore)
            {
                ADAccountForestUser = l_8.ADAccountForestUser;
            }
            if (!ADAccountForestPassword_Gemini2Poco_Ignore)
            {
                ADAccountForestPassword = l_8.ADAccountForestPassword;
            }
            if (!ADAccountForestRoot_Gemini2Poco_Ignore)
            {
                ADAccountForestRoot = l_8.ADAccountForestRoot;
            }
            if (!ADAccountForestFilter_Gemini2Poco_Ignore)
            {
                ADAccountForestFilter = l_8.ADAccountForestFilter;
            }
            if (!ADAccountForestGroupSearchDepth_Gemini2Poco_Ignore)
            {
                ADAccountForestGroupSearchDepth = l_8.ADAccountForestGroupSearchDepth;
            }
            if (!EWSScanUsername_Gemini2Poco_Ignore)
            {
                EWSScanUsername = l_8.EWSScanUsername;
            }
            if (!EWSScanPassword_Gemini2Poco_Ignore)
            {
                EWSScanPassword = l_8.EWSScanPassword;
            }
            if (!EWSCAS_Gemini2Poco_Ignore)
            {
                EWSCAS = l_8.EWSCAS;
            }
            if (!EWSExchangeVersion_Gemini2Poco_Ignore)
            {
                EWSExchangeVersion = l_8.EWSExchangeVersion;
            }
            if (!LdapOverSsl_Gemini2Poco_Ignore)
            {
                LdapOverSsl = l_8.LdapOverSsl;
            }
            if (!UseADAccountForest_Gemini2Poco_Ignore)
            {
                UseADAccountForest = l_8.UseADAccountForest;
            }
            // References
            if (ImportReferenceHandling.ContainsKey(DirectoryConnectionAD.MemberSchema.Tenant))
            {
                // Third writer of the shared Tenant pair, this time under the AD schema key, with
                // the same null, reference and embedded rules as the two branches above.
                TNT.Tenant l_9 = l_8.Tenant;
                if (l_9 != null)
                {
                    ImportInfo l_10 = ImportReferenceHandling[DirectoryConnectionAD.MemberSchema.Tenant];
                    if (l_10 == null)
                    {
                        Tenant_Ref = new Tenant.ReferenceObject();
                        Tenant_Ref.Fill(l_9);
                    }
                    else
                    {
                        this.Tenant = new Tenant();
                        this.Tenant.FillEmbedded(l_9, noid, l_10);
                    }
                }
            }
        }
        // Fields
        if (!EwsUpdateAutoReply_Gemini2Poco_Ignore)
        {
            // Read from p itself rather than from a typed cast, so these two fields are copied for
            // every DirectoryConnection, whichever branches above matched.
            EwsUpdateAutoReply = p.EwsUpdateAutoReply;
        }
        if (!EwsUpdateAutoReplyTimer_Gemini2Poco_Ignore)
        {
            // The entity's timer value is turned into the POCO's string form here; export applies
            // the same helper in the other direction.
            EwsUpdateAutoReplyTimer = PocoEntity.ConvertSellenorTimer(p.EwsUpdateAutoReplyTimer);
        }
    }
    /// <summary>
    /// Encrypts this class's secrets and recurses into embedded references whose handling entry is
    /// non-null. For each reference key, the import entry decides whenever that key exists, and the
    /// export entry is consulted only when there is no import key. As a result, a null import entry
    /// stops recursion even if a non-null export entry exists. Secrets that are already encrypted
    /// are skipped by the per-field methods, so a second call does not encrypt them again.
    /// </summary>
    protected override void ProtectAutomatically(IDataProtector dataProtector)
    {
        if (ImportReferenceHandling.ContainsKey(DirectoryConnectionLDIF.MemberSchema.Tenant))
        {
            if (ImportReferenceHandling[DirectoryConnectionLDIF.MemberSchema.Tenant] != null)
            {
                // Null-conditional, so a registered tenant key with no embedded Tenant does
                // nothing here.
                this.Tenant?.Protect(dataProtector);
            }
        }
        else if (ExportReferenceHandling.ContainsKey(DirectoryConnectionLDIF.MemberSchema.Tenant))
        {
            if (ExportReferenceHandling[DirectoryConnectionLDIF.MemberSchema.Tenant] != null)
            {
                this.Tenant?.Protect(dataProtector);
            }
        }
        // The seven field methods run in a fixed order. Each one throws ArgumentNullException when
        // dataProtector is null and its own field needs encrypting. Secrets that are null, already
        // flagged or opted out pass even with a null protector.
        ProtectClientSecretKey(dataProtector);
        ProtectEWSPassword(dataProtector);
        ProtectO365DirectoryPassword(dataProtector);
        ProtectEWSCertificateToLoginPassword(dataProtector);
        // With the constructor's default import entry, the embedded LdifExportConfig is recursed
        // into whenever it is present.
        if (ImportReferenceHandling.ContainsKey(DirectoryConnectionAzure.MemberSchema.LdifExportConfig))
        {
            if (ImportReferenceHandling[DirectoryConnectionAzure.MemberSchema.LdifExportConfig] != null)
            {
                this.LdifExportConfig?.Protect(dataProtector);
            }
        }
        else if (ExportReferenceHandling.ContainsKey(DirectoryConnectionAzure.MemberSchema.LdifExportConfig))
        {
            if (ExportReferenceHandling[DirectoryConnectionAzure.MemberSchema.LdifExportConfig] != null)
            {
                this.LdifExportConfig?.Protect(dataProtector);
            }
        }
        // The Azure and AD tenant checks repeat the LDIF one under their own keys, and all of them
        // act on the one shared Tenant object.
        if (ImportReferenceHandling.ContainsKey(DirectoryConnectionAzure.MemberSchema.Tenant))
        {
            if (ImportReferenceHandling[DirectoryConnectionAzure.MemberSchema.Tenant] != null)
            {
                this.Tenant?.Protect(dataProtector);
            }
        }
        else if (ExportReferenceHandling.ContainsKey(DirectoryConnectionAzure.MemberSchema.Tenant))
        {
            if (ExportReferenceHandling[DirectoryConnectionAzure.MemberSchema.Tenant] != null)
            {
                this.Tenant?.Protect(dataProtector);
            }
        }
        ProtectADPassword(dataProtector);
        ProtectADAccountForestPassword(dataProtector);
        ProtectEWSScanPassword(dataProtector);
        if (ImportReferenceHandling.ContainsKey(DirectoryConnectionAD.MemberSchema.Tenant))
        {
            if (ImportReferenceHandling[DirectoryConnectionAD.MemberSchema.Tenant] != null)
            {
                this.Tenant?.Protect(dataProtector);
            }
        }
        else if (ExportReferenceHandling.ContainsKey(DirectoryConnectionAD.MemberSchema.Tenant))
        {
            if (ExportReferenceHandling[DirectoryConnectionAD.MemberSchema.Tenant] != null)
            {
                this.Tenant?.Protect(dataProtector);
            }
        }
    }
    /// <summary>
    /// Mirror of ProtectAutomatically, with the same key checks and the same order, calling
    /// Unprotect instead. It has to run before ExportToGeminiObject if secrets are to reach the
    /// entity, because export skips any secret whose encrypted flag is still set.
    /// </summary>
    protected override void UnprotectAutomatically(IDataProtector dataProtector)
    {
        if (ImportReferenceHandling.ContainsKey(DirectoryConnectionLDIF.MemberSchema.Tenant))
        {
            if (ImportReferenceHandling[DirectoryConnectionLDIF.MemberSchema.Tenant] != null)
            {
                this.Tenant?.Unprotect(dataProtector);
            }
        }
        else if (ExportReferenceHandling.ContainsKey(DirectoryConnectionLDIF.MemberSchema.Tenant))
        {
            if (ExportReferenceHandling[DirectoryConnectionLDIF.MemberSchema.Tenant] != null)
            {
                this.Tenant?.Unprotect(dataProtector);
            }
        }
        // With a null protector, each of these throws only for a secret that is flagged as
        // encrypted, has an encrypted value and is not opted out.
        UnprotectClientSecretKey(dataProtector);
        UnprotectEWSPassword(dataProtector);
        UnprotectO365DirectoryPassword(dataProtector);
        UnprotectEWSCertificateToLoginPassword(dataProtector);
        if (ImportReferenceHandling.ContainsKey(DirectoryConnectionAzure.MemberSchema.LdifExportConfig))
        {
            if (ImportReferenceHandling[DirectoryConnectionAzure.MemberSchema.LdifExportConfig] != null)
            {
                this.LdifExportConfig?.Unprotect(dataProtector);
            }
        }
        else if (ExportReferenceHandling.ContainsKey(DirectoryConnectionAzure.MemberSchema.LdifExportConfig))
        {
            if (ExportReferenceHandling[DirectoryConnectionAzure.MemberSchema.LdifExportConfig] != null)
            {
                this.LdifExportConfig?.Unprotect(dataProtector);
            }
        }
        if (ImportReferenceHandling.ContainsKey(DirectoryConnectionAzure.MemberSchema.Tenant))
        {
            if (ImportReferenceHandling[DirectoryConnectionAzure.MemberSchema.Tenant] != null)
            {
                this.Tenant?.Unprotect(dataProtector);
            }
        }
        else if (ExportReferenceHandling.ContainsKey(DirectoryConnectionAzure.MemberSchema.Tenant))
        {
            if (ExportReferenceHandling[DirectoryConnectionAzure.MemberSchema.Tenant] != null)
            {
                this.Tenant?.Unprotect(dataProtector);
            }
        }
        UnprotectADPassword(dataProtector);
        UnprotectADAccountForestPassword(dataProtector);
        UnprotectEWSScanPassword(dataProtector);
        if (ImportReferenceHandling.ContainsKey(DirectoryConnectionAD.MemberSchema.Tenant))
        {
            if (ImportReferenceHandling[DirectoryConnectionAD.MemberSchema.Tenant] != null)
            {
                this.Tenant?.Unprotect(dataProtector);
            }
        }
        else if (ExportReferenceHandling.ContainsKey(DirectoryConnectionAD.MemberSchema.Tenant))
        {
            if (ExportReferenceHandling[DirectoryConnectionAD.MemberSchema.Tenant] != null)
            {
                this.Tenant?.Unprotect(dataProtector);
            }
        }
    }
    // Members for protection
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string ClientSecretKeyEncrypted {get; private set;}
    /// <summary>
    /// Serialized with the JSON, unlike the opt-out flag below, so a deserialized POCO still
    /// records whether ClientSecretKeyEncrypted holds the current value. It is publicly settable,
    /// and both protection methods go by it rather than by which string is present.
    /// </summary>
    public bool IsClientSecretKeyEncrypted {get; set;}
    /// <summary>
    /// Not serialized, so it is false on every deserialized instance. While it is true, both
    /// protection methods leave ClientSecretKey and its encrypted copy alone.
    /// </summary>
    [JsonIgnore]
    protected bool IgnoreProtectionForClientSecretKey {get; set;}
    /// <summary>
    /// Decrypts only when the flag says the value is encrypted and there is an encrypted value. The
    /// protector is checked after those guards, so a null protector causes no error when nothing
    /// needs decrypting.
    /// </summary>
    protected void UnprotectClientSecretKey(IDataProtector dataProtector)
    {
        if(!IsClientSecretKeyEncrypted || ClientSecretKeyEncrypted == null || IgnoreProtectionForClientSecretKey)
            return;
        if(dataProtector == null)
        {
            throw new System.ArgumentNullException("dataProtector", "Can not get decrypted data of ClientSecretKeyEncrypted because protector is null.");
        }
        // If dataProtector.Unprotect throws, the lines below do not run, so the flag stays set and
        // ClientSecretKey keeps its old value. On success, the encrypted copy is kept, and the
        // next ProtectClientSecretKey overwrites it with a fresh result.
        string l_0 = dataProtector.Unprotect(ClientSecretKeyEncrypted);
        IsClientSecretKeyEncrypted = false;
        ClientSecretKey = l_0;
    }
    /// <summary>
    /// Encrypts only a non-null plain value that is not yet flagged. Example: ClientSecretKey "s"
    /// with the flag false ends with ClientSecretKeyEncrypted holding the protector's output, the
    /// flag true and ClientSecretKey null. A second call then returns at the first check.
    /// </summary>
    protected void ProtectClientSecretKey(IDataProtector dataProtector)
    {
        if(IsClientSecretKeyEncrypted || ClientSecretKey == null || IgnoreProtectionForClientSecretKey)
            return;
        if(dataProtector == null)
        {
            throw new System.ArgumentNullException("dataProtector", "Can not get encrypted data of ClientSecretKey because protector is null.");
        }
        // The encrypted copy is assigned before the flag and the plain value change, so a throw
        // from Protect leaves the secret in its plain, unflagged state.
        ClientSecretKeyEncrypted = dataProtector.Protect(ClientSecretKey);
        IsClientSecretKeyEncrypted = true;
        // With the plain value null, NullValueHandling.Ignore drops it from serialized JSON,
        // leaving only the encrypted copy and the flag.
        ClientSecretKey = null;
    }
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string EWSPasswordEncrypted {get; private set;}
    /// <summary>
    /// Same flag, opt-out and method pattern as ClientSecretKey, applied to EWSPassword, which is
    /// read and written in the Azure branch.
    /// </summary>
    public bool IsEWSPasswordEncrypted {get; set;}
    [JsonIgnore]
    protected bool IgnoreProtectionForEWSPassword {get; set;}
    protected void UnprotectEWSPassword(IDataProtector dataProtector)
    {
        if(!IsEWSPasswordEncrypted || EWSPasswordEncrypted == null || IgnoreProtectionForEWSPassword)
            return;
        if(dataProtector == null)
        {
            throw new System.ArgumentNullException("dataProtector", "Can not get decrypted data of EWSPasswordEncrypted because protector is null.");
        }
        string l_0 = dataProtector.Unprotect(EWSPasswordEncrypted);
        IsEWSPasswordEncrypted = false;
        EWSPassword = l_0;
    }
    protected void ProtectEWSPassword(IDataProtector dataProtector)
    {
        if(IsEWSPasswordEncrypted || EWSPassword == null || IgnoreProtectionForEWSPassword)
            return;
        if(dataProtector == null)
        {
            throw new System.ArgumentNullException("dataProtector", "Can not get encrypted data of EWSPassword because protector is null.");
        }
        EWSPasswordEncrypted = dataProtector.Protect(EWSPassword);
        IsEWSPasswordEncrypted = true;
        EWSPassword = null;
    }
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string O365DirectoryPasswordEncrypted {get; private set;}
    /// <summary>
    /// Same pattern, applied to O365DirectoryPassword in the Azure branch. Its Unprotect must run
    /// before export for the entity to receive the value.
    /// </summary>
    public bool IsO365DirectoryPasswordEncrypted {get; set;}
    [JsonIgnore]
    protected bool IgnoreProtectionForO365DirectoryPassword {get; set;}
    protected void UnprotectO365DirectoryPassword(IDataProtector dataProtector)
    {
        if(!IsO365DirectoryPasswordEncrypted || O365DirectoryPasswordEncrypted == null || IgnoreProtectionForO365DirectoryPassword)
            return;
        if(dataProtector == null)
        {
            throw new System.ArgumentNullException("dataProtector", "Can not get decrypted data of O365DirectoryPasswordEncrypted because protector is null.");
        }
        string l_0 = dataProtector.Unprotect(O365DirectoryPasswordEncrypted);
        IsO365DirectoryPasswordEncrypted = false;
        O365DirectoryPassword = l_0;
    }
    protected void ProtectO365DirectoryPassword(IDataProtector dataProtector)
    {
        if(IsO365DirectoryPasswordEncrypted || O365DirectoryPassword == null || IgnoreProtectionForO365DirectoryPassword)
            return;
        if(dataProtector == null)
        {
            throw new System.ArgumentNullException("dataProtector", "Can not get encrypted data of O365DirectoryPassword because protector is null.");
        }
        O365DirectoryPasswordEncrypted = dataProtector.Protect(O365DirectoryPassword);
        IsO365DirectoryPasswordEncrypted = true;
        O365DirectoryPassword = null;
    }
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string EWSCertificateToLoginPasswordEncrypted {get; private set;}
    /// <summary>
    /// Same pattern, applied to EWSCertificateToLoginPassword in the Azure branch. Only the
    /// password is protected, while EWSCertificateToLogin itself is copied as plain text.
    /// </summary>
    public bool IsEWSCertificateToLoginPasswordEncrypted {get; set;}
    [JsonIgnore]
    protected bool IgnoreProtectionForEWSCertificateToLoginPassword {get; set;}
    protected void UnprotectEWSCertificateToLoginPassword(IDataProtector dataProtector)
    {
        if(!IsEWSCertificateToLoginPasswordEncrypted || EWSCertificateToLoginPasswordEncrypted == null || IgnoreProtectionForEWSCertificateToLoginPassword)
            return;
        if(dataProtector == null)
        {
            throw new System.ArgumentNullException("dataProtector", "Can not get decrypted data of EWSCertificateToLoginPasswordEncrypted because protector is null.");
        }
        string l_0 = dataProtector.Unprotect(EWSCertificateToLoginPasswordEncrypted);
        IsEWSCertificateToLoginPasswordEncrypted = false;
        EWSCertificateToLoginPassword = l_0;
    }
    protected void ProtectEWSCertificateToLoginPassword(IDataProtector dataProtector)
    {
        if(IsEWSCertificateToLoginPasswordEncrypted || EWSCertificateToLoginPassword == null || IgnoreProtectionForEWSCertificateToLoginPassword)
            return;
        if(dataProtector == null)
        {
            throw new System.ArgumentNullException("dataProtector", "Can not get encrypted data of EWSCertificateToLoginPassword because protector is null.");
        }
        EWSCertificateToLoginPasswordEncrypted = dataProtector.Protect(EWSCertificateToLoginPassword);
        IsEWSCertificateToLoginPasswordEncrypted = true;
        EWSCertificateToLoginPassword = null;
    }
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string ADPasswordEncrypted {get; private set;}
    /// <summary>
    /// Same pattern, applied to ADPassword in the AD branch.
    /// </summary>
    public bool IsADPasswordEncrypted {get; set;}
    [JsonIgnore]
    protected bool IgnoreProtectionForADPassword {get; set;}
    protected void UnprotectADPassword(IDataProtector dataProtector)
    {
        if(!IsADPasswordEncrypted || ADPasswordEncrypted == null || IgnoreProtectionForADPassword)
            return;
        if(dataProtector == null)
        {
            throw new System.ArgumentNullException("dataProtector", "Can not get decrypted data of ADPasswordEncrypted because protector is null.");
        }
        string l_0 = dataProtector.Unprotect(ADPasswordEncrypted);
        IsADPasswordEncrypted = false;
        ADPassword = l_0;
    }
    protected void ProtectADPassword(IDataProtector dataProtector)
    {
        if(IsADPasswordEncrypted || ADPassword == null || IgnoreProtectionForADPassword)
            return;
        if(dataProtector == null)
        {
            throw new System.ArgumentNullException("dataProtector", "Can not get encrypted data of ADPassword because protector is null.");
        }
        ADPasswordEncrypted = dataProtector.Protect(ADPassword);
        IsADPasswordEncrypted = true;
        ADPassword = null;
    }
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string ADAccountForestPasswordEncrypted {get; private set;}
    /// <summary>
    /// Same pattern, applied to ADAccountForestPassword in the AD branch. It is independent of
    /// UseADAccountForest, so it is encrypted even when that option is off.
    /// </summary>
    public bool IsADAccountForestPasswordEncrypted {get; set;}
    [JsonIgnore]
    protected bool IgnoreProtectionForADAccountForestPassword {get; set;}
    protected void UnprotectADAccountForestPassword(IDataProtector dataProtector)
    {
        if(!IsADAccountForestPasswordEncrypted || ADAccountForestPasswordEncrypted == null || IgnoreProtectionForADAccountForestPassword)
            return;
        if(dataProtector == null)
        {
            throw new System.ArgumentNullException("dataProtector", "Can not get decrypted data of ADAccountForestPasswordEncrypted because protector is null.");
        }
        string l_0 = dataProtector.Unprotect(ADAccountForestPasswordEncrypted);
        IsADAccountForestPasswordEncrypted = false;
        ADAccountForestPassword = l_0;
    }
    protected void ProtectADAccountForestPassword(IDataProtector dataProtector)
    {
        if(IsADAccountForestPasswordEncrypted || ADAccountForestPassword == null || IgnoreProtectionForADAccountForestPassword)
            return;
        if(dataProtector == null)
        {
            throw new System.ArgumentNullException("dataProtector", "Can not get encrypted data of ADAccountForestPassword because protector is null.");
        }
        ADAccountForestPasswordEncrypted = dataProtector.Protect(ADAccountForestPassword);
        IsADAccountForestPasswordEncrypted = true;
        ADAccountForestPassword = null;
    }
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string EWSScanPasswordEncrypted {get; private set;}
    /// <summary>
    /// Same pattern, applied to EWSScanPassword in the AD branch.
    /// </summary>
    public bool IsEWSScanPasswordEncrypted {get; set;}
    [JsonIgnore]
    protected bool IgnoreProtectionForEWSScanPassword {get; set;}
    protected void UnprotectEWSScanPassword(IDataProtector dataProtector)
    {
        if(!IsEWSScanPasswordEncrypted || EWSScanPasswordEncrypted == null || IgnoreProtectionForEWSScanPassword)
            return;
        if(dataProtector == null)
        {
            throw new System.ArgumentNullException("dataProtector", "Can not get decrypted data of EWSScanPasswordEncrypted because protector is null.");
        }
        string l_0 = dataProtector.Unprotect(EWSScanPasswordEncrypted);
        IsEWSScanPasswordEncrypted = false;
        EWSScanPassword = l_0;
    }
    protected void ProtectEWSScanPassword(IDataProtector dataProtector)
    {
        if(IsEWSScanPasswordEncrypted || EWSScanPassword == null || IgnoreProtectionForEWSScanPassword)
            return;
        if(dataProtector == null)
        {
            throw new System.ArgumentNullException("dataProtector", "Can not get encrypted data of EWSScanPassword because protector is null.");
        }
        EWSScanPasswordEncrypted = dataProtector.Protect(EWSScanPassword);
        IsEWSScanPasswordEncrypted = true;
        EWSScanPassword = null;
    }
    // Flag to exclude field 'Filename' from import from gemini object
    [JsonIgnore]
    protected bool Filename_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'UseConsent' from import from gemini object
    [JsonIgnore]
    protected bool UseConsent_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'ClientId' from import from gemini object
    [JsonIgnore]
    protected bool ClientId_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'ClientSecretKey' from import from gemini object
    [JsonIgnore]
    protected bool ClientSecretKey_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'PSClientId' from import from gemini object
    [JsonIgnore]
    protected bool PSClientId_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'TenantId' from import from gemini object
    [JsonIgnore]
    protected bool TenantId_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'LastConsentedId' from import from gemini object
    [JsonIgnore]
    protected bool LastConsentedId_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'LDIFFilename' from import from gemini object
    [JsonIgnore]
    protected bool LDIFFilename_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'AzureIdentifierLDIFField' from import from gemini object
    [JsonIgnore]
    protected bool AzureIdentifierLDIFField_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'AzureGroupSearchDepth' from import from gemini object
    [JsonIgnore]
    protected bool AzureGroupSearchDepth_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'EWSUser' from import from gemini object
    [JsonIgnore]
    protected bool EWSUser_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'EWSPassword' from import from gemini object
    [JsonIgnore]
    protected bool EWSPassword_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'O365DirectoryUser' from import from gemini object
    [JsonIgnore]
    protected bool O365DirectoryUser_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'O365DirectoryPassword' from import from gemini object
    [JsonIgnore]
    protected bool O365DirectoryPassword_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'AzureFilterContacts' from import from gemini object
    [JsonIgnore]
    protected bool AzureFilterContacts_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'AzureFilterGroups' from import from gemini object
    [JsonIgnore]
    protected bool AzureFilterGroups_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'AzureFilterUsers' from import from gemini object
    [JsonIgnore]
    protected bool AzureFilterUsers_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'EWSUseCertificateToLogin' from import from gemini object
    [JsonIgnore]
    protected bool EWSUseCertificateToLogin_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'EWSCertificateToLogin' from import from gemini object
    [JsonIgnore]
    protected bool EWSCertificateToLogin_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'EWSCertificateToLoginPassword' from import from gemini object
    [JsonIgnore]
    protected bool EWSCertificateToLoginPassword_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'ADServer' from import from gemini object
    [JsonIgnore]
    protected bool ADServer_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'ADServers' from import from gemini object
    [JsonIgnore]
    protected bool ADServers_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'ADUser' from import from gemini object
    [JsonIgnore]
    protected bool ADUser_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'ADPassword' from import from gemini object
    [JsonIgnore]
    protected bool ADPassword_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'ADRoot' from import from gemini object
    [JsonIgnore]
    protected bool ADRoot_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'ADFilter' from import from gemini object
    [JsonIgnore]
    protected bool ADFilter_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'ADGroupSearchDepth' from import from gemini object
    [JsonIgnore]
    protected bool ADGroupSearchDepth_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'ADAccountForestServer' from import from gemini object
    [JsonIgnore]
    protected bool ADAccountForestServer_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'ADAccountForestServers' from import from gemini object
    [JsonIgnore]
    protected bool ADAccountForestServers_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'ADAccountForestUser' from import from gemini object
    [JsonIgnore]
    protected bool ADAccountForestUser_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'ADAccountForestPassword' from import from gemini object
    [JsonIgnore]
    protected bool ADAccountForestPassword_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'ADAccountForestRoot' from import from gemini object
    [JsonIgnore]
    protected bool ADAccountForestRoot_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'ADAccountForestFilter' from import from gemini object
    [JsonIgnore]
    protected bool ADAccountForestFilter_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'ADAccountForestGroupSearchDepth' from import from gemini object
    [JsonIgnore]
    protected bool ADAccountForestGroupSearchDepth_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'EWSScanUsername' from import from gemini object
    [JsonIgnore]
    protected bool EWSScanUsername_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'EWSScanPassword' from import from gemini object
    [JsonIgnore]
    protected bool EWSScanPassword_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'EWSCAS' from import from gemini object
    [JsonIgnore]
    protected bool EWSCAS_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'EWSExchangeVersion' from import from gemini object
    [JsonIgnore]
    protected bool EWSExchangeVersion_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'LdapOverSsl' from import from gemini object
    [JsonIgnore]
    protected bool LdapOverSsl_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'UseADAccountForest' from import from gemini object
    [JsonIgnore]
    protected bool UseADAccountForest_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'EwsUpdateAutoReply' from import from gemini object
    [JsonIgnore]
    protected bool EwsUpdateAutoReply_Gemini2Poco_Ignore {get; set;}
    // Flag to exclude field 'EwsUpdateAutoReplyTimer' from import from gemini object
    [JsonIgnore]
    protected bool EwsUpdateAutoReplyTimer_Gemini2Poco_Ignore {get; set;}
    /// <summary>
    /// Sets every import flag declared in this class. After this call, FillAutomatically copies
    /// none of this class's fields, though base.FillAutomatically and the reference import still
    /// run, the latter being governed by ImportReferenceHandling. A caller can then clear single
    /// flags to import only those fields, since nothing here resets them.
    /// </summary>
    protected void DeactivateAllGemini2Poco()
    {
        Filename_Gemini2Poco_Ignore = true;
        UseConsent_Gemini2Poco_Ignore = true;
        ClientId_Gemini2Poco_Ignore = true;
        ClientSecretKey_Gemini2Poco_Ignore = true;
        PSClientId_Gemini2Poco_Ignore = true;
        TenantId_Gemini2Poco_Ignore = true;
        LastConsentedId_Gemini2Poco_Ignore = true;
        LDIFFilename_Gemini2Poco_Ignore = true;
        AzureIdentifierLDIFField_Gemini2Poco_Ignore = true;
        AzureGroupSearchDepth_Gemini2Poco_Ignore = true;
        EWSUser_Gemini2Poco_Ignore = true;
        EWSPassword_Gemini2Poco_Ignore = true;
        O365DirectoryUser_Gemini2Poco_Ignore = true;
        O365DirectoryPassword_Gemini2Poco_Ignore = true;
        AzureFilterContacts_Gemini2Poco_Ignore = true;
        AzureFilterGroups_Gemini2Poco_Ignore = true;
        AzureFilterUsers_Gemini2Poco_Ignore = true;
        EWSUseCertificateToLogin_Gemini2Poco_Ignore = true;
        EWSCertificateToLogin_Gemini2Poco_Ignore = true;
        EWSCertificateToLoginPassword_Gemini2Poco_Ignore = true;
        ADServer_Gemini2Poco_Ignore = true;
        ADServers_Gemini2Poco_Ignore = true;
        ADUser_Gemini2Poco_Ignore = true;
        ADPassword_Gemini2Poco_Ignore = true;
        ADRoot_Gemini2Poco_Ignore = true;
        ADFilter_Gemini2Poco_Ignore = true;
        ADGroupSearchDepth_Gemini2Poco_Ignore = true;
        ADAccountForestServer_Gemini2Poco_Ignore = true;
        ADAccountForestServers_Gemini2Poco_Ignore = true;
        ADAccountForestUser_Gemini2Poco_Ignore = true;
        ADAccountForestPassword_Gemini2Poco_Ignore = true;
        ADAccountForestRoot_Gemini2Poco_Ignore = true;
        ADAccountForestFilter_Gemini2Poco_Ignore = true;
        ADAccountForestGroupSearchDepth_Gemini2Poco_Ignore = true;
        EWSScanUsername_Gemini2Poco_Ignore = true;
        EWSScanPassword_Gemini2Poco_Ignore = true;
        EWSCAS_Gemini2Poco_Ignore = true;
        EWSExchangeVersion_Gemini2Poco_Ignore = true;
        LdapOverSsl_Gemini2Poco_Ignore = true;
        UseADAccountForest_Gemini2Poco_Ignore = true;
        EwsUpdateAutoReply_Gemini2Poco_Ignore = true;
        EwsUpdateAutoReplyTimer_Gemini2Poco_Ignore = true;
    }
    // Flag to exclude field 'Filename' from export to gemini object
    [JsonIgnore]
    protected bool Filename_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'UseConsent' from export to gemini object
    [JsonIgnore]
    protected bool UseConsent_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'ClientId' from export to gemini object
    [JsonIgnore]
    protected bool ClientId_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'ClientSecretKey' from export to gemini object
    [JsonIgnore]
    protected bool ClientSecretKey_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'PSClientId' from export to gemini object
    [JsonIgnore]
    protected bool PSClientId_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'TenantId' from export to gemini object
    [JsonIgnore]
    protected bool TenantId_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'LastConsentedId' from export to gemini object
    [JsonIgnore]
    protected bool LastConsentedId_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'LDIFFilename' from export to gemini object
    [JsonIgnore]
    protected bool LDIFFilename_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'AzureIdentifierLDIFField' from export to gemini object
    [JsonIgnore]
    protected bool AzureIdentifierLDIFField_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'AzureGroupSearchDepth' from export to gemini object
    [JsonIgnore]
    protected bool AzureGroupSearchDepth_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'EWSUser' from export to gemini object
    [JsonIgnore]
    protected bool EWSUser_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'EWSPassword' from export to gemini object
    [JsonIgnore]
    protected bool EWSPassword_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'O365DirectoryUser' from export to gemini object
    [JsonIgnore]
    protected bool O365DirectoryUser_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'O365DirectoryPassword' from export to gemini object
    [JsonIgnore]
    protected bool O365DirectoryPassword_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'AzureFilterContacts' from export to gemini object
    [JsonIgnore]
    protected bool AzureFilterContacts_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'AzureFilterGroups' from export to gemini object
    [JsonIgnore]
    protected bool AzureFilterGroups_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'AzureFilterUsers' from export to gemini object
    [JsonIgnore]
    protected bool AzureFilterUsers_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'EWSUseCertificateToLogin' from export to gemini object
    [JsonIgnore]
    protected bool EWSUseCertificateToLogin_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'EWSCertificateToLogin' from export to gemini object
    [JsonIgnore]
    protected bool EWSCertificateToLogin_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'EWSCertificateToLoginPassword' from export to gemini object
    [JsonIgnore]
    protected bool EWSCertificateToLoginPassword_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'ADServer' from export to gemini object
    [JsonIgnore]
    protected bool ADServer_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'ADServers' from export to gemini object
    [JsonIgnore]
    protected bool ADServers_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'ADUser' from export to gemini object
    [JsonIgnore]
    protected bool ADUser_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'ADPassword' from export to gemini object
    [JsonIgnore]
    protected bool ADPassword_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'ADRoot' from export to gemini object
    [JsonIgnore]
    protected bool ADRoot_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'ADFilter' from export to gemini object
    [JsonIgnore]
    protected bool ADFilter_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'ADGroupSearchDepth' from export to gemini object
    [JsonIgnore]
    protected bool ADGroupSearchDepth_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'ADAccountForestServer' from export to gemini object
    [JsonIgnore]
    protected bool ADAccountForestServer_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'ADAccountForestServers' from export to gemini object
    [JsonIgnore]
    protected bool ADAccountForestServers_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'ADAccountForestUser' from export to gemini object
    [JsonIgnore]
    protected bool ADAccountForestUser_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'ADAccountForestPassword' from export to gemini object
    [JsonIgnore]
    protected bool ADAccountForestPassword_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'ADAccountForestRoot' from export to gemini object
    [JsonIgnore]
    protected bool ADAccountForestRoot_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'ADAccountForestFilter' from export to gemini object
    [JsonIgnore]
    protected bool ADAccountForestFilter_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'ADAccountForestGroupSearchDepth' from export to gemini object
    [JsonIgnore]
    protected bool ADAccountForestGroupSearchDepth_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'EWSScanUsername' from export to gemini object
    [JsonIgnore]
    protected bool EWSScanUsername_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'EWSScanPassword' from export to gemini object
    [JsonIgnore]
    protected bool EWSScanPassword_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'EWSCAS' from export to gemini object
    [JsonIgnore]
    protected bool EWSCAS_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'EWSExchangeVersion' from export to gemini object
    [JsonIgnore]
    protected bool EWSExchangeVersion_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'LdapOverSsl' from export to gemini object
    [JsonIgnore]
    protected bool LdapOverSsl_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'UseADAccountForest' from export to gemini object
    [JsonIgnore]
    protected bool UseADAccountForest_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'EwsUpdateAutoReply' from export to gemini object
    [JsonIgnore]
    protected bool EwsUpdateAutoReply_Poco2Gemini_Ignore {get; set;}
    // Flag to exclude field 'EwsUpdateAutoReplyTimer' from export to gemini object
    [JsonIgnore]
    protected bool EwsUpdateAutoReplyTimer_Poco2Gemini_Ignore {get; set;}
    /// <summary>
    /// Export counterpart: with every flag set, ExportToGeminiObject writes none of this class's
    /// fields, while base.ExportToGeminiObject and ExportReferencedObjects are not affected. The
    /// constructor has already set the LastConsentedId flag, so calling this only adds the rest.
    /// </summary>
    protected void DeactivateAllPoco2Gemini()
    {
        Filename_Poco2Gemini_Ignore = true;
        UseConsent_Poco2Gemini_Ignore = true;
        ClientId_Poco2Gemini_Ignore = true;
        ClientSecretKey_Poco2Gemini_Ignore = true;
        PSClientId_Poco2Gemini_Ignore = true;
        TenantId_Poco2Gemini_Ignore = true;
        // Already true from the constructor; setting it again changes nothing.
        LastConsentedId_Poco2Gemini_Ignore = true;
        LDIFFilename_Poco2Gemini_Ignore = true;
        AzureIdentifierLDIFField_Poco2Gemini_Ignore = true;
        AzureGroupSearchDepth_Poco2Gemini_Ignore = true;
        EWSUser_Poco2Gemini_Ignore = true;
        EWSPassword_Poco2Gemini_Ignore = true;
        O365DirectoryUser_Poco2Gemini_Ignore = true;
        O365DirectoryPassword_Poco2Gemini_Ignore = true;
        AzureFilterContacts_Poco2Gemini_Ignore = true;
        AzureFilterGroups_Poco2Gemini_Ignore = true;
        AzureFilterUsers_Poco2Gemini_Ignore = true;
        EWSUseCertificateToLogin_Poco2Gemini_Ignore = true;
        EWSCertificateToLogin_Poco2Gemini_Ignore = true;
        EWSCertificateToLoginPassword_Poco2Gemini_Ignore = true;
        ADServer_Poco2Gemini_Ignore = true;
        ADServers_Poco2Gemini_Ignore = true;
        ADUser_Poco2Gemini_Ignore = true;
        ADPassword_Poco2Gemini_Ignore = true;
        ADRoot_Poco2Gemini_Ignore = true;
        ADFilter_Poco2Gemini_Ignore = true;
        ADGroupSearchDepth_Poco2Gemini_Ignore = true;
        ADAccountForestServer_Poco2Gemini_Ignore = true;
        ADAccountForestServers_Poco2Gemini_Ignore = true;
        ADAccountForestUser_Poco2Gemini_Ignore = true;
        ADAccountForestPassword_Poco2Gemini_Ignore = true;
        ADAccountForestRoot_Poco2Gemini_Ignore = true;
        ADAccountForestFilter_Poco2Gemini_Ignore = true;
        ADAccountForestGroupSearchDepth_Poco2Gemini_Ignore = true;
        EWSScanUsername_Poco2Gemini_Ignore = true;
        EWSScanPassword_Poco2Gemini_Ignore = true;
        EWSCAS_Poco2Gemini_Ignore = true;
        EWSExchangeVersion_Poco2Gemini_Ignore = true;
        LdapOverSsl_Poco2Gemini_Ignore = true;
        UseADAccountForest_Poco2Gemini_Ignore = true;
        EwsUpdateAutoReply_Poco2Gemini_Ignore = true;
        EwsUpdateAutoReplyTimer_Poco2Gemini_Ignore = true;
    }
    /// <summary>
    /// Writes POCO values into the entity as a partial update. A field is written only when its
    /// flag is clear and its value is non-null, so null means the entity's value is kept. Nullable
    /// numbers and booleans are unwrapped with .Value only after that null check, so the unwrap
    /// cannot throw.
    /// </summary>
    public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
        // Direct cast, as in FillAutomatically, so an entity of any other type throws
        // InvalidCastException before base.ExportToGeminiObject runs.
        TNT.DirectoryConnection p = (TNT.DirectoryConnection)entity;
        base.ExportToGeminiObject(p);
        DirectoryConnectionLDIF l_0 = p as DirectoryConnectionLDIF;
        if(l_0 != null)
        {
            // Fields
            if (!Filename_Poco2Gemini_Ignore && Filename != null)
            {
                l_0.Filename = Filename;
            }
        }
        // Entity from schema 'DirectoryConnectionAzure'
        DirectoryConnectionAzure l_1 = p as DirectoryConnectionAzure;
        if(l_1 != null)
        {
            // Fields
            if (!UseConsent_Poco2Gemini_Ignore && UseConsent != null)
            {
                l_1.UseConsent = UseConsent.Value;
            }
            if (!ClientId_Poco2Gemini_Ignore && ClientId != null)
            {
                l_1.ClientId = ClientId;
            }
            // A secret needs its flag clear as well as a value. A protected ClientSecretKey is
            // null and flagged, so the entity keeps its current secret until
            // UnprotectAutomatically has run.
            if (!ClientSecretKey_Poco2Gemini_Ignore && !IsClientSecretKeyEncrypted && ClientSecretKey != null)
            {
                l_1.ClientSecretKey = ClientSecretKey;
            }
            if (!PSClientId_Poco2Gemini_Ignore && PSClientId != null)
            {
                l_1.PSClientId = PSClientId;
            }
            if (!TenantId_Poco2Gemini_Ignore && TenantId != null)
            {
                l_1.TenantId = TenantId;
            }
            // Skipped by default because the constructor sets this ignore flag, even when
            // LastConsentedId has a value.
            if (!LastConsentedId_Poco2Gemini_Ignore && LastConsentedId != null)
            {
                l_1.LastConsentedId = LastConsentedId;
            }
            if (!LDIFFilename_Poco2Gemini_Ignore && LDIFFilename != null)
            {
                l_1.LDIFFilename = LDIFFilename;
            }
            if (!AzureIdentifierLDIFField_Poco2Gemini_Ignore && AzureIdentifierLDIFField != null)
            {
                l_1.AzureIdentifierLDIFField = AzureIdentifierLDIFField;
            }
            if (!AzureGroupSearchDepth_Poco2Gemini_Ignore && AzureGroupSearchDepth != null)
            {
                l_1.AzureGroupSearchDepth = AzureGroupSearchDepth.Value;
            }
            if (!EWSUser_Poco2Gemini_Ignore && EWSUser != null)
            {
                l_1.EWSUser = EWSUser;
            }
            if (!EWSPassword_Poco2Gemini_Ignore && !IsEWSPasswordEncrypted && EWSPassword != null)
            {
                l_1.EWSPassword = EWSPassword;
            }
            if (!O365DirectoryUser_Poco2Gemini_Ignore && O365DirectoryUser != null)
            {
                l_1.O365DirectoryUser = O365DirectoryUser;
            }
            if (!O365DirectoryPassword_Poco2Gemini_Ignore && !IsO365DirectoryPasswordEncrypted && O365DirectoryPassword != null)
            {
                l_1.O365DirectoryPassword = O365DirectoryPassword;
            }
            if (!AzureFilterContacts_Poco2Gemini_Ignore && AzureFilterContacts != null)
            {
                l_1.AzureFilterContacts = AzureFilterContacts;
            }
            if (!AzureFilterGroups_Poco2Gemini_Ignore && AzureFilterGroups != null)
            {
                l_1.AzureFilterGroups = AzureFilterGroups;
            }
            if (!AzureFilterUsers_Poco2Gemini_Ignore && AzureFilterUsers != null)
            {
                l_1.AzureFilterUsers = AzureFilterUsers;
            }
            if (!EWSUseCertificateToLogin_Poco2Gemini_Ignore && EWSUseCertificateToLogin != null)
            {
                l_1.EWSUseCertificateToLogin = EWSUseCertificateToLogin.Value;
            }
            if (!EWSCertificateToLogin_Poco2Gemini_Ignore && EWSCertificateToLogin != null)
            {
                l_1.EWSCertificateToLogin = EWSCertificateToLogin;
            }
            if (!EWSCertificateToLoginPassword_Poco2Gemini_Ignore && !IsEWSCertificateToLoginPasswordEncrypted && EWSCertificateToLoginPassword != null)
            {
                l_1.EWSCertificateToLoginPassword = EWSCertificateToLoginPassword;
            }
        }
        // Entity from schema 'DirectoryConnectionAD'
        DirectoryConnectionAD l_2 = p as DirectoryConnectionAD;
        if(l_2 != null)
        {
            // Fields
            if (!ADServer_Poco2Gemini_Ignore && ADServer != null)
            {
                // If ActiveDirectoryServerBeforeExportToGeminiObject has run, ADServer is the
                // empty string rather than null, so this line runs and blanks the entity's single
                // server. Example: ADServer "dc1" and ADServers null before the hook end with the
                // entity's ADServer "" and ADServers ["dc1"].
                l_2.ADServer = ADServer;
            }
            if (!ADServers_Poco2Gemini_Ignore && ADServers != null)
            {
                // The list is converted in full and replaces the stored array; an empty list is
                // written too.
                l_2.ADServers = PocoEntity.ConvertSellenorWStringArray(ADServers);
            }
            if (!ADUser_Poco2Gemini_Ignore && ADUser != null)
            {
                l_2.ADUser = ADUser;
            }
            // Like the Azure secrets, ADPassword reaches the entity only while it is unflagged and
            // non-null.
            if (!ADPassword_Poco2Gemini_Ignore && !IsADPasswordEncrypted && ADPassword != null)
            {
                l_2.ADPassword = ADPassword;
            }
            if (!ADRoot_Poco2Gemini_Ignore && ADRoot != null)
            {
                l_2.ADRoot = ADRoot;
            }
            if (!ADFilter_Poco2Gemini_Ignore && ADFilter != null)
            {
                l_2.ADFilter = ADFilter;
            }
            if (!ADGroupSearchDepth_Poco2Gemini_Ignore && ADGroupSearchDepth != null)
            {
                l_2.ADGroupSearchDepth = ADGroupSearchDepth.Value;
            }
            if (!ADAccountForestServer_Poco2Gemini_Ignore && ADAccountForestServer != null)
            {
                l_2.ADAccountForestServer = ADAccountForestServer;
            }
            if (!ADAccountForestServers_Poco2Gemini_Ignore && ADAccountForestServers != null)
            {
                l_2.ADAccountForestServers = PocoEntity.ConvertSellenorWStringArray(ADAccountForestServers);
            }
            if (!ADAccountForestUser_Poco2Gemini_Ignore && ADAccountForestUser != null)
            {
                l_2.ADAccountForestUser = ADAccountForestUser;
            }
            if (!ADAccountForestPassword_Poco2Gemini_Ignore && !IsADAccountForestPasswordEncrypted && ADAccountForestPassword != null)
            {
                l_2.ADAccountForestPassword = ADAccountForestPassword;
            }
            if (!ADAccountForestRoot_Poco2Gemini_Ignore && ADAccountForestRoot != null)
            {
                l_2.ADAccountForestRoot = ADAccountForestRoot;
            }
            if (!ADAccountForestFilter_Poco2Gemini_Ignore && ADAccountForestFilter != null)
            {
                l_2.ADAccountForestFilter = ADAccountForestFilter;
            }
            if (!ADAccountForestGroupSearchDepth_Poco2Gemini_Ignore && ADAccountForestGroupSearchDepth != null)
            {
                l_2.ADAccountForestGroupSearchDepth = ADAccountForestGroupSearchDepth.Value;
            }
            if (!EWSScanUsername_Poco2Gemini_Ignore && EWSScanUsername != null)
            {
                l_2.EWSScanUsername = EWSScanUsername;
            }
            if (!EWSScanPassword_Poco2Gemini_Ignore && !IsEWSScanPasswordEncrypted && EWSScanPassword != null)
            {
                l_2.EWSScanPassword = EWSScanPassword;
            }
            if (!EWSCAS_Poco2Gemini_Ignore && EWSCAS != null)
            {
                l_2.EWSCAS = EWSCAS;
            }
            if (!EWSExchangeVersion_Poco2Gemini_Ignore && EWSExchangeVersion != null)
            {
                l_2.EWSExchangeVersion = EWSExchangeVersion.Value;
            }
            if (!LdapOverSsl_Poco2Gemini_Ignore && LdapOverSsl != null)
            {
                l_2.LdapOverSsl = LdapOverSsl.Value;
            }
            if (!UseADAccountForest_Poco2Gemini_Ignore && UseADAccountForest != null)
            {
                l_2.UseADAccountForest = UseADAccountForest.Value;
            }
        }
        // Fields
        if (!EwsUpdateAutoReply_Poco2Gemini_Ignore && EwsUpdateAutoReply != null)
        {
            // Written on p directly, so it applies to every connection kind.
            p.EwsUpdateAutoReply = EwsUpdateAutoReply.Value;
        }
        if (!EwsUpdateAutoReplyTimer_Poco2Gemini_Ignore && EwsUpdateAutoReplyTimer != null)
        {
            // Turns the POCO's string back into the entity's timer form; a null string leaves the
            // entity's timer unchanged.
            p.EwsUpdateAutoReplyTimer = PocoEntity.ConvertSellenorTimer(EwsUpdateAutoReplyTimer);
        }
    }
    /// <summary>
    /// Writes the Tenant and LdifExportConfig links for each schema branch the entity matches. For
    /// each key present in ExportReferenceHandling, a non-null ExportInfo sends the embedded object
    /// through SetChangeLogObject and then SetSingleObject, with IsCreating for the entity. A null
    /// entry sends only the ReferenceObject through SetChangeLogReference and then
    /// SetSingleReference. An absent key, or a null object or reference, writes nothing, so an
    /// existing link on the entity is not cleared here.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
        // Direct cast; another entity type throws InvalidCastException before the base call.
        TNT.DirectoryConnection p = (TNT.DirectoryConnection)entity;
        base.ExportReferencedObjects(ctx, p);

        DirectoryConnectionLDIF l_0 = p as DirectoryConnectionLDIF;
        // References
        if(l_0 != null)
        {
            // Single references
            if(ExportReferenceHandling.ContainsKey(DirectoryConnectionLDIF.MemberSchema.Tenant))
            {
                ExportInfo l_1 = ExportReferenceHandling[DirectoryConnectionLDIF.MemberSchema.Tenant];
                if(l_1 != null)
                {
                    // Embedded mode: Tenant_Ref is ignored even if it is set, and a null Tenant
                    // writes nothing.
                    if(this.Tenant != null)
                    {
                        Services.SetChangeLogObject<DirectoryConnection, Tenant>(this, DirectoryConnectionLDIF.MemberSchema.Tenant, this.Tenant, l_1.LogAsReference);
                        Services.SetSingleObject<Tenant, TNT.Tenant>(ctx, this.Tenant, l_0, DirectoryConnectionLDIF.MemberSchema.Tenant, IsCreating(l_0), l_1);
                    }
                }
                else
                {
                    // Reference mode: only Tenant_Ref is used, and this.Tenant is ignored even if
                    // it is set.
                    if(Tenant_Ref != null)
                    {
                        Services.SetChangeLogReference<DirectoryConnection, Tenant.ReferenceObject>(this, DirectoryConnectionLDIF.MemberSchema.Tenant, Tenant_Ref);
                        Services.SetSingleReference<Tenant.ReferenceObject, TNT.Tenant>(ctx, Tenant_Ref, l_0, DirectoryConnectionLDIF.MemberSchema.Tenant);
                    }
                }
            }
        }
        // Entity from schema 'DirectoryConnectionAzure'
        DirectoryConnectionAzure l_2 = p as DirectoryConnectionAzure;
        // References
        if(l_2 != null)
        {
            // Single references
            if(ExportReferenceHandling.ContainsKey(DirectoryConnectionAzure.MemberSchema.LdifExportConfig))
            {
                ExportInfo l_3 = ExportReferenceHandling[DirectoryConnectionAzure.MemberSchema.LdifExportConfig];
                if(l_3 != null)
                {
                    // With the constructor's default entry, this takes the embedded path and hands
                    // SetSingleObject the ExportInfo with CreateMissing, DeleteUnused and
                    // ExportData set.
                    if(this.LdifExportConfig != null)
                    {
                        Services.SetChangeLogObject<DirectoryConnection, LdifExportConfig>(this, DirectoryConnectionAzure.MemberSchema.LdifExportConfig, this.LdifExportConfig, l_3.LogAsReference);
                        Services.SetSingleObject<LdifExportConfig, TNT.LdifExportConfig>(ctx, this.LdifExportConfig, l_2, DirectoryConnectionAzure.MemberSchema.LdifExportConfig, IsCreating(l_2), l_3);
                    }
                }
                else
                {
                    if(LdifExportConfig_Ref != null)
                    {
                        Services.SetChangeLogReference<DirectoryConnection, LdifExportConfig.ReferenceObject>(this, DirectoryConnectionAzure.MemberSchema.LdifExportConfig, LdifExportConfig_Ref);
                        Services.SetSingleReference<LdifExportConfig.ReferenceObject, TNT.LdifExportConfig>(ctx, LdifExportConfig_Ref, l_2, DirectoryConnectionAzure.MemberSchema.LdifExportConfig);
                    }
                }
            }
            // Same embedded-or-reference choice for the tenant under the Azure key, again reading
            // the one shared Tenant and Tenant_Ref pair.
            if(ExportReferenceHandling.ContainsKey(DirectoryConnectionAzure.MemberSchema.Tenant))
            {
                ExportInfo l_4 = ExportReferenceHandling[DirectoryConnectionAzure.MemberSchema.Tenant];
                if(l_4 != null)
                {
                    if(this.Tenant != null)
                    {
                        Services.SetChangeLogObject<DirectoryConnection, Tenant>(this, DirectoryConnectionAzure.MemberSchema.Tenant, this.Tenant, l_4.LogAsReference);
                        Services.SetSingleObject<Tenant, TNT.Tenant>(ctx, this.Tenant, l_2, DirectoryConnectionAzure.MemberSchema.Tenant, IsCreating(l_2), l_4);
                    }
                }
                else
                {
                    if(Tenant_Ref != null)
                    {
                        Services.SetChangeLogReference<DirectoryConnection, Tenant.ReferenceObject>(this, DirectoryConnectionAzure.MemberSchema.Tenant, Tenant_Ref);
                        Services.SetSingleReference<Tenant.ReferenceObject, TNT.Tenant>(ctx, Tenant_Ref, l_2, DirectoryConnectionAzure.MemberSchema.Tenant);
                    }
                }
            }
        }
        // Entity from schema 'DirectoryConnectionAD'
        DirectoryConnectionAD l_5 = p as DirectoryConnectionAD;
        // References
        if(l_5 != null)
        {
            // Single references
            if(ExportReferenceHandling.ContainsKey(DirectoryConnectionAD.MemberSchema.Tenant))
            {
                ExportInfo l_6 = ExportReferenceHandling[DirectoryConnectionAD.MemberSchema.Tenant];
                if(l_6 != null)
                {
                    if(this.Tenant != null)
                    {
                        Services.SetChangeLogObject<DirectoryConnection, Tenant>(this, DirectoryConnectionAD.MemberSchema.Tenant, this.Tenant, l_6.LogAsReference);
                        Services.SetSingleObject<Tenant, TNT.Tenant>(ctx, this.Tenant, l_5, DirectoryConnectionAD.MemberSchema.Tenant, IsCreating(l_5), l_6);
                        // Nothing follows this AD block at present, so this return ends the method
                        // in the same way as falling through would. Code added after the block
                        // would be skipped whenever the embedded tenant is written.
                        return;
                    }
                }
                else
                {
                    if(Tenant_Ref != null)
                    {
                        Services.SetChangeLogReference<DirectoryConnection, Tenant.ReferenceObject>(this, DirectoryConnectionAD.MemberSchema.Tenant, Tenant_Ref);
                        Services.SetSingleReference<Tenant.ReferenceObject, TNT.Tenant>(ctx, Tenant_Ref, l_5, DirectoryConnectionAD.MemberSchema.Tenant);
                    }
                }
            }
        }
    }

    // Embedded gemini references: 'DirectoryConnection'
    public new class ReferenceObject : SellenorDBEntityTenant.ReferenceObject
    {
        /// <summary>
        /// The nested ReferenceObject adds nothing of its own: it casts to TNT.DirectoryConnection,
        /// throwing InvalidCastException for any other type, and then defers to the base fill.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e)
        {
            TNT.DirectoryConnection p = (TNT.DirectoryConnection)e;
            base.FillAutomatically(p);
        }
    }
}
}
