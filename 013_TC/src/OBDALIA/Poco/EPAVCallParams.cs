/*
 * Maps a polymorphic antivirus call-parameter entity to a flat JSON-serialisable object and back,
 * where each field belongs to one entity subtype. FillAutomatically and ExportToGeminiObject test
 * the entity with as against TC.EPAVSophosSXLCallParams, TC.EPAVSophosCallParams and
 * TC.EPAVSavapi2CallParams. They copy only the members of whichever types match and leave the rest
 * untouched. CloudProxy and CloudCfg travel as embedded objects or bare references depending on
 * the import and export maps, and ExportReferencedObjects writes them through Services.
 */
using TC;
namespace OBDALIA.Poco
{
    using TC.Poco;
	using global::Newtonsoft.Json;

	/// <summary>
	/// Represents the POCO object class for a base ePAV call parameter; extension of <see cref="SellenorDBEntityTC"/>
	/// </summary>
	public class EPAVCallParams : SellenorDBEntityTC
    {
		/// <summary>
		/// Defines the level threshold for risk identification
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? RiskLevel;
		
		/// <summary>
		/// Defines the Sophos SXL cloud url
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string SophosCloudUrl;
		
		/// <summary>
		/// Defines the used proxy setting for Sophos cloud lookups:   0 = use same proxy as AV updates   1 = No proxy   2 = use defined proxy server
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? CloudProxySetting;
		
		/// <summary>
		/// Defines the Sophos SXL cloud proxy server
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public global::TC.Poco.ProxyServer CloudProxy;
		
		/// <summary>
		/// Defines the Sophos SXL cloud proxy server
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public global::TC.Poco.ProxyServer.ReferenceObject CloudProxy_Ref;
		
		/// <summary>
		/// Defines the Sophos cloud sandbox configuration
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public global::TC.Poco.SandboxCloudCfg CloudCfg;
		
		/// <summary>
		/// Defines the Sophos cloud sandbox configuration
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public global::TC.Poco.SandboxCloudCfg.ReferenceObject CloudCfg_Ref;
		
		/// <summary>
		/// Use Advanced Protection Component (APC)
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? UseAPC;
		
		/// <summary>
		/// Use Advanced Protection Component for non PE files (APC)
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? UseAPCNonPE;
		
		/// <summary>
		/// The cast to TC.EPAVCallParams throws on an unrelated entity, but the subtype checks
		/// below use as, so an entity matching none of the three subtypes fills only base members
		/// and leaves every field here as it was.
		/// </summary>
		protected override void FillAutomatically(global::MelvoRa.Gemini.SellenorDBEntity e, bool noid)
		{
			var o = (global::TC.EPAVCallParams)e;
			base.FillAutomatically(o, noid);
			
			// RiskLevel, SophosCloudUrl, CloudProxySetting and CloudProxy are read only from this
			// subtype; each scalar is skipped when its Gemini2Poco flag is set.
			var myInstance = o as global::TC.EPAVSophosSXLCallParams;
			if (myInstance != null)
			{
				if (!RiskLevel_Gemini2Poco_Ignore)
					this.RiskLevel = (long?)myInstance.RiskLevel;
				if (!SophosCloudUrl_Gemini2Poco_Ignore)
					this.SophosCloudUrl = (string)myInstance.SophosCloudUrl;
				if (!CloudProxySetting_Gemini2Poco_Ignore)
					this.CloudProxySetting = (long?)myInstance.CloudProxySetting;
				
				// No import key, or a null CloudProxy on the entity, leaves both CloudProxy and
				// CloudProxy_Ref unchanged. A null map entry fills CloudProxy_Ref as a reference;
				// a non-null entry builds an embedded ProxyServer and passes the entry and noid to
				// FillEmbedded.
				if (ImportReferenceHandling.ContainsKey(TC.EPAVSophosSXLCallParams.MemberSchema.CloudProxy))
				{
					var target = myInstance.CloudProxy;
					if (target != null)
					{
						var info = ImportReferenceHandling[TC.EPAVSophosSXLCallParams.MemberSchema.CloudProxy];
						if (info == null)
						{
							this.CloudProxy_Ref = new ProxyServer.ReferenceObject();
							CloudProxy_Ref.Fill(target);
						}
						else
						{
							this.CloudProxy = new ProxyServer();
							this.CloudProxy.FillEmbedded(target, noid, info);
						}
					}
				}
				
			}
			
			// This subtype contributes no scalars, only CloudCfg, handled with the same
			// null-entry-means-reference rule as CloudProxy.
			var myInstance2 = o as global::TC.EPAVSophosCallParams;
			if (myInstance2 != null)
			{
				if (ImportReferenceHandling.ContainsKey(TC.EPAVSophosCallParams.MemberSchema.CloudCfg))
				{
					var target = myInstance2.CloudCfg;
					if (target != null)
					{
						var info = ImportReferenceHandling[TC.EPAVSophosCallParams.MemberSchema.CloudCfg];
						if (info == null)
						{
							this.CloudCfg_Ref = new SandboxCloudCfg.ReferenceObject();
							CloudCfg_Ref.Fill(target);
						}
						else
						{
							this.CloudCfg = new SandboxCloudCfg();
							this.CloudCfg.FillEmbedded(target, noid, info);
						}
					}
				}
				
			}
			
			// UseAPC and UseAPCNonPE come only from this subtype, which has no reference members
			// here.
			var myInstance3 = o as global::TC.EPAVSavapi2CallParams;
			if (myInstance3 != null)
			{
				if (!UseAPC_Gemini2Poco_Ignore)
					this.UseAPC = (bool?)myInstance3.UseAPC;
				if (!UseAPCNonPE_Gemini2Poco_Ignore)
					this.UseAPCNonPE = (bool?)myInstance3.UseAPCNonPE;
			}
			
		}
	
