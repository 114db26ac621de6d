/*
 * Maps a TC.KMSServer entity to a JSON-serializable object and back. FillAutomatically copies the
 * scalar columns in and imports the Tenants list either as reference objects or as embedded
 * KMSTenant objects. ExportToGeminiObject writes non-null scalars back to an entity, and
 * ExportReferencedObjects passes the Tenants relation to Services. Two sets of per-member flags
 * let single columns be skipped on import or on export. SharedServerSecret can be swapped for an
 * encrypted string by ProtectAutomatically and restored by UnprotectAutomatically, which also
 * cascade into embedded tenants; the secret is only exported while unencrypted, so Unprotect must
 * run before ExportToGeminiObject for it to reach the entity.
 */
using TC;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using OBDALIA;
namespace OBDALIA.Poco
{
    using TC.Poco;
	/// <summary>
	///	A server collecting tenants
	/// </summary>
	public class KMSServer : TC.Poco.SellenorDBEntityTC
	{
#region Fields

		/// <summary>
		///	t_displayName
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string DisplayName;

		/// <summary>
		///	t_servername
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string ServerName;

		/// <summary>
		///	t_serverport
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? ServerPort;

		/// <summary>
		///	t_usessl
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? UseSecureConnection;

		/// <summary>
		///	t_path
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Path;

		/// <summary>
		///	t_sharedsecret
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string SharedServerSecret;

		/// <summary>
		///	Comment/description of the server
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Comment;
#endregion
#region References
		/// <summary>
		///	t_tenant tenanttoserver_r_server
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<KMSTenant> Tenants;
		/// <summary>
		/// Filled instead of Tenants when the import handling for Tenants holds a null handle; it
		/// carries only reference values rather than full tenant objects.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<KMSTenant.ReferenceObject> Tenants_Ref;
#endregion

#region Change Data Capture
		/// <summary>
		/// Copies the entity's columns into this object, skipping each member whose Gemini2Poco
		/// ignore flag is set, so that member keeps its current value. Throws InvalidCastException
		/// if e is not a TC.KMSServer.
		/// </summary>
		protected override void FillAutomatically(SellenorDBEntity e, bool noid)
		{
			// The cast runs before base.FillAutomatically, so a wrong entity type fails before any
			// base member is written.
			var self = (TC.KMSServer)e;
			base.FillAutomatically(e,noid);
			if (!DisplayName_Gemini2Poco_Ignore) DisplayName = self.DisplayName;
			if (!ServerName_Gemini2Poco_Ignore) ServerName = self.ServerName;
			if (!ServerPort_Gemini2Poco_Ignore) ServerPort = self.ServerPort;
			if (!UseSecureConnection_Gemini2Poco_Ignore) UseSecureConnection = self.UseSecureConnection;
			if (!Path_Gemini2Poco_Ignore) Path = self.Path;
			if (!SharedServerSecret_Gemini2Poco_Ignore) SharedServerSecret = self.SharedServerSecret;
			if (!Comment_Gemini2Poco_Ignore) Comment = self.Comment;
			// Tenants are imported only when ImportReferenceHandling has a key for them; with no
			// key, both Tenants and Tenants_Ref keep their current values.
			if (ImportReferenceHandling.ContainsKey(TC.KMSServer.MemberSchema.Tenants)) {
				var objects = self.Tenants;
				// An empty tenant list leaves Tenants and Tenants_Ref as they were, rather than
				// setting either to an empty list.
				if (objects.Count > 0) {
					var refhandle = ImportReferenceHandling[TC.KMSServer.MemberSchema.Tenants];
					// A null handle means reference-only import, so each tenant becomes a
					// KMSTenant.ReferenceObject in Tenants_Ref. A non-null handle builds full
					// KMSTenant objects and passes noid and the handle on to FillEmbedded.
					if ((refhandle == null)) {
						Tenants_Ref = new List<KMSTenant.ReferenceObject>();
						foreach (var o in objects) {
							var refObject = new KMSTenant.ReferenceObject();
							refObject.Fill(o);
							Tenants_Ref.Add(refObject);
						}
					} else {
						Tenants = new List<KMSTenant>();
						foreach (var o in objects) {
							var nestedObject = new KMSTenant();
							nestedObject.FillEmbedded(o,noid,refhandle);
							Tenants.Add(nestedObject);
						}
					}
				}
			}
		}
		/// <summary>
		/// Encrypts the secret first, then cascades Protect into embedded tenants. When the import
		/// handling has a key for Tenants, it alone decides: a non-null handle visits them, and a
		/// null handle skips them even if an export handle exists. The export handling is consulted
		/// only when there is no import key. Null entries in the list are skipped.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			this.ProtectSharedServerSecret(dataProtector);
			if (this.Tenants != null) {
				if (ImportReferenceHandling.ContainsKey(TC.KMSServer.MemberSchema.Tenants)) {
					if (ImportReferenceHandling[TC.KMSServer.MemberSchema.Tenants] != null) {
						foreach (var nested in Tenants) {
							if (nested == null) continue;
							nested.Protect(dataProtector);
						}
					}
				} else if (ExportReferenceHandling.ContainsKey(TC.KMSServer.MemberSchema.Tenants) && ExportReferenceHandling[TC.KMSServer.MemberSchema.Tenants] != null) {
					foreach (var nested in Tenants) {
						if (nested == null) continue;
						nested.Protect(dataProtector);
					}
				}
			}
		}
		/// <summary>
		/// Mirrors ProtectAutomatically, with the same rules for when tenants are visited, but
		/// decrypts the secret and calls Unprotect on each embedded tenant.
		/// </summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			this.UnprotectSharedServerSecret(dataProtector);
			if (this.Tenants != null) {
				if (ImportReferenceHandling.ContainsKey(TC.KMSServer.MemberSchema.Tenants)) {
					if (ImportReferenceHandling[TC.KMSServer.MemberSchema.Tenants] != null) {
						foreach (var nested in Tenants) {
							if (nested == null) continue;
							nested.Unprotect(dataProtector);
						}
					}
				} else if (ExportReferenceHandling.ContainsKey(TC.KMSServer.MemberSchema.Tenants) && ExportReferenceHandling[TC.KMSServer.MemberSchema.Tenants] != null) {
					foreach (var nested in Tenants) {
						if (nested == null) continue;
						nested.Unprotect(dataProtector);
					}
				}
			}
		}
