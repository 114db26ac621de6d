/*
 * Maps one LDIF custom property between the entity TNT.LdifCustomProperty and a JSON-serializable
 * object that holds three scalar fields and three links to LdifExportConfig records.
 * FillAutomatically copies entity values into this object, ExportToGeminiObject copies them back,
 * and ExportReferencedObjects writes the three links into a context. For each link, the
 * ImportReferenceHandling and ExportReferenceHandling dictionaries choose the form. No key means
 * the link is skipped, a null value means a lightweight _Ref reference, and a non-null value means
 * a full embedded LdifExportConfig. Protect and Unprotect only touch embedded configs, and the
 * per-field ignore flags let derived code switch copying off.
 */
namespace TNT.Poco
{
	using Newtonsoft.Json;

	public class LdifCustomProperty : SellenorDBEntityTenant
	{
		#region Fields
		/// <summary>
		/// Null values are left out of the JSON, so an absent member reads back as null; the same
		/// holds for every JsonProperty member below.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string DirectoryName;
		
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string LdifName;
		
		/// <summary>
		/// Nullable so that "not supplied" differs from false; ExportToGeminiObject only writes it
		/// when it has a value.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? IsMultiValue;
		#endregion

		#region ReferenceItems
		/// <summary>
		/// Each link has two slots: the full object, used when the handling entry is non-null, and
		/// the _Ref form, used when the entry is null. FillAutomatically sets only one slot of each
		/// pair.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public LdifExportConfig ContactConfig;
		
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public LdifExportConfig.ReferenceObject ContactConfig_Ref;
		
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public LdifExportConfig MailboxConfig;
		
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public LdifExportConfig.ReferenceObject MailboxConfig_Ref;
		
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public LdifExportConfig UserConfig;
		
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public LdifExportConfig.ReferenceObject UserConfig_Ref;
		#endregion

		#region Validate/Fill/Protect/Unprotect
		/// <summary>
		/// No checks are made: creation is always allowed and msg stays null.
		/// </summary>
		public override bool CanCreate(out string msg)
		{
			msg = null;
			return true;
		}

		/// <summary>
		/// Copies the entity's values into this object; noid is passed on unchanged to the base and
		/// to each embedded config.
		/// </summary>
		protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
		{
			// Throws InvalidCastException if e is not a TNT.LdifCustomProperty.
			var entity = (TNT.LdifCustomProperty)e;
			// Base fields are filled before this type's own fields.
			base.FillAutomatically(entity, noid);
			// Each scalar is copied unless its Gemini2Poco ignore flag is set; the flags start as
			// false, so by default all three are copied.
			if (!this.DirectoryName_Gemini2Poco_Ignore) { this.DirectoryName = entity.DirectoryName; }
			if (!this.LdifName_Gemini2Poco_Ignore) { this.LdifName = entity.LdifName; }
			if (!this.IsMultiValue_Gemini2Poco_Ignore) { this.IsMultiValue = entity.IsMultiValue; }
			// A link is imported only when its member key is in ImportReferenceHandling and the
			// entity's link is not null; otherwise both slots keep their previous values. For
			// example, a key whose value is null gives ContactConfig_Ref, and a key with a
			// non-null importInfo gives an embedded ContactConfig filled using that info.
			if (this.ImportReferenceHandling.ContainsKey(TNT.LdifCustomProperty.MemberSchema.ContactConfig))
			{
				var tracked = entity.ContactConfig;
				if (tracked != null)
				{
					var importInfo = this.ImportReferenceHandling[TNT.LdifCustomProperty.MemberSchema.ContactConfig];
					if (importInfo is null)
					{
						this.ContactConfig_Ref = new LdifExportConfig.ReferenceObject();
						this.ContactConfig_Ref.Fill(tracked);
					}
					else
					{
						this.ContactConfig = new LdifExportConfig();
						this.ContactConfig.FillEmbedded(tracked, noid, importInfo);
					}
				}
			}
			// Same rule as for ContactConfig, applied to the mailbox link.
			if (this.ImportReferenceHandling.ContainsKey(TNT.LdifCustomProperty.MemberSchema.MailboxConfig))
			{
				var tracked = entity.MailboxConfig;
				if (tracked != null)
				{
					var importInfo = this.ImportReferenceHandling[TNT.LdifCustomProperty.MemberSchema.MailboxConfig];
					if (importInfo is null)
					{
						this.MailboxConfig_Ref = new LdifExportConfig.ReferenceObject();
						this.MailboxConfig_Ref.Fill(tracked);
					}
					else
					{
						this.MailboxConfig = new LdifExportConfig();
						this.MailboxConfig.FillEmbedded(tracked, noid, importInfo);
					}
				}
			}
			// Same rule, applied to the user link.
			if (this.ImportReferenceHandling.ContainsKey(TNT.LdifCustomProperty.MemberSchema.UserConfig))
			{
				var tracked = entity.UserConfig;
				if (tracked != null)
				{
					var importInfo = this.ImportReferenceHandling[TNT.LdifCustomProperty.MemberSchema.UserConfig];
					if (importInfo is null)
					{
						this.UserConfig_Ref = new LdifExportConfig.ReferenceObject();
						this.UserConfig_Ref.Fill(tracked);
					}
					else
					{
						this.UserConfig = new LdifExportConfig();
						this.UserConfig.FillEmbedded(tracked, noid, importInfo);
					}
				}
			}
		}

