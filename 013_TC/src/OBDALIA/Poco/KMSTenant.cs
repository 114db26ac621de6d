/*
 * Maps a TC.KMSTenant entity to a JSON-serializable object with two columns and two single-valued
 * relations, Server and RealTenant. FillAutomatically copies the columns unless their import flags
 * are set. It imports each relation as a reference object or as an embedded object, depending on
 * whether ImportReferenceHandling holds a null or non-null handle for it. ExportToGeminiObject
 * writes the non-null columns back, and ExportReferencedObjects hands each relation to Services in
 * the same object-or-reference form. No column is encrypted here, so Protect and Unprotect only
 * cascade into an embedded Server or RealTenant.
 */
using TC;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using OBDALIA;
namespace OBDALIA.Poco
{
    using TC.Poco;
	/// <summary>
	///	A tenant provisioning request
	/// </summary>
	public class KMSTenant : TC.Poco.SellenorDBEntityTC
	{
#region Fields

		/// <summary>
		///	t_displayName
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string DisplayName;

		/// <summary>
		///	t_tenantID
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string TenantID;
#endregion
#region References
		/// <summary>
		///	This is the server from whom this tenant should be provisioned/synchronized t_server tenanttoserver
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public KMSServer Server;
		/// <summary>
		/// Set instead of Server when Server is imported with a null handle; it holds only the
		/// server's reference values.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public KMSServer.ReferenceObject Server_Ref;

		/// <summary>
		///	Reference to collect the real tenant object t_real_tenant tenantprovisionedservers
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public TenantProvisioned RealTenant;
		/// <summary>
		/// Set instead of RealTenant when RealTenant is imported with a null handle; it holds only
		/// reference values.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public TenantProvisioned.ReferenceObject RealTenant_Ref;
#endregion

#region Change Data Capture
		/// <summary>
		/// Copies DisplayName and TenantID unless their ignore flags are set, then imports Server
		/// and RealTenant. Throws InvalidCastException if e is not a TC.KMSTenant.
		/// </summary>
		protected override void FillAutomatically(SellenorDBEntity e, bool noid)
		{
			// The cast runs before base.FillAutomatically, so a wrong entity type fails before
			// anything is copied.
			var self = (TC.KMSTenant)e;
			base.FillAutomatically(e,noid);
			if (!DisplayName_Gemini2Poco_Ignore) DisplayName = self.DisplayName;
			if (!TenantID_Gemini2Poco_Ignore) TenantID = self.TenantID;
			// A missing key, or a null Server on the entity, leaves both Server and Server_Ref
			// unchanged.
			if (ImportReferenceHandling.ContainsKey(TC.KMSTenant.MemberSchema.Server)) {
				var obj = self.Server;
				if (obj != null) {
					var refhandle = ImportReferenceHandling[TC.KMSTenant.MemberSchema.Server];
					// A null handle stores a reference only; a non-null handle embeds a full
					// KMSServer built with noid and that handle.
					if (refhandle == null) {
						Server_Ref = new KMSServer.ReferenceObject();
						Server_Ref.Fill(obj);
					} else {
						Server = new KMSServer();
						Server.FillEmbedded(obj,noid,refhandle);
					}
				}
			}
			// Handled like Server: a missing key or a null relation changes nothing, and the
			// handle picks reference or embedded form.
			if (ImportReferenceHandling.ContainsKey(TC.KMSTenant.MemberSchema.RealTenant)) {
				var obj = self.RealTenant;
				if (obj != null) {
					var refhandle = ImportReferenceHandling[TC.KMSTenant.MemberSchema.RealTenant];
					if (refhandle == null) {
						RealTenant_Ref = new TenantProvisioned.ReferenceObject();
						RealTenant_Ref.Fill(obj);
					} else {
						RealTenant = new TenantProvisioned();
						RealTenant.FillEmbedded(obj,noid,refhandle);
					}
				}
			}
		}
		/// <summary>
		/// Each relation is visited only when embedded. An import key, if present, decides alone,
		/// and a null import handle skips the relation even if an export handle exists. Without an
		/// import key, the export handle decides. The null-conditional call skips an unset
		/// relation.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			if (ImportReferenceHandling.ContainsKey(TC.KMSTenant.MemberSchema.Server)) {
				if (ImportReferenceHandling[TC.KMSTenant.MemberSchema.Server] != null) {
					Server?.Protect(dataProtector);
				}
			} else if (ExportReferenceHandling.ContainsKey(TC.KMSTenant.MemberSchema.Server) && ExportReferenceHandling[TC.KMSTenant.MemberSchema.Server] != null) {
				Server?.Protect(dataProtector);
			}
			if (ImportReferenceHandling.ContainsKey(TC.KMSTenant.MemberSchema.RealTenant)) {
				if (ImportReferenceHandling[TC.KMSTenant.MemberSchema.RealTenant] != null) {
					RealTenant?.Protect(dataProtector);
				}
			} else if (ExportReferenceHandling.ContainsKey(TC.KMSTenant.MemberSchema.RealTenant) && ExportReferenceHandling[TC.KMSTenant.MemberSchema.RealTenant] != null) {
				RealTenant?.Protect(dataProtector);
			}
		}
		/// <summary>
		/// Mirrors ProtectAutomatically, with the same rules for which relation is visited, calling
		/// Unprotect instead.
		/// </summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			if (ImportReferenceHandling.ContainsKey(TC.KMSTenant.MemberSchema.Server)) {
				if (ImportReferenceHandling[TC.KMSTenant.MemberSchema.Server] != null) {
					Server?.Unprotect(dataProtector);
				}
			} else if (ExportReferenceHandling.ContainsKey(TC.KMSTenant.MemberSchema.Server) && ExportReferenceHandling[TC.KMSTenant.MemberSchema.Server] != null) {
				Server?.Unprotect(dataProtector);
			}
			if (ImportReferenceHandling.ContainsKey(TC.KMSTenant.MemberSchema.RealTenant)) {
				if (ImportReferenceHandling[TC.KMSTenant.MemberSchema.RealTenant] != null) {
					RealTenant?.Unprotect(dataProtector);
				}
			} else if (ExportReferenceHandling.ContainsKey(TC.KMSTenant.MemberSchema.RealTenant) && ExportReferenceHandling[TC.KMSTenant.MemberSchema.RealTenant] != null) {
				RealTenant?.Unprotect(dataProtector);
			}
		}