#region Protections for SharedServerSecret
		/// <summary>
		/// Serialized data for SharedServerSecret.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string SharedServerSecretEncrypted { get; private set; }
		/// <summary>
		/// says if the member fields are already encrypted.
		/// </summary>
		public bool IsSharedServerSecretEncrypted { get; set; }

        /// <summary>
        /// Enforces ignoring the protection for the member.
        /// </summary>
        [JsonIgnore]
        protected bool IgnoreProtectionForSharedServerSecret { get; set; }

        /// <summary>
        /// Returns without change when the flag says the secret is not encrypted, when there is no
        /// ciphertext, or when protection is ignored. Only past those checks is a null protector an
        /// error. After decryption the flag is cleared, but SharedServerSecretEncrypted keeps its
        /// value.
        /// </summary>
        protected void UnprotectSharedServerSecret(IDataProtector dataProtector)
        {
            if (!this.IsSharedServerSecretEncrypted) return;
            if (this.SharedServerSecretEncrypted == null) return;
            if (this.IgnoreProtectionForSharedServerSecret) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get decrypted data of SharedServerSecretEncrypted because protector is null.");
            var decrypted = dataProtector.Unprotect(this.SharedServerSecretEncrypted);
            this.IsSharedServerSecretEncrypted = false;
            this.SharedServerSecret = decrypted;
        }
        /// <summary>
        /// Setting the flag makes a second call return early, so ciphertext is never encrypted
        /// again. Clearing SharedServerSecret keeps the plain value out of JSON, because null
        /// members are left out when serialized.
        /// </summary>
        protected void ProtectSharedServerSecret(IDataProtector dataProtector)
        {
            if (this.IsSharedServerSecretEncrypted) return;
            if (this.SharedServerSecret == null) return;
            if (this.IgnoreProtectionForSharedServerSecret) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get encrypted data of SharedServerSecret because protector is null.");
            this.SharedServerSecretEncrypted = dataProtector.Protect(this.SharedServerSecret);
            this.IsSharedServerSecretEncrypted = true;
            this.SharedServerSecret = null;
        }
#endregion

#region Activation/Deactivation of import from gemini
		/// <summary>
		///	t_displayName
		/// </summary>
        [JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		///	t_servername
		/// </summary>
        [JsonIgnore]
        protected bool ServerName_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		///	t_serverport
		/// </summary>
        [JsonIgnore]
        protected bool ServerPort_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		///	t_usessl
		/// </summary>
        [JsonIgnore]
        protected bool UseSecureConnection_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		///	t_path
		/// </summary>
        [JsonIgnore]
        protected bool Path_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		///	t_sharedsecret
		/// </summary>
        [JsonIgnore]
        protected bool SharedServerSecret_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		///	Comment/description of the server
		/// </summary>
        [JsonIgnore]
        protected bool Comment_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Deactivates income from gemini for all members.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
			// After this, FillAutomatically copies none of the seven columns. The Tenants import
			// is still governed only by ImportReferenceHandling.
			DisplayName_Gemini2Poco_Ignore = true;
			ServerName_Gemini2Poco_Ignore = true;
			ServerPort_Gemini2Poco_Ignore = true;
			UseSecureConnection_Gemini2Poco_Ignore = true;
			Path_Gemini2Poco_Ignore = true;
			SharedServerSecret_Gemini2Poco_Ignore = true;
			Comment_Gemini2Poco_Ignore = true;
        }