		/// <summary>
		/// Passes the protector only to embedded configs; _Ref objects are not touched here.
		/// </summary>
		protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
		{
			// ImportReferenceHandling is checked first: if it has the key, ExportReferenceHandling
			// is not consulted, even when the import entry is null. Only a non-null entry means
			// the config is embedded, so only then is Protect called, and the ?. skips a config
			// that was never set.
			if (this.ImportReferenceHandling.ContainsKey(TNT.LdifCustomProperty.MemberSchema.ContactConfig))
			{
				if (this.ImportReferenceHandling[TNT.LdifCustomProperty.MemberSchema.ContactConfig] != null)
				{
					this.ContactConfig?.Protect(dataProtector);
				}
			}
			else if (this.ExportReferenceHandling.ContainsKey(TNT.LdifCustomProperty.MemberSchema.ContactConfig))
			{
				if (this.ExportReferenceHandling[TNT.LdifCustomProperty.MemberSchema.ContactConfig] != null)
				{
					this.ContactConfig?.Protect(dataProtector);
				}
			}
			if (this.ImportReferenceHandling.ContainsKey(TNT.LdifCustomProperty.MemberSchema.MailboxConfig))
			{
				if (this.ImportReferenceHandling[TNT.LdifCustomProperty.MemberSchema.MailboxConfig] != null)
				{
					this.MailboxConfig?.Protect(dataProtector);
				}
			}
			else if (this.ExportReferenceHandling.ContainsKey(TNT.LdifCustomProperty.MemberSchema.MailboxConfig))
			{
				if (this.ExportReferenceHandling[TNT.LdifCustomProperty.MemberSchema.MailboxConfig] != null)
				{
					this.MailboxConfig?.Protect(dataProtector);
				}
			}
			if (this.ImportReferenceHandling.ContainsKey(TNT.LdifCustomProperty.MemberSchema.UserConfig))
			{
				if (this.ImportReferenceHandling[TNT.LdifCustomProperty.MemberSchema.UserConfig] != null)
				{
					this.UserConfig?.Protect(dataProtector);
				}
			}
			else if (this.ExportReferenceHandling.ContainsKey(TNT.LdifCustomProperty.MemberSchema.UserConfig))
			{
				if (this.ExportReferenceHandling[TNT.LdifCustomProperty.MemberSchema.UserConfig] != null)
				{
					this.UserConfig?.Protect(dataProtector);
				}
			}
		}

