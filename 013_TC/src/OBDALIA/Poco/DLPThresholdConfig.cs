/*
 * Maps a stored threshold-configuration entity to a JSON-serialisable object and back.
 * FillAutomatically reads the three scalars and three criterion members from a
 * TC.DLPThresholdConfig, ExportToGeminiObject writes the scalars back, and ExportReferencedObjects
 * writes the criterion members through Services. The ImportReferenceHandling and
 * ExportReferenceHandling maps, keyed by member schema, decide how each criterion member travels.
 * A non-null entry means a full embedded object, a null entry means a bare reference, and a
 * missing key means the member is not transferred. Protect and Unprotect follow the same maps and
 * touch only embedded criterion objects, never the _Ref fields.
 */
using TC;
namespace OBDALIA.Poco
{
    using TC.Poco;
	using global::Newtonsoft.Json;

	/// <summary>
	/// Represents the POCO object class for a DLP threshold; extension of <see cref="SellenorDBEntityTC"/>
	/// </summary>
	public class DLPThresholdConfig : SellenorDBEntityTC
	{
		/// <summary>
		/// Enables or disables the thresholds
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? Active;
		
		/// <summary>
		/// Warning threshold value
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? WarningThreshold;
		
		/// <summary>
		/// Error threshold value
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? ErrorThreshold;
		
		/// <summary>
		/// Baseline threshold definition for relative baseline comparing
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DLPCritBase DLPCritBaselineRel;
		
		/// <summary>
		/// Baseline threshold definition for relative baseline comparing
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DLPCritBase.ReferenceObject DLPCritBaselineRel_Ref;
		
		/// <summary>
		/// Baseline threshold definition for fixed baseline comparing
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DLPCritBase DLPCritBaselineAbs;
		
		/// <summary>
		/// Baseline threshold definition for fixed baseline comparing
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DLPCritBase.ReferenceObject DLPCritBaselineAbs_Ref;
		
		/// <summary>
		/// Baseline threshold definition for live-data comparing
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DLPCritBase DLPCritLiveData;
		
		/// <summary>
		/// Baseline threshold definition for live-data comparing
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DLPCritBase.ReferenceObject DLPCritLiveData_Ref;
		
		/// <summary>
		/// Copies values from the stored entity into this object; the cast throws
		/// InvalidCastException when e is not a TC.DLPThresholdConfig, and base members are filled
		/// first by the base call.
		/// </summary>
		protected override void FillAutomatically(global::MelvoRa.Gemini.SellenorDBEntity e, bool noid)
		{
			var o = (global::TC.DLPThresholdConfig)e;
			base.FillAutomatically(o, noid);
			
			
			// Each scalar is copied unless its Gemini2Poco flag was set, for example by
			// DeactivateAllGemini2Poco; a skipped field keeps whatever value this object already
			// held.
			if (!Active_Gemini2Poco_Ignore)
				this.Active = (bool?)o.Active;
			if (!WarningThreshold_Gemini2Poco_Ignore)
				this.WarningThreshold = (long?)o.WarningThreshold;
			if (!ErrorThreshold_Gemini2Poco_Ignore)
				this.ErrorThreshold = (long?)o.ErrorThreshold;
			
			// Criterion members are read only when the import map lists them; with no key, or with
			// a null member on the entity, both the embedded field and its _Ref field stay as they
			// were. A null map entry means reference-only, so a ReferenceObject is filled from the
			// target. A non-null entry builds a full DLPCritBase and hands the entry and noid on
			// to FillEmbedded. The two blocks below follow the same scheme.
			if (ImportReferenceHandling.ContainsKey(TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineRel))
			{
				var target = o.DLPCritBaselineRel;
				if (target != null)
				{
					var info = ImportReferenceHandling[TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineRel];
					if (info == null)
					{
						this.DLPCritBaselineRel_Ref = new DLPCritBase.ReferenceObject();
						DLPCritBaselineRel_Ref.Fill(target);
					}
					else
					{
						this.DLPCritBaselineRel = new DLPCritBase();
						this.DLPCritBaselineRel.FillEmbedded(target, noid, info);
					}
				}
			}
			
			if (ImportReferenceHandling.ContainsKey(TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineAbs))
			{
				var target = o.DLPCritBaselineAbs;
				if (target != null)
				{
					var info = ImportReferenceHandling[TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineAbs];
					if (info == null)
					{
						this.DLPCritBaselineAbs_Ref = new DLPCritBase.ReferenceObject();
						DLPCritBaselineAbs_Ref.Fill(target);
					}
					else
					{
						this.DLPCritBaselineAbs = new DLPCritBase();
						this.DLPCritBaselineAbs.FillEmbedded(target, noid, info);
					}
				}
			}
			
			if (ImportReferenceHandling.ContainsKey(TC.DLPThresholdConfig.MemberSchema.DLPCritLiveData))
			{
				var target = o.DLPCritLiveData;
				if (target != null)
				{
					var info = ImportReferenceHandling[TC.DLPThresholdConfig.MemberSchema.DLPCritLiveData];
					if (info == null)
					{
						this.DLPCritLiveData_Ref = new DLPCritBase.ReferenceObject();
						DLPCritLiveData_Ref.Fill(target);
					}
					else
					{
						this.DLPCritLiveData = new DLPCritBase();
						this.DLPCritLiveData.FillEmbedded(target, noid, info);
					}
				}
			}
			
		}
	