#endregion
#region Activation/Deactivation of export to gemini
		/// <summary>
		///	t_displayName
		/// </summary>
        [JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore { get; set; }

		/// <summary>
		///	t_servername
		/// </summary>
        [JsonIgnore]
        protected bool ServerName_Poco2Gemini_Ignore { get; set; }

		/// <summary>
		///	t_serverport
		/// </summary>
        [JsonIgnore]
        protected bool ServerPort_Poco2Gemini_Ignore { get; set; }

		/// <summary>
		///	t_usessl
		/// </summary>
        [JsonIgnore]
        protected bool UseSecureConnection_Poco2Gemini_Ignore { get; set; }

		/// <summary>
		///	t_path
		/// </summary>
        [JsonIgnore]
        protected bool Path_Poco2Gemini_Ignore { get; set; }

		/// <summary>
		///	t_sharedsecret
		/// </summary>
        [JsonIgnore]
        protected bool SharedServerSecret_Poco2Gemini_Ignore { get; set; }

		/// <summary>
		///	Comment/description of the server
		/// </summary>
        [JsonIgnore]
        protected bool Comment_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Deactivates export to gemini for all members.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
			// After this, ExportToGeminiObject writes no columns; ExportReferencedObjects does not
			// read these flags.
			DisplayName_Poco2Gemini_Ignore = true;
			ServerName_Poco2Gemini_Ignore = true;
			ServerPort_Poco2Gemini_Ignore = true;
			UseSecureConnection_Poco2Gemini_Ignore = true;
			Path_Poco2Gemini_Ignore = true;
			SharedServerSecret_Poco2Gemini_Ignore = true;
			Comment_Poco2Gemini_Ignore = true;
        }
#endregion
		/// <summary>
		/// Writes each column only when its flag is clear and the value is non-null, so a null
		/// member leaves the entity's existing value in place. Nullable port and SSL values are
		/// unwrapped with Value. Example: if ServerPort is null and ServerName is set, only the
		/// name changes on the entity.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
			var self = (TC.KMSServer)entity;
			base.ExportToGeminiObject(self);
			if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null) {
				self.DisplayName = DisplayName;
			}
			if (!ServerName_Poco2Gemini_Ignore && ServerName != null) {
				self.ServerName = ServerName;
			}
			if (!ServerPort_Poco2Gemini_Ignore && ServerPort != null) {
				self.ServerPort = ServerPort.Value;
			}
			if (!UseSecureConnection_Poco2Gemini_Ignore && UseSecureConnection != null) {
				self.UseSecureConnection = UseSecureConnection.Value;
			}
			if (!Path_Poco2Gemini_Ignore && Path != null) {
				self.Path = Path;
			}
			// The encrypted-flag check also skips the secret when the flag is set while a plain
			// value is present, for example after deserializing an object that carries both.
			if (!SharedServerSecret_Poco2Gemini_Ignore && SharedServerSecret != null && IsSharedServerSecretEncrypted == false) {
				self.SharedServerSecret = SharedServerSecret;
			}
			if (!Comment_Poco2Gemini_Ignore && Comment != null) {
				self.Comment = Comment;
			}
		}
		/// <summary>
		/// Exports Tenants only when ExportReferenceHandling has a key for them. A non-null handle
		/// logs the embedded objects to the change log and hands them to SetMultiObject, together
		/// with whether self is being created. A null handle uses Tenants_Ref and the reference
		/// variants instead, so Tenants is not exported even if it is set.
		/// </summary>
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity) 
		{
			var self = (TC.KMSServer)entity;
			base.ExportReferencedObjects(ctx, self);
			if (ExportReferenceHandling.ContainsKey(TC.KMSServer.MemberSchema.Tenants)) {
				var refhandle = ExportReferenceHandling[TC.KMSServer.MemberSchema.Tenants];
				if (refhandle != null) {
					if (Tenants != null) {
						var objects = Tenants;
						Services.SetChangeLogObject<KMSServer,KMSTenant>(this, TC.KMSServer.MemberSchema.Tenants, objects, refhandle.LogAsReference);
						Services.SetMultiObject<KMSTenant,TC.KMSTenant>(ctx, objects, self, TC.KMSServer.MemberSchema.Tenants,this.IsCreating(self),refhandle);
					}
				} else if (Tenants_Ref != null) {
					var references = Tenants_Ref;
					Services.SetChangeLogReference<KMSServer, KMSTenant.ReferenceObject>(this, TC.KMSServer.MemberSchema.Tenants, references);
					Services.SetMultiReference<KMSTenant.ReferenceObject,TC.KMSTenant>(ctx, references, self, TC.KMSServer.MemberSchema.Tenants);
				}
			}
		}
#endregion
		/// <summary>
		///	KMSServer reference by values
		/// </summary>
		public class ReferenceObject : TC.Poco.SellenorDBEntityTC.ReferenceObject
		{

#region Change Data capture
			/// <summary>
			/// The reference form keeps only the base reference values plus DisplayName. The cast
			/// throws InvalidCastException for any other entity type.
			/// </summary>
			protected override void FillAutomatically(SellenorDBEntity e)
			{
				var self = (TC.KMSServer)e;
				base.FillAutomatically(self);
				DisplayName = self.DisplayName;
			}
#endregion
		}
	}
}