		/// <summary>
		/// Protects embedded CloudProxy and CloudCfg without checking the entity subtype; a field
		/// that was never filled is null and skipped by ?.. An import key wins over the export map,
		/// so with a null import entry nothing is protected even if the export entry is non-null.
		/// Only when the import map lacks the key does a non-null export entry apply.
		/// </summary>
		protected override void ProtectAutomatically(global::MelvoRa.Gemini.Poco.IDataProtector dataProtector)
		{
			if(ImportReferenceHandling.ContainsKey(TC.EPAVSophosSXLCallParams.MemberSchema.CloudProxy))
			{
				if (ImportReferenceHandling[TC.EPAVSophosSXLCallParams.MemberSchema.CloudProxy] != null)
				{
					this.CloudProxy?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.EPAVSophosSXLCallParams.MemberSchema.CloudProxy) && ExportReferenceHandling[TC.EPAVSophosSXLCallParams.MemberSchema.CloudProxy] != null)
			{
				this.CloudProxy?.Protect(dataProtector);
			}
			
			if(ImportReferenceHandling.ContainsKey(TC.EPAVSophosCallParams.MemberSchema.CloudCfg))
			{
				if (ImportReferenceHandling[TC.EPAVSophosCallParams.MemberSchema.CloudCfg] != null)
				{
					this.CloudCfg?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.EPAVSophosCallParams.MemberSchema.CloudCfg) && ExportReferenceHandling[TC.EPAVSophosCallParams.MemberSchema.CloudCfg] != null)
			{
				this.CloudCfg?.Protect(dataProtector);
			}
			
		}
		
		/// <summary>
		/// Uses the same key precedence as ProtectAutomatically, so both methods must change
		/// together for protected members to be unprotected again.
		/// </summary>
		protected override void UnprotectAutomatically(global::MelvoRa.Gemini.Poco.IDataProtector dataProtector)
		{
			if(ImportReferenceHandling.ContainsKey(TC.EPAVSophosSXLCallParams.MemberSchema.CloudProxy))
			{
				if (ImportReferenceHandling[TC.EPAVSophosSXLCallParams.MemberSchema.CloudProxy] != null)
				{
					this.CloudProxy?.Unprotect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.EPAVSophosSXLCallParams.MemberSchema.CloudProxy) && ExportReferenceHandling[TC.EPAVSophosSXLCallParams.MemberSchema.CloudProxy] != null)
			{
				this.CloudProxy?.Unprotect(dataProtector);
			}
			
			if(ImportReferenceHandling.ContainsKey(TC.EPAVSophosCallParams.MemberSchema.CloudCfg))
			{
				if (ImportReferenceHandling[TC.EPAVSophosCallParams.MemberSchema.CloudCfg] != null)
				{
					this.CloudCfg?.Unprotect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.EPAVSophosCallParams.MemberSchema.CloudCfg) && ExportReferenceHandling[TC.EPAVSophosCallParams.MemberSchema.CloudCfg] != null)
			{
				this.CloudCfg?.Unprotect(dataProtector);
			}
			
		}
	
		
		/// <summary>
		/// Read-direction flags gate FillAutomatically; all start false, and only scalar fields
		/// have one.
		/// </summary>
		[JsonIgnore]
		protected bool RiskLevel_Gemini2Poco_Ignore { get; set; } = false;

