/*
 * Maps a TC.WebServiceDefinition entity to and from a JSON-serialisable object that holds server
 * connection settings, a password and four linked objects. FillAutomatically copies values in from
 * the entity. ExportToGeminiObject writes the plain values back, and ExportReferencedObjects
 * writes the links. The ImportReferenceHandling and ExportReferenceHandling dictionaries are read
 * by every step and decide, per link, one of three outcomes: skip it (key absent), carry it as a
 * reference object (key with null value), or carry it as a full embedded object (key with non-null
 * value). ProtectAutomatically and UnprotectAutomatically encrypt and decrypt the password and
 * hand the same protector to embedded links, while per-field ignore flags can stop single plain
 * values from being copied in either direction.
 */
using TC;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Mime;
using System.Runtime.Serialization.Json;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Cymerel;

namespace OBDALIA.Poco
{
    using TC.Poco;
    public class WebServiceDefinition : SellenorDBEntityTC
    {

        
        #region Plain value members

        /// <summary>
        /// Every field here has NullValueHandling.Ignore, so a null value is left out of the JSON
        /// output entirely instead of being written as null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PathToTrustedCertificates;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ServerName;

        /// <summary>
        /// Nullable here, although the entity side is converted with a plain (long) cast on export,
        /// so null means "not set" and is never written to the entity.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? ServerPort;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ServerUserName;

        /// <summary>
        /// Plaintext password; ProtectServerUserPassword moves it into ServerUserPasswordEncrypted
        /// and sets this field to null, so after protection it drops out of the JSON.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ServerUserPassword;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UseSecureConnection;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string WebServiceUrl;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? ProxySetting;

        #endregion

        #region Member objects (composition relationships)

        /// <summary>
        /// Each link has two slots: the full object, filled when the handling entry is non-null,
        /// and the _Ref object, filled when the entry is null; at most one of the pair is set by
        /// one fill.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ProxyServer Proxy;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ProxyServer.ReferenceObject Proxy_Ref;
        
        #endregion

        #region Automatic member objects (aggregation relationships)

        /// <summary>
        /// Filled from the entity's ExtProgKMS, but ExportReferencedObjects writes it against
        /// TC.EPKMS, not TC.ExternalProgram as for ExtProgram.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ExternalProgram ExtProgKMS;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ExternalProgram.ReferenceObject ExtProgKMS_Ref;
        
        #endregion

        #region Automatic member objects (association relationships)

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ExternalProgram ExtProgram;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ExternalProgram.ReferenceObject ExtProgram_Ref;
        /// <summary>
        /// Nothing in the constructor registers this link, so it is only imported or exported if a
        /// caller adds a key for it to the handling dictionaries.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public UpdateInfo UpdateInfo;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public UpdateInfo.ReferenceObject UpdateInfo_Ref;
        
        #endregion


        /// <summary>
        /// Registers Proxy with a null handling entry in both directions, so by default Proxy is
        /// imported into Proxy_Ref and exported as a reference; the other three links have no key
        /// and are skipped until a caller adds one.
        /// </summary>
        public WebServiceDefinition()
        {
            ImportReferenceHandling[TC.WebServiceDefinition.MemberSchema.Proxy] = null;
            ExportReferenceHandling[TC.WebServiceDefinition.MemberSchema.Proxy] = null;
        }
        
        /// <summary>
        /// No precondition is checked: creation is always allowed and msg is always null.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            msg = null;
            return true;
        }
        
        /// <summary>
        /// Copies the entity's values into this object; the noid flag is not used here directly and
        /// is only passed on to the base fill and to FillEmbedded of embedded links.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // Throws InvalidCastException if e is not a TC.WebServiceDefinition.
            TC.WebServiceDefinition weser = (TC.WebServiceDefinition) e;
            
            // Base members are filled before this type's own values.
            base.FillAutomatically(weser, noid);
            
            #region Plain value members


            // Each plain value is copied unless its _Gemini2Poco_Ignore flag is set; an ignored
            // field keeps whatever it held before the fill.
            if (!PathToTrustedCertificates_Gemini2Poco_Ignore)
            { 
                PathToTrustedCertificates = weser.PathToTrustedCertificates;
			}

            if (!ServerName_Gemini2Poco_Ignore)
            { 
                ServerName = weser.ServerName;
			}

            if (!ServerPort_Gemini2Poco_Ignore)
            { 
                // The entity value is assigned to the nullable field, so after a fill this field
                // is never null when copied, e.g. 8080 becomes 8080.
                ServerPort = weser.ServerPort; // type mismatch long/long?
			}

