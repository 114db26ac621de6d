/*
 * Maps a KMSTenant entity to and from a JSON-serializable object with two scalar members and two
 * single-valued links, Server and RealTenant. Each link is imported either as an embedded object
 * or as a reference object according to ImportReferenceHandling, following the same rules
 * KMSServer applies to its tenant list, but for one value. KMSTenant has no encrypted members of
 * its own, so protection only forwards to an embedded Server or RealTenant. Export writes the
 * scalars back, then ExportReferencedObjects saves or links each side through the single-object or
 * single-reference Services calls.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MemberSchema = TNT.KMSTenant.MemberSchema;

#pragma warning disable 0108
#pragma warning disable 1998

namespace TNT.Poco
{
	public class KMSTenant : SellenorDBEntityTenant
	{
		#region used for checks
		#region members
		
		/// <summary>
		/// The reference form of a tenant also copies DisplayName, so a linked tenant carries its
		/// display name.
		/// </summary>
		public new class ReferenceObject : SellenorDBEntityTenant.ReferenceObject
		{
			protected override void FillAutomatically(SellenorDBEntity e)
			{
				var p = (TNT.KMSTenant)e;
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
		public string TenantID;
		/// <summary>
		/// Server and Server_Ref, like RealTenant and RealTenant_Ref, are alternatives; one fill
		/// assigns at most one of each pair.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		public KMSServer Server;
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		public KMSServer.ReferenceObject Server_Ref;
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		public Tenant RealTenant;
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		public Tenant.ReferenceObject RealTenant_Ref;
		
		#endregion
		
		#region FillAutomatically
		
	    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
		{
			var p = (TNT.KMSTenant)e;
			
			base.FillAutomatically(p, noid);
			
			if (!DisplayName_Gemini2Poco_Ignore)
			{
				DisplayName = p.DisplayName;
			}
			if (!TenantID_Gemini2Poco_Ignore)
			{
				TenantID = p.TenantID;
			}

			#region Server 
			
			// Without a handling key, or when the entity has no server, both Server fields stay as
			// they were. Null info builds a reference filled from the entity; non-null info builds
			// a full KMSServer filled with the same noid flag and that info.
			if (ImportReferenceHandling.ContainsKey(MemberSchema.Server))
			{
				var value = p.Server;
				if (value != null)
				{
					
					var info = ImportReferenceHandling[MemberSchema.Server];
					if (info == null)
					{
						Server_Ref = new KMSServer.ReferenceObject();
						Server_Ref.Fill(value);
					}
					else
					{
						Server = new KMSServer();
						Server.FillEmbedded(value, noid, info);
					}
				}
			}
			#endregion

			#region RealTenant 
			
			// RealTenant follows the same rule, using Tenant and its reference type.
			if (ImportReferenceHandling.ContainsKey(MemberSchema.RealTenant))
			{
				var value = p.RealTenant;
				if (value != null)
				{
					
					var info = ImportReferenceHandling[MemberSchema.RealTenant];
					if (info == null)
					{
						RealTenant_Ref = new Tenant.ReferenceObject();
						RealTenant_Ref.Fill(value);
					}
					else
					{
						RealTenant = new Tenant();
						RealTenant.FillEmbedded(value, noid, info);
					}
				}
			}
			#endregion
		}
		#endregion
		
		#region dataprotection

		/// <summary>
		/// Only embedded links receive the protector, which matters for Server because a KMSServer
		/// keeps its shared secret in encrypted form. An import key is checked first, and when it
		/// is present with null info, the export entry is not looked at.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{		
			#region Server
			if (ImportReferenceHandling.ContainsKey(MemberSchema.Server))
			{
				var info = ImportReferenceHandling[MemberSchema.Server];
				if (info != null)
				{
					Server?.Protect(dataProtector);
				}
			}
							
			else if (ExportReferenceHandling.ContainsKey(MemberSchema.Server))
			{
				var info = ExportReferenceHandling[MemberSchema.Server];
				if (info != null)
				{
					Server?.Protect(dataProtector);
				}
			}
			#endregion

			#region RealTenant
			if (ImportReferenceHandling.ContainsKey(MemberSchema.RealTenant))
			{
				var info = ImportReferenceHandling[MemberSchema.RealTenant];
				if (info != null)
				{
					RealTenant?.Protect(dataProtector);
				}
			}
							
			else if (ExportReferenceHandling.ContainsKey(MemberSchema.RealTenant))
			{
				var info = ExportReferenceHandling[MemberSchema.RealTenant];
				if (info != null)
				{
					RealTenant?.Protect(dataProtector);
				}
			}
			#endregion
		}

		/// <summary>
		/// Uses the same precedence as ProtectAutomatically, so only links embedded under the
		/// deciding entry are unprotected.
		/// </summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{		
			#region Server
			if (ImportReferenceHandling.ContainsKey(MemberSchema.Server))
			{
				var info = ImportReferenceHandling[MemberSchema.Server];
				if (info != null)
				{
					Server?.Unprotect(dataProtector);
				}
			}
							
			else if (ExportReferenceHandling.ContainsKey(MemberSchema.Server))
			{
				var info = ExportReferenceHandling[MemberSchema.Server];
				if (info != null)
				{
					Server?.Unprotect(dataProtector);
				}
			}
			#endregion

			#region RealTenant
			if (ImportReferenceHandling.ContainsKey(MemberSchema.RealTenant))
			{
				var info = ImportReferenceHandling[MemberSchema.RealTenant];
				if (info != null)
				{
					RealTenant?.Unprotect(dataProtector);
				}
			}
							
			else if (ExportReferenceHandling.ContainsKey(MemberSchema.RealTenant))
			{
				var info = ExportReferenceHandling[MemberSchema.RealTenant];
				if (info != null)
				{
					RealTenant?.Unprotect(dataProtector);
				}
			}
			#endregion
		}
		#endregion

		#region Selection: First pass to split input (4 methods)
		[Newtonsoft.Json.JsonIgnore]
		protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool TenantID_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// Only DisplayName and TenantID have flags; the two links are controlled only through the
		/// handling maps.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			DisplayName_Gemini2Poco_Ignore = true;
			TenantID_Gemini2Poco_Ignore = true;
		}
		
		[Newtonsoft.Json.JsonIgnore]
		protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool TenantID_Poco2Gemini_Ignore { get; set; }
		protected void DeactivateAllPoco2Gemini()
		{
			DisplayName_Poco2Gemini_Ignore = true;
			TenantID_Poco2Gemini_Ignore = true;
		}
		#endregion
		#region Export: second pass to split input (2 methods)
		/// <summary>
		/// Null fields are skipped, so export never clears DisplayName or TenantID on the entity.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
			var e = (TNT.KMSTenant)entity;

			base.ExportToGeminiObject(e);
			
			if (!DisplayName_Poco2Gemini_Ignore)
			{
				if (DisplayName != null)
				{
					e.DisplayName = DisplayName;
				}
			}
			if (!TenantID_Poco2Gemini_Ignore)
			{
				if (TenantID != null)
				{
					e.TenantID = TenantID;
				}
			}
		}
		

		// Export referenced objects.
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		{
			var e = (TNT.KMSTenant)entity;

			base.ExportReferencedObjects(ctx, e);
			
			#region Server  

			// With non-null info, an embedded Server is logged and saved through SetSingleObject.
			// With null info, Server_Ref is logged and linked through SetSingleReference. Without
			// the key, the entity's server link is not touched.
			if (ExportReferenceHandling.ContainsKey(MemberSchema.Server))
			{
				var info = ExportReferenceHandling[MemberSchema.Server];

				if (info != null)
				{
					if (Server != null)
					{
						Services.SetChangeLogObject(this, MemberSchema.Server, Server, info.LogAsReference);
						Services.SetSingleObject<KMSServer, TNT.KMSServer>(ctx, Server, e, MemberSchema.Server, IsCreating(e), info);
					}
				}
			
				else if (Server_Ref != null)
				{
					Services.SetChangeLogReference(this, MemberSchema.Server, Server_Ref);
					Services.SetSingleReference<KMSServer.ReferenceObject, TNT.KMSServer>(ctx, Server_Ref, e, MemberSchema.Server);
				}
			}

			#endregion
			
			#region RealTenant  

			// RealTenant is exported by the same rule as Server, with Tenant as the target type.
			if (ExportReferenceHandling.ContainsKey(MemberSchema.RealTenant))
			{
				var info = ExportReferenceHandling[MemberSchema.RealTenant];

				if (info != null)
				{
					if (RealTenant != null)
					{
						Services.SetChangeLogObject(this, MemberSchema.RealTenant, RealTenant, info.LogAsReference);
						Services.SetSingleObject<Tenant, TNT.Tenant>(ctx, RealTenant, e, MemberSchema.RealTenant, IsCreating(e), info);
					}
				}
			
				else if (RealTenant_Ref != null)
				{
					Services.SetChangeLogReference(this, MemberSchema.RealTenant, RealTenant_Ref);
					Services.SetSingleReference<Tenant.ReferenceObject, TNT.Tenant>(ctx, RealTenant_Ref, e, MemberSchema.RealTenant);
				}
			}

			#endregion
		}
		#endregion
	}
}
#pragma warning restore 0108
#pragma warning restore 1998
