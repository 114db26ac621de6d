/*
 * Copies an AdmissionList Gemini entity into this JSON-serialisable object and back. Enabled is
 * the only plain scalar declared here; the location, domain and server members and the Entries
 * collection are each read on fill as either full embedded copies or bare references, according to
 * the member's entry in ImportReferenceHandling. ExportReferencedObjects writes them back in the
 * form chosen by ExportReferenceHandling, while ExportToGeminiObject handles only Enabled among
 * the fields declared here. The protect and unprotect overrides pass the data protector to
 * embedded members and entries only, and each member is handled on its own, so one can be embedded
 * while another is a reference.
 */
using Newtonsoft.Json;
using static MelvoRa.Gemini.Poco.Services;

namespace TC.Poco
{
	using OBDALIA.Poco;
	public class AdmissionList : SellenorDBEntityTC
	{
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? Enabled;

		/// <summary>
		/// Each referenced member has a full form and a _Ref form; a fill call sets at most one of
		/// the pair, and ExportReferencedObjects reads the one that matches the export handling.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public LocationBase LocationAccess;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public LocationBase.ReferenceObject LocationAccess_Ref;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public ToolDomain DomainAccess;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public ToolDomain.ReferenceObject DomainAccess_Ref;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public ToolServer ServerAccess;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public ToolServer.ReferenceObject ServerAccess_Ref;

		/// <summary>
		/// AdmissionEntry comes from OBDALIA.Poco; Entries and Entries_Ref are built as new lists
		/// on fill and stay null when the source collection is empty.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public System.Collections.Generic.List<AdmissionEntry> Entries;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public System.Collections.Generic.List<AdmissionEntry.ReferenceObject> Entries_Ref;