		/// <summary>
		/// Runs the data protector over embedded criterion objects only. The import map decides
		/// first: if it holds the key, the export map is not consulted, so a null import entry
		/// (reference-only) suppresses protection even when the export map has a non-null entry for
		/// the same member. Only without an import key does a non-null export entry trigger
		/// Protect. The ?. operator skips members that were never filled.
		/// </summary>
		protected override void ProtectAutomatically(global::MelvoRa.Gemini.Poco.IDataProtector dataProtector)
		{
			if(ImportReferenceHandling.ContainsKey(TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineRel))
			{
				if (ImportReferenceHandling[TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineRel] != null)
				{
					this.DLPCritBaselineRel?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineRel) && ExportReferenceHandling[TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineRel] != null)
			{
				this.DLPCritBaselineRel?.Protect(dataProtector);
			}
			
			if(ImportReferenceHandling.ContainsKey(TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineAbs))
			{
				if (ImportReferenceHandling[TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineAbs] != null)
				{
					this.DLPCritBaselineAbs?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineAbs) && ExportReferenceHandling[TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineAbs] != null)
			{
				this.DLPCritBaselineAbs?.Protect(dataProtector);
			}
			
			if(ImportReferenceHandling.ContainsKey(TC.DLPThresholdConfig.MemberSchema.DLPCritLiveData))
			{
				if (ImportReferenceHandling[TC.DLPThresholdConfig.MemberSchema.DLPCritLiveData] != null)
				{
					this.DLPCritLiveData?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.DLPThresholdConfig.MemberSchema.DLPCritLiveData) && ExportReferenceHandling[TC.DLPThresholdConfig.MemberSchema.DLPCritLiveData] != null)
			{
				this.DLPCritLiveData?.Protect(dataProtector);
			}
			
		}
		
		/// <summary>
		/// Mirrors ProtectAutomatically with the same key precedence, so a member protected under
		/// given map contents is unprotected under the same contents; both conditions have to
		/// change together.
		/// </summary>
		protected override void UnprotectAutomatically(global::MelvoRa.Gemini.Poco.IDataProtector dataProtector)
		{
			if(ImportReferenceHandling.ContainsKey(TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineRel))
			{
				if (ImportReferenceHandling[TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineRel] != null)
				{
					this.DLPCritBaselineRel?.Unprotect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineRel) && ExportReferenceHandling[TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineRel] != null)
			{
				this.DLPCritBaselineRel?.Unprotect(dataProtector);
			}
			
			if(ImportReferenceHandling.ContainsKey(TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineAbs))
			{
				if (ImportReferenceHandling[TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineAbs] != null)
				{
					this.DLPCritBaselineAbs?.Unprotect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineAbs) && ExportReferenceHandling[TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineAbs] != null)
			{
				this.DLPCritBaselineAbs?.Unprotect(dataProtector);
			}
			
			if(ImportReferenceHandling.ContainsKey(TC.DLPThresholdConfig.MemberSchema.DLPCritLiveData))
			{
				if (ImportReferenceHandling[TC.DLPThresholdConfig.MemberSchema.DLPCritLiveData] != null)
				{
					this.DLPCritLiveData?.Unprotect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.DLPThresholdConfig.MemberSchema.DLPCritLiveData) && ExportReferenceHandling[TC.DLPThresholdConfig.MemberSchema.DLPCritLiveData] != null)
			{
				this.DLPCritLiveData?.Unprotect(dataProtector);
			}
			
		}
	
		
		/// <summary>
		/// Gemini2Poco flags gate the copies in FillAutomatically; all default to false, so every
		/// scalar is read unless a caller switches it off.
		/// </summary>
		[JsonIgnore]
		protected bool Active_Gemini2Poco_Ignore { get; set; } = false;

