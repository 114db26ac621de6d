/*
 * Mirrors a TC.ProxyServer database entity as a JSON-serializable object and moves data between
 * the two in both directions. FillAutomatically copies scalar fields from the entity. For each
 * related collection listed in ImportReferenceHandling, it either embeds full child objects or
 * stores lightweight reference objects, depending on whether that map entry holds an ImportInfo or
 * null. ProtectAutomatically and UnprotectAutomatically encrypt or decrypt the password, then
 * recurse into only those child lists that were embedded. ExportToGeminiObject writes non-null
 * scalars back to an entity, and ExportReferencedObjects writes the related collections through
 * Services, again choosing full objects or references from ExportReferenceHandling.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using MemberSchema = TC.ProxyServer.MemberSchema;

namespace TC.Poco
{
	using OBDALIA.Poco;
	#region ProxyServer

	/// <summary>
	/// Every data member carries NullValueHandling.Ignore, so Json.NET omits any field left null.
	/// Each related collection has a paired _Ref list, and for a given handling entry the fill and
	/// export code sets or reads only one of each pair.
	/// </summary>
	public class ProxyServer : SellenorDBEntityTC
    {
		#region Fields

		/// <summary>
		/// Also copied into ReferenceObject, so it is the only descriptive value a reference-mode
		/// relation carries for this proxy.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string DisplayName;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Comment;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Name;

		/// <summary>
		/// Holds the clear-text password only while IsPasswordEncrypted is false; ProtectPassword
		/// moves it into PasswordEncrypted and nulls this field, which then drops out of the JSON.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Password;

		/// <summary>
		/// Nullable so that an unset port is left out of the JSON and skipped by
		/// ExportToGeminiObject, which writes Port.Value only when HasValue is true.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? Port;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string User;

		/// <summary>
		/// Filled with full child objects when the import entry for Server holds an ImportInfo;
		/// when the entry is null, Server_Ref is filled instead.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<ToolServer> Server;

		/// <summary>
		/// Identity-only counterparts of Server; in reference mode ExportReferencedObjects links
		/// existing entities through these rather than writing child content.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<ToolServer.ReferenceObject> Server_Ref;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<UpdateInfo> Update;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<UpdateInfo.ReferenceObject> Update_Ref;

		/// <summary>
		/// The four engine lists below all use ExternalProgram as their element type, while
		/// FillAutomatically reads each from a differently typed entity collection and
		/// ExportReferencedObjects names a different entity type for each.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<ExternalProgram> KasperskyEngines;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<ExternalProgram.ReferenceObject> KasperskyEngines_Ref;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<ExternalProgram> Savapi2Engines;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<ExternalProgram.ReferenceObject> Savapi2Engines_Ref;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<ExternalProgram> SophosSXLEngines;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<ExternalProgram.ReferenceObject> SophosSXLEngines_Ref;

		/// <summary>
		/// Stored as EPAVCallParams although the entity-side collection uses a different element
		/// type; the export call maps between the two.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<EPAVCallParams> SophosSXLCallParams;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<EPAVCallParams.ReferenceObject> SophosSXLCallParams_Ref;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<ExternalProgram> KASEngines;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<ExternalProgram.ReferenceObject> KASEngines_Ref;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<SandboxCloudCfg> SandboxCloudCfgs;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<SandboxCloudCfg.ReferenceObject> SandboxCloudCfgs_Ref;

		/// <summary>
		/// The only single-valued relation; it follows the same object-or-reference rule as the
		/// lists but uses the SetSingle calls on export.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public WebServiceDefinition WebServices;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public WebServiceDefinition.ReferenceObject WebServices_Ref;

		#endregion

		#region Constructor

		/// <summary>
		/// Leaves every field declared here null, so nothing from this class is serialized until a
		/// fill or an assignment sets it.
		/// </summary>
		public ProxyServer()
		{
		}

		#endregion

		#region General Methods

		/// <summary>
		/// Builds an identity-only view of this POCO holding its ID and DisplayName, as set by the
		/// ReferenceObject(ProxyServer) constructor.
		/// </summary>
		public ReferenceObject AsReferenceObject()
		{
			return new ReferenceObject(this);
		}

		/// <summary>
		/// Copies an entity into this POCO. The as-cast yields null for anything but a
		/// TC.ProxyServer, so callers must pass that type. The noid flag is passed unchanged to
		/// base and to each embedded child's FillEmbedded.
		/// </summary>
		protected override void FillAutomatically(SellenorDBEntity e, bool noid = false)
		{
			TC.ProxyServer o = e as TC.ProxyServer;
			// Base runs first, so inherited fields are set before this class's own members.
			base.FillAutomatically(o, noid);

			// Each scalar copy is skipped when its import ignore flag is set, leaving the value
			// this POCO already had; unlike ExportToGeminiObject, null values from the entity are
			// copied through.
			if (!DisplayName_Gemini2Poco_Ignore) DisplayName = o.DisplayName;
			if (!Comment_Gemini2Poco_Ignore) Comment = o.Comment;
			if (!Name_Gemini2Poco_Ignore) Name = o.Name;
			// The password arrives in clear text and IsPasswordEncrypted is not touched; it stays
			// clear until ProtectPassword runs.
			if (!Password_Gemini2Poco_Ignore) Password = o.Password;
			if (!Port_Gemini2Poco_Ignore) Port = o.Port;
			if (!User_Gemini2Poco_Ignore) User = o.User;
			// A relation with no entry in ImportReferenceHandling is skipped entirely, so both
			// Server and Server_Ref keep their prior values.
			if (ImportReferenceHandling.ContainsKey(MemberSchema.Server))
			{
				SellenorDBCollection<TC.ToolServer> myObjectList = o.Server;
				// An empty source collection also produces neither list, so the member stays null
				// and is left out of the JSON rather than appearing as an empty array.
				if (myObjectList.Count != 0)
				{
					// The ImportInfo is read only after the count check, so an empty collection
					// never consults it.
					ImportInfo ii = ImportReferenceHandling[MemberSchema.Server];
					// A null ImportInfo means reference-only import: each child becomes a
					// ReferenceObject through Fill, and no child content is copied.
					if (ii == null)
					{
						Server_Ref = new List<ToolServer.ReferenceObject>();
						foreach (TC.ToolServer v in myObjectList)
						{
							var vReference = new ToolServer.ReferenceObject();
							vReference.Fill(v);
							Server_Ref.Add(vReference);
						}
					} else {
						// A non-null ImportInfo embeds full copies; ii is handed to each child's
						// FillEmbedded together with noid.
						Server = new List<ToolServer>();
						foreach (TC.ToolServer v in myObjectList)
						{
							ToolServer vPOCO = new ToolServer();
							vPOCO.FillEmbedded(v, noid, ii);
							Server.Add(vPOCO);
						}
					}
				}
			}
			// Same object-or-reference pattern as Server, applied to the update collection.
			if (ImportReferenceHandling.ContainsKey(MemberSchema.Update))
			{
				SellenorDBCollection<TC.UpdateInfo> myObjectList = o.Update;
				if (myObjectList.Count != 0)
				{
					ImportInfo ii = ImportReferenceHandling[MemberSchema.Update];
					if (ii == null)
					{
						Update_Ref = new List<UpdateInfo.ReferenceObject>();
						foreach (TC.UpdateInfo v in myObjectList)
						{
							var vReference = new UpdateInfo.ReferenceObject();
							vReference.Fill(v);
							Update_Ref.Add(vReference);
						}
					} else {
						Update = new List<UpdateInfo>();
						foreach (TC.UpdateInfo v in myObjectList)
						{
							UpdateInfo vPOCO = new UpdateInfo();
							vPOCO.FillEmbedded(v, noid, ii);
							Update.Add(vPOCO);
						}
					}
				}
			}
			// The four engine blocks and the call-parameter block below repeat the pattern; only
			// the entity element type and the target list differ.
			if (ImportReferenceHandling.ContainsKey(MemberSchema.KasperskyEngines))
			{
				SellenorDBCollection<EPAVKaspersky> myObjectList = o.KasperskyEngines;
				if (myObjectList.Count != 0)
				{
					ImportInfo ii = ImportReferenceHandling[MemberSchema.KasperskyEngines];
					if (ii == null)
					{
						KasperskyEngines_Ref = new List<ExternalProgram.ReferenceObject>();
						foreach (EPAVKaspersky v in myObjectList)
						{
							var vReference = new ExternalProgram.ReferenceObject();
							vReference.Fill(v);
							KasperskyEngines_Ref.Add(vReference);
						}
					} else {
						KasperskyEngines = new List<ExternalProgram>();
						foreach (EPAVKaspersky v in myObjectList)
						{
							ExternalProgram vPOCO = new ExternalProgram();
							vPOCO.FillEmbedded(v, noid, ii);
							KasperskyEngines.Add(vPOCO);
						}
					}
				}
			}
			if (ImportReferenceHandling.ContainsKey(MemberSchema.Savapi2Engines))
			{
				SellenorDBCollection<EPAVSavapi2> myObjectList = o.Savapi2Engines;
				if (myObjectList.Count != 0)
				{
					ImportInfo ii = ImportReferenceHandling[MemberSchema.Savapi2Engines];
					if (ii == null)
					{
						Savapi2Engines_Ref = new List<ExternalProgram.ReferenceObject>();
						foreach (EPAVSavapi2 v in myObjectList)
						{
							var vReference = new ExternalProgram.ReferenceObject();
							vReference.Fill(v);
							Savapi2Engines_Ref.Add(vReference);
						}
					} else {
						Savapi2Engines = new List<ExternalProgram>();
						foreach (EPAVSavapi2 v in myObjectList)
						{
							ExternalProgram vPOCO = new ExternalProgram();
							vPOCO.FillEmbedded(v, noid, ii);
							Savapi2Engines.Add(vPOCO);
						}
					}
				}
			}
			if (ImportReferenceHandling.ContainsKey(MemberSchema.SophosSXLEngines))
			{
				SellenorDBCollection<EPAVSophosSXL> myObjectList = o.SophosSXLEngines;
				if (myObjectList.Count != 0)
				{
					ImportInfo ii = ImportReferenceHandling[MemberSchema.SophosSXLEngines];
					if (ii == null)
					{
						SophosSXLEngines_Ref = new List<ExternalProgram.ReferenceObject>();
						foreach (EPAVSophosSXL v in myObjectList)
						{
							var vReference = new ExternalProgram.ReferenceObject();
							vReference.Fill(v);
							SophosSXLEngines_Ref.Add(vReference);
						}
					} else {
						SophosSXLEngines = new List<ExternalProgram>();
						foreach (EPAVSophosSXL v in myObjectList)
						{
							ExternalProgram vPOCO = new ExternalProgram();
							vPOCO.FillEmbedded(v, noid, ii);
							SophosSXLEngines.Add(vPOCO);
						}
					}
				}
			}
			if (ImportReferenceHandling.ContainsKey(MemberSchema.SophosSXLCallParams))
			{
				SellenorDBCollection<EPAVSophosSXLCallParams> myObjectList = o.SophosSXLCallParams;
				if (myObjectList.Count != 0)
				{
					ImportInfo ii = ImportReferenceHandling[MemberSchema.SophosSXLCallParams];
					if (ii == null)
					{
						SophosSXLCallParams_Ref = new List<EPAVCallParams.ReferenceObject>();
						foreach (EPAVSophosSXLCallParams v in myObjectList)
						{
							var vReference = new EPAVCallParams.ReferenceObject();
							vReference.Fill(v);
							SophosSXLCallParams_Ref.Add(vReference);
						}
					} else {
						SophosSXLCallParams = new List<EPAVCallParams>();
						foreach (EPAVSophosSXLCallParams v in myObjectList)
						{
							EPAVCallParams vPOCO = new EPAVCallParams();
							vPOCO.FillEmbedded(v, noid, ii);
							SophosSXLCallParams.Add(vPOCO);
						}
					}
				}
			}
			if (ImportReferenceHandling.ContainsKey(MemberSchema.KASEngines))
			{
				SellenorDBCollection<EPKAS> myObjectList = o.KASEngines;
				if (myObjectList.Count != 0)
				{
					ImportInfo ii = ImportReferenceHandling[MemberSchema.KASEngines];
					if (ii == null)
					{
						KASEngines_Ref = new List<ExternalProgram.ReferenceObject>();
						foreach (EPKAS v in myObjectList)
						{
							var vReference = new ExternalProgram.ReferenceObject();
							vReference.Fill(v);
							KASEngines_Ref.Add(vReference);
						}
					} else {
						KASEngines = new List<ExternalProgram>();
						foreach (EPKAS v in myObjectList)
						{
							ExternalProgram vPOCO = new ExternalProgram();
							vPOCO.FillEmbedded(v, noid, ii);
							KASEngines.Add(vPOCO);
						}
					}
				}
			}
			if (ImportReferenceHandling.ContainsKey(MemberSchema.SandboxCloudCfgs))
			{
				SellenorDBCollection<TC.SandboxCloudCfg> myObjectList = o.SandboxCloudCfgs;
				if (myObjectList.Count != 0)
				{
					ImportInfo ii = ImportReferenceHandling[MemberSchema.SandboxCloudCfgs];
					if (ii == null)
					{
						SandboxCloudCfgs_Ref = new List<SandboxCloudCfg.ReferenceObject>();
						foreach (TC.SandboxCloudCfg v in myObjectList)
						{
							var vReference = new SandboxCloudCfg.ReferenceObject();
							vReference.Fill(v);
							SandboxCloudCfgs_Ref.Add(vReference);
						}
					} else {
						SandboxCloudCfgs = new List<SandboxCloudCfg>();
						foreach (TC.SandboxCloudCfg v in myObjectList)
						{
							SandboxCloudCfg vPOCO = new SandboxCloudCfg();
							vPOCO.FillEmbedded(v, noid, ii);
							SandboxCloudCfgs.Add(vPOCO);
						}
					}
				}
			}
			// For the single-valued relation, a null entity reference plays the role of the empty
			// collection: neither WebServices nor WebServices_Ref is created.
			if (ImportReferenceHandling.ContainsKey(MemberSchema.WebServices))
			{
				TC.WebServiceDefinition v = o.WebServices;
				if (!(v is null))
				{
					ImportInfo ii = ImportReferenceHandling[MemberSchema.WebServices];
					if (ii == null)
					{
						// Example: an entry present with a null ImportInfo and a non-null entity
						// value sets WebServices_Ref and leaves WebServices untouched.
						WebServices_Ref = new WebServiceDefinition.ReferenceObject();
						WebServices_Ref.Fill(v);
					} else {
						WebServices = new WebServiceDefinition();
						WebServices.FillEmbedded(v, noid, ii);
					}
				}
			}
		}

		/// <summary>
		/// Encrypts sensitive data in place: first this object's own password, then each embedded
		/// child list. Children are visited only when the relation's handling entry is non-null,
		/// which is the case where full objects rather than references are held; the _Ref lists are
		/// never visited.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			// ProtectPassword rejects a null protector only when there is a clear-text password to
			// encrypt, so this call passes with a null protector when Password is null, already
			// encrypted or ignored.
			ProtectPassword(dataProtector);
			if (Server != null)
			{
				// The import map wins over the export map: if Server has an import entry, even a
				// null one, the export map is not consulted. Example: an import entry of null and
				// an export entry of non-null leave the Server children unprotected.
				if (ImportReferenceHandling.ContainsKey(MemberSchema.Server))
				{
					if (ImportReferenceHandling[MemberSchema.Server] != null)
					{
						foreach (ToolServer v in Server)
						{
							// Null elements in the list are skipped rather than dereferenced.
							if (v is null) continue;
							v.Protect(dataProtector);
						}
					}
				} else if (ExportReferenceHandling.ContainsKey(MemberSchema.Server)) {
					if (ExportReferenceHandling[MemberSchema.Server] != null)
					{
						foreach (ToolServer v in Server)
						{
							if (v is null) continue;
							v.Protect(dataProtector);
						}
					}
				}
			}
			// Same guard chain as Server: the list must be non-null, then the import entry is
			// checked, then the export entry.
			if (Update != null)
			{
				if (ImportReferenceHandling.ContainsKey(MemberSchema.Update))
				{
					if (ImportReferenceHandling[MemberSchema.Update] != null)
					{
						foreach (UpdateInfo v in Update)
						{
							if (v is null) continue;
							v.Protect(dataProtector);
						}
					}
				} else if (ExportReferenceHandling.ContainsKey(MemberSchema.Update)) {
					if (ExportReferenceHandling[MemberSchema.Update] != null)
					{
						foreach (UpdateInfo v in Update)
						{
							if (v is null) continue;
							v.Protect(dataProtector);
						}
					}
				}
			}
			if (KasperskyEngines != null)
			{
				if (ImportReferenceHandling.ContainsKey(MemberSchema.KasperskyEngines))
				{
					if (ImportReferenceHandling[MemberSchema.KasperskyEngines] != null)
					{
						foreach (ExternalProgram v in KasperskyEngines)
						{
							if (v is null) continue;
							v.Protect(dataProtector);
						}
					}
				} else if (ExportReferenceHandling.ContainsKey(MemberSchema.KasperskyEngines)) {
					if (ExportReferenceHandling[MemberSchema.KasperskyEngines] != null)
					{
						foreach (ExternalProgram v in KasperskyEngines)
						{
							if (v is null) continue;
							v.Protect(dataProtector);
						}
					}
				}
			}
			if (Savapi2Engines != null)
			{
				if (ImportReferenceHandling.ContainsKey(MemberSchema.Savapi2Engines))
				{
					if (ImportReferenceHandling[MemberSchema.Savapi2Engines] != null)
					{
						foreach (ExternalProgram v in Savapi2Engines)
						{
							if (v is null) continue;
							v.Protect(dataProtector);
						}
					}
				} else if (ExportReferenceHandling.ContainsKey(MemberSchema.Savapi2Engines)) {
					if (ExportReferenceHandling[MemberSchema.Savapi2Engines] != null)
					{
						foreach (ExternalProgram v in Savapi2Engines)
						{
							if (v is null) continue;
							v.Protect(dataProtector);
						}
					}
				}
			}
			if (SophosSXLEngines != null)
			{
				if (ImportReferenceHandling.ContainsKey(MemberSchema.SophosSXLEngines))
				{
					if (ImportReferenceHandling[MemberSchema.SophosSXLEngines] != null)
					{
						foreach (ExternalProgram v in SophosSXLEngines)
						{
							if (v is null) continue;
							v.Protect(dataProtector);
						}
					}
				} else if (ExportReferenceHandling.ContainsKey(MemberSchema.SophosSXLEngines)) {
					if (ExportReferenceHandling[MemberSchema.SophosSXLEngines] != null)
					{
						foreach (ExternalProgram v in SophosSXLEngines)
						{
							if (v is null) continue;
							v.Protect(dataProtector);
						}
					}
				}
			}
			if (SophosSXLCallParams != null)
			{
				if (ImportReferenceHandling.ContainsKey(MemberSchema.SophosSXLCallParams))
				{
					if (ImportReferenceHandling[MemberSchema.SophosSXLCallParams] != null)
					{
						foreach (EPAVCallParams v in SophosSXLCallParams)
						{
							if (v is null) continue;
							v.Protect(dataProtector);
						}
					}
				} else if (ExportReferenceHandling.ContainsKey(MemberSchema.SophosSXLCallParams)) {
					if (ExportReferenceHandling[MemberSchema.SophosSXLCallParams] != null)
					{
						foreach (EPAVCallParams v in SophosSXLCallParams)
						{
							if (v is null) continue;
							v.Protect(dataProtector);
						}
					}
				}
			}
			if (KASEngines != null)
			{
				if (ImportReferenceHandling.ContainsKey(MemberSchema.KASEngines))
				{
					if (ImportReferenceHandling[MemberSchema.KASEngines] != null)
					{
						foreach (ExternalProgram v in KASEngines)
						{
							if (v is null) continue;
							v.Protect(dataProtector);
						}
					}
				} else if (ExportReferenceHandling.ContainsKey(MemberSchema.KASEngines)) {
					if (ExportReferenceHandling[MemberSchema.KASEngines] != null)
					{
						foreach (ExternalProgram v in KASEngines)
						{
							if (v is null) continue;
							v.Protect(dataProtector);
						}
					}
				}
			}
			if (SandboxCloudCfgs != null)
			{
				if (ImportReferenceHandling.ContainsKey(MemberSchema.SandboxCloudCfgs))
				{
					if (ImportReferenceHandling[MemberSchema.SandboxCloudCfgs] != null)
					{
						foreach (SandboxCloudCfg v in SandboxCloudCfgs)
						{
							if (v is null) continue;
							v.Protect(dataProtector);
						}
					}
				} else if (ExportReferenceHandling.ContainsKey(MemberSchema.SandboxCloudCfgs)) {
					if (ExportReferenceHandling[MemberSchema.SandboxCloudCfgs] != null)
					{
						foreach (SandboxCloudCfg v in SandboxCloudCfgs)
						{
							if (v is null) continue;
							v.Protect(dataProtector);
						}
					}
				}
			}
			// WebServices has no outer null check; the is-null test inside each branch covers it.
			if (ImportReferenceHandling.ContainsKey(MemberSchema.WebServices))
			{
				if (ImportReferenceHandling[MemberSchema.WebServices] != null)
				{
					WebServiceDefinition v = WebServices;
					// The return ends the method, which equals skipping only because this block is
					// last; any step added after it would be bypassed when WebServices is null.
					if (v is null) return;
					v.Protect(dataProtector);
				}
			} else if (ExportReferenceHandling.ContainsKey(MemberSchema.WebServices)) {
				if (ExportReferenceHandling[MemberSchema.WebServices] != null)
				{
					WebServiceDefinition v = WebServices;
					if (v is null) return;
					v.Protect(dataProtector);
				}
			}
		}

		/// <summary>
		/// Mirror of ProtectAutomatically: decrypts the password, then the same embedded children
		/// under the same import-before-export rule. As long as the handling maps are unchanged
		/// between the two calls, every list protected by one is unprotected by the other.
		/// </summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			// The password is handled first here, in the same order as in ProtectAutomatically.
			UnprotectPassword(dataProtector);
			// Lists left null by FillAutomatically, such as empty or reference-mode relations, are
			// skipped by this check.
			if (Server != null)
			{
				if (ImportReferenceHandling.ContainsKey(MemberSchema.Server))
				{
					if (ImportReferenceHandling[MemberSchema.Server] != null)
					{
						foreach (ToolServer v in Server)
						{
							if (v is null) continue;
							v.Unprotect(dataProtector);
						}
					}
				} else if (ExportReferenceHandling.ContainsKey(MemberSchema.Server)) {
					if (ExportReferenceHandling[MemberSchema.Server] != null)
					{
						foreach (ToolServer v in Server)
						{
							if (v is null) continue;
							v.Unprotect(dataProtector);
						}
					}
				}
			}
			if (Update != null)
			{
				if (ImportReferenceHandling.ContainsKey(MemberSchema.Update))
				{
					if (ImportReferenceHandling[MemberSchema.Update] != null)
					{
						foreach (UpdateInfo v in Update)
						{
							if (v is null) continue;
							v.Unprotect(dataProtector);
						}
					}
				} else if (ExportReferenceHandling.ContainsKey(MemberSchema.Update)) {
					if (ExportReferenceHandling[MemberSchema.Update] != null)
					{
						foreach (UpdateInfo v in Update)
						{
							if (v is null) continue;
							v.Unprotect(dataProtector);
						}
					}
				}
			}
			if (KasperskyEngines != null)
			{
				if (ImportReferenceHandling.ContainsKey(MemberSchema.KasperskyEngines))
				{
					if (ImportReferenceHandling[MemberSchema.KasperskyEngines] != null)
					{
						foreach (ExternalProgram v in KasperskyEngines)
						{
							if (v is null) continue;
							v.Unprotect(dataProtector);
						}
					}
				} else if (ExportReferenceHandling.ContainsKey(MemberSchema.KasperskyEngines)) {
					if (ExportReferenceHandling[MemberSchema.KasperskyEngines] != null)
					{
						foreach (ExternalProgram v in KasperskyEngines)
						{
							if (v is null) continue;
							v.Unprotect(dataProtector);
						}
					}
				}
			}
			if (Savapi2Engines != null)
			{
				if (ImportReferenceHandling.ContainsKey(MemberSchema.Savapi2Engines))
				{
					if (ImportReferenceHandling[MemberSchema.Savapi2Engines] != null)
					{
						foreach (ExternalProgram v in Savapi2Engines)
						{
							if (v is null) continue;
							v.Unprotect(dataProtector);
						}
					}
				} else if (ExportReferenceHandling.ContainsKey(MemberSchema.Savapi2Engines)) {
					if (ExportReferenceHandling[MemberSchema.Savapi2Engines] != null)
					{
						foreach (ExternalProgram v in Savapi2Engines)
						{
							if (v is null) continue;
							v.Unprotect(dataProtector);
						}
					}
				}
			}
			if (SophosSXLEngines != null)
			{
				if (ImportReferenceHandling.ContainsKey(MemberSchema.SophosSXLEngines))
				{
					if (ImportReferenceHandling[MemberSchema.SophosSXLEngines] != null)
					{
						foreach (ExternalProgram v in SophosSXLEngines)
						{
							if (v is null) continue;
							v.Unprotect(dataProtector);
						}
					}
				} else if (ExportReferenceHandling.ContainsKey(MemberSchema.SophosSXLEngines)) {
					if (ExportReferenceHandling[MemberSchema.SophosSXLEngines] != null)
					{
						foreach (ExternalProgram v in SophosSXLEngines)
						{
							if (v is null) continue;
							v.Unprotect(dataProtector);
						}
					}
				}
			}
			if (SophosSXLCallParams != null)
			{
				if (ImportReferenceHandling.ContainsKey(MemberSchema.SophosSXLCallParams))
				{
					if (ImportReferenceHandling[MemberSchema.SophosSXLCallParams] != null)
					{
						foreach (EPAVCallParams v in SophosSXLCallParams)
						{
							if (v is null) continue;
							v.Unprotect(dataProtector);
						}
					}
				} else if (ExportReferenceHandling.ContainsKey(MemberSchema.SophosSXLCallParams)) {
					if (ExportReferenceHandling[MemberSchema.SophosSXLCallParams] != null)
					{
						foreach (EPAVCallParams v in SophosSXLCallParams)
						{
							if (v is null) continue;
							v.Unprotect(dataProtector);
						}
					}
				}
			}
			if (KASEngines != null)
			{
				if (ImportReferenceHandling.ContainsKey(MemberSchema.KASEngines))
				{
					if (ImportReferenceHandling[MemberSchema.KASEngines] != null)
					{
						foreach (ExternalProgram v in KASEngines)
						{
							if (v is null) continue;
							v.Unprotect(dataProtector);
						}
					}
				} else if (ExportReferenceHandling.ContainsKey(MemberSchema.KASEngines)) {
					if (ExportReferenceHandling[MemberSchema.KASEngines] != null)
					{
						foreach (ExternalProgram v in KASEngines)
						{
							if (v is null) continue;
							v.Unprotect(dataProtector);
						}
					}
				}
			}
			if (SandboxCloudCfgs != null)
			{
				if (ImportReferenceHandling.ContainsKey(MemberSchema.SandboxCloudCfgs))
				{
					if (ImportReferenceHandling[MemberSchema.SandboxCloudCfgs] != null)
					{
						foreach (SandboxCloudCfg v in SandboxCloudCfgs)
						{
							if (v is null) continue;
							v.Unprotect(dataProtector);
						}
					}
				} else if (ExportReferenceHandling.ContainsKey(MemberSchema.SandboxCloudCfgs)) {
					if (ExportReferenceHandling[MemberSchema.SandboxCloudCfgs] != null)
					{
						foreach (SandboxCloudCfg v in SandboxCloudCfgs)
						{
							if (v is null) continue;
							v.Unprotect(dataProtector);
						}
					}
				}
			}
			if (ImportReferenceHandling.ContainsKey(MemberSchema.WebServices))
			{
				if (ImportReferenceHandling[MemberSchema.WebServices] != null)
				{
					WebServiceDefinition v = WebServices;
					// Same early-return caveat as in ProtectAutomatically: safe only while this
					// remains the final block.
					if (v is null) return;
					v.Unprotect(dataProtector);
				}
			} else if (ExportReferenceHandling.ContainsKey(MemberSchema.WebServices)) {
				if (ExportReferenceHandling[MemberSchema.WebServices] != null)
				{
					WebServiceDefinition v = WebServices;
					if (v is null) return;
					v.Unprotect(dataProtector);
				}
			}
		}

		/// <summary>
		/// Holds the protector's ciphertext for Password. The JsonProperty attribute lets Json.NET
		/// assign it through the private setter, so an encrypted POCO survives a serialize and
		/// deserialize round trip.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string PasswordEncrypted { get; private set; }

		/// <summary>
		/// Serialized along with PasswordEncrypted and used by both password methods as a guard
		/// against double encryption or decryption. If it is set to true while PasswordEncrypted is
		/// null, UnprotectPassword returns without change and ExportToGeminiObject skips the
		/// password.
		/// </summary>
		public bool IsPasswordEncrypted { get; set; }

		/// <summary>
		/// When true, both password methods return early and the password stays in whatever form it
		/// has; JsonIgnore keeps the flag itself out of the data.
		/// </summary>
		[JsonIgnore]
		protected bool IgnoreProtectionForPassword { get; set; }

		/// <summary>
		/// Decrypts PasswordEncrypted back into Password. The guards run in order: not marked
		/// encrypted, no ciphertext, or protection ignored each return without change, and only
		/// after them is a null protector rejected.
		/// </summary>
		protected void UnprotectPassword(IDataProtector dataProtector)
		{
			if (IsPasswordEncrypted != true) return;
			if (PasswordEncrypted is null) return;
			if (IgnoreProtectionForPassword) return;
			if (dataProtector is null) throw new ArgumentNullException("dataProtector", "Can not get decrypted data of PasswordEncrypted because protector is null.");
			// IsPasswordEncrypted is cleared only after Unprotect returns, so if decryption
			// throws, the object stays marked encrypted with its ciphertext intact.
			string value = dataProtector.Unprotect(PasswordEncrypted);
			IsPasswordEncrypted = false;
			Password = value;
		}

		/// <summary>
		/// Encrypts Password into PasswordEncrypted. Example: with Password set, the flag false,
		/// ignore off and a protector given, PasswordEncrypted receives the ciphertext, the flag
		/// becomes true and Password becomes null; a second call then returns at the first guard.
		/// </summary>
		protected void ProtectPassword(IDataProtector dataProtector)
		{
			if (IsPasswordEncrypted == true) return;
			if (Password is null) return;
			if (IgnoreProtectionForPassword) return;
			if (dataProtector is null) throw new ArgumentNullException("dataProtector", "Can not get encrypted data of Password because protector is null.");
			PasswordEncrypted = dataProtector.Protect(Password);
			IsPasswordEncrypted = true;
			// Clearing Password keeps the clear text out of the JSON, since null fields are
			// omitted.
			Password = null;
		}

		/// <summary>
		/// Protected flags, one per scalar field, that make FillAutomatically leave that field as
		/// it is; JsonIgnore keeps them from travelling with the data.
		/// </summary>
		[JsonIgnore]
		protected bool DisplayName_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool Comment_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool Name_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool Password_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool Port_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool User_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		/// Switches off every scalar import at once. Relation handling in FillAutomatically is not
		/// affected, since it depends only on ImportReferenceHandling.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			DisplayName_Gemini2Poco_Ignore = true;
			Comment_Gemini2Poco_Ignore = true;
			Name_Gemini2Poco_Ignore = true;
			Password_Gemini2Poco_Ignore = true;
			Port_Gemini2Poco_Ignore = true;
			User_Gemini2Poco_Ignore = true;
		}

		/// <summary>
		/// Export-direction flags checked by ExportToGeminiObject; they are independent of the
		/// import flags above.
		/// </summary>
		[JsonIgnore]
		protected bool DisplayName_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool Comment_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool Name_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool Password_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool Port_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool User_Poco2Gemini_Ignore { get; set; }

		/// <summary>
		/// Switches off every scalar export, so ExportToGeminiObject then performs only the base
		/// class step.
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
			DisplayName_Poco2Gemini_Ignore = true;
			Comment_Poco2Gemini_Ignore = true;
			Name_Poco2Gemini_Ignore = true;
			Password_Poco2Gemini_Ignore = true;
			Port_Poco2Gemini_Ignore = true;
			User_Poco2Gemini_Ignore = true;
		}

		/// <summary>
		/// Writes this POCO's scalars onto an entity. Null fields and an empty Port are skipped, so
		/// a partially filled POCO leaves the other entity values as they were; this method cannot
		/// write a null onto the entity.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
			var o = entity as TC.ProxyServer;
			// Base is called with the cast result, so inherited fields are written before this
			// class's own.
			base.ExportToGeminiObject(o);

			if (!DisplayName_Poco2Gemini_Ignore && !(DisplayName is null)) o.DisplayName = DisplayName;
			if (!Comment_Poco2Gemini_Ignore && !(Comment is null)) o.Comment = Comment;
			if (!Name_Poco2Gemini_Ignore && !(Name is null)) o.Name = Name;
			// The password is written only in clear-text form and skipped while
			// IsPasswordEncrypted is true, so UnprotectAutomatically must run before export for a
			// password change to reach the entity; ciphertext is never copied.
			if (!Password_Poco2Gemini_Ignore && !IsPasswordEncrypted && !(Password is null)) o.Password = Password;
			if (!Port_Poco2Gemini_Ignore && Port.HasValue) o.Port = Port.Value;
			if (!User_Poco2Gemini_Ignore && !(User is null)) o.User = User;
		}

		/// <summary>
		/// Writes related collections onto the entity through Services. For each relation with an
		/// ExportReferenceHandling entry, a non-null ExportInfo writes the full child objects from
		/// the main list, while a null entry links existing entities from the _Ref list. Relations
		/// without an entry are left alone.
		/// </summary>
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		{
			var o = entity as TC.ProxyServer;
			base.ExportReferencedObjects(ctx, o);

			if (ExportReferenceHandling.ContainsKey(MemberSchema.Server))
			{
				ExportInfo ei = ExportReferenceHandling[MemberSchema.Server];
				if (ei != null)
				{
					// A null list means nothing is logged or written for this relation, whereas an
					// empty list is still passed to Services.
					if (this.Server != null)
					{
						// The change log is recorded before the write, with ei.LogAsReference
						// passed along in the object branch; the result of IsCreating(o) and ei
						// are handed to SetMultiObject.
						Services.SetChangeLogObject(this, MemberSchema.Server, (IEnumerable<ToolServer>)Server, ei.LogAsReference);
						Services.SetMultiObject<ToolServer, TC.ToolServer>(ctx, Server, o, MemberSchema.Server, IsCreating(o), ei);
					}
				} else {
					// In reference mode the full Server list is ignored even if it is set; only
					// Server_Ref is read.
					if (Server_Ref != null)
					{
						Services.SetChangeLogReference(this, MemberSchema.Server, (IEnumerable<ToolServer.ReferenceObject>)Server_Ref);
						Services.SetMultiReference<ToolServer.ReferenceObject, TC.ToolServer>(ctx, Server_Ref, o, MemberSchema.Server);
					}
				}
			}
			if (ExportReferenceHandling.ContainsKey(MemberSchema.Update))
			{
				ExportInfo ei = ExportReferenceHandling[MemberSchema.Update];
				if (ei != null)
				{
					if (this.Update != null)
					{
						Services.SetChangeLogObject(this, MemberSchema.Update, (IEnumerable<UpdateInfo>)Update, ei.LogAsReference);
						Services.SetMultiObject<UpdateInfo, TC.UpdateInfo>(ctx, Update, o, MemberSchema.Update, IsCreating(o), ei);
					}
				} else {
					if (Update_Ref != null)
					{
						Services.SetChangeLogReference(this, MemberSchema.Update, (IEnumerable<UpdateInfo.ReferenceObject>)Update_Ref);
						Services.SetMultiReference<UpdateInfo.ReferenceObject, TC.UpdateInfo>(ctx, Update_Ref, o, MemberSchema.Update);
					}
				}
			}
			if (ExportReferenceHandling.ContainsKey(MemberSchema.KasperskyEngines))
			{
				ExportInfo ei = ExportReferenceHandling[MemberSchema.KasperskyEngines];
				if (ei != null)
				{
					if (this.KasperskyEngines != null)
					{
						Services.SetChangeLogObject(this, MemberSchema.KasperskyEngines, (IEnumerable<ExternalProgram>)KasperskyEngines, ei.LogAsReference);
						// The first type argument is the POCO element type and the second the
						// entity element type; the engine lists share ExternalProgram but each
						// names its own entity type here.
						Services.SetMultiObject<ExternalProgram, EPAVKaspersky>(ctx, KasperskyEngines, o, MemberSchema.KasperskyEngines, IsCreating(o), ei);
					}
				} else {
					if (KasperskyEngines_Ref != null)
					{
						Services.SetChangeLogReference(this, MemberSchema.KasperskyEngines, (IEnumerable<ExternalProgram.ReferenceObject>)KasperskyEngines_Ref);
						Services.SetMultiReference<ExternalProgram.ReferenceObject, EPAVKaspersky>(ctx, KasperskyEngines_Ref, o, MemberSchema.KasperskyEngines);
					}
				}
			}
			if (ExportReferenceHandling.ContainsKey(MemberSchema.Savapi2Engines))
			{
				ExportInfo ei = ExportReferenceHandling[MemberSchema.Savapi2Engines];
				if (ei != null)
				{
					if (this.Savapi2Engines != null)
					{
						Services.SetChangeLogObject(this, MemberSchema.Savapi2Engines, (IEnumerable<ExternalProgram>)Savapi2Engines, ei.LogAsReference);
						Services.SetMultiObject<ExternalProgram, EPAVSavapi2>(ctx, Savapi2Engines, o, MemberSchema.Savapi2Engines, IsCreating(o), ei);
					}
				} else {
					if (Savapi2Engines_Ref != null)
					{
						Services.SetChangeLogReference(this, MemberSchema.Savapi2Engines, (IEnumerable<ExternalProgram.ReferenceObject>)Savapi2Engines_Ref);
						Services.SetMultiReference<ExternalProgram.ReferenceObject, EPAVSavapi2>(ctx, Savapi2Engines_Ref, o, MemberSchema.Savapi2Engines);
					}
				}
			}
			if (ExportReferenceHandling.ContainsKey(MemberSchema.SophosSXLEngines))
			{
				ExportInfo ei = ExportReferenceHandling[MemberSchema.SophosSXLEngines];
				if (ei != null)
				{
					if (this.SophosSXLEngines != null)
					{
						Services.SetChangeLogObject(this, MemberSchema.SophosSXLEngines, (IEnumerable<ExternalProgram>)SophosSXLEngines, ei.LogAsReference);
						Services.SetMultiObject<ExternalProgram, EPAVSophosSXL>(ctx, SophosSXLEngines, o, MemberSchema.SophosSXLEngines, IsCreating(o), ei);
					}
				} else {
					if (SophosSXLEngines_Ref != null)
					{
						Services.SetChangeLogReference(this, MemberSchema.SophosSXLEngines, (IEnumerable<ExternalProgram.ReferenceObject>)SophosSXLEngines_Ref);
						Services.SetMultiReference<ExternalProgram.ReferenceObject, EPAVSophosSXL>(ctx, SophosSXLEngines_Ref, o, MemberSchema.SophosSXLEngines);
					}
				}
			}
			if (ExportReferenceHandling.ContainsKey(MemberSchema.SophosSXLCallParams))
			{
				ExportInfo ei = ExportReferenceHandling[MemberSchema.SophosSXLCallParams];
				if (ei != null)
				{
					if (this.SophosSXLCallParams != null)
					{
						Services.SetChangeLogObject(this, MemberSchema.SophosSXLCallParams, (IEnumerable<EPAVCallParams>)SophosSXLCallParams, ei.LogAsReference);
						Services.SetMultiObject<EPAVCallParams, EPAVSophosSXLCallParams>(ctx, SophosSXLCallParams, o, MemberSchema.SophosSXLCallParams, IsCreating(o), ei);
					}
				} else {
					if (SophosSXLCallParams_Ref != null)
					{
						Services.SetChangeLogReference(this, MemberSchema.SophosSXLCallParams, (IEnumerable<EPAVCallParams.ReferenceObject>)SophosSXLCallParams_Ref);
						Services.SetMultiReference<EPAVCallParams.ReferenceObject, EPAVSophosSXLCallParams>(ctx, SophosSXLCallParams_Ref, o, MemberSchema.SophosSXLCallParams);
					}
				}
			}
			if (ExportReferenceHandling.ContainsKey(MemberSchema.KASEngines))
			{
				ExportInfo ei = ExportReferenceHandling[MemberSchema.KASEngines];
				if (ei != null)
				{
					if (this.KASEngines != null)
					{
						Services.SetChangeLogObject(this, MemberSchema.KASEngines, (IEnumerable<ExternalProgram>)KASEngines, ei.LogAsReference);
						Services.SetMultiObject<ExternalProgram, EPKAS>(ctx, KASEngines, o, MemberSchema.KASEngines, IsCreating(o), ei);
					}
				} else {
					if (KASEngines_Ref != null)
					{
						Services.SetChangeLogReference(this, MemberSchema.KASEngines, (IEnumerable<ExternalProgram.ReferenceObject>)KASEngines_Ref);
						Services.SetMultiReference<ExternalProgram.ReferenceObject, EPKAS>(ctx, KASEngines_Ref, o, MemberSchema.KASEngines);
					}
				}
			}
			if (ExportReferenceHandling.ContainsKey(MemberSchema.SandboxCloudCfgs))
			{
				ExportInfo ei = ExportReferenceHandling[MemberSchema.SandboxCloudCfgs];
				if (ei != null)
				{
					if (this.SandboxCloudCfgs != null)
					{
						Services.SetChangeLogObject(this, MemberSchema.SandboxCloudCfgs, (IEnumerable<SandboxCloudCfg>)SandboxCloudCfgs, ei.LogAsReference);
						Services.SetMultiObject<SandboxCloudCfg, TC.SandboxCloudCfg>(ctx, SandboxCloudCfgs, o, MemberSchema.SandboxCloudCfgs, IsCreating(o), ei);
					}
				} else {
					if (SandboxCloudCfgs_Ref != null)
					{
						Services.SetChangeLogReference(this, MemberSchema.SandboxCloudCfgs, (IEnumerable<SandboxCloudCfg.ReferenceObject>)SandboxCloudCfgs_Ref);
						Services.SetMultiReference<SandboxCloudCfg.ReferenceObject, TC.SandboxCloudCfg>(ctx, SandboxCloudCfgs_Ref, o, MemberSchema.SandboxCloudCfgs);
					}
				}
			}
			// The single-valued relation uses SetSingleObject and SetSingleReference, with the
			// same null-skip rules as the lists.
			if (ExportReferenceHandling.ContainsKey(MemberSchema.WebServices))
			{
				ExportInfo ei = ExportReferenceHandling[MemberSchema.WebServices];
				if (ei != null)
				{
					if (this.WebServices != null)
					{
						// Unlike the list branches, no IEnumerable cast is applied, so the change
						// log receives the single object itself.
						Services.SetChangeLogObject(this, MemberSchema.WebServices, WebServices, ei.LogAsReference);
						Services.SetSingleObject<WebServiceDefinition, TC.WebServiceDefinition>(ctx, WebServices, o, MemberSchema.WebServices, IsCreating(o), ei);
					}
				} else {
					if (WebServices_Ref != null)
					{
						Services.SetChangeLogReference(this, MemberSchema.WebServices, WebServices_Ref);
						Services.SetSingleReference<WebServiceDefinition.ReferenceObject, TC.WebServiceDefinition>(ctx, WebServices_Ref, o, MemberSchema.WebServices);
					}
				}
			}
		}

		#endregion

		#region ProxyServerReferenceObject

		/// <summary>
		/// Identity-only form of a proxy server holding ObjectID and DisplayName; no password,
		/// scalar settings or child data are carried.
		/// </summary>
		public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
		{
			#region Constructor

			/// <summary>
			/// Leaves both values unset for later filling.
			/// </summary>
			public ReferenceObject()
			{
			}

			/// <summary>
			/// Builds the reference from a POCO rather than an entity; ObjectID comes from the
			/// inherited ID.
			/// </summary>
			public ReferenceObject(ProxyServer o)
			{
				ObjectID = o.ID;
				DisplayName = o.DisplayName;
			}

			#endregion

			#region General Methods

			/// <summary>
			/// Builds the reference from an entity: base runs first, then DisplayName is copied. As
			/// with the outer class, e must be a TC.ProxyServer, since the as-cast yields null for
			/// any other type.
			/// </summary>
			protected override void FillAutomatically(SellenorDBEntity e)
			{
				var o = e as TC.ProxyServer;
				base.FillAutomatically(o);
				DisplayName = o.DisplayName;
			}

			#endregion
		}

		#endregion
	}

	#endregion
}