		/// <summary>
		/// Mirrors ProtectAutomatically with Unprotect, using the same import-before-export
		/// precedence for each link. When the dictionaries hold the same entries, every config
		/// protected there is unprotected here.
		/// </summary>
		protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
		{
			if (this.ImportReferenceHandling.ContainsKey(TNT.LdifCustomProperty.MemberSchema.ContactConfig))
			{
				if (this.ImportReferenceHandling[TNT.LdifCustomProperty.MemberSchema.ContactConfig] != null)
				{
					this.ContactConfig?.Unprotect(dataProtector);
				}
			}
			else if (this.ExportReferenceHandling.ContainsKey(TNT.LdifCustomProperty.MemberSchema.ContactConfig))
			{
				if (this.ExportReferenceHandling[TNT.LdifCustomProperty.MemberSchema.ContactConfig] != null)
				{
					this.ContactConfig?.Unprotect(dataProtector);
				}
			}
			if (this.ImportReferenceHandling.ContainsKey(TNT.LdifCustomProperty.MemberSchema.MailboxConfig))
			{
				if (this.ImportReferenceHandling[TNT.LdifCustomProperty.MemberSchema.MailboxConfig] != null)
				{
					this.MailboxConfig?.Unprotect(dataProtector);
				}
			}
			else if (this.ExportReferenceHandling.ContainsKey(TNT.LdifCustomProperty.MemberSchema.MailboxConfig))
			{
				if (this.ExportReferenceHandling[TNT.LdifCustomProperty.MemberSchema.MailboxConfig] != null)
				{
					this.MailboxConfig?.Unprotect(dataProtector);
				}
			}
			if (this.ImportReferenceHandling.ContainsKey(TNT.LdifCustomProperty.MemberSchema.UserConfig))
			{
				if (this.ImportReferenceHandling[TNT.LdifCustomProperty.MemberSchema.UserConfig] != null)
				{
					this.UserConfig?.Unprotect(dataProtector);
				}
			}
			else if (this.ExportReferenceHandling.ContainsKey(TNT.LdifCustomProperty.MemberSchema.UserConfig))
			{
				if (this.ExportReferenceHandling[TNT.LdifCustomProperty.MemberSchema.UserConfig] != null)
				{
					this.UserConfig?.Unprotect(dataProtector);
				}
			}
		}
		#endregion

		#region File generated support

		/// <summary>
		/// These flags are not serialized; when one is set, FillAutomatically skips the matching
		/// field and keeps whatever this object already holds.
		/// </summary>
		[JsonIgnore]
		protected bool DirectoryName_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool LdifName_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool IsMultiValue_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		/// Stops FillAutomatically from copying all three scalars; the links are not affected.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			this.DirectoryName_Gemini2Poco_Ignore = true;
			this.LdifName_Gemini2Poco_Ignore = true;
			this.IsMultiValue_Gemini2Poco_Ignore = true;
		}
		
		/// <summary>
		/// When set, ExportToGeminiObject leaves the matching entity field untouched.
		/// </summary>
		[JsonIgnore]
		protected bool DirectoryName_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool LdifName_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool IsMultiValue_Poco2Gemini_Ignore { get; set; }