		[JsonIgnore]
		protected bool WarningThreshold_Gemini2Poco_Ignore { get; set; } = false;

		[JsonIgnore]
		protected bool ErrorThreshold_Gemini2Poco_Ignore { get; set; } = false;

		
		/// <summary>
		/// Turns off all three scalar reads at once; criterion members have no flag and stay
		/// governed only by the import map. Nothing in this class resets the flags.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			this.Active_Gemini2Poco_Ignore = true;
			this.WarningThreshold_Gemini2Poco_Ignore = true;
			this.ErrorThreshold_Gemini2Poco_Ignore = true;
		}

		/// <summary>
		/// Poco2Gemini flags gate the writes in ExportToGeminiObject, independently of the
		/// read-direction flags above.
		/// </summary>
		[JsonIgnore]
		protected bool Active_Poco2Gemini_Ignore { get; set; } = false;

		[JsonIgnore]
		protected bool WarningThreshold_Poco2Gemini_Ignore { get; set; } = false;

		[JsonIgnore]
		protected bool ErrorThreshold_Poco2Gemini_Ignore { get; set; } = false;

		
		protected void DeactivateAllPoco2Gemini()
		{
			this.Active_Poco2Gemini_Ignore = true;
			this.WarningThreshold_Poco2Gemini_Ignore = true;
			this.ErrorThreshold_Poco2Gemini_Ignore = true;
		}
		
		
		/// <summary>
		/// Writes scalars into the entity, where a null value here means leave the entity
		/// unchanged, not clear it. For example, WarningThreshold null keeps the entity's stored
		/// warning value, while WarningThreshold 0 has a value and overwrites it with 0. Criterion
		/// members are handled separately in ExportReferencedObjects.
		/// </summary>
		public override void ExportToGeminiObject(global::MelvoRa.Gemini.SellenorDBEntity entity)
		{
			var o = (global::TC.DLPThresholdConfig)entity;
			base.ExportToGeminiObject(o);
			
			if (!Active_Poco2Gemini_Ignore && this.Active.HasValue)
				o.Active = (bool)this.Active;
			
			if (!WarningThreshold_Poco2Gemini_Ignore && this.WarningThreshold.HasValue)
				o.WarningThreshold = (long)this.WarningThreshold;
			
			if (!ErrorThreshold_Poco2Gemini_Ignore && this.ErrorThreshold.HasValue)
				o.ErrorThreshold = (long)this.ErrorThreshold;
		}
		
