/*
 * Maps a Clerk.Delegation entity to a JSON-serializable object and back. FillAutomatically reads
 * the entity's four scalar values and its four directory collections into this object. For each
 * collection, ImportReferenceHandling decides between full embedded DirectoryItem copies and
 * lightweight ReferenceObject entries. ExportToGeminiObject writes the scalars back onto an
 * entity, and ExportReferencedObjects writes whichever list form matches ExportReferenceHandling.
 * ProtectAutomatically and UnprotectAutomatically pass an IDataProtector to embedded items only,
 * while per-field flags kept out of JSON let a subclass switch off either copy direction for each
 * scalar.
 */
using System;
using System.Collections.Generic;

using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace Clerk.Poco {
	/// <summary>
	/// Each directory collection comes as a pair: the plain list holds embedded DirectoryItem
	/// copies and the _Ref list holds reference entries. A fill or export uses only one list of
	/// each pair. Null values are omitted from JSON, so a list left unset does not appear in the
	/// output.
	/// </summary>
	public class Delegation : SellenorDBEntityClerk {
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public String DisplayName; // DisplayName in Clerk.Delegation
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public String Comment; // Comment in Clerk.Delegation
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public Boolean? CreateAbsence; // CreateAbsence in Clerk.Delegation
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public Boolean? CreatePeriodicAbsence; // CreatePeriodicAbsence in Clerk.Delegation

		// Embedded (and sorted) List.
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public List<DirectoryItem> DelegatedByUsers;

		// Not sorted/embedded List.
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public List<DirectoryItem.ReferenceObject> DelegatedByUsers_Ref;

		// Embedded (and sorted) List.
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public List<DirectoryItem> DelegatedByGroups;

		// Not sorted/embedded List.
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public List<DirectoryItem.ReferenceObject> DelegatedByGroups_Ref;

		// Embedded (and sorted) List.
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public List<DirectoryItem> DelegatedToGroups;

		// Not sorted/embedded List.
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public List<DirectoryItem.ReferenceObject> DelegatedToGroups_Ref;

		// Embedded (and sorted) List.
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public List<DirectoryItem> DelegatedToUsers;

		// Not sorted/embedded List.
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public List<DirectoryItem.ReferenceObject> DelegatedToUsers_Ref;

		/// <summary>
		/// Registers all four collections for both directions with non-null settings, so by default
		/// import fills the embedded lists and export reads them. A _Ref list is used only when a
		/// caller or subclass replaces an entry with null. Removing an entry makes fill, export and
		/// protection skip that collection.
		/// </summary>
		public Delegation() {
			// The ImportInfo instances carry default settings; only their being non-null selects
			// embedded mode in FillAutomatically.
			ImportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedByGroups] = new ImportInfo();
			ImportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedByUsers] = new ImportInfo();
			ImportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedToGroups] = new ImportInfo();
			ImportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedToUsers] = new ImportInfo();
			// Each export entry sets CreateMissing, ExportData and LogAsReference and selects
			// directory items by DirectoryIdentifier. The four entries differ only in their member
			// key. LogAsReference is later passed to SetChangeLogObject.
			ExportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedByGroups] = new ExportInfo() { CreateMissing = true, Selector = new ObjectSelector() { SE = Clerk.DirectoryItem.MemberSchema.DirectoryIdentifier }, LogAsReference = true, ExportData = true };
			ExportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedByUsers] = new ExportInfo() { CreateMissing = true, Selector = new ObjectSelector() { SE = Clerk.DirectoryItem.MemberSchema.DirectoryIdentifier }, LogAsReference = true, ExportData = true };
			ExportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedToGroups] = new ExportInfo() { CreateMissing = true, Selector = new ObjectSelector() { SE = Clerk.DirectoryItem.MemberSchema.DirectoryIdentifier }, LogAsReference = true, ExportData = true };
			ExportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedToUsers] = new ExportInfo() { CreateMissing = true, Selector = new ObjectSelector() { SE = Clerk.DirectoryItem.MemberSchema.DirectoryIdentifier }, LogAsReference = true, ExportData = true };
		}

		/// <summary>
		/// Copies from the entity after the base class has filled the inherited members. The cast
		/// throws InvalidCastException if e is not a Clerk.Delegation. noid is passed unchanged to
		/// the base and to every embedded item.
		/// </summary>
		protected override void FillAutomatically(SellenorDBEntity e, Boolean noid) {
			Clerk.Delegation obj = (Clerk.Delegation)e;

			base.FillAutomatically(obj, noid);

			// Each scalar is copied unless its Gemini2Poco flag is set. The flags start false, so
			// a plain Delegation copies all four, null values included.
			if(!DisplayName_Gemini2Poco_Ignore) {
				DisplayName = obj.DisplayName;
			}

			if(!Comment_Gemini2Poco_Ignore) {
				Comment = obj.Comment;
			}

			if(!CreateAbsence_Gemini2Poco_Ignore) {
				CreateAbsence = obj.CreateAbsence;
			}

			if(!CreatePeriodicAbsence_Gemini2Poco_Ignore) {
				CreatePeriodicAbsence = obj.CreatePeriodicAbsence;
			}

			// AutomaticCode for property DelegatedByUsers
			if(ImportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedByUsers)) { // Automatic
			// Read only when the collection is registered; an unregistered collection leaves both
			// fields of its pair as they were.
			SellenorDBCollection<DirectoryUser> DelegatedByUsers_List = obj.DelegatedByUsers;

			// An empty collection leaves DelegatedByUsers and DelegatedByUsers_Ref untouched,
			// normally null, so neither appears in the JSON.
			if(DelegatedByUsers_List.Count > 0) {
			ImportInfo importInfo = ImportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedByUsers];

			// A null ImportInfo selects reference mode, where each user becomes a ReferenceObject.
			// Otherwise each user becomes a full DirectoryItem built with noid and the import
			// settings. Items are appended in the entity collection's enumeration order. Example:
			// three users under the constructor's non-null settings give DelegatedByUsers three
			// items and leave DelegatedByUsers_Ref null.
			if(importInfo == null) { // Referenced
				// A new list replaces any list from an earlier fill instead of appending to it;
				// the other list of the pair is not cleared.
				DelegatedByUsers_Ref = new List<DirectoryItem.ReferenceObject>(); // Not sorted.
				foreach(DirectoryUser tmpObj in DelegatedByUsers_List) {
					DirectoryItem.ReferenceObject item = new DirectoryItem.ReferenceObject();

					item.Fill(tmpObj);
					DelegatedByUsers_Ref.Add(item); // Not sorted.
				}
			} else { // Embedded
				DelegatedByUsers = new List<DirectoryItem>(); // Sorted.

				foreach(DirectoryUser tmpObj in DelegatedByUsers_List) {
					DirectoryItem item = new DirectoryItem();

					// importInfo is handed down so the embedded item can apply the same import
					// settings to its own members.
					item.FillEmbedded(tmpObj, noid, importInfo);
					DelegatedByUsers.Add(item); // Sorted.
				}
			}
			}
				} // ImportHandling?

			// AutomaticCode for property DelegatedByGroups
			if(ImportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedByGroups)) { // Automatic
			// Same steps as for DelegatedByUsers, with DirectoryGroup entries turned into
			// DirectoryItem values.
			SellenorDBCollection<DirectoryGroup> DelegatedByGroups_List = obj.DelegatedByGroups;

			if(DelegatedByGroups_List.Count > 0) {
			ImportInfo importInfo = ImportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedByGroups];

			if(importInfo == null) { // Referenced
				DelegatedByGroups_Ref = new List<DirectoryItem.ReferenceObject>(); // Not sorted.
				foreach(DirectoryGroup tmpObj in DelegatedByGroups_List) {
					DirectoryItem.ReferenceObject item = new DirectoryItem.ReferenceObject();

					item.Fill(tmpObj);
					DelegatedByGroups_Ref.Add(item); // Not sorted.
				}
			} else { // Embedded
				DelegatedByGroups = new List<DirectoryItem>(); // Sorted.

				foreach(DirectoryGroup tmpObj in DelegatedByGroups_List) {
					DirectoryItem item = new DirectoryItem();

					item.FillEmbedded(tmpObj, noid, importInfo);
					DelegatedByGroups.Add(item); // Sorted.
				}
			}
			}
				} // ImportHandling?

			// AutomaticCode for property DelegatedToGroups
			if(ImportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedToGroups)) { // Automatic
			// Same steps for the groups the delegation goes to.
			SellenorDBCollection<DirectoryGroup> DelegatedToGroups_List = obj.DelegatedToGroups;

			if(DelegatedToGroups_List.Count > 0) {
			ImportInfo importInfo = ImportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedToGroups];

			if(importInfo == null) { // Referenced
				DelegatedToGroups_Ref = new List<DirectoryItem.ReferenceObject>(); // Not sorted.
				foreach(DirectoryGroup tmpObj in DelegatedToGroups_List) {
					DirectoryItem.ReferenceObject item = new DirectoryItem.ReferenceObject();

					item.Fill(tmpObj);
					DelegatedToGroups_Ref.Add(item); // Not sorted.
				}
			} else { // Embedded
				DelegatedToGroups = new List<DirectoryItem>(); // Sorted.

				foreach(DirectoryGroup tmpObj in DelegatedToGroups_List) {
					DirectoryItem item = new DirectoryItem();

					item.FillEmbedded(tmpObj, noid, importInfo);
					DelegatedToGroups.Add(item); // Sorted.
				}
			}
			}
				} // ImportHandling?

			// AutomaticCode for property DelegatedToUsers
			if(ImportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedToUsers)) { // Automatic
			// Same steps for the users the delegation goes to, which is the last collection
			// filled.
			SellenorDBCollection<DirectoryUser> DelegatedToUsers_List = obj.DelegatedToUsers;

			if(DelegatedToUsers_List.Count > 0) {
			ImportInfo importInfo = ImportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedToUsers];

			if(importInfo == null) { // Referenced
				DelegatedToUsers_Ref = new List<DirectoryItem.ReferenceObject>(); // Not sorted.
				foreach(DirectoryUser tmpObj in DelegatedToUsers_List) {
					DirectoryItem.ReferenceObject item = new DirectoryItem.ReferenceObject();

					item.Fill(tmpObj);
					DelegatedToUsers_Ref.Add(item); // Not sorted.
				}
			} else { // Embedded
				DelegatedToUsers = new List<DirectoryItem>(); // Sorted.

				foreach(DirectoryUser tmpObj in DelegatedToUsers_List) {
					DirectoryItem item = new DirectoryItem();

					item.FillEmbedded(tmpObj, noid, importInfo);
					DelegatedToUsers.Add(item); // Sorted.
				}
			}
			}
				} // ImportHandling?
		}

		/// <summary>
		/// Protects only the embedded lists; the _Ref lists and the scalars are not passed to the
		/// protector here. A list is processed when its import entry exists and is non-null, or,
		/// when it has no import entry, when its export entry is non-null. Example: an import entry
		/// set to null blocks protection even with a non-null export entry, because the else-if
		/// branch is never reached. Null items are skipped.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector) {
			if(DelegatedByUsers != null) {  // Automatic
				if(ImportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedByUsers)) {
					if(ImportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedByUsers] != null) {
						foreach(DirectoryItem item in DelegatedByUsers) {
							if(item != null) {
								item.Protect(dataProtector);
							}
						}
					}
				} else if(ExportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedByUsers) && (ExportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedByUsers] != null)) {
					foreach(DirectoryItem item in DelegatedByUsers) {
						if(item != null) {
							item.Protect(dataProtector);
						}
					}
				}
			}
			// Same condition, applied to DelegatedByGroups.
			if(DelegatedByGroups != null) {  // Automatic
				if(ImportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedByGroups)) {
					if(ImportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedByGroups] != null) {
						foreach(DirectoryItem item in DelegatedByGroups) {
							if(item != null) {
								item.Protect(dataProtector);
							}
						}
					}
				} else if(ExportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedByGroups) && (ExportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedByGroups] != null)) {
					foreach(DirectoryItem item in DelegatedByGroups) {
						if(item != null) {
							item.Protect(dataProtector);
						}
					}
				}
			}
			// Same condition, applied to DelegatedToGroups.
			if(DelegatedToGroups != null) {  // Automatic
				if(ImportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedToGroups)) {
					if(ImportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedToGroups] != null) {
						foreach(DirectoryItem item in DelegatedToGroups) {
							if(item != null) {
								item.Protect(dataProtector);
							}
						}
					}
				} else if(ExportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedToGroups) && (ExportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedToGroups] != null)) {
					foreach(DirectoryItem item in DelegatedToGroups) {
						if(item != null) {
							item.Protect(dataProtector);
						}
					}
				}
			}
			// Same condition, applied to DelegatedToUsers.
			if(DelegatedToUsers != null) {  // Automatic
				if(ImportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedToUsers)) {
					if(ImportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedToUsers] != null) {
						foreach(DirectoryItem item in DelegatedToUsers) {
							if(item != null) {
								item.Protect(dataProtector);
							}
						}
					}
				} else if(ExportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedToUsers) && (ExportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedToUsers] != null)) {
					foreach(DirectoryItem item in DelegatedToUsers) {
						if(item != null) {
							item.Protect(dataProtector);
						}
					}
				}
			}
		}

		/// <summary>
		/// Reverses ProtectAutomatically under the same conditions. An item protected under one
		/// configuration is unprotected only if the handling entries are the same when this runs.
		/// </summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector) {
			if(DelegatedByUsers != null) {  // Automatic
				if(ImportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedByUsers)) {
					if(ImportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedByUsers] != null) {
						foreach(DirectoryItem item in DelegatedByUsers) {
							if(item != null) {
								item.Unprotect(dataProtector);
							}
						}
					}
				} else if(ExportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedByUsers) && (ExportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedByUsers] != null)) {
					foreach(DirectoryItem item in DelegatedByUsers) {
						if(item != null) {
							item.Unprotect(dataProtector);
						}
					}
				}
			}
			if(DelegatedByGroups != null) {  // Automatic
				if(ImportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedByGroups)) {
					if(ImportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedByGroups] != null) {
						foreach(DirectoryItem item in DelegatedByGroups) {
							if(item != null) {
								item.Unprotect(dataProtector);
							}
						}
					}
				} else if(ExportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedByGroups) && (ExportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedByGroups] != null)) {
					foreach(DirectoryItem item in DelegatedByGroups) {
						if(item != null) {
							item.Unprotect(dataProtector);
						}
					}
				}
			}
			if(DelegatedToGroups != null) {  // Automatic
				if(ImportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedToGroups)) {
					if(ImportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedToGroups] != null) {
						foreach(DirectoryItem item in DelegatedToGroups) {
							if(item != null) {
								item.Unprotect(dataProtector);
							}
						}
					}
				} else if(ExportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedToGroups) && (ExportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedToGroups] != null)) {
					foreach(DirectoryItem item in DelegatedToGroups) {
						if(item != null) {
							item.Unprotect(dataProtector);
						}
					}
				}
			}
			if(DelegatedToUsers != null) {  // Automatic
				if(ImportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedToUsers)) {
					if(ImportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedToUsers] != null) {
						foreach(DirectoryItem item in DelegatedToUsers) {
							if(item != null) {
								item.Unprotect(dataProtector);
							}
						}
					}
				} else if(ExportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedToUsers) && (ExportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedToUsers] != null)) {
					foreach(DirectoryItem item in DelegatedToUsers) {
						if(item != null) {
							item.Unprotect(dataProtector);
						}
					}
				}
			}
		}

		/// <summary>
		/// These flags are excluded from JSON and start false. When a flag is true,
		/// FillAutomatically leaves the matching field as it was.
		/// </summary>
		[JsonIgnore]
		protected bool DisplayName_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool Comment_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool CreateAbsence_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool CreatePeriodicAbsence_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		/// Sets every inbound flag, so FillAutomatically copies no scalar. A subclass constructor
		/// can call it and then clear the flags for the fields it still wants. The directory
		/// collections are not governed by these flags.
		/// </summary>
		protected void DeactivateAllGemini2Poco() {
			DisplayName_Gemini2Poco_Ignore = true;
			Comment_Gemini2Poco_Ignore = true;
			CreateAbsence_Gemini2Poco_Ignore = true;
			CreatePeriodicAbsence_Gemini2Poco_Ignore = true;
		}

		/// <summary>
		/// Outbound counterparts, read only by ExportToGeminiObject.
		/// </summary>
		[JsonIgnore]
		protected bool DisplayName_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool Comment_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool CreateAbsence_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool CreatePeriodicAbsence_Poco2Gemini_Ignore { get; set; }

		/// <summary>
		/// Turns off all four outbound scalar copies. ExportReferencedObjects does not read these
		/// flags, so the directory lists still export.
		/// </summary>
		protected void DeactivateAllPoco2Gemini() {
			DisplayName_Poco2Gemini_Ignore = true;
			Comment_Poco2Gemini_Ignore = true;
			CreateAbsence_Poco2Gemini_Ignore = true;
			CreatePeriodicAbsence_Poco2Gemini_Ignore = true;
		}

		/// <summary>
		/// Writes the scalars onto the entity after the base class writes its members. A null
		/// string or an empty Boolean? is skipped rather than written, so a field missing from
		/// incoming JSON keeps the entity's current value. This path cannot set an entity string to
		/// null.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity) {
			// Throws InvalidCastException for any entity that is not a Clerk.Delegation.
			Clerk.Delegation obj = (Clerk.Delegation)entity;

			base.ExportToGeminiObject(obj);

			if(!DisplayName_Poco2Gemini_Ignore) {
				if(DisplayName != null)
					obj.DisplayName = DisplayName;
			}

			if(!Comment_Poco2Gemini_Ignore) {
				if(Comment != null)
					obj.Comment = Comment;
			}

			// Example: CreateAbsence false is written as false; only a missing value is skipped.
			if(!CreateAbsence_Poco2Gemini_Ignore) {
				if(CreateAbsence.HasValue)
					obj.CreateAbsence = CreateAbsence.Value;
			}

			if(!CreatePeriodicAbsence_Poco2Gemini_Ignore) {
				if(CreatePeriodicAbsence.HasValue)
					obj.CreatePeriodicAbsence = CreatePeriodicAbsence.Value;
			}
		}

		/// <summary>
		/// For each registered collection, a non-null ExportInfo exports the embedded list and a
		/// null one exports the _Ref list. An unregistered collection, or a null list of the chosen
		/// form, is not touched by this method. For each collection, the change-log entry is
		/// recorded before the entity's collection is set.
		/// </summary>
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity) {
			Clerk.Delegation obj = (Clerk.Delegation)entity;

			base.ExportReferencedObjects(ctx, obj);

			// Registration decides whether this collection is written at all; the entry's value
			// then picks the list form.
			if(ExportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedByUsers)) {
			ExportInfo exportInfo = ExportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedByUsers];

			if(exportInfo != null) {
				if(DelegatedByUsers != null) {
				// Embedded
				Services.SetChangeLogObject<Delegation, DirectoryItem>(this, Clerk.Delegation.MemberSchema.DelegatedByUsers, DelegatedByUsers, exportInfo.LogAsReference); // Embedded
				// The whole ExportInfo, with its selector and CreateMissing setting, goes to
				// SetMultiObject along with IsCreating(obj). Matching and creating directory users
				// therefore happen inside that call.
				Services.SetMultiObject<DirectoryItem, DirectoryUser>(ctx, DelegatedByUsers, obj, Clerk.Delegation.MemberSchema.DelegatedByUsers, IsCreating(obj), exportInfo);
				}
			} else { // Referenced
				// Reference mode passes only the ReferenceObject list; no export settings are
				// available because the entry is null.
				if(DelegatedByUsers_Ref != null) {
				Services.SetChangeLogReference<Delegation, DirectoryItem.ReferenceObject>(this, Clerk.Delegation.MemberSchema.DelegatedByUsers, DelegatedByUsers_Ref);
				Services.SetMultiReference<DirectoryItem.ReferenceObject, DirectoryUser>(ctx, DelegatedByUsers_Ref, obj, Clerk.Delegation.MemberSchema.DelegatedByUsers);
				}
			}
			} // Is in Export Handling?

			// Same steps for DelegatedByGroups, targeting DirectoryGroup entities.
			if(ExportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedByGroups)) {
			ExportInfo exportInfo = ExportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedByGroups];

			if(exportInfo != null) {
				if(DelegatedByGroups != null) {
				// Embedded
				Services.SetChangeLogObject<Delegation, DirectoryItem>(this, Clerk.Delegation.MemberSchema.DelegatedByGroups, DelegatedByGroups, exportInfo.LogAsReference); // Embedded
				Services.SetMultiObject<DirectoryItem, DirectoryGroup>(ctx, DelegatedByGroups, obj, Clerk.Delegation.MemberSchema.DelegatedByGroups, IsCreating(obj), exportInfo);
				}
			} else { // Referenced
				if(DelegatedByGroups_Ref != null) {
				Services.SetChangeLogReference<Delegation, DirectoryItem.ReferenceObject>(this, Clerk.Delegation.MemberSchema.DelegatedByGroups, DelegatedByGroups_Ref);
				Services.SetMultiReference<DirectoryItem.ReferenceObject, DirectoryGroup>(ctx, DelegatedByGroups_Ref, obj, Clerk.Delegation.MemberSchema.DelegatedByGroups);
				}
			}
			} // Is in Export Handling?

			// Same steps for DelegatedToGroups.
			if(ExportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedToGroups)) {
			ExportInfo exportInfo = ExportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedToGroups];

			if(exportInfo != null) {
				if(DelegatedToGroups != null) {
				// Embedded
				Services.SetChangeLogObject<Delegation, DirectoryItem>(this, Clerk.Delegation.MemberSchema.DelegatedToGroups, DelegatedToGroups, exportInfo.LogAsReference); // Embedded
				Services.SetMultiObject<DirectoryItem, DirectoryGroup>(ctx, DelegatedToGroups, obj, Clerk.Delegation.MemberSchema.DelegatedToGroups, IsCreating(obj), exportInfo);
				}
			} else { // Referenced
				if(DelegatedToGroups_Ref != null) {
				Services.SetChangeLogReference<Delegation, DirectoryItem.ReferenceObject>(this, Clerk.Delegation.MemberSchema.DelegatedToGroups, DelegatedToGroups_Ref);
				Services.SetMultiReference<DirectoryItem.ReferenceObject, DirectoryGroup>(ctx, DelegatedToGroups_Ref, obj, Clerk.Delegation.MemberSchema.DelegatedToGroups);
				}
			}
			} // Is in Export Handling?

			// Same steps for DelegatedToUsers, targeting DirectoryUser entities.
			if(ExportReferenceHandling.ContainsKey(Clerk.Delegation.MemberSchema.DelegatedToUsers)) {
			ExportInfo exportInfo = ExportReferenceHandling[Clerk.Delegation.MemberSchema.DelegatedToUsers];

			if(exportInfo != null) {
				if(DelegatedToUsers != null) {
				// Embedded
				Services.SetChangeLogObject<Delegation, DirectoryItem>(this, Clerk.Delegation.MemberSchema.DelegatedToUsers, DelegatedToUsers, exportInfo.LogAsReference); // Embedded
				Services.SetMultiObject<DirectoryItem, DirectoryUser>(ctx, DelegatedToUsers, obj, Clerk.Delegation.MemberSchema.DelegatedToUsers, IsCreating(obj), exportInfo);
				}
			} else { // Referenced
				if(DelegatedToUsers_Ref != null) {
				Services.SetChangeLogReference<Delegation, DirectoryItem.ReferenceObject>(this, Clerk.Delegation.MemberSchema.DelegatedToUsers, DelegatedToUsers_Ref);
				Services.SetMultiReference<DirectoryItem.ReferenceObject, DirectoryUser>(ctx, DelegatedToUsers_Ref, obj, Clerk.Delegation.MemberSchema.DelegatedToUsers);
				}
			}
			} // Is in Export Handling?
		}

		/// <summary>
		/// Hides the inherited nested ReferenceObject with one that also carries the delegation's
		/// DisplayName.
		/// </summary>
		public new class ReferenceObject : SellenorDBEntityClerk.ReferenceObject {
			protected override void FillAutomatically(SellenorDBEntity e) {
				Clerk.Delegation obj = (Clerk.Delegation)e;

				base.FillAutomatically(obj);

				// Copied regardless of DisplayName_Gemini2Poco_Ignore, which belongs to the outer
				// class and is not consulted here.
				DisplayName = obj.DisplayName;
			}
		}

	}
} // Clerk.Poco namespace