		[JsonIgnore]
		protected bool SophosCloudUrl_Gemini2Poco_Ignore { get; set; } = false;

		[JsonIgnore]
		protected bool CloudProxySetting_Gemini2Poco_Ignore { get; set; } = false;

		[JsonIgnore]
		protected bool UseAPC_Gemini2Poco_Ignore { get; set; } = false;

		[JsonIgnore]
		protected bool UseAPCNonPE_Gemini2Poco_Ignore { get; set; } = false;

		
		/// <summary>
		/// Sets all five read flags; CloudProxy and CloudCfg remain governed only by the import
		/// map, and nothing in this class clears the flags again.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			this.RiskLevel_Gemini2Poco_Ignore = true;
			this.SophosCloudUrl_Gemini2Poco_Ignore = true;
			this.CloudProxySetting_Gemini2Poco_Ignore = true;
			this.UseAPC_Gemini2Poco_Ignore = true;
			this.UseAPCNonPE_Gemini2Poco_Ignore = true;
		}

		/// <summary>
		/// Write-direction flags gate ExportToGeminiObject independently of the read flags.
		/// </summary>
		[JsonIgnore]
		protected bool RiskLevel_Poco2Gemini_Ignore { get; set; } = false;

		[JsonIgnore]
		protected bool SophosCloudUrl_Poco2Gemini_Ignore { get; set; } = false;

		[JsonIgnore]
		protected bool CloudProxySetting_Poco2Gemini_Ignore { get; set; } = false;

		[JsonIgnore]
		protected bool UseAPC_Poco2Gemini_Ignore { get; set; } = false;

		[JsonIgnore]
		protected bool UseAPCNonPE_Poco2Gemini_Ignore { get; set; } = false;

		
		protected void DeactivateAllPoco2Gemini()
		{
			this.RiskLevel_Poco2Gemini_Ignore = true;
			this.SophosCloudUrl_Poco2Gemini_Ignore = true;
			this.CloudProxySetting_Poco2Gemini_Ignore = true;
			this.UseAPC_Poco2Gemini_Ignore = true;
			this.UseAPCNonPE_Poco2Gemini_Ignore = true;
		}
		
		
		/// <summary>
		/// Writes scalars back only to matching subtypes, and there is no block for
		/// TC.EPAVSophosCallParams because its only member, CloudCfg, is written in
		/// ExportReferencedObjects. Null means leave unchanged: RiskLevel null keeps the entity's
		/// stored level, while RiskLevel 0 has a value and writes 0.
		/// </summary>
		public override void ExportToGeminiObject(global::MelvoRa.Gemini.SellenorDBEntity entity)
		{
			var o = (global::TC.EPAVCallParams)entity;
			base.ExportToGeminiObject(o);
			
			var myInstance = o as global::TC.EPAVSophosSXLCallParams;
			if (myInstance != null)
			{
				if (!RiskLevel_Poco2Gemini_Ignore && this.RiskLevel.HasValue)
					myInstance.RiskLevel = (long)this.RiskLevel;
				
				if (!SophosCloudUrl_Poco2Gemini_Ignore && this.SophosCloudUrl != null)
					myInstance.SophosCloudUrl = (string)this.SophosCloudUrl;
				
				if (!CloudProxySetting_Poco2Gemini_Ignore && this.CloudProxySetting.HasValue)
					myInstance.CloudProxySetting = (long)this.CloudProxySetting;
				
			}
			
			var myInstance3 = o as global::TC.EPAVSavapi2CallParams;
			if (myInstance3 != null)
			{
				if (!UseAPC_Poco2Gemini_Ignore && this.UseAPC.HasValue)
					myInstance3.UseAPC = (bool)this.UseAPC;
				
				if (!UseAPCNonPE_Poco2Gemini_Ignore && this.UseAPCNonPE.HasValue)
					myInstance3.UseAPCNonPE = (bool)this.UseAPCNonPE;
				
			}
			
		}
		