		/// <summary>
		/// Writes the criterion members through Services, recording a change-log entry before each
		/// set call; members whose key is absent from the export map are skipped entirely.
		/// </summary>
		public override void ExportReferencedObjects(global::MelvoRa.Gemini.SellenorDBContext ctx, global::MelvoRa.Gemini.SellenorDBEntity entity)
		{
			var o = (global::TC.DLPThresholdConfig)entity;
			base.ExportReferencedObjects(ctx, o);
			
			if (ExportReferenceHandling.ContainsKey(TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineRel))
			{
				var info = ExportReferenceHandling[TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineRel];
				// A non-null entry exports the embedded object, passing info.LogAsReference and
				// IsCreating(o) along; if that object is null nothing is written and the _Ref
				// field is not consulted. A null entry falls back to the _Ref field, which is
				// exported as a reference when present.
				if (info != null)
				{
					if (DLPCritBaselineRel != null)
					{
						Services.SetChangeLogObject<global::OBDALIA.Poco.DLPThresholdConfig, global::TC.Poco.DLPCritBase>(this, TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineRel, this.DLPCritBaselineRel, info.LogAsReference);
						Services.SetSingleObject<DLPCritBase, DLPCritBaseline>(ctx, this.DLPCritBaselineRel, o, TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineRel, IsCreating(o), info);
					}
				}
				else if (this.DLPCritBaselineRel_Ref != null)
				{
					Services.SetChangeLogReference<global::OBDALIA.Poco.DLPThresholdConfig, global::TC.Poco.DLPCritBase.ReferenceObject>(this, TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineRel, DLPCritBaselineRel_Ref);
					Services.SetSingleReference<DLPCritBase.ReferenceObject, DLPCritBaseline>(ctx, this.DLPCritBaselineRel_Ref, o, TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineRel);
				}
			}
			
			if (ExportReferenceHandling.ContainsKey(TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineAbs))
			{
				var info = ExportReferenceHandling[TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineAbs];
				if (info != null)
				{
					if (DLPCritBaselineAbs != null)
					{
						Services.SetChangeLogObject<global::OBDALIA.Poco.DLPThresholdConfig, global::TC.Poco.DLPCritBase>(this, TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineAbs, this.DLPCritBaselineAbs, info.LogAsReference);
						Services.SetSingleObject<DLPCritBase, DLPCritBaseline>(ctx, this.DLPCritBaselineAbs, o, TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineAbs, IsCreating(o), info);
					}
				}
				else if (this.DLPCritBaselineAbs_Ref != null)
				{
					Services.SetChangeLogReference<global::OBDALIA.Poco.DLPThresholdConfig, global::TC.Poco.DLPCritBase.ReferenceObject>(this, TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineAbs, DLPCritBaselineAbs_Ref);
					Services.SetSingleReference<DLPCritBase.ReferenceObject, DLPCritBaseline>(ctx, this.DLPCritBaselineAbs_Ref, o, TC.DLPThresholdConfig.MemberSchema.DLPCritBaselineAbs);
				}
			}
			
			if (ExportReferenceHandling.ContainsKey(TC.DLPThresholdConfig.MemberSchema.DLPCritLiveData))
			{
				var info = ExportReferenceHandling[TC.DLPThresholdConfig.MemberSchema.DLPCritLiveData];
				if (info != null)
				{
					if (DLPCritLiveData != null)
					{
						Services.SetChangeLogObject<global::OBDALIA.Poco.DLPThresholdConfig, global::TC.Poco.DLPCritBase>(this, TC.DLPThresholdConfig.MemberSchema.DLPCritLiveData, this.DLPCritLiveData, info.LogAsReference);
						// Live data is set against TC.DLPCritLiveData, while both baseline members
						// above are set against DLPCritBaseline.
						Services.SetSingleObject<DLPCritBase, TC.DLPCritLiveData>(ctx, this.DLPCritLiveData, o, TC.DLPThresholdConfig.MemberSchema.DLPCritLiveData, IsCreating(o), info);
					}
				}
				else if (this.DLPCritLiveData_Ref != null)
				{
					Services.SetChangeLogReference<global::OBDALIA.Poco.DLPThresholdConfig, global::TC.Poco.DLPCritBase.ReferenceObject>(this, TC.DLPThresholdConfig.MemberSchema.DLPCritLiveData, DLPCritLiveData_Ref);
					Services.SetSingleReference<DLPCritBase.ReferenceObject, TC.DLPCritLiveData>(ctx, this.DLPCritLiveData_Ref, o, TC.DLPThresholdConfig.MemberSchema.DLPCritLiveData);
				}
			}
			
		}
		
		
		/// <summary>
		/// Represents a reference POCO object for a DLP threshold
		/// </summary>
		public new class   ReferenceObject : SellenorDBEntityTC.ReferenceObject
		{
			/// <summary>
			/// Reference form of the configuration: the cast throws InvalidCastException for any
			/// other entity type, and only what the base reference class fills is carried, with no
			/// threshold values.
			/// </summary>
			protected override void FillAutomatically(global::MelvoRa.Gemini.SellenorDBEntity e)
			{
				var o = (global::TC.DLPThresholdConfig)e;
				base.FillAutomatically(o);
			}
		}
	}
}