            if (!ServerUserName_Gemini2Poco_Ignore)
            { 
                ServerUserName = weser.ServerUserName;
			}

            if (!ServerUserPassword_Gemini2Poco_Ignore)
            { 
                // The copied password is plaintext, so ProtectServerUserPassword must run before
                // the object is stored or sent if it is to be encrypted.
                ServerUserPassword = weser.ServerUserPassword;
			}

            if (!UseSecureConnection_Gemini2Poco_Ignore)
            { 
                UseSecureConnection = weser.UseSecureConnection; // type mismatch bool/bool?
			}

            if (!WebServiceUrl_Gemini2Poco_Ignore)
            { 
                WebServiceUrl = weser.WebServiceUrl;
			}

            if (!ProxySetting_Gemini2Poco_Ignore)
            { 
                ProxySetting = weser.ProxySetting; // type mismatch long/long?
			}

			#endregion

			#region Member objects

			// A link is only imported when its key exists; a null link on the entity leaves both
			// the object and the _Ref slot untouched, so earlier values in them survive.
			if (ImportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.Proxy))
			{
				var pS = weser.Proxy;
				if (pS != null) // a reference is set
				{
				    // A null entry means a reference-only import; a non-null entry is handed to
				    // FillEmbedded to control how deep the embedded copy goes.
				    var importInfo = ImportReferenceHandling[TC.WebServiceDefinition.MemberSchema.Proxy];
					
					// cascading import requested?
					if (importInfo == null)
					{
						// Only the reference is kept; Proxy stays as it was, so
						// ProtectAutomatically will not touch it on this path.
						this.Proxy_Ref = new ProxyServer.ReferenceObject();
						Proxy_Ref.Fill(pS);
					}
					else
					{
						// A fresh object is built each time, replacing any previous embedded
						// Proxy.
						this.Proxy = new ProxyServer();
                        Proxy.FillEmbedded(pS, noid, importInfo);
					}
				}
			}
			

			#endregion

			#region Automatic member objects (aggregation relationships)

			// Same three-way rule as Proxy: no key skips the link, a null entry fills
			// ExtProgKMS_Ref, a non-null entry fills an embedded ExtProgKMS.
			if (ImportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.ExtProgKMS))
			{
				var ePKMS = weser.ExtProgKMS;
				if (ePKMS != null) // a reference is set
				{
				    var importInfo = ImportReferenceHandling[TC.WebServiceDefinition.MemberSchema.ExtProgKMS];
					
					// cascading import requested?
					if (importInfo == null)
					{
						this.ExtProgKMS_Ref = new ExternalProgram.ReferenceObject();
						ExtProgKMS_Ref.Fill(ePKMS);
					}
					else
					{
						this.ExtProgKMS = new ExternalProgram();
                        ExtProgKMS.FillEmbedded(ePKMS, noid, importInfo);
					}
				}
			}
			

			#endregion

			#region Automatic member objects (association relationships)

			// Same rule for ExtProgram, filled from the entity's ExtProgram member.
			if (ImportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.ExtProgram))
			{
				var eP = weser.ExtProgram;
				if (eP != null) // a reference is set
				{
				    var importInfo = ImportReferenceHandling[TC.WebServiceDefinition.MemberSchema.ExtProgram];
					
					// cascading import requested?
					if (importInfo == null)
					{
						this.ExtProgram_Ref = new ExternalProgram.ReferenceObject();
						ExtProgram_Ref.Fill(eP);
					}
					else
					{
						this.ExtProgram = new ExternalProgram();
                        ExtProgram.FillEmbedded(eP, noid, importInfo);
					}
				}
			}
			
			// Same rule for UpdateInfo; it only runs if a caller registered UpdateInfo, as the
			// constructor does not.
			if (ImportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.UpdateInfo))
			{
				var uInfo = weser.UpdateInfo;
				if (uInfo != null) // a reference is set
				{
				    var importInfo = ImportReferenceHandling[TC.WebServiceDefinition.MemberSchema.UpdateInfo];
					
					// cascading import requested?
					if (importInfo == null)
					{
						this.UpdateInfo_Ref = new UpdateInfo.ReferenceObject();
						UpdateInfo_Ref.Fill(uInfo);
					}
					else
					{
						this.UpdateInfo = new UpdateInfo();
                        UpdateInfo.FillEmbedded(uInfo, noid, importInfo);
					}
				}
			}
			

			#endregion
			

        }

        
        /// <summary>
        /// Encrypts this object's password first, then asks each embedded link to protect itself
        /// with the same protector.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            this.ProtectServerUserPassword(dataProtector);

            // If the import dictionary has the key, it alone decides, and a null entry there means
            // no protection even when the export entry is non-null; the export dictionary is
            // consulted only when the import key is absent. With the constructor defaults (Proxy
            // null in both), Proxy is not protected.
            if (ImportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.Proxy))
            {
                if (ImportReferenceHandling[TC.WebServiceDefinition.MemberSchema.Proxy] != null)
                {
                    // The null-conditional call covers a non-null entry whose link was null on the
                    // entity, in which case no embedded object was created.
                    this.Proxy?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.Proxy) && ExportReferenceHandling[TC.WebServiceDefinition.MemberSchema.Proxy] != null)
            {
                this.Proxy?.Protect(dataProtector);
            }

            if (ImportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.ExtProgKMS))
            {
                if (ImportReferenceHandling[TC.WebServiceDefinition.MemberSchema.ExtProgKMS] != null)
                {
                    this.ExtProgKMS?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.ExtProgKMS) && ExportReferenceHandling[TC.WebServiceDefinition.MemberSchema.ExtProgKMS] != null)
            {
                this.ExtProgKMS?.Protect(dataProtector);
            }

            if (ImportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.ExtProgram))
            {
                if (ImportReferenceHandling[TC.WebServiceDefinition.MemberSchema.ExtProgram] != null)
                {
                    this.ExtProgram?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.ExtProgram) && ExportReferenceHandling[TC.WebServiceDefinition.MemberSchema.ExtProgram] != null)
            {
                this.ExtProgram?.Protect(dataProtector);
            }

            if (ImportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.UpdateInfo))
            {
                if (ImportReferenceHandling[TC.WebServiceDefinition.MemberSchema.UpdateInfo] != null)
                {
                    this.UpdateInfo?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.UpdateInfo) && ExportReferenceHandling[TC.WebServiceDefinition.MemberSchema.UpdateInfo] != null)
            {
                this.UpdateInfo?.Protect(dataProtector);
            }

        }

        /// <summary>
        /// Mirror of ProtectAutomatically with the same dictionary rules, decrypting the password
        /// first and then each embedded link.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            // Decrypts only when IsServerUserPasswordEncrypted is true and an encrypted value
            // exists, so a second call does nothing.
            this.UnprotectServerUserPassword(dataProtector);

            if (ImportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.Proxy))
            {
                if (ImportReferenceHandling[TC.WebServiceDefinition.MemberSchema.Proxy] != null)
                {
                    this.Proxy?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.Proxy) && ExportReferenceHandling[TC.WebServiceDefinition.MemberSchema.Proxy] != null)
            {
                this.Proxy?.Unprotect(dataProtector);
            }

            if (ImportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.ExtProgKMS))
            {
                if (ImportReferenceHandling[TC.WebServiceDefinition.MemberSchema.ExtProgKMS] != null)
                {
                    this.ExtProgKMS?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.ExtProgKMS) && ExportReferenceHandling[TC.WebServiceDefinition.MemberSchema.ExtProgKMS] != null)
            {
                this.ExtProgKMS?.Unprotect(dataProtector);
            }

            if (ImportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.ExtProgram))
            {
                if (ImportReferenceHandling[TC.WebServiceDefinition.MemberSchema.ExtProgram] != null)
                {
                    this.ExtProgram?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.ExtProgram) && ExportReferenceHandling[TC.WebServiceDefinition.MemberSchema.ExtProgram] != null)
            {
                this.ExtProgram?.Unprotect(dataProtector);
            }

            if (ImportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.UpdateInfo))
            {
                if (ImportReferenceHandling[TC.WebServiceDefinition.MemberSchema.UpdateInfo] != null)
                {
                    this.UpdateInfo?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.UpdateInfo) && ExportReferenceHandling[TC.WebServiceDefinition.MemberSchema.UpdateInfo] != null)
            {
                this.UpdateInfo?.Unprotect(dataProtector);
            }
        }

        /// <summary>
        /// The private setter means only ProtectServerUserPassword assigns it in this class; the
        /// JsonProperty attribute lets JSON.NET still set it when deserialising.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ServerUserPasswordEncrypted { get; private set; }

        /// <summary>
        /// Public and not ignored, so it is always serialised, including false, and travels with
        /// the encrypted value so a receiver knows whether ServerUserPassword is plaintext.
        /// </summary>
        public bool IsServerUserPasswordEncrypted { get; set; }

        /// <summary>
        /// When set, both ProtectServerUserPassword and UnprotectServerUserPassword return without
        /// doing anything.
        /// </summary>
        [JsonIgnore]
        protected bool IgnoreProtectionForServerUserPassword { get; set; }
        
        /// <summary>
        /// Restores the plaintext from ServerUserPasswordEncrypted using the protector.
        /// </summary>
        protected void UnprotectServerUserPassword(IDataProtector dataProtector)
        {
            // The early return comes before the null check, so a null protector is only an error
            // when decryption is actually needed.
            if (!IsServerUserPasswordEncrypted || ServerUserPasswordEncrypted == null || IgnoreProtectionForServerUserPassword)
                return;

            if (dataProtector == null)
            {
                throw new ArgumentNullException(nameof(dataProtector), "Can not get decrypted data of ServerUserPasswordEncrypted because protector is null.");
            }

            // If Unprotect throws, the flag is not cleared and the object stays in its encrypted
            // state.
            var tmp = dataProtector.Unprotect(ServerUserPasswordEncrypted);
            // ServerUserPasswordEncrypted keeps its value after decryption; only the flag and the
            // plaintext field change.
            IsServerUserPasswordEncrypted = false;

            this.ServerUserPassword = tmp;
        }

        /// <summary>
        /// Replaces the plaintext password with its protected form and marks the object as
        /// encrypted.
        /// </summary>
        protected void ProtectServerUserPassword(IDataProtector dataProtector)
        {
            // Skips when already encrypted, when there is nothing to encrypt, or when protection
            // is switched off, so repeated calls never encrypt twice.
            if (IsServerUserPasswordEncrypted || ServerUserPassword == null || IgnoreProtectionForServerUserPassword)
                return;

            if (dataProtector == null)
            {
                throw new ArgumentNullException(nameof(dataProtector), "Can not get encrypted data of ServerUserPassword because protector is null.");
            }

            // The protector is called before the flag is set and the plaintext cleared, so an
            // exception here leaves the plaintext and the flag unchanged.
            ServerUserPasswordEncrypted = dataProtector.Protect(ServerUserPassword);
            IsServerUserPasswordEncrypted = true;
            // Clearing the plaintext means NullValueHandling.Ignore keeps it out of the JSON, and
            // ExportToGeminiObject will not write it.
            ServerUserPassword = null;
        }

 
        /// <summary>
        /// One flag per plain value; all start false, so by default FillAutomatically copies every
        /// value.
        /// </summary>
        [JsonIgnore]
        protected bool PathToTrustedCertificates_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool ServerName_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool ServerPort_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool ServerUserName_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool ServerUserPassword_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool UseSecureConnection_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool WebServiceUrl_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool ProxySetting_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Sets all eight import flags at once, after which FillAutomatically copies no plain
        /// values of this type, though links and base members are still filled.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            this.PathToTrustedCertificates_Gemini2Poco_Ignore = true;
            this.ServerName_Gemini2Poco_Ignore = true;
            this.ServerPort_Gemini2Poco_Ignore = true;
            this.ServerUserName_Gemini2Poco_Ignore = true;
            this.ServerUserPassword_Gemini2Poco_Ignore = true;
            this.UseSecureConnection_Gemini2Poco_Ignore = true;
            this.WebServiceUrl_Gemini2Poco_Ignore = true;
            this.ProxySetting_Gemini2Poco_Ignore = true;
        }

        /// <summary>
        /// Export counterparts of the import flags; a true flag stops ExportToGeminiObject from
        /// writing that value to the entity.
        /// </summary>
        [JsonIgnore]
        protected bool PathToTrustedCertificates_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool ServerName_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool ServerPort_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool ServerUserName_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool ServerUserPassword_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool UseSecureConnection_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool WebServiceUrl_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool ProxySetting_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Sets all eight export flags, so ExportToGeminiObject then writes only base members.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            this.PathToTrustedCertificates_Poco2Gemini_Ignore = true;
            this.ServerName_Poco2Gemini_Ignore = true;
            this.ServerPort_Poco2Gemini_Ignore = true;
            this.ServerUserName_Poco2Gemini_Ignore = true;
            this.ServerUserPassword_Poco2Gemini_Ignore = true;
            this.UseSecureConnection_Poco2Gemini_Ignore = true;
            this.WebServiceUrl_Poco2Gemini_Ignore = true;
            this.ProxySetting_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Writes plain values back to the entity; a null here never clears the entity's value, it
        /// just leaves it unchanged.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            // Throws InvalidCastException if entity is not a TC.WebServiceDefinition. Base
            // members are exported first.
            var weser = (TC.WebServiceDefinition) entity;
            
            // Base values are written first.
            base.ExportToGeminiObject(weser);
            
            #region Plain value members

            // Each value is written only if its _Poco2Gemini_Ignore flag is clear and it is not
            // null.
            if (!PathToTrustedCertificates_Poco2Gemini_Ignore && PathToTrustedCertificates != null)
            {
                weser.PathToTrustedCertificates = this.PathToTrustedCertificates;
            }
            
            if (!ServerName_Poco2Gemini_Ignore && ServerName != null)
            {
                weser.ServerName = this.ServerName;
            }
            
            if (!ServerPort_Poco2Gemini_Ignore && ServerPort != null)
            {
                // The cast is reached only after the null check, e.g. ServerPort 443 is written as
                // 443, while a null ServerPort leaves the entity's port as it was.
                weser.ServerPort = (long)this.ServerPort;
            }
            
            if (!ServerUserName_Poco2Gemini_Ignore && ServerUserName != null)
            {
                weser.ServerUserName = this.ServerUserName;
            }
            
            // The password is written only in plaintext form; after ProtectServerUserPassword it
            // is skipped, so the entity keeps its existing password.
            if (!ServerUserPassword_Poco2Gemini_Ignore && !IsServerUserPasswordEncrypted && ServerUserPassword != null)
            {
                weser.ServerUserPassword = this.ServerUserPassword;
            }
            
            if (!UseSecureConnection_Poco2Gemini_Ignore && UseSecureConnection != null)
            {
                // Same guarded cast as ServerPort: a null flag leaves the entity's setting
                // unchanged.
                weser.UseSecureConnection = (bool)this.UseSecureConnection;
            }
            
            if (!WebServiceUrl_Poco2Gemini_Ignore && WebServiceUrl != null)
            {
                weser.WebServiceUrl = this.WebServiceUrl;
            }
            
            if (!ProxySetting_Poco2Gemini_Ignore && ProxySetting != null)
            {
                weser.ProxySetting = (long)this.ProxySetting;
            }
            
			#endregion

		}
		
		/// <summary>
		/// Writes the four links to the entity using the export dictionary, with the same
		/// key-absent, null and non-null meanings as on import.
		/// </summary>
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		{
			// Throws InvalidCastException if entity is not a TC.WebServiceDefinition. Base
			// references are exported before this type's links.
			var weser = (TC.WebServiceDefinition) entity;
			
			// Base references are written first, and every link below goes through the same ctx.
			base.ExportReferencedObjects(ctx, weser);
			
			#region Member objects

			// No key means this link is not exported at all, even if Proxy or Proxy_Ref holds a
			// value.
			if (ExportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.Proxy))
			{
				var eInfo = ExportReferenceHandling[TC.WebServiceDefinition.MemberSchema.Proxy];
				if (eInfo != null) // export as object
				{
					if (Proxy != null)
					{
						// The change log entry is recorded before the object is written, and
						// LogAsReference from the handling entry decides how it is logged.
						Services.SetChangeLogObject(this, TC.WebServiceDefinition.MemberSchema.Proxy, Proxy,  eInfo.LogAsReference);
						// IsCreating(weser) is passed on, and the handling entry itself is passed
						// as the last argument.
						Services.SetSingleObject<ProxyServer, TC.ProxyServer>(ctx, Proxy, weser, TC.WebServiceDefinition.MemberSchema.Proxy, IsCreating(weser), eInfo);
					}
				}
				else // export as reference
				{
					// Reference export needs Proxy_Ref, which a fill sets only when the import
					// entry was null; an embedded Proxy is ignored on this path.
					if (Proxy_Ref != null)
					{
						Services.SetChangeLogReference(this, TC.WebServiceDefinition.MemberSchema.Proxy, Proxy_Ref);
						Services.SetSingleReference<ProxyServer.ReferenceObject, TC.ProxyServer>(ctx, Proxy_Ref, weser, TC.WebServiceDefinition.MemberSchema.Proxy);
					}
				}
			}
			

			#endregion
			#region Automatic member objects (aggregation relationships)

			if (ExportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.ExtProgKMS))
			{
				var eInfo = ExportReferenceHandling[TC.WebServiceDefinition.MemberSchema.ExtProgKMS];
				if (eInfo != null) // export as object
				{
					if (ExtProgKMS != null)
					{
						Services.SetChangeLogObject(this, TC.WebServiceDefinition.MemberSchema.ExtProgKMS, ExtProgKMS,  eInfo.LogAsReference);
						// Written against TC.EPKMS, unlike ExtProgram, which uses
						// TC.ExternalProgram with the same object type.
						Services.SetSingleObject<ExternalProgram, TC.EPKMS>(ctx, ExtProgKMS, weser, TC.WebServiceDefinition.MemberSchema.ExtProgKMS, IsCreating(weser), eInfo);
					}
				}
				else // export as reference
				{
					if (ExtProgKMS_Ref != null)
					{
						Services.SetChangeLogReference(this, TC.WebServiceDefinition.MemberSchema.ExtProgKMS, ExtProgKMS_Ref);
						// The reference path also uses TC.EPKMS, so the object and reference paths
						// for this link target the same entity type.
						Services.SetSingleReference<ExternalProgram.ReferenceObject, TC.EPKMS>(ctx, ExtProgKMS_Ref, weser, TC.WebServiceDefinition.MemberSchema.ExtProgKMS);
					}
				}
			}
			

			#endregion
			#region Automatic member objects (association relationships)

			if (ExportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.ExtProgram))
			{
				var eInfo = ExportReferenceHandling[TC.WebServiceDefinition.MemberSchema.ExtProgram];
				if (eInfo != null) // export as object
				{
					if (ExtProgram != null)
					{
						Services.SetChangeLogObject(this, TC.WebServiceDefinition.MemberSchema.ExtProgram, ExtProgram,  eInfo.LogAsReference);
						// Written against TC.ExternalProgram.
						Services.SetSingleObject<ExternalProgram, TC.ExternalProgram>(ctx, ExtProgram, weser, TC.WebServiceDefinition.MemberSchema.ExtProgram, IsCreating(weser), eInfo);
					}
				}
				else // export as reference
				{
					if (ExtProgram_Ref != null)
					{
						Services.SetChangeLogReference(this, TC.WebServiceDefinition.MemberSchema.ExtProgram, ExtProgram_Ref);
						Services.SetSingleReference<ExternalProgram.ReferenceObject, TC.ExternalProgram>(ctx, ExtProgram_Ref, weser, TC.WebServiceDefinition.MemberSchema.ExtProgram);
					}
				}
			}
			
			// UpdateInfo follows the same pattern and is exported only if a caller registered its
			// key.
			if (ExportReferenceHandling.ContainsKey(TC.WebServiceDefinition.MemberSchema.UpdateInfo))
			{
				var eInfo = ExportReferenceHandling[TC.WebServiceDefinition.MemberSchema.UpdateInfo];
				if (eInfo != null) // export as object
				{
					if (UpdateInfo != null)
					{
						Services.SetChangeLogObject(this, TC.WebServiceDefinition.MemberSchema.UpdateInfo, UpdateInfo,  eInfo.LogAsReference);
						Services.SetSingleObject<UpdateInfo, TC.UpdateInfo>(ctx, UpdateInfo, weser, TC.WebServiceDefinition.MemberSchema.UpdateInfo, IsCreating(weser), eInfo);
					}
				}
				else // export as reference
				{
					if (UpdateInfo_Ref != null)
					{
						Services.SetChangeLogReference(this, TC.WebServiceDefinition.MemberSchema.UpdateInfo, UpdateInfo_Ref);
						Services.SetSingleReference<UpdateInfo.ReferenceObject, TC.UpdateInfo>(ctx, UpdateInfo_Ref, weser, TC.WebServiceDefinition.MemberSchema.UpdateInfo);
					}
				}
			}
			

			#endregion
			

		}
		
		/// <summary>
		/// Hides the base ReferenceObject so that WebServiceDefinition.ReferenceObject names this
		/// type; it adds no fields of its own.
		/// </summary>
		public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Fills this instance with corresponding values from a SellenorDBEntity
            /// </summary>
            /// <param name="e">the entity to fill out</param>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
				// The cast enforces that only a TC.WebServiceDefinition is accepted, and throws
				// InvalidCastException for anything else; all values are then filled by the base
				// class alone.
				TC.WebServiceDefinition weser = (TC.WebServiceDefinition) e;
                
                base.FillAutomatically(weser);
                
            }
		}

	}
	}