#region Activation/Deactivation of import from gemini
		/// <summary>
		///	t_displayName
		/// </summary>
        [JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		///	t_tenantID
		/// </summary>
        [JsonIgnore]
        protected bool TenantID_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Deactivates income from gemini for all members.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
			// After this, FillAutomatically copies neither column; the Server and RealTenant
			// imports still follow ImportReferenceHandling.
			DisplayName_Gemini2Poco_Ignore = true;
			TenantID_Gemini2Poco_Ignore = true;
        }
#endregion
#region Activation/Deactivation of export to gemini
		/// <summary>
		///	t_displayName
		/// </summary>
        [JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore { get; set; }

		/// <summary>
		///	t_tenantID
		/// </summary>
        [JsonIgnore]
        protected bool TenantID_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Deactivates export to gemini for all members.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
			// After this, ExportToGeminiObject writes neither column; relation export does not
			// read these flags.
			DisplayName_Poco2Gemini_Ignore = true;
			TenantID_Poco2Gemini_Ignore = true;
        }
#endregion
		/// <summary>
		/// A column is written only when its flag is clear and its value is non-null. Example: if
		/// TenantID is null, the entity's existing TenantID is kept.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
			var self = (TC.KMSTenant)entity;
			base.ExportToGeminiObject(self);
			if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null) {
				self.DisplayName = DisplayName;
			}
			if (!TenantID_Poco2Gemini_Ignore && TenantID != null) {
				self.TenantID = TenantID;
			}
		}
		/// <summary>
		/// Each relation is exported only when ExportReferenceHandling has a key for it. A non-null
		/// handle logs and writes the embedded object through SetSingleObject, passing whether self
		/// is being created. A null handle writes the reference form through SetSingleReference.
		/// When the chosen member is null, that relation is skipped.
		/// </summary>
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity) 
		{
			var self = (TC.KMSTenant)entity;
			base.ExportReferencedObjects(ctx, self);
			if (ExportReferenceHandling.ContainsKey(TC.KMSTenant.MemberSchema.Server)) {
				var refhandle = ExportReferenceHandling[TC.KMSTenant.MemberSchema.Server];
				if (refhandle != null) {
					if (Server != null) {
						var obj = Server;
							Services.SetChangeLogObject<KMSTenant,KMSServer>(this, TC.KMSTenant.MemberSchema.Server, obj, refhandle.LogAsReference);
							Services.SetSingleObject<KMSServer,TC.KMSServer>(ctx, obj, self, TC.KMSTenant.MemberSchema.Server,this.IsCreating(self),refhandle);
					}
				} else if (Server_Ref != null) {
					var obj = Server_Ref;
					Services.SetChangeLogReference<KMSTenant, KMSServer.ReferenceObject>(this, TC.KMSTenant.MemberSchema.Server, obj);
					Services.SetSingleReference<KMSServer.ReferenceObject,TC.KMSServer>(ctx, obj, self, TC.KMSTenant.MemberSchema.Server);
				}
			}
			if (ExportReferenceHandling.ContainsKey(TC.KMSTenant.MemberSchema.RealTenant)) {
				var refhandle = ExportReferenceHandling[TC.KMSTenant.MemberSchema.RealTenant];
				if (refhandle != null) {
					if (RealTenant != null) {
						var obj = RealTenant;
							Services.SetChangeLogObject<KMSTenant,TenantProvisioned>(this, TC.KMSTenant.MemberSchema.RealTenant, obj, refhandle.LogAsReference);
							Services.SetSingleObject<TenantProvisioned,TC.TenantProvisioned>(ctx, obj, self, TC.KMSTenant.MemberSchema.RealTenant,this.IsCreating(self),refhandle);
					}
				} else if (RealTenant_Ref != null) {
					var obj = RealTenant_Ref;
					Services.SetChangeLogReference<KMSTenant, TenantProvisioned.ReferenceObject>(this, TC.KMSTenant.MemberSchema.RealTenant, obj);
					Services.SetSingleReference<TenantProvisioned.ReferenceObject,TC.TenantProvisioned>(ctx, obj, self, TC.KMSTenant.MemberSchema.RealTenant);
				}
			}
		}
#endregion
		/// <summary>
		///	KMSTenant reference by values
		/// </summary>
		public class ReferenceObject : TC.Poco.SellenorDBEntityTC.ReferenceObject
		{

#region Change Data capture
			/// <summary>
			/// Keeps only the base reference values plus DisplayName; TenantID is not part of the
			/// reference form.
			/// </summary>
			protected override void FillAutomatically(SellenorDBEntity e)
			{
				var self = (TC.KMSTenant)e;
				base.FillAutomatically(self);
				DisplayName = self.DisplayName;
			}
#endregion
		}
	}
}
