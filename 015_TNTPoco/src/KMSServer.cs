/*
 * Maps a KMSServer entity to and from a JSON-serializable object holding connection settings, a
 * shared server secret and a list of KMSTenant children. On fill, scalar members are copied under
 * per-member ignore flags, and Tenants is imported either as full embedded objects or as
 * lightweight references, depending on the ImportReferenceHandling entry. The protect and
 * unprotect hooks move the secret between its plaintext field and SharedServerSecretEncrypted and
 * forward the protector to embedded tenants. Export writes scalars back to the entity, skipping
 * the secret while it is encrypted. ExportReferencedObjects then hands the tenants or tenant
 * references to Services.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MemberSchema = TNT.KMSServer.MemberSchema;

#pragma warning disable 0108
#pragma warning disable 1998

namespace TNT.Poco
{
	public class KMSServer : SellenorDBEntityTenant
	{
		#region used for checks
		#region members
		
		/// <summary>
		/// The reference form of a server also copies DisplayName, so a linked server carries its
		/// display name alongside the base reference data.
		/// </summary>
		public new class ReferenceObject : SellenorDBEntityTenant.ReferenceObject
		{
			protected override void FillAutomatically(SellenorDBEntity e)
			{
				var p = (TNT.KMSServer)e;
				base.FillAutomatically(p);
				DisplayName = p.DisplayName;
			}
		}
		#endregion
		#endregion
		

		#region members
		
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		public string DisplayName;
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		public string ServerName;
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		public long? ServerPort;
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool? UseSecureConnection;
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Path;
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		public string SharedServerSecret;
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Comment;
		/// <summary>
		/// Tenants and Tenants_Ref are alternatives: one pass of FillAutomatically assigns at most
		/// one of them, chosen by whether the import handling entry has info.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		public List<KMSTenant> Tenants;
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		public List<KMSTenant.ReferenceObject> Tenants_Ref;
		
		
		#endregion
		
		#region FillAutomatically
		
	    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
		{
			var p = (TNT.KMSServer)e;
			
			base.FillAutomatically(p, noid);
			
			if (!DisplayName_Gemini2Poco_Ignore)
			{
				DisplayName = p.DisplayName;
			}
			if (!ServerName_Gemini2Poco_Ignore)
			{
				ServerName = p.ServerName;
			}
			if (!ServerPort_Gemini2Poco_Ignore)
			{
				ServerPort = p.ServerPort;
			}
			if (!UseSecureConnection_Gemini2Poco_Ignore)
			{
				UseSecureConnection = p.UseSecureConnection;
			}
			if (!Path_Gemini2Poco_Ignore)
			{
				Path = p.Path;
			}
			if (!SharedServerSecret_Gemini2Poco_Ignore)
			{
				SharedServerSecret = p.SharedServerSecret;
			}
			if (!Comment_Gemini2Poco_Ignore)
			{
				Comment = p.Comment;
			}

			#region Tenants 
			
			// Tenants are imported only when the handling map has a key for them; without the key
			// neither list is touched.
			if (ImportReferenceHandling.ContainsKey(MemberSchema.Tenants))
			{
				var value = p.Tenants;
				// An entity with no tenants leaves both lists as they were, so a fresh object
				// keeps them null rather than empty, and nothing is serialized for them.
				if (value.Count != 0)
				{
					
					var info = ImportReferenceHandling[MemberSchema.Tenants];
					// A null info entry means references only: each tenant becomes a
					// ReferenceObject. A non-null entry means embedding: each tenant becomes a
					// full KMSTenant filled with the same noid flag and that info. For example,
					// two tenants with null info give a Tenants_Ref of two entries and leave
					// Tenants unset.
					if (info == null)
					{
						Tenants_Ref = new List<KMSTenant.ReferenceObject>();
						foreach (var v in value)
						{
							var t = new KMSTenant.ReferenceObject();
							t.Fill(v);
							Tenants_Ref.Add(t);
						}
					}
					else
					{
						Tenants = new List<KMSTenant>();
						foreach (var v in value)
						{
							var t = new KMSTenant();
							t.FillEmbedded(v, noid, info);
							Tenants.Add(t);
						}
					}
				}
			}
			#endregion
		}
		#endregion
		
		#region dataprotection

 
		/// <summary>
		/// Holds the ciphertext produced by ProtectSharedServerSecret, and only this class can set
		/// it; it stays null, and so is left out of JSON, until the secret has been protected once.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		public string SharedServerSecretEncrypted { get; private set; }
		/// <summary>
		/// Tells which secret field is current: true means the plaintext has been cleared and the
		/// value lives only in SharedServerSecretEncrypted. It has no JsonIgnore, so it is
		/// serialized with the object.
		/// </summary>
		public bool IsSharedServerSecretEncrypted { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool IgnoreProtectionForSharedServerSecret { get; set; }
 

		/// <summary>
		/// Decrypts only when the flag says encrypted and ciphertext exists; in that case a null
		/// protector throws ArgumentNullException, and otherwise the protector is not used and may
		/// be null. On success the plaintext is restored and the flag cleared, while the ciphertext
		/// field keeps its old value.
		/// </summary>
		protected void UnprotectSharedServerSecret(IDataProtector dataProtector)
		{
			if (IsSharedServerSecretEncrypted && SharedServerSecretEncrypted != null && !IgnoreProtectionForSharedServerSecret)
			{
				if (dataProtector == null)
				{
					throw new System.ArgumentNullException("dataProtector", "Can not get decrypted data of SharedServerSecretEncrypted because protector is null.");
				}
				string r = dataProtector.Unprotect(SharedServerSecretEncrypted);
				IsSharedServerSecretEncrypted = false;
				SharedServerSecret = r;
			}
		}
		/// <summary>
		/// Reverse of UnprotectSharedServerSecret: encrypts a non-null plaintext that is not yet
		/// encrypted, then sets the flag and nulls the plaintext so that only the ciphertext is
		/// serialized. A second call does nothing, because the flag blocks it.
		/// </summary>
		protected void ProtectSharedServerSecret(IDataProtector dataProtector)
		{
			if (!IsSharedServerSecretEncrypted && SharedServerSecret != null && !IgnoreProtectionForSharedServerSecret)
			{
				if (dataProtector == null)
				{
					throw new System.ArgumentNullException("dataProtector", "Can not get encrypted data of SharedServerSecret because protector is null.");
				}
				SharedServerSecretEncrypted = dataProtector.Protect(SharedServerSecret);
				IsSharedServerSecretEncrypted = true;
				SharedServerSecret = null;
			}
		}
		
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			ProtectSharedServerSecret(dataProtector);
			

			#region Tenants
			
			if (Tenants != null)
			{
				// Only embedded tenants get the protector; reference objects in Tenants_Ref are
				// never passed it. The import entry is checked first, and because the export check
				// sits in an else branch, an import key with null info skips the tenants even if
				// the export entry has info.
				if (ImportReferenceHandling.ContainsKey(MemberSchema.Tenants))
				{
					var info = ImportReferenceHandling[MemberSchema.Tenants];
					if (info != null)
					{
						foreach(var e in Tenants) { e?.Protect(dataProtector); }
					}
				}
							
				else if (ExportReferenceHandling.ContainsKey(MemberSchema.Tenants))
				{
					var info = ExportReferenceHandling[MemberSchema.Tenants];
					if (info != null)
					{
						foreach(var e in Tenants) { e?.Protect(dataProtector); }
					}
				}
			}
			#endregion
		}

		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			UnprotectSharedServerSecret(dataProtector);
			

			#region Tenants
			
			if (Tenants != null)
			{
				// Uses the same import-before-export precedence as ProtectAutomatically to decide
				// whether embedded tenants are unprotected as well.
				if (ImportReferenceHandling.ContainsKey(MemberSchema.Tenants))
				{
					var info = ImportReferenceHandling[MemberSchema.Tenants];
					if (info != null)
					{
						foreach(var e in Tenants) { e?.Unprotect(dataProtector); }
					}
				}
							
				else if (ExportReferenceHandling.ContainsKey(MemberSchema.Tenants))
				{
					var info = ExportReferenceHandling[MemberSchema.Tenants];
					if (info != null)
					{
						foreach(var e in Tenants) { e?.Unprotect(dataProtector); }
					}
				}
			}
			#endregion
		}
		#endregion

		#region Selection: First pass to split input (4 methods)
		[Newtonsoft.Json.JsonIgnore]
		protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool ServerName_Gemini2Poco_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool ServerPort_Gemini2Poco_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool UseSecureConnection_Gemini2Poco_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool Path_Gemini2Poco_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool SharedServerSecret_Gemini2Poco_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool Comment_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// Sets all seven entity-to-object flags; Tenants has no flag and is governed only by
		/// ImportReferenceHandling.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			DisplayName_Gemini2Poco_Ignore = true;
			ServerName_Gemini2Poco_Ignore = true;
			ServerPort_Gemini2Poco_Ignore = true;
			UseSecureConnection_Gemini2Poco_Ignore = true;
			Path_Gemini2Poco_Ignore = true;
			SharedServerSecret_Gemini2Poco_Ignore = true;
			Comment_Gemini2Poco_Ignore = true;
		}
		
		[Newtonsoft.Json.JsonIgnore]
		protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool ServerName_Poco2Gemini_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool ServerPort_Poco2Gemini_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool UseSecureConnection_Poco2Gemini_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool Path_Poco2Gemini_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool SharedServerSecret_Poco2Gemini_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool Comment_Poco2Gemini_Ignore { get; set; }
		protected void DeactivateAllPoco2Gemini()
		{
			DisplayName_Poco2Gemini_Ignore = true;
			ServerName_Poco2Gemini_Ignore = true;
			ServerPort_Poco2Gemini_Ignore = true;
			UseSecureConnection_Poco2Gemini_Ignore = true;
			Path_Poco2Gemini_Ignore = true;
			SharedServerSecret_Poco2Gemini_Ignore = true;
			Comment_Poco2Gemini_Ignore = true;
		}
		#endregion
		#region Export: second pass to split input (2 methods)
		/// <summary>
		/// As with the other members, a null or unset field is skipped, so it leaves the entity's
		/// existing value in place.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
			var e = (TNT.KMSServer)entity;

			base.ExportToGeminiObject(e);
			
			if (!DisplayName_Poco2Gemini_Ignore)
			{
				if (DisplayName != null)
				{
					e.DisplayName = DisplayName;
				}
			}
			if (!ServerName_Poco2Gemini_Ignore)
			{
				if (ServerName != null)
				{
					e.ServerName = ServerName;
				}
			}
			if (!ServerPort_Poco2Gemini_Ignore)
			{
				if (ServerPort.HasValue)
				{
					e.ServerPort = ServerPort.Value;
				}
			}
			if (!UseSecureConnection_Poco2Gemini_Ignore)
			{
				if (UseSecureConnection.HasValue)
				{
					e.UseSecureConnection = UseSecureConnection.Value;
				}
			}
			if (!Path_Poco2Gemini_Ignore)
			{
				if (Path != null)
				{
					e.Path = Path;
				}
			}
			if (!SharedServerSecret_Poco2Gemini_Ignore)
			{
				// While the secret is encrypted nothing is written, so the entity never receives
				// ciphertext in place of the secret; to export a changed secret, the object has to
				// be unprotected first.
				if (IsSharedServerSecretEncrypted)
				{
					//Do ignore if data is still encrypted
				}
				else if (SharedServerSecret != null)
				{
					e.SharedServerSecret = SharedServerSecret;
				}
			}
			if (!Comment_Poco2Gemini_Ignore)
			{
				if (Comment != null)
				{
					e.Comment = Comment;
				}
			}
		}
		

		// Export referenced objects.
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		{
			var e = (TNT.KMSServer)entity;

			base.ExportReferencedObjects(ctx, e);
			
			#region Tenants  
			// Tenants are written only when the export handling has a key for them. Non-null info
			// records a change-log entry and saves the embedded objects through SetMultiObject.
			// Null info links existing tenants from Tenants_Ref through SetMultiReference. When
			// info is non-null but Tenants is null, Tenants_Ref is not consulted.
			if (ExportReferenceHandling.ContainsKey(MemberSchema.Tenants))
			{
				var info = ExportReferenceHandling[MemberSchema.Tenants];

				if (info != null)
				{
					if (Tenants != null)
					{
						Services.SetChangeLogObject(this, MemberSchema.Tenants, Tenants, info.LogAsReference);
						Services.SetMultiObject<KMSTenant, TNT.KMSTenant>(ctx, Tenants, e, MemberSchema.Tenants, IsCreating(e), info);
					}
				}
			
				else if (Tenants_Ref != null)
				{
					Services.SetChangeLogReference(this, MemberSchema.Tenants, Tenants_Ref);
					Services.SetMultiReference<KMSTenant.ReferenceObject, TNT.KMSTenant>(ctx, Tenants_Ref, e, MemberSchema.Tenants);
				}
			}
			#endregion
		}
		#endregion
	}
}
#pragma warning restore 0108
#pragma warning restore 1998
