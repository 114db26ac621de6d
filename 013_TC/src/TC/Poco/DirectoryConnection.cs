/*
 * Converts directory connection entities between the TC model and a JSON-serializable form. It
 * covers two entity subtypes: LDIF connections (file name and Azure client credentials) and AD
 * connections (user, password, LDAP connection strings, SSL flag), plus INI settings and a linked
 * Tenant. Fields of a subtype are read and written only when the entity is of that subtype. The
 * Azure client secret and the password can be held encrypted through an IDataProtector:
 * ProtectAutomatically moves them into the Encrypted properties and clears the plain text, and
 * UnprotectAutomatically restores it. ExportToGeminiObject skips a secret while it is marked
 * encrypted, so unprotect first if the entity should receive it.
 */
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using TC.Poco;

namespace TC.Poco
{
	public class DirectoryConnection : SellenorDBEntityTC
	{
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String Filename;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String AzureClientId;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String AzureClientSecret;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String AzureTenantId;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String User;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String Password;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String LDAPConnectionString;
		/// <summary>
		/// Converted to and from the entity's string array by
		/// PocoEntity.ConvertSellenorWStringArray in both directions.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<String> LDAPConnectionStrings;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Nullable<Boolean> LdapOverSsl;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String INISettings;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public TenantProvisioned Tenant;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public TenantProvisioned.ReferenceObject Tenant_Ref;

		protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, Boolean noid)
		{
			TC.DirectoryConnection obj = (TC.DirectoryConnection) e; // Retype for optimized field access
			base.FillAutomatically(obj, noid);

			// The two subtype tests are separate ifs. An entity of neither subtype fills only
			// INISettings and the Tenant link.
			if (obj is TC.DirectoryConnectionLDIF srcLDIF)
			{
				if (!this.Filename_Gemini2Poco_Ignore)
					this.Filename = srcLDIF.Filename;
				if (!this.AzureClientId_Gemini2Poco_Ignore)
					this.AzureClientId = srcLDIF.AzureClientId;
				// The secret is copied as plain text, and IsAzureClientSecretEncrypted is not
				// changed here. A later ProtectAzureClientSecret uses that flag to decide whether
				// to encrypt.
				if (!this.AzureClientSecret_Gemini2Poco_Ignore)
					this.AzureClientSecret = srcLDIF.AzureClientSecret;
				if (!this.AzureTenantId_Gemini2Poco_Ignore)
					this.AzureTenantId = srcLDIF.AzureTenantId;
			}
			if (obj is TC.DirectoryConnectionAD srcAD)
			{
				if (!this.User_Gemini2Poco_Ignore)
					this.User = srcAD.User;
				if (!this.Password_Gemini2Poco_Ignore)
					this.Password = srcAD.Password;
				if (!this.LDAPConnectionString_Gemini2Poco_Ignore)
					this.LDAPConnectionString = srcAD.LDAPConnectionString;
				if (!this.LDAPConnectionStrings_Gemini2Poco_Ignore)
					this.LDAPConnectionStrings = PocoEntity.ConvertSellenorWStringArray(srcAD.LDAPConnectionStrings);
				if (!this.LdapOverSsl_Gemini2Poco_Ignore)
					this.LdapOverSsl = srcAD.LdapOverSsl;
			}
			if (!this.INISettings_Gemini2Poco_Ignore)
				this.INISettings = obj.INISettings;

			// Tenant follows the same map rules as other links. A missing key skips it, a null
			// ImportInfo gives Tenant_Ref, and a non-null one gives an embedded copy.
			if (ImportReferenceHandling.ContainsKey(TC.DirectoryConnection.MemberSchema.Tenant))
			{
				var __Tenant = obj.Tenant;
				if (__Tenant != null)
				{
					ImportInfo __Tenant_ImportInfo = ImportReferenceHandling[TC.DirectoryConnection.MemberSchema.Tenant];
					if (__Tenant_ImportInfo == null)
					{
						this.Tenant_Ref = new TenantProvisioned.ReferenceObject();
						this.Tenant_Ref.Fill(__Tenant);
					}
					else
					{
						this.Tenant = new TenantProvisioned();
						this.Tenant.FillEmbedded(__Tenant, noid, __Tenant_ImportInfo);
					}
				}
			}
		}

		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			// The object's own secrets are encrypted before the Tenant link. Each helper does
			// nothing when there is nothing to encrypt, so calling this twice does not encrypt
			// twice.
			this.ProtectAzureClientSecret(dataProtector);
			this.ProtectPassword(dataProtector);

