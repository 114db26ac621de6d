/*
 * Maps a TNT.Config entity, including its ServerConfig and TNT.MasterConfig kinds, to a
 * JSON-serialisable object and back. FillAutomatically copies the scalar members unless their
 * Gemini2Poco flag is set. For Server, Tenants and AppliedTenants it looks up
 * ImportReferenceHandling: a present key with a null value yields ReferenceObject entries, and a
 * non-null value yields embedded objects filled with that setting. ExportToGeminiObject writes the
 * scalars back, and ExportReferencedObjects sends objects or references through Services, reading
 * ExportReferenceHandling the same way. Protect and Unprotect reach only embedded objects, never
 * the _Ref entries.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Gemini;
using Newtonsoft.Json;
using MelvoRa.Gemini.Poco;
using System.Linq;
using System.ComponentModel.DataAnnotations;

namespace TNT.Poco {
	/// <summary>
	/// Members tied to a subtype are read and written only when the Gemini entity is of that
	/// subtype: Server needs ServerConfig, while Comment, Tenants and AppliedTenants need
	/// MasterConfig. Identifier, DisplayName and LockedBy apply to every Config.
	/// </summary>
	public class Config : SellenorDBEntityTenant
	{
		#region member properties
		
		///<summary> gem_object_optional </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Server Server;

		///<summary> gem_object_optional </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Server.ReferenceObject Server_Ref;

		/// <summary>
		/// Filled and exported only when the entity is a TNT.MasterConfig; for other Config kinds
		/// it stays as it is.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Comment;

		///<summary> gem_collection </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<Tenant> Tenants;

		///<summary> gem_collection </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<Tenant.ReferenceObject> Tenants_Ref;

		///<summary> gem_collection_optional </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<Tenant> AppliedTenants;

		///<summary> gem_collection_optional </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<Tenant.ReferenceObject> AppliedTenants_Ref;

		///<summary> mandatory </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Identifier;

		///<summary> mandatory </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string DisplayName;

		/// <summary>
		/// Copied in both directions like the other scalars; a null here leaves the Gemini value
		/// unchanged on export.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string LockedBy;

		#endregion members

		/// <summary>
		/// Determine if a Gemini resource can be created from this instance
		/// (all mandatory properties are set, all lookup lists are referencing existing resources)
		/// </summary>
		/// <param name="msg">Error message</param>
		/// <returns>True if a Gemini resource can be created from this instance</returns>
		public override bool CanCreate(out string msg)
		{
			// Result and msg come from the base check of the names in MandatoryMembers, so success
			// requires DisplayName and Identifier to pass it.
			return CheckMandatoryMembers(MandatoryMembers, out msg);
		}


		/// <summary>
		/// Fills the Poco class readonly properties with the related Gemini object's data.
		/// </summary>
		/// <param name="e">Corresponding Gemini Server-Object</param>
		/// <param name="noid">Enable or disable ID loading</param>		
		protected override void FillAutomatically(SellenorDBEntity e, bool noid)
		{
			// Throws InvalidCastException if e is not a TNT.Config. The base call runs first, so
			// inherited members are filled before the subtype-specific ones below.
			var mc = (TNT.Config)e;
			base.FillAutomatically(mc, noid);
			// sc is null for Config kinds other than ServerConfig, and that skips the whole Server
			// block.
			var sc = mc as ServerConfig;


			// A missing key means Server is not imported at all; neither Server nor Server_Ref is
			// touched.
			if (sc != null && this.ImportReferenceHandling.ContainsKey(ServerConfig.MemberSchema.Server))
			{
				var gs = sc.Server;
				if (gs != null)
				{
					var ir = this.ImportReferenceHandling[ServerConfig.MemberSchema.Server];
					// A null handling value imports only a reference: Server_Ref is built and
					// Server is left as it was. A non-null value embeds a full Server and passes
					// the same setting down for its own nested members.
					if (ir == null)
					{
						this.Server_Ref = new Server.ReferenceObject();
						this.Server_Ref.Fill(gs);
					}
					else
					{
						this.Server = new Server();
						this.Server.FillEmbedded(gs, noid, ir);
					}
				}
			}


			// mac is null unless the entity is a MasterConfig, so Comment and both tenant lists
			// are skipped for other kinds.
			var mac = mc as TNT.MasterConfig;
			if (mac != null)
			{
				if (!this.Comment_Gemini2Poco_Ignore)
				{
					this.Comment = mac.Comment;
				}


				if (this.ImportReferenceHandling.ContainsKey(TNT.MasterConfig.MemberSchema.Tenants))
				{
					var gs = mac.Tenants;
					// An empty collection leaves both lists null rather than empty, so the JSON
					// omits them. Example: zero tenants gives no Tenants key; two tenants with a
					// null handling value gives Tenants_Ref with two entries.
					if (gs.Count != 0)
					{
						var ir = this.ImportReferenceHandling[TNT.MasterConfig.MemberSchema.Tenants];
						if (ir == null)
						{
							// A fresh list replaces any earlier one, so filling twice does not
							// append duplicates.
							this.Tenants_Ref = new List<Tenant.ReferenceObject>();
							foreach (var entity in gs)
							{
								var rfobj = new Tenant.ReferenceObject();
								rfobj.Fill(entity);
								this.Tenants_Ref.Add(rfobj);
							}
						}
						else
						{
							this.Tenants = new List<Tenant>();
							foreach (var entity in gs)
							{
								var tobj = new Tenant();
								tobj.FillEmbedded(entity, noid, ir);
								this.Tenants.Add(tobj);
							}
						}
					}
				}

				// Same rules as Tenants, applied to AppliedTenants and AppliedTenants_Ref.
				if (this.ImportReferenceHandling.ContainsKey(TNT.MasterConfig.MemberSchema.AppliedTenants))
				{
					var gs = mac.AppliedTenants;
					if (gs.Count != 0)
					{
						var ir = this.ImportReferenceHandling[TNT.MasterConfig.MemberSchema.AppliedTenants];
						if (ir == null)
						{
							this.AppliedTenants_Ref = new List<Tenant.ReferenceObject>();
							foreach (var entity in gs)
							{
								var rfobj = new Tenant.ReferenceObject();
								rfobj.Fill(entity);
								this.AppliedTenants_Ref.Add(rfobj);
							}
						}
						else
						{
							this.AppliedTenants = new List<Tenant>();
							foreach (var entity in gs)
							{
								var tobj = new Tenant();
								tobj.FillEmbedded(entity, noid, ir);
								this.AppliedTenants.Add(tobj);
							}
						}
					}
				}

			}

			// These members exist on every Config, so they are copied whatever the subtype; a set
			// Gemini2Poco flag keeps the current POCO value instead.
			if (!this.Identifier_Gemini2Poco_Ignore)
			{
				this.Identifier = mc.Identifier;
			}

			if (!this.DisplayName_Gemini2Poco_Ignore)
			{
				this.DisplayName = mc.DisplayName;
			}

			if (!this.LockedBy_Gemini2Poco_Ignore)
			{
				this.LockedBy = mc.LockedBy;
			}

		}

		/// <summary>
		/// Apply protection of sensitive data using the given data protector interface
		/// </summary>
		/// <param name="dataProtector">The data protector implementation to use</param>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			// Only the embedded Server is protected, and only when the chosen handling value is
			// non-null. The import map wins: when it has the key, the export map is not read.
			// Example: import has Server with null and export has Server with a value, so nothing
			// is protected.
			if (this.ImportReferenceHandling.ContainsKey(ServerConfig.MemberSchema.Server))
			{
				if (this.ImportReferenceHandling[ServerConfig.MemberSchema.Server] != null)
				{
					this.Server?.Protect(dataProtector);
				}
			}
			else if (this.ExportReferenceHandling.ContainsKey(ServerConfig.MemberSchema.Server))
			{
				if (this.ExportReferenceHandling[ServerConfig.MemberSchema.Server] != null)
				{
					this.Server?.Protect(dataProtector);
				}
			}


			// A null list skips both maps entirely; null entries inside the list are skipped by
			// the null-conditional call.
			if (this.Tenants != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(TNT.MasterConfig.MemberSchema.Tenants))
				{
					if (this.ImportReferenceHandling[TNT.MasterConfig.MemberSchema.Tenants] != null)
					{
						foreach (var item in this.Tenants)
						{
							item?.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(TNT.MasterConfig.MemberSchema.Tenants))
				{
					if (this.ExportReferenceHandling[TNT.MasterConfig.MemberSchema.Tenants] != null)
					{
						foreach (var item in this.Tenants)
						{
							item?.Protect(dataProtector);
						}
					}
				}
			}

			if (this.AppliedTenants != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(TNT.MasterConfig.MemberSchema.AppliedTenants))
				{
					if (this.ImportReferenceHandling[TNT.MasterConfig.MemberSchema.AppliedTenants] != null)
					{
						foreach (var item in this.AppliedTenants)
						{
							item?.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(TNT.MasterConfig.MemberSchema.AppliedTenants))
				{
					if (this.ExportReferenceHandling[TNT.MasterConfig.MemberSchema.AppliedTenants] != null)
					{
						foreach (var item in this.AppliedTenants)
						{
							item?.Protect(dataProtector);
						}
					}
				}
			}

		}

		/// <summary>
		/// Remove protection of sensitive data using the given data protector interface
		/// </summary>
		/// <param name="dataProtector">The data protector implementation to use</param>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			// Mirrors ProtectAutomatically key for key, so data protected under one map setting is
			// unprotected under the same one; the two methods must be changed together.
			if (this.ImportReferenceHandling.ContainsKey(ServerConfig.MemberSchema.Server))
			{
				if (this.ImportReferenceHandling[ServerConfig.MemberSchema.Server] != null)
				{
					this.Server?.Unprotect(dataProtector);
				}
			}
			else if (this.ExportReferenceHandling.ContainsKey(ServerConfig.MemberSchema.Server))
			{
				if (this.ExportReferenceHandling[ServerConfig.MemberSchema.Server] != null)
				{
					this.Server?.Unprotect(dataProtector);
				}
			}


			if (this.Tenants != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(TNT.MasterConfig.MemberSchema.Tenants))
				{
					if (this.ImportReferenceHandling[TNT.MasterConfig.MemberSchema.Tenants] != null)
					{
						foreach (var item in this.Tenants)
						{
							item?.Unprotect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(TNT.MasterConfig.MemberSchema.Tenants))
				{
					if (this.ExportReferenceHandling[TNT.MasterConfig.MemberSchema.Tenants] != null)
					{
						foreach (var item in this.Tenants)
						{
							item?.Unprotect(dataProtector);
						}
					}
				}
			}

			if (this.AppliedTenants != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(TNT.MasterConfig.MemberSchema.AppliedTenants))
				{
					if (this.ImportReferenceHandling[TNT.MasterConfig.MemberSchema.AppliedTenants] != null)
					{
						foreach (var item in this.AppliedTenants)
						{
							item?.Unprotect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(TNT.MasterConfig.MemberSchema.AppliedTenants))
				{
					if (this.ExportReferenceHandling[TNT.MasterConfig.MemberSchema.AppliedTenants] != null)
					{
						foreach (var item in this.AppliedTenants)
						{
							item?.Unprotect(dataProtector);
						}
					}
				}
			}

		}


		#region Gemini2Poco Import Attributes

		/// <summary>
		/// When true, FillAutomatically leaves Comment as it is instead of copying the Gemini
		/// value; JsonIgnore keeps the flag out of serialised output.
		/// </summary>
		[JsonIgnore]
		protected bool Comment_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool Identifier_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool DisplayName_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool LockedBy_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		/// Sets every scalar import flag, so a later FillAutomatically still fills inherited
		/// members and Server, Tenants and AppliedTenants, which these flags do not govern.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			Comment_Gemini2Poco_Ignore = true;
			Identifier_Gemini2Poco_Ignore = true;
			DisplayName_Gemini2Poco_Ignore = true;
			LockedBy_Gemini2Poco_Ignore = true;
		}
		#endregion Gemini2Poco Import Attributes

		#region Poco2Gemini Export Attributes

		/// <summary>
		/// When true, ExportToGeminiObject leaves MasterConfig.Comment unchanged.
		/// </summary>
		[JsonIgnore]
		protected bool Comment_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool Identifier_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool DisplayName_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool LockedBy_Poco2Gemini_Ignore { get; set; }

		/// <summary>
		/// Sets all scalar export flags; references written by ExportReferencedObjects are not
		/// affected.
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
			Comment_Poco2Gemini_Ignore = true;
			Identifier_Poco2Gemini_Ignore = true;
			DisplayName_Poco2Gemini_Ignore = true;
			LockedBy_Poco2Gemini_Ignore = true;
		}
		#endregion Poco2Gemini Export Attributes

		/// <summary>
		/// Copy poco values to gemini object
		/// </summary>
		/// <param name="entity">Gemini object to update</param>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
			// The cast throws for a wrong entity type before anything is written; base members are
			// exported before the subtype ones.
			var e = (TNT.Config)entity;
			base.ExportToGeminiObject(e);
			var mac = e as TNT.MasterConfig;
			if (mac != null)
			{

				if (!this.Comment_Poco2Gemini_Ignore)
				{
					// Null means no change, not clear: a POCO that omits Comment cannot erase the
					// Gemini value. The same holds for the three members below.
					if (this.Comment != null)
					{
						mac.Comment = this.Comment;
					}
				}
			}

			if (!this.Identifier_Poco2Gemini_Ignore)
			{
				if (this.Identifier != null)
				{
					e.Identifier = this.Identifier;
				}
			}

			if (!this.DisplayName_Poco2Gemini_Ignore)
			{
				if (this.DisplayName != null)
				{
					e.DisplayName = this.DisplayName;
				}
			}

			if (!this.LockedBy_Poco2Gemini_Ignore)
			{
				if (this.LockedBy != null)
				{
					e.LockedBy = this.LockedBy;
				}
			}
		}

		/// <summary>
		/// Copy poco values to gemini object
		/// </summary>
		/// <param name="ctx">The gemini datamodel context</param>
		/// <param name="entity">Gemini object to update</param>
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		{	
			// Export mirrors import: a non-null handling value sends the embedded object, a null
			// value sends only the reference, and a missing key skips the member.
			var e = (TNT.Config)entity;
			base.ExportReferencedObjects(ctx, e);
			var sc = e as ServerConfig;
			if (sc != null && this.ExportReferenceHandling.ContainsKey(ServerConfig.MemberSchema.Server))
			{
				var ei = this.ExportReferenceHandling[ServerConfig.MemberSchema.Server];
				if (ei != null)
				{
					if (this.Server != null)
					{
					    // The change log call comes before the entity is updated and receives
					    // LogAsReference from the handling value.
					    Services.SetChangeLogObject<Poco.Config, Poco.Server>(this, ServerConfig.MemberSchema.Server, this.Server, ei.LogAsReference);						
					    Services.SetSingleObject<Poco.Server, TNT.Server>(ctx, this.Server, sc, ServerConfig.MemberSchema.Server, IsCreating(sc), ei);
					}
				}
				else
				{
					// With a null handling value only Server_Ref is used; an embedded Server set
					// at the same time is not sent.
					if (this.Server_Ref != null)
					{
					    Services.SetChangeLogReference<Poco.Config, Poco.Server.ReferenceObject>(this, ServerConfig.MemberSchema.Server, this.Server_Ref);						
						Services.SetSingleReference<Poco.Server.ReferenceObject, TNT.Server>(ctx, this.Server_Ref, sc, ServerConfig.MemberSchema.Server);
					}
				}
			}


			// Tenant lists are exported only for a MasterConfig, matching where they were filled
			// from.
			var mac = e as TNT.MasterConfig;
			if (mac != null)
			{
				if (this.ExportReferenceHandling.ContainsKey(TNT.MasterConfig.MemberSchema.Tenants))
				{
					var ei = this.ExportReferenceHandling[TNT.MasterConfig.MemberSchema.Tenants];
					if (ei != null)
					{
						if (this.Tenants != null)
						{
						    Services.SetChangeLogObject<Poco.Config, Poco.Tenant>(this, TNT.MasterConfig.MemberSchema.Tenants, this.Tenants, ei.LogAsReference);						
						    Services.SetMultiObject<Poco.Tenant, TNT.Tenant>(ctx, this.Tenants, mac, TNT.MasterConfig.MemberSchema.Tenants, IsCreating(mac), ei);
						}
					}
					else
					{
						// A null Tenants_Ref sends nothing, so the entity's tenant links are left
						// as they are.
						if (this.Tenants_Ref != null)
						{
						    Services.SetChangeLogReference<Poco.Config, Poco.Tenant.ReferenceObject>(this, TNT.MasterConfig.MemberSchema.Tenants, this.Tenants_Ref);						
							Services.SetMultiReference<Poco.Tenant.ReferenceObject, TNT.Tenant>(ctx, this.Tenants_Ref, mac, TNT.MasterConfig.MemberSchema.Tenants);
						}
					}
				}

				// Same rules as Tenants, applied to AppliedTenants and AppliedTenants_Ref.
				if (this.ExportReferenceHandling.ContainsKey(TNT.MasterConfig.MemberSchema.AppliedTenants))
				{
					var ei = this.ExportReferenceHandling[TNT.MasterConfig.MemberSchema.AppliedTenants];
					if (ei != null)
					{
						if (this.AppliedTenants != null)
						{
						    Services.SetChangeLogObject<Poco.Config, Poco.Tenant>(this, TNT.MasterConfig.MemberSchema.AppliedTenants, this.AppliedTenants, ei.LogAsReference);						
						    Services.SetMultiObject<Poco.Tenant, TNT.Tenant>(ctx, this.AppliedTenants, mac, TNT.MasterConfig.MemberSchema.AppliedTenants, IsCreating(mac), ei);
						    return;
						}
					}
					else
					{
						if (this.AppliedTenants_Ref != null)
						{
						    Services.SetChangeLogReference<Poco.Config, Poco.Tenant.ReferenceObject>(this, TNT.MasterConfig.MemberSchema.AppliedTenants, this.AppliedTenants_Ref);						
							Services.SetMultiReference<Poco.Tenant.ReferenceObject, TNT.Tenant>(ctx, this.AppliedTenants_Ref, mac, TNT.MasterConfig.MemberSchema.AppliedTenants);
						}
					}
				}
			}
		}

		#region Mandatory methods
		/// <summary>
		/// Names passed to CheckMandatoryMembers by CanCreate; they are plain strings, so the
		/// compiler does not check a renamed member here.
		/// </summary>
		private static readonly string[] MandatoryMembers =
		{
			"DisplayName",

			"Identifier"
		};

		/// <summary>
		/// Reference form of a Config that adds DisplayName to what the base reference fills; the
		/// cast throws for entities that are not a TNT.Config.
		/// </summary>
		public class ReferenceObject : SellenorDBEntityTenant.ReferenceObject
		{

			protected override void FillAutomatically(SellenorDBEntity e)
			{
				var c = (TNT.Config)e;
				base.FillAutomatically(c);
				this.DisplayName = c.DisplayName;
				
			}

		}
		#endregion Mandatory methods

	}

}