		/// <summary>
		/// Copies Enabled unless ignored, then treats each referenced member alike: no import entry
		/// skips the member, a null source skips it, a null handling value fills a reference, and
		/// any other value fills an embedded copy with that handling and noid.
		/// </summary>
		protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
		{
			var obj = (TC.AdmissionList)e;
			base.FillAutomatically(obj, noid);
			if (!Enabled_Gemini2Poco_Ignore)
			{
				Enabled = obj.Enabled;
			}
			if (ImportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.LocationAccess))
			{
				var referencedObject = obj.LocationAccess;
				if (referencedObject != null)
				{
					var importHandling = ImportReferenceHandling[TC.AdmissionList.MemberSchema.LocationAccess];
					// A null handling value selects the reference form, which differs from an
					// absent key, which skips the member altogether.
					if (importHandling == null)
					{
						LocationAccess_Ref = new Poco.LocationBase.ReferenceObject();
						LocationAccess_Ref.Fill(referencedObject);
					}
					else
					{
						LocationAccess = new Poco.LocationBase();
						LocationAccess.FillEmbedded(referencedObject, noid, importHandling);
					}
				}
			}
			if (ImportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.DomainAccess))
			{
				var referencedObject = obj.DomainAccess;
				if (referencedObject != null)
				{
					var importHandling = ImportReferenceHandling[TC.AdmissionList.MemberSchema.DomainAccess];
					if (importHandling == null)
					{
						DomainAccess_Ref = new Poco.ToolDomain.ReferenceObject();
						DomainAccess_Ref.Fill(referencedObject);
					}
					else
					{
						DomainAccess = new Poco.ToolDomain();
						DomainAccess.FillEmbedded(referencedObject, noid, importHandling);
					}
				}
			}
			if (ImportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.ServerAccess))
			{
				var referencedObject = obj.ServerAccess;
				if (referencedObject != null)
				{
					var importHandling = ImportReferenceHandling[TC.AdmissionList.MemberSchema.ServerAccess];
					if (importHandling == null)
					{
						ServerAccess_Ref = new Poco.ToolServer.ReferenceObject();
						ServerAccess_Ref.Fill(referencedObject);
					}
					else
					{
						ServerAccess = new Poco.ToolServer();
						ServerAccess.FillEmbedded(referencedObject, noid, importHandling);
					}
				}
			}
			// The collection takes one choice for all its elements, so every entry is read in the
			// same form; for example three source entries with a null handling give Entries_Ref
			// three reference elements in source order, while an empty collection leaves both
			// lists unset.
			if (ImportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.Entries))
			{
				var referencedCollection = obj.Entries;
				if (referencedCollection.Count > 0)
				{
					var importHandling = ImportReferenceHandling[TC.AdmissionList.MemberSchema.Entries];
					if (importHandling == null)
					{
						// When this branch runs a new list is created, so earlier contents of
						// Entries_Ref are replaced rather than appended to.
						Entries_Ref = new System.Collections.Generic.List<OBDALIA.Poco.AdmissionEntry.ReferenceObject>();
						foreach (var referencedObject in referencedCollection)
						{
							var element = new OBDALIA.Poco.AdmissionEntry.ReferenceObject();
							element.Fill(referencedObject);
							Entries_Ref.Add(element);
						}
					}
					else
					{
						Entries = new System.Collections.Generic.List<OBDALIA.Poco.AdmissionEntry>();
						foreach (var referencedObject in referencedCollection)
						{
							var element = new OBDALIA.Poco.AdmissionEntry();
							element.FillEmbedded(referencedObject, noid, importHandling);
							Entries.Add(element);
						}
					}
				}
			}
		}

		/// <summary>
		/// Protects only members held in embedded form; the import entry, when present, decides
		/// alone, and the export entry is checked only when there is no import entry.
		/// </summary>
		protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
			if (ImportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.LocationAccess))
			{
				if (ImportReferenceHandling[TC.AdmissionList.MemberSchema.LocationAccess] != null)
				{
					LocationAccess?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.LocationAccess) && ExportReferenceHandling[TC.AdmissionList.MemberSchema.LocationAccess] != null)
			{
				LocationAccess?.Protect(dataProtector);
			}
			if (ImportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.DomainAccess))
			{
				if (ImportReferenceHandling[TC.AdmissionList.MemberSchema.DomainAccess] != null)
				{
					DomainAccess?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.DomainAccess) && ExportReferenceHandling[TC.AdmissionList.MemberSchema.DomainAccess] != null)
			{
				DomainAccess?.Protect(dataProtector);
			}
			if (ImportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.ServerAccess))
			{
				if (ImportReferenceHandling[TC.AdmissionList.MemberSchema.ServerAccess] != null)
				{
					ServerAccess?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.ServerAccess) && ExportReferenceHandling[TC.AdmissionList.MemberSchema.ServerAccess] != null)
			{
				ServerAccess?.Protect(dataProtector);
			}
			// The collection is skipped while Entries is null, and null elements inside it are
			// passed over.
			if (Entries != null)
			{
				if (ImportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.Entries))
				{
					if (ImportReferenceHandling[TC.AdmissionList.MemberSchema.Entries] != null)
					{
						foreach (var obj in Entries)
						{
							obj?.Protect(dataProtector);
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.Entries) && ExportReferenceHandling[TC.AdmissionList.MemberSchema.Entries] != null)
				{
					foreach (var obj in Entries)
					{
						obj?.Protect(dataProtector);
					}
				}
			}
        }

		/// <summary>
		/// Undoes ProtectAutomatically member by member under the same precedence, so each embedded
		/// member or entry passes through the same handling path in both directions.
		/// </summary>
		protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
			if (ImportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.LocationAccess))
			{
				if (ImportReferenceHandling[TC.AdmissionList.MemberSchema.LocationAccess] != null)
				{
					LocationAccess?.Unprotect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.LocationAccess) && ExportReferenceHandling[TC.AdmissionList.MemberSchema.LocationAccess] != null)
			{
				LocationAccess?.Unprotect(dataProtector);
			}
			if (ImportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.DomainAccess))
			{
				if (ImportReferenceHandling[TC.AdmissionList.MemberSchema.DomainAccess] != null)
				{
					DomainAccess?.Unprotect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.DomainAccess) && ExportReferenceHandling[TC.AdmissionList.MemberSchema.DomainAccess] != null)
			{
				DomainAccess?.Unprotect(dataProtector);
			}
			if (ImportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.ServerAccess))
			{
				if (ImportReferenceHandling[TC.AdmissionList.MemberSchema.ServerAccess] != null)
				{
					ServerAccess?.Unprotect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.ServerAccess) && ExportReferenceHandling[TC.AdmissionList.MemberSchema.ServerAccess] != null)
			{
				ServerAccess?.Unprotect(dataProtector);
			}
			if (Entries != null)
			{
				if (ImportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.Entries))
				{
					if (ImportReferenceHandling[TC.AdmissionList.MemberSchema.Entries] != null)
					{
						foreach (var obj in Entries)
						{
							obj?.Unprotect(dataProtector);
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.Entries) && ExportReferenceHandling[TC.AdmissionList.MemberSchema.Entries] != null)
				{
					foreach (var obj in Entries)
					{
						obj?.Unprotect(dataProtector);
					}
				}
			}
        }

		[JsonIgnore]
		protected bool Enabled_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		/// Enabled is the only field with a flag, so this stops FillAutomatically from copying any
		/// scalar; referenced members still follow ImportReferenceHandling.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			Enabled_Gemini2Poco_Ignore = true;
		}

		[JsonIgnore]
		protected bool Enabled_Poco2Gemini_Ignore { get; set; }

		/// <summary>
		/// Stops ExportToGeminiObject from writing Enabled, the only scalar it handles here.
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
			Enabled_Poco2Gemini_Ignore = true;
		}
		
		/// <summary>
		/// A null Enabled leaves the target's value as it was, so this cannot clear the flag;
		/// referenced members are written by ExportReferencedObjects, not here.
		/// </summary>
		public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
		{
			var geminiObj = (TC.AdmissionList)entity;
			base.ExportToGeminiObject(geminiObj);
			if (!Enabled_Poco2Gemini_Ignore)
			{
				if (Enabled != null)
				{
					geminiObj.Enabled = Enabled.Value;
				}
			}
		}
		
		/// <summary>
		/// Handles the four members in order, each independently: with no export entry the member
		/// is skipped, a non-null handling sends the embedded object and a null handling sends the
		/// reference, in both cases after the change log entry is set. A member whose chosen field
		/// is null is skipped without touching the target.
		/// </summary>
		public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
		{
			var geminiObj = (TC.AdmissionList)entity;
			base.ExportReferencedObjects(ctx, geminiObj);
			if (ExportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.LocationAccess))
			{
				var exportHandling = ExportReferenceHandling[TC.AdmissionList.MemberSchema.LocationAccess];
				if (exportHandling != null)
				{
					if (this.LocationAccess != null)
					{
						SetChangeLogObject(this, TC.AdmissionList.MemberSchema.LocationAccess, this.LocationAccess, exportHandling.LogAsReference);
						SetSingleObject<LocationBase, TC.LocationBase>(ctx, this.LocationAccess, geminiObj, TC.AdmissionList.MemberSchema.LocationAccess, IsCreating(geminiObj), exportHandling);
					}
				}
				else
				{
					if (this.LocationAccess_Ref != null)
					{
						SetChangeLogReference(this, TC.AdmissionList.MemberSchema.LocationAccess, this.LocationAccess_Ref);
						SetSingleReference<LocationBase.ReferenceObject, TC.LocationBase>(ctx, LocationAccess_Ref, geminiObj, TC.AdmissionList.MemberSchema.LocationAccess);
					}
				}
			}
			if (ExportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.DomainAccess))
			{
				var exportHandling = ExportReferenceHandling[TC.AdmissionList.MemberSchema.DomainAccess];
				if (exportHandling != null)
				{
					if (this.DomainAccess != null)
					{
						SetChangeLogObject(this, TC.AdmissionList.MemberSchema.DomainAccess, this.DomainAccess, exportHandling.LogAsReference);
						SetSingleObject<ToolDomain, TC.ToolDomain>(ctx, this.DomainAccess, geminiObj, TC.AdmissionList.MemberSchema.DomainAccess, IsCreating(geminiObj), exportHandling);
					}
				}
				else
				{
					if (this.DomainAccess_Ref != null)
					{
						SetChangeLogReference(this, TC.AdmissionList.MemberSchema.DomainAccess, this.DomainAccess_Ref);
						SetSingleReference<ToolDomain.ReferenceObject, TC.ToolDomain>(ctx, DomainAccess_Ref, geminiObj, TC.AdmissionList.MemberSchema.DomainAccess);
					}
				}
			}
			if (ExportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.ServerAccess))
			{
				var exportHandling = ExportReferenceHandling[TC.AdmissionList.MemberSchema.ServerAccess];
				if (exportHandling != null)
				{
					if (this.ServerAccess != null)
					{
						SetChangeLogObject(this, TC.AdmissionList.MemberSchema.ServerAccess, this.ServerAccess, exportHandling.LogAsReference);
						SetSingleObject<ToolServer, TC.ToolServer>(ctx, this.ServerAccess, geminiObj, TC.AdmissionList.MemberSchema.ServerAccess, IsCreating(geminiObj), exportHandling);
					}
				}
				else
				{
					if (this.ServerAccess_Ref != null)
					{
						SetChangeLogReference(this, TC.AdmissionList.MemberSchema.ServerAccess, this.ServerAccess_Ref);
						SetSingleReference<ToolServer.ReferenceObject, TC.ToolServer>(ctx, ServerAccess_Ref, geminiObj, TC.AdmissionList.MemberSchema.ServerAccess);
					}
				}
			}
			// The whole list goes through SetMultiObject or SetMultiReference in one call, with
			// the same handling for every element.
			if (ExportReferenceHandling.ContainsKey(TC.AdmissionList.MemberSchema.Entries))
			{
				var exportHandling = ExportReferenceHandling[TC.AdmissionList.MemberSchema.Entries];
				if (exportHandling != null)
				{
					// With a non-null handling but a null Entries nothing is written, even if
					// Entries_Ref is set.
					if (Entries != null)
					{
						SetChangeLogObject(this, TC.AdmissionList.MemberSchema.Entries, this.Entries, exportHandling.LogAsReference);
						SetMultiObject<AdmissionEntry, TC.AdmissionEntry>(ctx, Entries, geminiObj, TC.AdmissionList.MemberSchema.Entries, IsCreating(geminiObj), exportHandling);
						return;
					}
				}
				else
				{
					if (Entries_Ref != null)
					{
						SetChangeLogReference(this, TC.AdmissionList.MemberSchema.Entries, Entries_Ref);
						SetMultiReference<AdmissionEntry.ReferenceObject, TC.AdmissionEntry>(ctx, Entries_Ref, geminiObj, TC.AdmissionList.MemberSchema.Entries);
					}
				}
			}
		}

		/// <summary>
		/// Adds no fields of its own, so a reference to an admission list carries only what the
		/// base reference fills.
		/// </summary>
		public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
		{
			protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
			{
				var obj = (TC.AdmissionList)e;
				base.FillAutomatically(obj);
			}
		}
	}
}