			// An entry in the import map takes precedence. The export map is checked only when the
			// key is absent from the import map.
			if (ImportReferenceHandling.ContainsKey(TC.DirectoryConnection.MemberSchema.Tenant))
			{
				ImportInfo __Tenant_ImportInfo = ImportReferenceHandling[TC.DirectoryConnection.MemberSchema.Tenant];
				if (__Tenant_ImportInfo != null)
				{
					this.Tenant?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.DirectoryConnection.MemberSchema.Tenant))
			{
				ExportInfo __Tenant_ExportInfo = ExportReferenceHandling[TC.DirectoryConnection.MemberSchema.Tenant];
				if (__Tenant_ExportInfo != null)
				{
					this.Tenant?.Protect(dataProtector);
				}
			}
		}

		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			// Own secrets are decrypted first, then the Tenant link under the same map precedence
			// as in ProtectAutomatically.
			this.UnprotectAzureClientSecret(dataProtector);
			this.UnprotectPassword(dataProtector);

			if (ImportReferenceHandling.ContainsKey(TC.DirectoryConnection.MemberSchema.Tenant))
			{
				ImportInfo __Tenant_ImportInfo = ImportReferenceHandling[TC.DirectoryConnection.MemberSchema.Tenant];
				if (__Tenant_ImportInfo != null)
				{
					this.Tenant?.Unprotect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.DirectoryConnection.MemberSchema.Tenant))
			{
				ExportInfo __Tenant_ExportInfo = ExportReferenceHandling[TC.DirectoryConnection.MemberSchema.Tenant];
				if (__Tenant_ExportInfo != null)
				{
					this.Tenant?.Unprotect(dataProtector);
				}
			}
		}

		/// <summary>
		/// Holds the protector output. In this class only ProtectAzureClientSecret sets it, and the
		/// JsonProperty attribute lets Json.NET populate it through the private setter when
		/// deserializing.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String AzureClientSecretEncrypted { get; private set; }

		/// <summary>
		/// Serialized with the ciphertext, so after deserialization this flag tells which of
		/// AzureClientSecret or AzureClientSecretEncrypted holds the current value.
		/// </summary>
		public Boolean IsAzureClientSecretEncrypted { get; set; }

		/// <summary>
		/// When true, both the protect and the unprotect helper skip this secret.
		/// </summary>
		[JsonIgnore]
		protected Boolean IgnoreProtectionForAzureClientSecret { get; set; } = false;

		protected void UnprotectAzureClientSecret(IDataProtector dataProtector)
		{
			// Returns early when the secret is not marked encrypted, has no ciphertext, or has
			// protection turned off. The null-protector check comes after that, so a null
			// protector throws only when there is something to decrypt.
			if (!this.IsAzureClientSecretEncrypted || this.AzureClientSecretEncrypted == null || this.IgnoreProtectionForAzureClientSecret)
				return;
			if (dataProtector == null)
				throw new ArgumentNullException(nameof(dataProtector), "Can not get decrypted data of AzureClientSecretEncrypted because protector is null.");
			String data = dataProtector.Unprotect(this.AzureClientSecretEncrypted);
			// AzureClientSecretEncrypted is not cleared here. It keeps the old ciphertext until
			// the next protect overwrites it.
			this.IsAzureClientSecretEncrypted = false;
			this.AzureClientSecret = data;
		}

		protected void ProtectAzureClientSecret(IDataProtector dataProtector)
		{
			// Worked case: AzureClientSecret "s" with the flag false gives
			// AzureClientSecretEncrypted = Protect("s"), the flag true and AzureClientSecret null.
			// A second call returns at once because the flag is now set.
			if (this.IsAzureClientSecretEncrypted || this.AzureClientSecret == null || this.IgnoreProtectionForAzureClientSecret)
				return;
			if (dataProtector == null)
				throw new ArgumentNullException(nameof(dataProtector), "Can not get encrypted data of AzureClientSecret because protector is null.");
			this.AzureClientSecretEncrypted = dataProtector.Protect(this.AzureClientSecret);
			this.IsAzureClientSecretEncrypted = true;
			this.AzureClientSecret = null;
		}

		/// <summary>
		/// Same scheme as for the Azure client secret, applied to the AD password.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String PasswordEncrypted { get; private set; }

		public Boolean IsPasswordEncrypted { get; set; }

		[JsonIgnore]
		protected Boolean IgnoreProtectionForPassword { get; set; } = false;

		protected void UnprotectPassword(IDataProtector dataProtector)
		{
			if (!this.IsPasswordEncrypted || this.PasswordEncrypted == null || this.IgnoreProtectionForPassword)
				return;
			if (dataProtector == null)
				throw new ArgumentNullException(nameof(dataProtector), "Can not get decrypted data of PasswordEncrypted because protector is null.");
			// After this call Password holds plain text again, while PasswordEncrypted still holds
			// the old ciphertext.
			String data = dataProtector.Unprotect(this.PasswordEncrypted);
			this.IsPasswordEncrypted = false;
			this.Password = data;
		}

		protected void ProtectPassword(IDataProtector dataProtector)
		{
			if (this.IsPasswordEncrypted || this.Password == null || this.IgnoreProtectionForPassword)
				return;
			if (dataProtector == null)
				throw new ArgumentNullException(nameof(dataProtector), "Can not get encrypted data of Password because protector is null.");
			this.PasswordEncrypted = dataProtector.Protect(this.Password);
			this.IsPasswordEncrypted = true;
			// With Password cleared, ExportToGeminiObject has no plain value to write until
			// UnprotectPassword runs.
			this.Password = null;
		}

		/// <summary>
		/// Per-field switches for FillAutomatically. A true flag keeps the current Poco value
		/// instead of copying it from the entity. All default to false and are kept out of the
		/// JSON.
		/// </summary>
		[JsonIgnore]
		protected Boolean Filename_Gemini2Poco_Ignore { get; set; } = false;
		[JsonIgnore]
		protected Boolean AzureClientId_Gemini2Poco_Ignore { get; set; } = false;
		[JsonIgnore]
		protected Boolean AzureClientSecret_Gemini2Poco_Ignore { get; set; } = false;
		[JsonIgnore]
		protected Boolean AzureTenantId_Gemini2Poco_Ignore { get; set; } = false;
		[JsonIgnore]
		protected Boolean User_Gemini2Poco_Ignore { get; set; } = false;
		[JsonIgnore]
		protected Boolean Password_Gemini2Poco_Ignore { get; set; } = false;
		[JsonIgnore]
		protected Boolean LDAPConnectionString_Gemini2Poco_Ignore { get; set; } = false;
		[JsonIgnore]
		protected Boolean LDAPConnectionStrings_Gemini2Poco_Ignore { get; set; } = false;
		[JsonIgnore]
		protected Boolean LdapOverSsl_Gemini2Poco_Ignore { get; set; } = false;
		[JsonIgnore]
		protected Boolean INISettings_Gemini2Poco_Ignore { get; set; } = false;

		/// <summary>
		/// Turns off import of every plain field at once. The Tenant link is still governed by
		/// ImportReferenceHandling.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			this.Filename_Gemini2Poco_Ignore = true;
			this.AzureClientId_Gemini2Poco_Ignore = true;
			this.AzureClientSecret_Gemini2Poco_Ignore = true;
			this.AzureTenantId_Gemini2Poco_Ignore = true;
			this.User_Gemini2Poco_Ignore = true;
			this.Password_Gemini2Poco_Ignore = true;
			this.LDAPConnectionString_Gemini2Poco_Ignore = true;
			this.LDAPConnectionStrings_Gemini2Poco_Ignore = true;
			this.LdapOverSsl_Gemini2Poco_Ignore = true;
			this.INISettings_Gemini2Poco_Ignore = true;
		}

		/// <summary>
		/// Per-field switches for ExportToGeminiObject. A true flag leaves the entity's field as it
		/// is.
		/// </summary>
		[JsonIgnore]
		protected Boolean Filename_Poco2Gemini_Ignore { get; set; } = false;
		[JsonIgnore]
		protected Boolean AzureClientId_Poco2Gemini_Ignore { get; set; } = false;
		[JsonIgnore]
		protected Boolean AzureClientSecret_Poco2Gemini_Ignore { get; set; } = false;
		[JsonIgnore]
		protected Boolean AzureTenantId_Poco2Gemini_Ignore { get; set; } = false;
		[JsonIgnore]
		protected Boolean User_Poco2Gemini_Ignore { get; set; } = false;
		[JsonIgnore]
		protected Boolean Password_Poco2Gemini_Ignore { get; set; } = false;
		[JsonIgnore]
		protected Boolean LDAPConnectionString_Poco2Gemini_Ignore { get; set; } = false;
		[JsonIgnore]
		protected Boolean LDAPConnectionStrings_Poco2Gemini_Ignore { get; set; } = false;
		[JsonIgnore]
		protected Boolean LdapOverSsl_Poco2Gemini_Ignore { get; set; } = false;
		[JsonIgnore]
		protected Boolean INISettings_Poco2Gemini_Ignore { get; set; } = false;

		protected void DeactivateAllPoco2Gemini()
		{
			this.Filename_Poco2Gemini_Ignore = true;
			this.AzureClientId_Poco2Gemini_Ignore = true;
			this.AzureClientSecret_Poco2Gemini_Ignore = true;
			this.AzureTenantId_Poco2Gemini_Ignore = true;
			this.User_Poco2Gemini_Ignore = true;
			this.Password_Poco2Gemini_Ignore = true;
			this.LDAPConnectionString_Poco2Gemini_Ignore = true;
			this.LDAPConnectionStrings_Poco2Gemini_Ignore = true;
			this.LdapOverSsl_Poco2Gemini_Ignore = true;
			this.INISettings_Poco2Gemini_Ignore = true;
		}

		public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
		{
			TC.DirectoryConnection obj = (TC.DirectoryConnection) entity; // Retype for optimized field access

			base.ExportToGeminiObject(obj);

			// Null Poco values are skipped, so export does not clear entity fields. For example, a
			// null Filename leaves srcLDIF.Filename unchanged.
			if (obj is TC.DirectoryConnectionLDIF srcLDIF)
			{
				if (!this.Filename_Poco2Gemini_Ignore && this.Filename != null)
					srcLDIF.Filename = this.Filename;
				if (!this.AzureClientId_Poco2Gemini_Ignore && this.AzureClientId != null)
					srcLDIF.AzureClientId = this.AzureClientId;
				// While the secret is marked encrypted it is not written, so the ciphertext does
				// not reach the entity and the entity keeps its previous secret.
				if (!this.AzureClientSecret_Poco2Gemini_Ignore && !this.IsAzureClientSecretEncrypted && this.AzureClientSecret != null)
					srcLDIF.AzureClientSecret = this.AzureClientSecret;
				if (!this.AzureTenantId_Poco2Gemini_Ignore && this.AzureTenantId != null)
					srcLDIF.AzureTenantId = this.AzureTenantId;
			}
			if (obj is TC.DirectoryConnectionAD srcAD)
			{
				if (!this.User_Poco2Gemini_Ignore && this.User != null)
					srcAD.User = this.User;
				if (!this.Password_Poco2Gemini_Ignore && !this.IsPasswordEncrypted && this.Password != null)
					srcAD.Password = this.Password;
				if (!this.LDAPConnectionString_Poco2Gemini_Ignore && this.LDAPConnectionString != null)
					srcAD.LDAPConnectionString = this.LDAPConnectionString;
				if (!this.LDAPConnectionStrings_Poco2Gemini_Ignore && this.LDAPConnectionStrings != null)
					srcAD.LDAPConnectionStrings = PocoEntity.ConvertSellenorWStringArray(this.LDAPConnectionStrings);
				// A null LdapOverSsl leaves the entity's flag unchanged rather than setting it to
				// false.
				if (!this.LdapOverSsl_Poco2Gemini_Ignore && this.LdapOverSsl.HasValue)
					srcAD.LdapOverSsl = this.LdapOverSsl.Value;
			}
			if (!this.INISettings_Poco2Gemini_Ignore && this.INISettings != null)
				obj.INISettings = this.INISettings;
		}

		public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
		{
			TC.DirectoryConnection obj = (TC.DirectoryConnection) entity; // Retype for optimized field access

			base.ExportReferencedObjects(ctx, obj);

			// A non-null ExportInfo writes the embedded Tenant, and a null entry writes
			// Tenant_Ref. In both cases the change log entry is recorded before the entity's link
			// is set.
			if (ExportReferenceHandling.ContainsKey(TC.DirectoryConnection.MemberSchema.Tenant))
			{
				ExportInfo __Tenant_ExportInfo = ExportReferenceHandling[TC.DirectoryConnection.MemberSchema.Tenant];
				if (__Tenant_ExportInfo != null)
				{
					if (this.Tenant != null)
					{
						Services.SetChangeLogObject<DirectoryConnection, TenantProvisioned>(this, TC.DirectoryConnection.MemberSchema.Tenant, this.Tenant, __Tenant_ExportInfo.LogAsReference);
						Services.SetSingleObject<TenantProvisioned, TC.TenantProvisioned>(ctx, this.Tenant, obj, TC.DirectoryConnection.MemberSchema.Tenant, this.IsCreating(obj), __Tenant_ExportInfo);
					}
				}
				else if (Tenant_Ref != null)
				{
					Services.SetChangeLogReference<DirectoryConnection, TenantProvisioned.ReferenceObject>(this, TC.DirectoryConnection.MemberSchema.Tenant, this.Tenant_Ref);
					Services.SetSingleReference<TenantProvisioned.ReferenceObject, TC.TenantProvisioned>(ctx, this.Tenant_Ref, obj, TC.DirectoryConnection.MemberSchema.Tenant);
				}
			}
		}

		/// <summary>
		/// Light reference form of this entity. It adds no members of its own, so a fill copies
		/// only what the base reference object fills.
		/// </summary>
		public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
		{
			protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
			{
				TC.DirectoryConnection obj = (TC.DirectoryConnection) e; // Retype for optimized field access
				base.FillAutomatically(obj);

			}
		}
	}
}