		/// <summary>
		/// Stops ExportToGeminiObject from writing any of the three scalars.
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
			this.DirectoryName_Poco2Gemini_Ignore = true;
			this.LdifName_Poco2Gemini_Ignore = true;
			this.IsMultiValue_Poco2Gemini_Ignore = true;
		}
		#endregion

		/// <summary>
		/// Writes the scalars back to the entity after the base fields. A null string, or an
		/// IsMultiValue without a value, means "unchanged" rather than "clear". For example, a null
		/// IsMultiValue keeps the entity's stored true or false.
		/// </summary>
		public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
		{
			var gemini = (TNT.LdifCustomProperty)entity;
			base.ExportToGeminiObject(gemini);
			if (!this.DirectoryName_Poco2Gemini_Ignore && this.DirectoryName != null) { gemini.DirectoryName = this.DirectoryName; }
			if (!this.LdifName_Poco2Gemini_Ignore && this.LdifName != null) { gemini.LdifName = this.LdifName; }
			if (!this.IsMultiValue_Poco2Gemini_Ignore && this.IsMultiValue.HasValue) { gemini.IsMultiValue = this.IsMultiValue.Value; }
		}

		/// <summary>
		/// Writes the links into ctx for entity g. When the key is in ExportReferenceHandling, a
		/// non-null info sends the embedded config through SetSingleObject, along with whether g is
		/// being created. A null info sends the _Ref through SetSingleReference instead. In both
		/// cases the change log entry is recorded first. A link with no key, or whose chosen slot
		/// is null, is skipped.
		/// </summary>
		public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
		{
			var g = (TNT.LdifCustomProperty)entity;
			base.ExportReferencedObjects(ctx, g);
			if (this.ExportReferenceHandling.ContainsKey(TNT.LdifCustomProperty.MemberSchema.ContactConfig))
			{
				var info = this.ExportReferenceHandling[TNT.LdifCustomProperty.MemberSchema.ContactConfig];
				if (info != null)
				{ 
					if (this.ContactConfig != null)
					{
						Services.SetChangeLogObject<LdifCustomProperty, LdifExportConfig>(this, TNT.LdifCustomProperty.MemberSchema.ContactConfig, this.ContactConfig, info.LogAsReference);
						Services.SetSingleObject<LdifExportConfig, TNT.LdifExportConfig>(ctx, this.ContactConfig, g, TNT.LdifCustomProperty.MemberSchema.ContactConfig, base.IsCreating(g), info);
					}
				}
				else
				{
					if (this.ContactConfig_Ref != null)
					{
						Services.SetChangeLogReference<LdifCustomProperty, LdifExportConfig.ReferenceObject>(this, TNT.LdifCustomProperty.MemberSchema.ContactConfig, this.ContactConfig_Ref);
						Services.SetSingleReference<LdifExportConfig.ReferenceObject, TNT.LdifExportConfig>(ctx, this.ContactConfig_Ref, g, TNT.LdifCustomProperty.MemberSchema.ContactConfig);
					}
				}
			}
			// Same handling for MailboxConfig.
			if (this.ExportReferenceHandling.ContainsKey(TNT.LdifCustomProperty.MemberSchema.MailboxConfig))
			{
				var info = this.ExportReferenceHandling[TNT.LdifCustomProperty.MemberSchema.MailboxConfig];
				if (info != null)
				{ 
					if (this.MailboxConfig != null)
					{
						Services.SetChangeLogObject<LdifCustomProperty, LdifExportConfig>(this, TNT.LdifCustomProperty.MemberSchema.MailboxConfig, this.MailboxConfig, info.LogAsReference);
						Services.SetSingleObject<LdifExportConfig, TNT.LdifExportConfig>(ctx, this.MailboxConfig, g, TNT.LdifCustomProperty.MemberSchema.MailboxConfig, base.IsCreating(g), info);
					}
				}
				else
				{
					if (this.MailboxConfig_Ref != null)
					{
						Services.SetChangeLogReference<LdifCustomProperty, LdifExportConfig.ReferenceObject>(this, TNT.LdifCustomProperty.MemberSchema.MailboxConfig, this.MailboxConfig_Ref);
						Services.SetSingleReference<LdifExportConfig.ReferenceObject, TNT.LdifExportConfig>(ctx, this.MailboxConfig_Ref, g, TNT.LdifCustomProperty.MemberSchema.MailboxConfig);
					}
				}
			}
			// Same handling for UserConfig.
			if (this.ExportReferenceHandling.ContainsKey(TNT.LdifCustomProperty.MemberSchema.UserConfig))
			{
				var info = this.ExportReferenceHandling[TNT.LdifCustomProperty.MemberSchema.UserConfig];
				if (info != null)
				{ 
					if (this.UserConfig != null)
					{
						Services.SetChangeLogObject<LdifCustomProperty, LdifExportConfig>(this, TNT.LdifCustomProperty.MemberSchema.UserConfig, this.UserConfig, info.LogAsReference);
						Services.SetSingleObject<LdifExportConfig, TNT.LdifExportConfig>(ctx, this.UserConfig, g, TNT.LdifCustomProperty.MemberSchema.UserConfig, base.IsCreating(g), info);
					}
				}
				else
				{
					if (this.UserConfig_Ref != null)
					{
						Services.SetChangeLogReference<LdifCustomProperty, LdifExportConfig.ReferenceObject>(this, TNT.LdifCustomProperty.MemberSchema.UserConfig, this.UserConfig_Ref);
						Services.SetSingleReference<LdifExportConfig.ReferenceObject, TNT.LdifExportConfig>(ctx, this.UserConfig_Ref, g, TNT.LdifCustomProperty.MemberSchema.UserConfig);
					}
				}
			}
		}

		/// <summary>
		/// Reference form of this type; it adds no fields, so filling it only casts and runs the
		/// base fill.
		/// </summary>
		public class ReferenceObject : SellenorDBEntityTenant.ReferenceObject
		{
			protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
			{
				var entity = (TNT.LdifCustomProperty)e;
				base.FillAutomatically(entity);
			}
		}
	}
}
