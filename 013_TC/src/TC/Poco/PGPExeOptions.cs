/*
 * Maps a PGP executable configuration between the Gemini entity TC.PGPExeOptions and a
 * JSON-serializable plain object, in both directions. FillAutomatically copies scalar fields from
 * the entity, honouring per-field ignore flags. For the EPPGPs and KeyValueMap collections and the
 * KeyManager reference, it consults the inherited ImportReferenceHandling dictionary: a null entry
 * yields lightweight ReferenceObject copies, a non-null entry yields fully embedded children.
 * ProtectAutomatically and UnprotectAutomatically encrypt or decrypt the passphrase and cascade
 * into embedded children. ExportToGeminiObject writes non-null scalars back to an entity, and
 * ExportReferencedObjects hands collections and KeyManager to Services according to
 * ExportReferenceHandling.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TC.Poco
{
	/// <summary>
	/// ImportReferenceHandling and ExportReferenceHandling are inherited from SellenorDBEntityTC;
	/// every member lookup in them uses keys from TC.PGPExeOptions.MemberSchema.
	/// </summary>
	public class PGPExeOptions : SellenorDBEntityTC
	{
		#region
		 
		#region		 
		 
		#region CommandLine
		/// <summary>
		/// NullValueHandling.Ignore drops a field from the JSON output while it is null, so unset
		/// fields never appear as explicit nulls.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string CommandLine;
		#endregion
		 
		#region Comment
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Comment;
		#endregion
		 
		#region DisplayName
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string DisplayName;
		#endregion
		 
		#region Executable
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Executable;
		#endregion
		 
		#region Options
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Options;
		#endregion
		 
		#region Passphrase
		/// <summary>
		/// Holds the plain passphrase only while IsPassphraseEncrypted is false; ProtectPassphrase
		/// moves it into PassphraseEncrypted and sets this to null.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Passphrase;
		#endregion
		 
		#region HomeDir
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string HomeDir;
		#endregion
		 
		#region PubRing
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string PubRing;
		#endregion
		 
		#region SecRing
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string SecRing;
		#endregion
		 
		#region IsTemplate
		/// <summary>
		/// Nullable, so ExportToGeminiObject can tell "not supplied" from false and skip it.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? IsTemplate;
		#endregion
		 
		#region Version
		/// <summary>
		/// Nullable for the same reason as IsTemplate: a null Version is not written to the entity,
		/// while 0 is.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? Version;
		#endregion
		#endregion		 
		 
		#region One to Many Collections		 
		 
		#region EPPGPs
		/// <summary>
		/// Of the pair EPPGPs / EPPGPs_Ref, FillAutomatically fills only one, chosen by whether the
		/// import handling entry is non-null (embedded) or null (reference).
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<ExternalProgram> EPPGPs;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<ExternalProgram.ReferenceObject> EPPGPs_Ref;
		#endregion
		 
		#region KeyValueMap
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<KeyValueMap> KeyValueMap;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<KeyValueMap.ReferenceObject> KeyValueMap_Ref;
		#endregion
		#endregion

		#region Embedded References		 
		 
		#region
		/// <summary>
		/// KeyManager holds an embedded copy and KeyManager_Ref a reference; FillAutomatically sets
		/// at most one of them per call.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public ExternalProgram KeyManager;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public ExternalProgram.ReferenceObject KeyManager_Ref;
		#endregion
		#endregion
		#endregion
		 
		/// <summary>
		/// With these defaults KeyManager travels as a reference (null entry) and KeyValueMap as
		/// embedded, contained data. EPPGPs gets no entry here, so fill, protect and export all
		/// skip it until a caller adds a key.
		/// </summary>
		public PGPExeOptions()
		{
			ImportReferenceHandling[TC.PGPExeOptions.MemberSchema.KeyManager] = null;
			ImportReferenceHandling[TC.PGPExeOptions.MemberSchema.KeyValueMap] = new MelvoRa.Gemini.Poco.ImportInfo();
			ExportReferenceHandling[TC.PGPExeOptions.MemberSchema.KeyManager] = null;
			ExportReferenceHandling[TC.PGPExeOptions.MemberSchema.KeyValueMap] = MelvoRa.Gemini.Poco.ExportInfo.CreateContainment();
		}
		 
		#region Instance Methods
		#region API methods

		/// <summary>
		/// Never blocks creation: it always returns true with a null message.
		/// </summary>
		public override bool CanCreate(out string msg)
		{
			msg = null;
			return true;
		}
		#endregion
		 
		#region Automatism for Gemini to Poco

		/// <summary>
		/// Copies the entity's values into this object. Each scalar is taken unless its
		/// _Gemini2Poco_Ignore flag is set. Each collection and KeyManager is taken only when its
		/// member has a key in ImportReferenceHandling. The noid flag is passed to the base and to
		/// embedded children unchanged.
		/// </summary>
		protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
		{
			// The cast throws InvalidCastException if a different entity type is passed in.
			var o = (TC.PGPExeOptions)e;

			// The base part is filled before the members declared here.
			base.FillAutomatically(o, noid);		
		 
			#region CommandLine
			// A set ignore flag leaves the field holding whatever value it had before, rather than
			// clearing it.
			if (!CommandLine_Gemini2Poco_Ignore)
			{
				CommandLine = o.CommandLine;
			}
			#endregion				
		 
			#region Comment
			if (!Comment_Gemini2Poco_Ignore)
			{
				Comment = o.Comment;
			}
			#endregion				
		 
			#region DisplayName
			if (!DisplayName_Gemini2Poco_Ignore)
			{
				DisplayName = o.DisplayName;
			}
			#endregion				
		 
			#region Executable
			if (!Executable_Gemini2Poco_Ignore)
			{
				Executable = o.Executable;
			}
			#endregion				
		 
			#region Options
			if (!Options_Gemini2Poco_Ignore)
			{
				Options = o.Options;
			}
			#endregion				

			#region Passphrase
			if (!Passphrase_Gemini2Poco_Ignore)
			{
				Passphrase = o.Passphrase;
			}
			#endregion				
		 
			#region HomeDir
			if (!HomeDir_Gemini2Poco_Ignore)
			{
				HomeDir = o.HomeDir;
			}
			#endregion				
		 
			#region PubRing
			if (!PubRing_Gemini2Poco_Ignore)
			{
				PubRing = o.PubRing;
			}
			#endregion				
		 
			#region SecRing
			if (!SecRing_Gemini2Poco_Ignore)
			{
				SecRing = o.SecRing;
			}
			#endregion				
		 
			#region IsTemplate
			if (!IsTemplate_Gemini2Poco_Ignore)
			{
				IsTemplate = o.IsTemplate;
			}
			#endregion				
		 
			#region Version
			if (!Version_Gemini2Poco_Ignore)
			{
				Version = o.Version;
			}
			#endregion				

			#region One to Many Collections		 
		 
			#region EPPGPs
			// A missing key skips the collection entirely, leaving both EPPGPs and EPPGPs_Ref
			// untouched.
			if (ImportReferenceHandling.ContainsKey(TC.PGPExeOptions.MemberSchema.EPPGPs))
			{
				var collection = o.EPPGPs;
				// An empty collection also leaves both lists as they were, so no empty list is
				// created.
				if (collection.Count > 0)
				{
					var importInfo = ImportReferenceHandling[TC.PGPExeOptions.MemberSchema.EPPGPs];
					// A null ImportInfo means reference-only: each element becomes an
					// ExternalProgram.ReferenceObject filled from the entity.
					if (importInfo == null)
					{
						this.EPPGPs_Ref = new List<ExternalProgram.ReferenceObject>();
						// The foreach casts every element to TC.EPPGP2, so an element of another
						// type throws InvalidCastException.
						foreach (TC.EPPGP2 o2 in collection)
						{
							var o3 = new ExternalProgram.ReferenceObject();
							o3.Fill(o2);
							this.EPPGPs_Ref.Add(o3);
						}
					}
					else
					{
						// A non-null ImportInfo embeds full copies; the same importInfo and noid
						// are forwarded so the child applies the same rules to its own members.
						this.EPPGPs = new List<ExternalProgram>();
						foreach (TC.EPPGP2 o2 in collection)
						{
							var o3 = new ExternalProgram();
							o3.FillEmbedded(o2, noid, importInfo);
							this.EPPGPs.Add(o3);
						}
					}
				}
			}
			#endregion				
		 
			#region KeyValueMap
			if (ImportReferenceHandling.ContainsKey(TC.PGPExeOptions.MemberSchema.KeyValueMap))
			{
				var collection = o.KeyValueMap;
				// With the constructor's non-null ImportInfo for KeyValueMap, two entity entries
				// produce a two-element KeyValueMap list, and KeyValueMap_Ref stays untouched.
				if (collection.Count > 0)
				{
					var importInfo = ImportReferenceHandling[TC.PGPExeOptions.MemberSchema.KeyValueMap];
					if (importInfo == null)
					{
						this.KeyValueMap_Ref = new List<KeyValueMap.ReferenceObject>();
						foreach (TC.KeyValuePGP o2 in collection)
						{
							var o3 = new KeyValueMap.ReferenceObject();
							o3.Fill(o2);
							this.KeyValueMap_Ref.Add(o3);
						}
					}
					else
					{
						this.KeyValueMap = new List<KeyValueMap>();
						foreach (TC.KeyValuePGP o2 in collection)
						{
							var o3 = new KeyValueMap();
							o3.FillEmbedded(o2, noid, importInfo);
							this.KeyValueMap.Add(o3);
						}
					}
				}
			}
			#endregion				
			#endregion					

			#region Embedded References				
		 
			#region KeyManager
			if (ImportReferenceHandling.ContainsKey(TC.PGPExeOptions.MemberSchema.KeyManager))
			{
				var o1 = o.KeyManager;
				// A null KeyManager on the entity leaves both KeyManager and KeyManager_Ref
				// unchanged.
				if (o1 != null)
				{
					var importInfo = ImportReferenceHandling[TC.PGPExeOptions.MemberSchema.KeyManager];
					// Under the constructor's null entry this branch is taken, so only
					// KeyManager_Ref is filled.
					if (importInfo == null)
					{
						this.KeyManager_Ref = new ExternalProgram.ReferenceObject();
						this.KeyManager_Ref.Fill(o1);
					}
					else
					{
						this.KeyManager = new ExternalProgram();
						this.KeyManager.FillEmbedded(o1, noid, importInfo);
					}
				}
			}
			#endregion				
			#endregion		
		}
		#endregion
		
		#region Protection for Gemini to Poco

		/// <summary>
		/// Encrypts the passphrase, then asks embedded children to protect themselves.
		/// Reference-only members are not visited.
		/// </summary>
		protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
		{
			// Runs first and independently of any handling entry.
			ProtectPassphrase(dataProtector);
			if (this.EPPGPs != null)
			{
				// When ImportReferenceHandling has a key for the member, it alone decides;
				// ExportReferenceHandling is consulted only when there is no import key.
				if (ImportReferenceHandling.ContainsKey(TC.PGPExeOptions.MemberSchema.EPPGPs))
				{
					if (ImportReferenceHandling[TC.PGPExeOptions.MemberSchema.EPPGPs] != null)
					{
						foreach (var o2 in this.EPPGPs)
						{
							// Null list elements are skipped instead of causing a
							// NullReferenceException.
							if (o2 is null) continue;
							o2.Protect(dataProtector);
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(TC.PGPExeOptions.MemberSchema.EPPGPs) && ExportReferenceHandling[TC.PGPExeOptions.MemberSchema.EPPGPs] != null)
				{
					// Reached only when no import key exists but the export entry is non-null,
					// i.e. the children were produced as embedded objects for export.
					foreach (var o2 in this.EPPGPs)
					{
						if (o2 is null) continue;
						o2.Protect(dataProtector);
					}
				}
			}

			if (this.KeyValueMap != null)
			{
				if (ImportReferenceHandling.ContainsKey(TC.PGPExeOptions.MemberSchema.KeyValueMap))
				{
					if (ImportReferenceHandling[TC.PGPExeOptions.MemberSchema.KeyValueMap] != null)
					{
						foreach (var o2 in this.KeyValueMap)
						{
							if (o2 is null) continue;
							o2.Protect(dataProtector);
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(TC.PGPExeOptions.MemberSchema.KeyValueMap) && ExportReferenceHandling[TC.PGPExeOptions.MemberSchema.KeyValueMap] != null)
				{
					foreach (var o2 in this.KeyValueMap)
					{
						if (o2 is null) continue;
						o2.Protect(dataProtector);
					}
				}
			}

			// Example with constructor defaults: the import key exists with a null value, so
			// KeyManager is not protected here, and the export branch is not considered at all.
			if (ImportReferenceHandling.ContainsKey(TC.PGPExeOptions.MemberSchema.KeyManager))
			{
				if (ImportReferenceHandling[TC.PGPExeOptions.MemberSchema.KeyManager] != null)
				{
					this.KeyManager?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.PGPExeOptions.MemberSchema.KeyManager) && ExportReferenceHandling[TC.PGPExeOptions.MemberSchema.KeyManager] != null)
			{
				this.KeyManager?.Protect(dataProtector);
			}
		}
		#endregion
		#region Unprotection for Gemini to Poco

		/// <summary>
		/// Mirror of ProtectAutomatically: it decrypts the passphrase and then walks the same
		/// embedded children under the same import-then-export decision.
		/// </summary>
		protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
		{
			// Returns early unless the passphrase is currently in encrypted form.
			UnprotectPassphrase(dataProtector);
			if (this.EPPGPs != null)
			{
				if (ImportReferenceHandling.ContainsKey(TC.PGPExeOptions.MemberSchema.EPPGPs))
				{
					if (ImportReferenceHandling[TC.PGPExeOptions.MemberSchema.EPPGPs] != null)
					{
						foreach (var o2 in this.EPPGPs)
						{
							if (o2 is null) continue;
							o2.Unprotect(dataProtector);
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(TC.PGPExeOptions.MemberSchema.EPPGPs) && ExportReferenceHandling[TC.PGPExeOptions.MemberSchema.EPPGPs] != null)
				{
					foreach (var o2 in this.EPPGPs)
					{
						if (o2 is null) continue;
						o2.Unprotect(dataProtector);
					}
				}
			}

			if (this.KeyValueMap != null)
			{
				if (ImportReferenceHandling.ContainsKey(TC.PGPExeOptions.MemberSchema.KeyValueMap))
				{
					if (ImportReferenceHandling[TC.PGPExeOptions.MemberSchema.KeyValueMap] != null)
					{
						foreach (var o2 in this.KeyValueMap)
						{
							if (o2 is null) continue;
							o2.Unprotect(dataProtector);
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(TC.PGPExeOptions.MemberSchema.KeyValueMap) && ExportReferenceHandling[TC.PGPExeOptions.MemberSchema.KeyValueMap] != null)
				{
					foreach (var o2 in this.KeyValueMap)
					{
						if (o2 is null) continue;
						o2.Unprotect(dataProtector);
					}
				}
			}

			// Same decision as in protection, so with constructor defaults KeyManager is not
			// unprotected here.
			if (ImportReferenceHandling.ContainsKey(TC.PGPExeOptions.MemberSchema.KeyManager))
			{
				if (ImportReferenceHandling[TC.PGPExeOptions.MemberSchema.KeyManager] != null)
				{
					this.KeyManager?.Unprotect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.PGPExeOptions.MemberSchema.KeyManager) && ExportReferenceHandling[TC.PGPExeOptions.MemberSchema.KeyManager] != null)
			{
				this.KeyManager?.Unprotect(dataProtector);
			}
		}
		#endregion

		#region Encryted members

		/// <summary>
		/// The JsonProperty attribute lets the JSON serializer set this despite the private setter;
		/// within this class, only ProtectPassphrase assigns it.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string PassphraseEncrypted { get; private set; }
		/// <summary>
		/// Serialized as a public property; it says whether Passphrase or PassphraseEncrypted is
		/// the current form and guards both conversion methods.
		/// </summary>
		public bool IsPassphraseEncrypted { get; set; }

		#region Protection for Gemini to Poco

		/// <summary>
		/// When true, both ProtectPassphrase and UnprotectPassphrase return without doing anything.
		/// </summary>
		[JsonIgnore]
		protected bool IgnoreProtectionForPassphrase { get; set; }

		/// <summary>
		/// Restores Passphrase from PassphraseEncrypted. It returns silently when the value is not
		/// encrypted, there is no ciphertext, or protection is ignored; only after those checks
		/// does a null protector throw.
		/// </summary>
		protected void UnprotectPassphrase(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
		{
			if (!IsPassphraseEncrypted || PassphraseEncrypted is null || IgnoreProtectionForPassphrase) return;
			if (dataProtector is null) throw new ArgumentNullException("dataProtector", "Can not get decrypted data of PassphraseEncrypted because protector is null.");
			// PassphraseEncrypted keeps its old ciphertext after decryption; only the flag records
			// that Passphrase is current again.
			Passphrase = dataProtector.Unprotect(PassphraseEncrypted);
			/* Turn back to avoid repeated unprotection within automatic transmit in both directions. */
			IsPassphraseEncrypted = false;
		}

		/// <summary>
		/// Encrypts Passphrase into PassphraseEncrypted. It does nothing when the value is already
		/// encrypted, the passphrase is null, or protection is ignored, so calling it twice
		/// encrypts only once.
		/// </summary>
		protected void ProtectPassphrase(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
		{
			if (IsPassphraseEncrypted || Passphrase is null|| IgnoreProtectionForPassphrase) return;
			if (dataProtector is null) throw new ArgumentNullException("dataProtector", "Can not get encrypted data of Passphrase because protector is null.");
			PassphraseEncrypted = dataProtector.Protect(Passphrase);
			/* Turn back to avoid repeated protection within automatic transmit in both directions. */
			IsPassphraseEncrypted = true;
			// Clearing the plain value means that, for example, "secret" exists afterwards only as
			// ciphertext, and JSON output omits Passphrase because it is null.
			Passphrase = null;
		}
		#endregion
		#endregion
		#endregion

		#region Transmission Control
		#region Gemini to Poco

		#region Ignore instructions
		/// <summary>
		/// Gemini-to-Poco ignore flags, one per scalar field; JsonIgnore keeps these control
		/// switches out of serialized data.
		/// </summary>
		[JsonIgnore]
		protected bool CommandLine_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Comment_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Executable_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Options_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Passphrase_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool HomeDir_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool PubRing_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool SecRing_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool IsTemplate_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Version_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		/// Sets all eleven scalar Gemini-to-Poco ignore flags. The collections, KeyManager and
		/// IgnoreProtectionForPassphrase are not governed by these flags.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			CommandLine_Gemini2Poco_Ignore = true;
			Comment_Gemini2Poco_Ignore = true;
			DisplayName_Gemini2Poco_Ignore = true;
			Executable_Gemini2Poco_Ignore = true;
			Options_Gemini2Poco_Ignore = true;
			Passphrase_Gemini2Poco_Ignore = true;
			HomeDir_Gemini2Poco_Ignore = true;
			PubRing_Gemini2Poco_Ignore = true;
			SecRing_Gemini2Poco_Ignore = true;
			IsTemplate_Gemini2Poco_Ignore = true;
			Version_Gemini2Poco_Ignore = true;
		}
		#endregion
		#endregion
		#region Poco to Gemini

		#region Ignore instructions
		/// <summary>
		/// Poco-to-Gemini ignore flags, read only by ExportToGeminiObject.
		/// </summary>
		[JsonIgnore]
		protected bool CommandLine_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Comment_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Executable_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Options_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Passphrase_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool HomeDir_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool PubRing_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool SecRing_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool IsTemplate_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Version_Poco2Gemini_Ignore { get; set; }

		/// <summary>
		/// Sets all eleven Poco-to-Gemini ignore flags, so ExportToGeminiObject then writes no
		/// declared scalar, though the base export still runs.
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
			CommandLine_Poco2Gemini_Ignore = true;
			Comment_Poco2Gemini_Ignore = true;
			DisplayName_Poco2Gemini_Ignore = true;
			Executable_Poco2Gemini_Ignore = true;
			Options_Poco2Gemini_Ignore = true;
			Passphrase_Poco2Gemini_Ignore = true;
			HomeDir_Poco2Gemini_Ignore = true;
			PubRing_Poco2Gemini_Ignore = true;
			SecRing_Poco2Gemini_Ignore = true;
			IsTemplate_Poco2Gemini_Ignore = true;
			Version_Poco2Gemini_Ignore = true;
		}
		#endregion
		#endregion
		#endregion
		 
		#region Automatism for Poco to Gemini
		/// <summary>
		/// Writes this object's scalars into the given entity after the base export. Referenced
		/// members are handled separately by ExportReferencedObjects.
		/// </summary>
		public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
		{
			var o = (TC.PGPExeOptions)entity;
			base.ExportToGeminiObject(o);
		 
			#region CommandLine
			// A null field is skipped, so export can set a value on the entity but never clear it;
			// a null CommandLine leaves the entity's current value in place.
			if (!CommandLine_Poco2Gemini_Ignore && this.CommandLine != null)
			{
				o.CommandLine = this.CommandLine;
			}
			#endregion			
		 
			#region Comment
			if (!Comment_Poco2Gemini_Ignore && this.Comment != null)
			{
				o.Comment = this.Comment;
			}
			#endregion			
		 
			#region DisplayName
			if (!DisplayName_Poco2Gemini_Ignore && this.DisplayName != null)
			{
				o.DisplayName = this.DisplayName;
			}
			#endregion			
		 
			#region Executable
			if (!Executable_Poco2Gemini_Ignore && this.Executable != null)
			{
				o.Executable = this.Executable;
			}
			#endregion			
		 
			#region Options
			if (!Options_Poco2Gemini_Ignore && this.Options != null)
			{
				o.Options = this.Options;
			}
			#endregion			
		 
			#region Passphrase
			// While IsPassphraseEncrypted is true the plain passphrase is not written, and
			// PassphraseEncrypted is never exported, so the entity only gets a passphrase after
			// UnprotectPassphrase has reset the flag.
			if (!Passphrase_Poco2Gemini_Ignore && !IsPassphraseEncrypted && this.Passphrase != null)
			{
				o.Passphrase = this.Passphrase;
			}
			#endregion			
		 
			#region HomeDir
			if (!HomeDir_Poco2Gemini_Ignore && this.HomeDir != null)
			{
				o.HomeDir = this.HomeDir;
			}
			#endregion			
		 
			#region PubRing
			if (!PubRing_Poco2Gemini_Ignore && this.PubRing != null)
			{
				o.PubRing = this.PubRing;
			}
			#endregion			
		 
			#region SecRing
			if (!SecRing_Poco2Gemini_Ignore && this.SecRing != null)
			{
				o.SecRing = this.SecRing;
			}
			#endregion			
		 
			#region IsTemplate
			if (!IsTemplate_Poco2Gemini_Ignore && this.IsTemplate != null)
			{
				// The preceding null check keeps the nullable-to-bool cast from throwing.
				o.IsTemplate = (bool)this.IsTemplate;
			}
			#endregion			
		 
			#region Version
			if (!Version_Poco2Gemini_Ignore && this.Version != null)
			{
				o.Version = (long)this.Version;
			}
			#endregion			
		}
		#endregion

		#region Automatism for Poco to Gemini referenced Objects

		/// <summary>
		/// Pushes collections and KeyManager into the entity through Services. A member with no
		/// ExportReferenceHandling key is skipped entirely.
		/// </summary>
		public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
		{
			var o = (TC.PGPExeOptions)entity;
			// The base part is exported before the members declared here.
			base.ExportReferencedObjects(ctx, o);
			#region EPPGPs
			if (ExportReferenceHandling.ContainsKey(TC.PGPExeOptions.MemberSchema.EPPGPs))
			{
				var exportInfo = ExportReferenceHandling[TC.PGPExeOptions.MemberSchema.EPPGPs];
				// A non-null ExportInfo exports embedded objects, passing IsCreating(o) and the
				// info along; a null entry exports the _Ref list instead.
				if (exportInfo != null)
				{
					if (this.EPPGPs != null)
					{
						// The change-log call comes before the object write, using the
						// ExportInfo's LogAsReference setting.
						Services.SetChangeLogObject<PGPExeOptions, ExternalProgram>(this, TC.PGPExeOptions.MemberSchema.EPPGPs, this.EPPGPs, exportInfo.LogAsReference);
						Services.SetMultiObject<ExternalProgram, TC.EPPGP2>(ctx, this.EPPGPs, o, TC.PGPExeOptions.MemberSchema.EPPGPs, this.IsCreating(o), exportInfo);
					}
				}
				else
				{
					// A null EPPGPs_Ref means nothing is written for this member, even though the
					// key is present.
					if (this.EPPGPs_Ref != null)
					{
						Services.SetChangeLogReference<PGPExeOptions, ExternalProgram.ReferenceObject>(this, TC.PGPExeOptions.MemberSchema.EPPGPs, this.EPPGPs_Ref);
						Services.SetMultiReference<ExternalProgram.ReferenceObject, TC.EPPGP2>(ctx, this.EPPGPs_Ref, o, TC.PGPExeOptions.MemberSchema.EPPGPs);
					}
				}
			}
			#endregion		
			#region KeyValueMap
			if (ExportReferenceHandling.ContainsKey(TC.PGPExeOptions.MemberSchema.KeyValueMap))
			{
				// With the constructor's containment ExportInfo, KeyValueMap follows the
				// embedded-object path.
				var exportInfo = ExportReferenceHandling[TC.PGPExeOptions.MemberSchema.KeyValueMap];
				if (exportInfo != null)
				{
					if (this.KeyValueMap != null)
					{
						Services.SetChangeLogObject<PGPExeOptions, KeyValueMap>(this, TC.PGPExeOptions.MemberSchema.KeyValueMap, this.KeyValueMap, exportInfo.LogAsReference);
						Services.SetMultiObject<KeyValueMap, TC.KeyValuePGP>(ctx, this.KeyValueMap, o, TC.PGPExeOptions.MemberSchema.KeyValueMap, this.IsCreating(o), exportInfo);
					}
				}
				else
				{
					if (this.KeyValueMap_Ref != null)
					{
						Services.SetChangeLogReference<PGPExeOptions, KeyValueMap.ReferenceObject>(this, TC.PGPExeOptions.MemberSchema.KeyValueMap, this.KeyValueMap_Ref);
						Services.SetMultiReference<KeyValueMap.ReferenceObject, TC.KeyValuePGP>(ctx, this.KeyValueMap_Ref, o, TC.PGPExeOptions.MemberSchema.KeyValueMap);
					}
				}
			}
			#endregion		
			#region KeyManager
			if (ExportReferenceHandling.ContainsKey(TC.PGPExeOptions.MemberSchema.KeyManager))
			{
				var exportInfo = ExportReferenceHandling[TC.PGPExeOptions.MemberSchema.KeyManager];
				// The constructor stores null here, so by default KeyManager_Ref, not KeyManager,
				// is exported, via SetSingleReference to TC.EPKMS.
				if (exportInfo != null)
				{
					if (this.KeyManager != null)
					{
						Services.SetChangeLogObject<PGPExeOptions, ExternalProgram>(this, TC.PGPExeOptions.MemberSchema.KeyManager, this.KeyManager, exportInfo.LogAsReference);
						Services.SetSingleObject<ExternalProgram, TC.EPKMS>(ctx, this.KeyManager, o, TC.PGPExeOptions.MemberSchema.KeyManager, this.IsCreating(o), exportInfo);
					}
				}
				else
				{
					if (this.KeyManager_Ref != null)
					{
						Services.SetChangeLogReference<PGPExeOptions, ExternalProgram.ReferenceObject>(this, TC.PGPExeOptions.MemberSchema.KeyManager, this.KeyManager_Ref);
						Services.SetSingleReference<ExternalProgram.ReferenceObject, TC.EPKMS>(ctx, this.KeyManager_Ref, o, TC.PGPExeOptions.MemberSchema.KeyManager);
					}
				}
			}
			#endregion		
		}
		#endregion
		
		#region Lightweight referenced object
		/// <summary>
		/// A lightweight handle carrying ObjectID and a display name, used wherever a PGPExeOptions
		/// is referred to rather than embedded.
		/// </summary>
		public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
		{
			public ReferenceObject()
			{
			}
			/// <summary>
			/// e.KeyManager may be null, which leaves DisplayName null. The display name shown is the key manager's,
			/// not this object's own DisplayName.
			/// </summary>
			public ReferenceObject(TC.PGPExeOptions e)
			{
				this.ObjectID = e.ObjectID;
				this.DisplayName = e.KeyManager?.DisplayName;
			}
			#region Automatism for Gemini to Poco

			/// <summary>
			/// Fills the base part first and then takes the display name from KeyManager, or null
			/// when KeyManager is null. FillAutomatically below uses the object's own DisplayName instead.
			/// </summary>
			protected override void FillManually(MelvoRa.Gemini.SellenorDBEntity e)
			{
				var o = (TC.PGPExeOptions)e;
				base.FillAutomatically(o);
				this.DisplayName = o.KeyManager?.DisplayName;
			}

			/// <summary>
			/// Unlike FillManually, this takes the display name from the object's own DisplayName,
			/// so the two fill paths can produce different names for the same entity.
			/// </summary>
			protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
			{
				var o = (TC.PGPExeOptions)e;
				base.FillAutomatically(o);
				this.DisplayName = o.DisplayName;
			}

			#endregion

		}
		#endregion
	}
}