		/// <summary>
		/// Each member is exported only when the entity matches its subtype and the export map
		/// holds its key. A non-null entry writes the embedded object, or nothing if it is null,
		/// without falling back to the _Ref field. A null entry writes CloudProxy_Ref or
		/// CloudCfg_Ref as a reference when present. A change-log entry is recorded before each set
		/// call, and the subtype instance is the owner passed to Services.
		/// </summary>
		public override void ExportReferencedObjects(global::MelvoRa.Gemini.SellenorDBContext ctx, global::MelvoRa.Gemini.SellenorDBEntity entity)
		{
			var o = (global::TC.EPAVCallParams)entity;
			base.ExportReferencedObjects(ctx, o);
			
			var myInstance = o as global::TC.EPAVSophosSXLCallParams;
			if (myInstance != null && ExportReferenceHandling.ContainsKey(TC.EPAVSophosSXLCallParams.MemberSchema.CloudProxy))
			{
				var info = ExportReferenceHandling[TC.EPAVSophosSXLCallParams.MemberSchema.CloudProxy];
				if (info != null)
				{
					if (CloudProxy != null)
					{
						Services.SetChangeLogObject<global::OBDALIA.Poco.EPAVCallParams, global::TC.Poco.ProxyServer>(this, TC.EPAVSophosSXLCallParams.MemberSchema.CloudProxy, this.CloudProxy, info.LogAsReference);
						Services.SetSingleObject<ProxyServer, TC.ProxyServer>(ctx, this.CloudProxy, myInstance, TC.EPAVSophosSXLCallParams.MemberSchema.CloudProxy, IsCreating(myInstance), info);
					}
				}
				else if (this.CloudProxy_Ref != null)
				{
					Services.SetChangeLogReference<global::OBDALIA.Poco.EPAVCallParams, global::TC.Poco.ProxyServer.ReferenceObject>(this, TC.EPAVSophosSXLCallParams.MemberSchema.CloudProxy, CloudProxy_Ref);
					Services.SetSingleReference<ProxyServer.ReferenceObject, TC.ProxyServer>(ctx, this.CloudProxy_Ref, myInstance, TC.EPAVSophosSXLCallParams.MemberSchema.CloudProxy);
				}
			}
			
			var myInstance2 = o as global::TC.EPAVSophosCallParams;
			if (myInstance2 != null && ExportReferenceHandling.ContainsKey(TC.EPAVSophosCallParams.MemberSchema.CloudCfg))
			{
				var info = ExportReferenceHandling[TC.EPAVSophosCallParams.MemberSchema.CloudCfg];
				if (info != null)
				{
					if (CloudCfg != null)
					{
						Services.SetChangeLogObject<global::OBDALIA.Poco.EPAVCallParams, global::TC.Poco.SandboxCloudCfg>(this, TC.EPAVSophosCallParams.MemberSchema.CloudCfg, this.CloudCfg, info.LogAsReference);
						// CloudCfg is set against the Gemini type EPAVSophosCfg, a different name
						// from the SandboxCloudCfg object it is built from.
						Services.SetSingleObject<SandboxCloudCfg, EPAVSophosCfg>(ctx, this.CloudCfg, myInstance2, TC.EPAVSophosCallParams.MemberSchema.CloudCfg, IsCreating(myInstance2), info);
					}
				}
				else if (this.CloudCfg_Ref != null)
				{
					Services.SetChangeLogReference<global::OBDALIA.Poco.EPAVCallParams, global::TC.Poco.SandboxCloudCfg.ReferenceObject>(this, TC.EPAVSophosCallParams.MemberSchema.CloudCfg, CloudCfg_Ref);
					Services.SetSingleReference<SandboxCloudCfg.ReferenceObject, EPAVSophosCfg>(ctx, this.CloudCfg_Ref, myInstance2, TC.EPAVSophosCallParams.MemberSchema.CloudCfg);
				}
			}
			
		}
		
		/// <summary>
		/// Represents a reference POCO object for a base ePAV call parameter
		/// </summary>
		public new class   ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
			/// <summary>
			/// Reference form: the cast throws InvalidCastException for an unrelated entity, and
			/// only base reference members are filled, so no call-parameter values are carried.
			/// </summary>
			protected override void FillAutomatically(global::MelvoRa.Gemini.SellenorDBEntity e)
			{
				var o = (global::TC.EPAVCallParams)e;
				base.FillAutomatically(o);
			}
		}
	}
}
