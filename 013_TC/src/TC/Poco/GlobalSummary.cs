/*
 * Maps a TC.GlobalSummary entity to and from a JSON-serializable object that holds a username, a
 * password and three linked records: a server, a domain and a database connection.
 * FillAutomatically copies values in, while ExportToGeminiObject and ExportReferencedObjects write
 * them back, and per-member ignore flags let either direction skip Username or Password. Each
 * linked member travels either as a full embedded object or as a reference, depending on whether
 * its ImportReferenceHandling or ExportReferenceHandling entry holds a non-null info.
 * ProtectAutomatically and UnprotectAutomatically encrypt and decrypt the password and pass the
 * protector on to embedded children.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;


namespace TC.Poco
{
	public class GlobalSummary : SellenorDBEntityTC
	{
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String Username;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String Password;
		/// <summary>
		/// ResponsibleServer and ResponsibleServer_Ref are alternatives, and FillAutomatically sets
		/// at most one of them per fill depending on the import info; Domain and ComputeTokenDB are
		/// paired with their _Ref fields the same way.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public ToolServer ResponsibleServer;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public ToolServer.ReferenceObject ResponsibleServer_Ref;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public ToolDomain Domain;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public ToolDomain.ReferenceObject Domain_Ref;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DBConnection ComputeTokenDB;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DBConnection.ReferenceObject ComputeTokenDB_Ref;

		/// <summary>
		/// The base fill runs first, then each scalar is copied unless its Gemini2Poco flag is set.
		/// A linked member is touched only when ImportReferenceHandling has its key and the source
		/// child is non-null; otherwise the field keeps whatever it held.
		/// </summary>
		protected override void FillAutomatically(SellenorDBEntity e, Boolean noid)
		{
			TC.GlobalSummary x = e as TC.GlobalSummary;
			base.FillAutomatically(x, noid);
			if (!Username_Gemini2Poco_Ignore)
			{
				this.Username = x.Username;
			}
			if (!Password_Gemini2Poco_Ignore)
			{
				this.Password = x.Password;
			}
			if (ImportReferenceHandling.ContainsKey(TC.GlobalSummary.MemberSchema.ResponsibleServer))
			{
				TC.ToolServer xchild = x.ResponsibleServer;
				if (xchild != null)
				{
					ImportInfo info = ImportReferenceHandling[TC.GlobalSummary.MemberSchema.ResponsibleServer];
					// A null ImportInfo means the member is registered for linking only, so just a
					// reference object is filled. A non-null info asks for a full embedded copy,
					// which receives noid and info so the child applies the same rules to its own
					// members.
					if (info == null)
					{
						ResponsibleServer_Ref = new ToolServer.ReferenceObject();
						ResponsibleServer_Ref.Fill(xchild);
					}
					else
					{
						ResponsibleServer = new ToolServer();
						ResponsibleServer.FillEmbedded(xchild, noid, info);
					}
				}
			}
			if (ImportReferenceHandling.ContainsKey(TC.GlobalSummary.MemberSchema.Domain))
			{
				TC.ToolDomain xchild = x.Domain;
				if (xchild != null)
				{
					ImportInfo info = ImportReferenceHandling[TC.GlobalSummary.MemberSchema.Domain];
					if (info == null)
					{
						Domain_Ref = new ToolDomain.ReferenceObject();
						Domain_Ref.Fill(xchild);
					}
					else
					{
						Domain = new ToolDomain();
						Domain.FillEmbedded(xchild, noid, info);
					}
				}
			}
			if (ImportReferenceHandling.ContainsKey(TC.GlobalSummary.MemberSchema.ComputeTokenDB))
			{
				TC.DBConnection xchild = x.ComputeTokenDB;
				if (xchild != null)
				{
					ImportInfo info = ImportReferenceHandling[TC.GlobalSummary.MemberSchema.ComputeTokenDB];
					if (info == null)
					{
						ComputeTokenDB_Ref = new DBConnection.ReferenceObject();
						ComputeTokenDB_Ref.Fill(xchild);
					}
					else
					{
						ComputeTokenDB = new DBConnection();
						ComputeTokenDB.FillEmbedded(xchild, noid, info);
					}
				}
			}
		}

		/// <summary>
		/// The password is encrypted first, then embedded children. The import map decides when it
		/// has the member's key, and the export map decides otherwise; reference objects are never
		/// given the protector.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			ProtectPassword(dataProtector);
			// Example: if the import entry for ResponsibleServer is null, the child is skipped
			// even when its export entry is non-null, because a present import key stops any
			// fallback to the export map.
			if (ImportReferenceHandling.ContainsKey(TC.GlobalSummary.MemberSchema.ResponsibleServer))
			{
				if (ImportReferenceHandling[TC.GlobalSummary.MemberSchema.ResponsibleServer] != null)
				{
					ResponsibleServer?.Protect(dataProtector);
				}
			}
			else
			{
				if (ExportReferenceHandling.ContainsKey(TC.GlobalSummary.MemberSchema.ResponsibleServer) && ExportReferenceHandling[TC.GlobalSummary.MemberSchema.ResponsibleServer] != null)
				{
					ResponsibleServer?.Protect(dataProtector);
				}
			}
			if (ImportReferenceHandling.ContainsKey(TC.GlobalSummary.MemberSchema.Domain))
			{
				if (ImportReferenceHandling[TC.GlobalSummary.MemberSchema.Domain] != null)
				{
					Domain?.Protect(dataProtector);
				}
			}
			else
			{
				if (ExportReferenceHandling.ContainsKey(TC.GlobalSummary.MemberSchema.Domain) && ExportReferenceHandling[TC.GlobalSummary.MemberSchema.Domain] != null)
				{
					Domain?.Protect(dataProtector);
				}
			}
			if (ImportReferenceHandling.ContainsKey(TC.GlobalSummary.MemberSchema.ComputeTokenDB))
			{
				if (ImportReferenceHandling[TC.GlobalSummary.MemberSchema.ComputeTokenDB] != null)
				{
					ComputeTokenDB?.Protect(dataProtector);
				}
			}
			else
			{
				if (ExportReferenceHandling.ContainsKey(TC.GlobalSummary.MemberSchema.ComputeTokenDB) && ExportReferenceHandling[TC.GlobalSummary.MemberSchema.ComputeTokenDB] != null)
				{
					ComputeTokenDB?.Protect(dataProtector);
				}
			}
		}
	
		/// <summary>
		/// This mirrors ProtectAutomatically: the password is decrypted first, then each embedded
		/// child, using the same import-before-export choice.
		/// </summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			UnprotectPassword(dataProtector);
			if (ImportReferenceHandling.ContainsKey(TC.GlobalSummary.MemberSchema.ResponsibleServer))
			{
				if (ImportReferenceHandling[TC.GlobalSummary.MemberSchema.ResponsibleServer] != null)
				{
					ResponsibleServer?.Unprotect(dataProtector);
				}
			}
			else
			{
				if (ExportReferenceHandling.ContainsKey(TC.GlobalSummary.MemberSchema.ResponsibleServer) && ExportReferenceHandling[TC.GlobalSummary.MemberSchema.ResponsibleServer] != null)
				{
					ResponsibleServer?.Unprotect(dataProtector);
				}
			}
			if (ImportReferenceHandling.ContainsKey(TC.GlobalSummary.MemberSchema.Domain))
			{
				if (ImportReferenceHandling[TC.GlobalSummary.MemberSchema.Domain] != null)
				{
					Domain?.Unprotect(dataProtector);
				}
			}
			else
			{
				if (ExportReferenceHandling.ContainsKey(TC.GlobalSummary.MemberSchema.Domain) && ExportReferenceHandling[TC.GlobalSummary.MemberSchema.Domain] != null)
				{
					Domain?.Unprotect(dataProtector);
				}
			}
			if (ImportReferenceHandling.ContainsKey(TC.GlobalSummary.MemberSchema.ComputeTokenDB))
			{
				if (ImportReferenceHandling[TC.GlobalSummary.MemberSchema.ComputeTokenDB] != null)
				{
					ComputeTokenDB?.Unprotect(dataProtector);
				}
			}
			else
			{
				if (ExportReferenceHandling.ContainsKey(TC.GlobalSummary.MemberSchema.ComputeTokenDB) && ExportReferenceHandling[TC.GlobalSummary.MemberSchema.ComputeTokenDB] != null)
				{
					ComputeTokenDB?.Unprotect(dataProtector);
				}
			}
		}
	
		/// <summary>
		/// Holds the ciphertext of Password; only ProtectPassword writes it, and it is serialized
		/// when non-null so the encrypted form can travel in place of the plain value.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String PasswordEncrypted { get; private set; }
		/// <summary>
		/// Because this flag is neither nullable nor JsonIgnore, it is always serialized, which
		/// tells the reader whether PasswordEncrypted or Password carries the value.
		/// </summary>
		public bool IsPasswordEncrypted { get; set; }
		[JsonIgnore]
		protected bool IgnoreProtectionForPassword { get; set; }
		/// <summary>
		/// Returns without work when the value is not marked encrypted, no ciphertext exists, or
		/// protection is switched off. A null protector raises ArgumentNullException only when
		/// decryption is actually needed, and PasswordEncrypted is left in place afterwards.
		/// </summary>
		protected void UnprotectPassword(IDataProtector dataProtector)
		{
			if (!IsPasswordEncrypted
				|| PasswordEncrypted == null
				|| this.IgnoreProtectionForPassword)
			{
				return;
			}
			if (dataProtector == null)
			{
				throw new ArgumentNullException("dataProtector", "Can not get decrypted data of PasswordEncrypted because protector is null.");
			}
			var decryptedValue = dataProtector.Unprotect(PasswordEncrypted);
			IsPasswordEncrypted = false;
			Password = decryptedValue;
		}

		/// <summary>
		/// A second call is a no-op. Example: Password "a" becomes protected text in
		/// PasswordEncrypted, with IsPasswordEncrypted true and Password null; UnprotectPassword
		/// then restores "a" and clears the flag.
		/// </summary>
		protected void ProtectPassword(IDataProtector dataProtector)
		{
			if (IsPasswordEncrypted
				|| Password == null
				|| this.IgnoreProtectionForPassword)
			{
				return;
			}
			if (dataProtector == null)
			{
				throw new ArgumentNullException("dataProtector", "Can not get encrypted data of Password because protector is null.");
			}

			PasswordEncrypted = dataProtector.Protect(Password);
			IsPasswordEncrypted = true;
			// With Password null, its null-ignoring JSON attribute drops it from output, so only
			// the encrypted form is serialized.
			Password = null;
		}

		[JsonIgnore]
		protected bool Username_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Password_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// After this call, FillAutomatically copies neither Username nor Password; linked members
		/// do not depend on these flags.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			Username_Gemini2Poco_Ignore = true;
			Password_Gemini2Poco_Ignore = true;
		}

		[JsonIgnore]
		protected bool Username_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Password_Poco2Gemini_Ignore { get; set; }
		/// <summary>
		/// After this call, ExportToGeminiObject leaves the target's Username and Password
		/// untouched.
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
			Username_Poco2Gemini_Ignore = true;
			Password_Poco2Gemini_Ignore = true;
		}

		/// <summary>
		/// The base values are exported first, and null fields are skipped so they never overwrite
		/// target values with null.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
			TC.GlobalSummary x = entity as TC.GlobalSummary;
			base.ExportToGeminiObject(x);
			if (!Username_Poco2Gemini_Ignore)
			{
				if (this.Username != null)
				{
					x.Username = this.Username;
				}
			}
			if (!Password_Poco2Gemini_Ignore)
			{
				// The password is copied only in plain form. While IsPasswordEncrypted is true the
				// target keeps its current value, so UnprotectPassword has to run before a changed
				// password can be exported.
				if (this.IsPasswordEncrypted == false && this.Password != null)
				{
					x.Password = this.Password;
				}
			}
		}

		/// <summary>
		/// For each member keyed in ExportReferenceHandling, a non-null info writes the embedded
		/// object and a null info writes the reference object, with the change log recorded before
		/// the value is set. A member with no key, or a null field on the chosen side, is left
		/// alone.
		/// </summary>
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		{
			TC.GlobalSummary x = entity as TC.GlobalSummary;
			base.ExportReferencedObjects(ctx, x);
			if (ExportReferenceHandling.ContainsKey(TC.GlobalSummary.MemberSchema.ResponsibleServer))
			{
				ExportInfo info = ExportReferenceHandling[TC.GlobalSummary.MemberSchema.ResponsibleServer];
				if (info != null)
				{
					if (this.ResponsibleServer != null)
					{
						Services.SetChangeLogObject(this, TC.GlobalSummary.MemberSchema.ResponsibleServer, this.ResponsibleServer, info.LogAsReference);
						Services.SetSingleObject<ToolServer, TC.ToolServer>(ctx, this.ResponsibleServer, x, TC.GlobalSummary.MemberSchema.ResponsibleServer, IsCreating(x), info);
					}
				}
				else if (this.ResponsibleServer_Ref != null)
				{
					Services.SetChangeLogReference(this, TC.GlobalSummary.MemberSchema.ResponsibleServer, this.ResponsibleServer_Ref);
					Services.SetSingleReference<ToolServer.ReferenceObject, TC.ToolServer>(ctx, this.ResponsibleServer_Ref, x, TC.GlobalSummary.MemberSchema.ResponsibleServer);
				}
			}
			if (ExportReferenceHandling.ContainsKey(TC.GlobalSummary.MemberSchema.Domain))
			{
				ExportInfo info = ExportReferenceHandling[TC.GlobalSummary.MemberSchema.Domain];
				if (info != null)
				{
					if (this.Domain != null)
					{
						Services.SetChangeLogObject(this, TC.GlobalSummary.MemberSchema.Domain, this.Domain, info.LogAsReference);
						Services.SetSingleObject<ToolDomain, TC.ToolDomain>(ctx, this.Domain, x, TC.GlobalSummary.MemberSchema.Domain, IsCreating(x), info);
					}
				}
				else if (this.Domain_Ref != null)
				{
					Services.SetChangeLogReference(this, TC.GlobalSummary.MemberSchema.Domain, this.Domain_Ref);
					Services.SetSingleReference<ToolDomain.ReferenceObject, TC.ToolDomain>(ctx, this.Domain_Ref, x, TC.GlobalSummary.MemberSchema.Domain);
				}
			}
			if (ExportReferenceHandling.ContainsKey(TC.GlobalSummary.MemberSchema.ComputeTokenDB))
			{
				ExportInfo info = ExportReferenceHandling[TC.GlobalSummary.MemberSchema.ComputeTokenDB];
				if (info != null)
				{
					if (this.ComputeTokenDB != null)
					{
						Services.SetChangeLogObject(this, TC.GlobalSummary.MemberSchema.ComputeTokenDB, this.ComputeTokenDB, info.LogAsReference);
						Services.SetSingleObject<DBConnection, TC.DBConnection>(ctx, this.ComputeTokenDB, x, TC.GlobalSummary.MemberSchema.ComputeTokenDB, IsCreating(x), info);
					}
				}
				else if (this.ComputeTokenDB_Ref != null)
				{
					Services.SetChangeLogReference(this, TC.GlobalSummary.MemberSchema.ComputeTokenDB, this.ComputeTokenDB_Ref);
					Services.SetSingleReference<DBConnection.ReferenceObject, TC.DBConnection>(ctx, this.ComputeTokenDB_Ref, x, TC.GlobalSummary.MemberSchema.ComputeTokenDB);
				}
			}
		}

		/// <summary>
		/// Hides the inherited ReferenceObject; its fill adds nothing to the base fill.
		/// </summary>
		public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
		{
			protected override void FillAutomatically(SellenorDBEntity e)
			{
				TC.GlobalSummary x = e as TC.GlobalSummary;
				base.FillAutomatically(x);
			}
		}
	}
}
