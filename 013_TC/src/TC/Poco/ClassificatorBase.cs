/*
 * Maps a classifier database entity to a JSON-ready object and back. FillAutomatically copies
 * scalar fields from the entity unless a Gemini2Poco ignore flag is set. For Location, CoREJobs
 * and SpamCCCoRE it looks up ImportReferenceHandling: a null entry yields reference objects and a
 * non-null entry yields embedded copies. ExportToGeminiObject writes non-null scalars back unless
 * a Poco2Gemini flag is set. ExportReferencedObjects writes the related objects through Services
 * using ExportReferenceHandling with the same null/non-null rule. ProtectAutomatically and
 * UnprotectAutomatically pass the embedded related objects through an IDataProtector.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

namespace TC.Poco {
    using OBDALIA.Poco;
    public class ClassificatorBase : SellenorDBEntityTC {


		/// <summary>
		/// Each Gemini2Poco flag, when true, makes FillAutomatically skip copying the matching
		/// field, so the field keeps its current value (null unless set before). JsonIgnore keeps
		/// these flags out of the JSON. Location, CoREJobs and SpamCCCoRE have no flag here;
		/// ImportReferenceHandling governs them.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		protected bool BinaryPath_Gemini2Poco_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool Comment_Gemini2Poco_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool ExcerptType_Gemini2Poco_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool ExcerptMode_Gemini2Poco_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool UseSubject_Gemini2Poco_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool AllowedLabels_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// Sets all seven Gemini2Poco flags, so a later FillAutomatically copies no scalar field.
		/// Location, CoREJobs and SpamCCCoRE still follow ImportReferenceHandling.
		/// </summary>
		protected void DeactivateAllGemini2Poco() {
			BinaryPath_Gemini2Poco_Ignore = true;
			DisplayName_Gemini2Poco_Ignore = true;
			Comment_Gemini2Poco_Ignore = true;
			ExcerptType_Gemini2Poco_Ignore = true;
			ExcerptMode_Gemini2Poco_Ignore = true;
			UseSubject_Gemini2Poco_Ignore = true;
			AllowedLabels_Gemini2Poco_Ignore = true;
		}
		/// <summary>
		/// Each Poco2Gemini flag, when true, makes ExportToGeminiObject leave the matching entity
		/// property as it is.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		protected bool BinaryPath_Poco2Gemini_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool Comment_Poco2Gemini_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool ExcerptType_Poco2Gemini_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool ExcerptMode_Poco2Gemini_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool UseSubject_Poco2Gemini_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool AllowedLabels_Poco2Gemini_Ignore { get; set; }
		/// <summary>
		/// Sets all seven Poco2Gemini flags, so ExportToGeminiObject writes no scalar field.
		/// ExportReferencedObjects does not read these flags.
		/// </summary>
		protected void DeactivateAllPoco2Gemini() {
			BinaryPath_Poco2Gemini_Ignore = true;
			DisplayName_Poco2Gemini_Ignore = true;
			Comment_Poco2Gemini_Ignore = true;
			ExcerptType_Poco2Gemini_Ignore = true;
			ExcerptMode_Poco2Gemini_Ignore = true;
			UseSubject_Poco2Gemini_Ignore = true;
			AllowedLabels_Poco2Gemini_Ignore = true;
		}
		/// <summary>
		/// NullValueHandling.Ignore drops null members from the JSON, so an unset field and a
		/// skipped field serialize the same way.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public LocationBase Location;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public LocationBase.ReferenceObject Location_Ref;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string BinaryPath;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string DisplayName;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Comment;
		/// <summary>
		/// Nullable so that "not given" differs from 0. ExportToGeminiObject only writes the value
		/// when it is non-null.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? ExcerptType;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? ExcerptMode;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? UseSubject;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string AllowedLabels;

		/// <summary>
		/// CoREJobs and CoREJobs_Ref pair up like Location and Location_Ref: one holds embedded
		/// copies, the other holds references, chosen by the handling map entry.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<JobBase> CoREJobs;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<JobBase.ReferenceObject> CoREJobs_Ref;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<SpamCritBase> SpamCCCoRE;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<SpamCritBase.ReferenceObject> SpamCCCoRE_Ref;
		/// <summary>
		/// Copies entity e into this object. noid and each non-null refInfo go down to
		/// FillEmbedded, so nested objects apply the same import rules.
		/// </summary>
		protected override void FillAutomatically(SellenorDBEntity e, bool noid) {
			// The cast throws InvalidCastException if e is not a TC.ClassificatorBase.
			var o = (TC.ClassificatorBase)e;
			base.FillAutomatically(o, noid);
			// Only ClassificatorLocation entities carry Location. For any other entity, as yields
			// null and the whole block is skipped.
			ClassificatorLocation mb = o as ClassificatorLocation;
			if (mb != null && ImportReferenceHandling.ContainsKey(ClassificatorLocation.MemberSchema.Location)) {
				var b = mb.Location;
				if (b != null) {
					var refInfo = ImportReferenceHandling[ClassificatorLocation.MemberSchema.Location];
					// A null map entry means reference: ReferenceObject.Fill keeps only the
					// identifying data. A non-null entry means composition: a full embedded copy
					// built from that entry.
					if (refInfo == null) { // reference
						Location_Ref = new LocationBase.ReferenceObject();
						Location_Ref.Fill(b);
					} else { // composition
						Location = new LocationBase();
						Location.FillEmbedded(b, noid, refInfo);
					}
				}
			}
			// BinaryPath exists only on ClassificatorBinary, so other entity types leave this
			// field null.
			ClassificatorBinary vbp = o as ClassificatorBinary;
			if (vbp != null && !BinaryPath_Gemini2Poco_Ignore) {
				BinaryPath = vbp.BinaryPath;
			}
			// For example, if DisplayName_Gemini2Poco_Ignore is true, DisplayName stays null and
			// is left out of the JSON.
			if (!DisplayName_Gemini2Poco_Ignore) {
				DisplayName = o.DisplayName;
			}
			if (!Comment_Gemini2Poco_Ignore) {
				Comment = o.Comment;
			}
			if (!ExcerptType_Gemini2Poco_Ignore) {
				ExcerptType = o.ExcerptType;
			}
			if (!ExcerptMode_Gemini2Poco_Ignore) {
				ExcerptMode = o.ExcerptMode;
			}
			if (!UseSubject_Gemini2Poco_Ignore) {
				UseSubject = o.UseSubject;
			}
			if (!AllowedLabels_Gemini2Poco_Ignore) {
				AllowedLabels = o.AllowedLabels;
			}
			if (ImportReferenceHandling.ContainsKey(TC.ClassificatorBase.MemberSchema.CoREJobs)) {
				var fa = o.CoREJobs;
				// An empty list assigns neither CoREJobs nor CoREJobs_Ref, so both stay null and
				// are dropped from the JSON. Three jobs in reference mode give a CoREJobs_Ref of
				// three entries in source order.
				if (fa.Count > 0) {
					var refInfo = ImportReferenceHandling[TC.ClassificatorBase.MemberSchema.CoREJobs];
					if (refInfo == null) { // reference
						CoREJobs_Ref = new List<JobBase.ReferenceObject>();
						foreach (var e2 in fa) {
							var copy = new JobBase.ReferenceObject();
							copy.Fill(e2);
							CoREJobs_Ref.Add(copy);
						}
					} else { // composition
						CoREJobs = new List<JobBase>();
						foreach (var e2 in fa) {
							var copy = new JobBase();
							copy.FillEmbedded(e2, noid, refInfo);
							CoREJobs.Add(copy);
						}
					}
				}
			}
			// Same scheme as CoREJobs: no map entry, or an empty list, leaves both SpamCCCoRE
			// fields null.
			if (ImportReferenceHandling.ContainsKey(TC.ClassificatorBase.MemberSchema.SpamCCCoRE)) {
				var ea = o.SpamCCCoRE;
				if (ea.Count > 0) {
					var refInfo = ImportReferenceHandling[TC.ClassificatorBase.MemberSchema.SpamCCCoRE];
					if (refInfo == null) { // reference
						SpamCCCoRE_Ref = new List<SpamCritBase.ReferenceObject>();
						foreach (var e2 in ea) {
							var copy = new SpamCritBase.ReferenceObject();
							copy.Fill(e2);
							SpamCCCoRE_Ref.Add(copy);
						}
					} else { // composition
						SpamCCCoRE = new List<SpamCritBase>();
						foreach (var e2 in ea) {
							var copy = new SpamCritBase();
							copy.FillEmbedded(e2, noid, refInfo);
							SpamCCCoRE.Add(copy);
						}
					}
				}
			}
		}
		/// <summary>
		/// ImportReferenceHandling is checked first, and ExportReferenceHandling only when the
		/// import map lacks the key. Only composition values (non-null entry) are protected.
		/// Location_Ref and the *_Ref lists are never touched, and null objects or list elements
		/// are skipped.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector) {
			if (ImportReferenceHandling.ContainsKey(ClassificatorLocation.MemberSchema.Location)) {
				if (ImportReferenceHandling[ClassificatorLocation.MemberSchema.Location] != null) {
					if (Location == null) {
					} else {
						Location.Protect(dataProtector);
					}
				}
			} else if (ExportReferenceHandling.ContainsKey(ClassificatorLocation.MemberSchema.Location)) {
				if (ExportReferenceHandling[ClassificatorLocation.MemberSchema.Location] != null) {
					if (Location == null) {
					} else {
						Location.Protect(dataProtector);
					}
				}
			}
			// If CoREJobs is null, as after a reference-mode or empty-list fill, there is nothing
			// to protect.
			if (CoREJobs != null) {
				if (ImportReferenceHandling.ContainsKey(TC.ClassificatorBase.MemberSchema.CoREJobs)) {
					if (ImportReferenceHandling[TC.ClassificatorBase.MemberSchema.CoREJobs] != null) {
						foreach (var e in CoREJobs) {
							if (e == null) {
							} else {
								e.Protect(dataProtector);
							}
						}
					}
				} else if (ExportReferenceHandling.ContainsKey(TC.ClassificatorBase.MemberSchema.CoREJobs)) {
					if (ExportReferenceHandling[TC.ClassificatorBase.MemberSchema.CoREJobs] != null) {
						foreach (var e in CoREJobs) {
							if (e == null) {
							} else {
								e.Protect(dataProtector);
							}
						}
					}
				}
			}
			if (SpamCCCoRE != null) {
				if (ImportReferenceHandling.ContainsKey(TC.ClassificatorBase.MemberSchema.SpamCCCoRE)) {
					if (ImportReferenceHandling[TC.ClassificatorBase.MemberSchema.SpamCCCoRE] != null) {
						foreach (var e in SpamCCCoRE) {
							if (e == null) {
							} else {
								e.Protect(dataProtector);
							}
						}
					}
				} else if (ExportReferenceHandling.ContainsKey(TC.ClassificatorBase.MemberSchema.SpamCCCoRE)) {
					if (ExportReferenceHandling[TC.ClassificatorBase.MemberSchema.SpamCCCoRE] != null) {
						foreach (var e in SpamCCCoRE) {
							if (e == null) {
							} else {
								e.Protect(dataProtector);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// The checks run in the same order as in ProtectAutomatically. So a value protected under
		/// an import or export rule is unprotected under the same rule, as long as the maps do not
		/// change between the calls.
		/// </summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector) {
			if (ImportReferenceHandling.ContainsKey(ClassificatorLocation.MemberSchema.Location)) {
				if (ImportReferenceHandling[ClassificatorLocation.MemberSchema.Location] != null) {
					if (Location == null) {
					} else {
						Location.Unprotect(dataProtector);
					}
				}
			} else if (ExportReferenceHandling.ContainsKey(ClassificatorLocation.MemberSchema.Location)) {
				if (ExportReferenceHandling[ClassificatorLocation.MemberSchema.Location] != null) {
					if (Location == null) {
					} else {
						Location.Unprotect(dataProtector);
					}
				}
			}
			if (CoREJobs != null) {
				if (ImportReferenceHandling.ContainsKey(TC.ClassificatorBase.MemberSchema.CoREJobs)) {
					if (ImportReferenceHandling[TC.ClassificatorBase.MemberSchema.CoREJobs] != null) {
						foreach (var e in CoREJobs) {
							if (e == null) {
							} else {
								e.Unprotect(dataProtector);
							}
						}
					}
				} else if (ExportReferenceHandling.ContainsKey(TC.ClassificatorBase.MemberSchema.CoREJobs)) {
					if (ExportReferenceHandling[TC.ClassificatorBase.MemberSchema.CoREJobs] != null) {
						foreach (var e in CoREJobs) {
							if (e == null) {
							} else {
								e.Unprotect(dataProtector);
							}
						}
					}
				}
			}
			if (SpamCCCoRE != null) {
				if (ImportReferenceHandling.ContainsKey(TC.ClassificatorBase.MemberSchema.SpamCCCoRE)) {
					if (ImportReferenceHandling[TC.ClassificatorBase.MemberSchema.SpamCCCoRE] != null) {
						foreach (var e in SpamCCCoRE) {
							if (e == null) {
							} else {
								e.Unprotect(dataProtector);
							}
						}
					}
				} else if (ExportReferenceHandling.ContainsKey(TC.ClassificatorBase.MemberSchema.SpamCCCoRE)) {
					if (ExportReferenceHandling[TC.ClassificatorBase.MemberSchema.SpamCCCoRE] != null) {
						foreach (var e in SpamCCCoRE) {
							if (e == null) {
							} else {
								e.Unprotect(dataProtector);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The reference form adds DisplayName to the base reference data, read from the entity
		/// after the base fill.
		/// </summary>
		public class ReferenceObject : SellenorDBEntityTC.ReferenceObject {
			protected override void FillAutomatically(SellenorDBEntity e) {
				var o = (TC.ClassificatorBase)e;
				base.FillAutomatically(o);
				DisplayName = o.DisplayName;
			}
		}
		/// <summary>
		/// Writes only fields that are non-null and not ignored. For example, UseSubject null
		/// leaves the entity's value unchanged, while UseSubject false writes false.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity) {
			var g = (TC.ClassificatorBase)entity;
			base.ExportToGeminiObject(g);
			// BinaryPath is written only when the target entity is a ClassificatorBinary.
			ClassificatorBinary cb = g as ClassificatorBinary;
			if (cb != null && !BinaryPath_Poco2Gemini_Ignore && BinaryPath != null) {
				cb.BinaryPath = BinaryPath;
			}
			if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null) {
				g.DisplayName = DisplayName;
			}
			if (!Comment_Poco2Gemini_Ignore && Comment != null) {
				g.Comment = Comment;
			}
			if (!ExcerptType_Poco2Gemini_Ignore && ExcerptType != null) {
				// The cast unwraps the nullable and is reached only when ExcerptType has a value.
				g.ExcerptType = (long)ExcerptType;
			}
			if (!ExcerptMode_Poco2Gemini_Ignore && ExcerptMode != null) {
				g.ExcerptMode = (long)ExcerptMode;
			}
			if (!UseSubject_Poco2Gemini_Ignore && UseSubject != null) {
				g.UseSubject = (bool)UseSubject;
			}
			if (!AllowedLabels_Poco2Gemini_Ignore && AllowedLabels != null) {
				g.AllowedLabels = AllowedLabels;
			}
		}
		/// <summary>
		/// For each related member, ExportReferenceHandling picks the path. No entry means nothing
		/// is written. A null entry uses the *_Ref field and a non-null entry uses the embedded
		/// field. Each path records the change log entry first, then updates ctx through Services,
		/// and does nothing if the source field is null.
		/// </summary>
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity) {
			var e = (TC.ClassificatorBase)entity;
			base.ExportReferencedObjects(ctx, e);
			ClassificatorLocation cl = e as ClassificatorLocation;
			// Location is written only into ClassificatorLocation entities; cl is also the target
			// passed to the Services calls.
			if (cl != null && ExportReferenceHandling.ContainsKey(ClassificatorLocation.MemberSchema.Location)) {
				var refInfo = ExportReferenceHandling[ClassificatorLocation.MemberSchema.Location];
				if (refInfo != null) { // composition
					if (Location != null) {
						// Composition passes refInfo and its LogAsReference value along with
						// IsCreating(cl) for the target entity.
						Services.SetChangeLogObject<ClassificatorBase, LocationBase>(this, ClassificatorLocation.MemberSchema.Location, Location, refInfo.LogAsReference);
						Services.SetSingleObject<LocationBase, FileSystemLocation>(ctx, Location, cl, ClassificatorLocation.MemberSchema.Location, IsCreating(cl), refInfo);
					}
				} else { // reference
					if (Location_Ref != null) {
						Services.SetChangeLogReference<ClassificatorBase, LocationBase.ReferenceObject>(this, ClassificatorLocation.MemberSchema.Location, Location_Ref);
						Services.SetSingleReference<LocationBase.ReferenceObject, FileSystemLocation>(ctx, Location_Ref, cl, ClassificatorLocation.MemberSchema.Location);
					}
				}
			}
			// CoREJobs uses the list variants SetMultiObject and SetMultiReference, in the same
			// order as Location.
			if (ExportReferenceHandling.ContainsKey(TC.ClassificatorBase.MemberSchema.CoREJobs)) {
				var refInfo = ExportReferenceHandling[TC.ClassificatorBase.MemberSchema.CoREJobs];
				if (refInfo != null) { // composition
					if (CoREJobs != null) {
						Services.SetChangeLogObject<ClassificatorBase, JobBase>(this, TC.ClassificatorBase.MemberSchema.CoREJobs, CoREJobs, refInfo.LogAsReference);
						Services.SetMultiObject<JobBase, JobCoRE>(ctx, CoREJobs, e, TC.ClassificatorBase.MemberSchema.CoREJobs, IsCreating(e), refInfo);
					}
				} else { // reference
					if (CoREJobs_Ref != null) {
						Services.SetChangeLogReference<ClassificatorBase, JobBase.ReferenceObject>(this, TC.ClassificatorBase.MemberSchema.CoREJobs, CoREJobs_Ref);
						Services.SetMultiReference<JobBase.ReferenceObject, JobCoRE>(ctx, CoREJobs_Ref, e, TC.ClassificatorBase.MemberSchema.CoREJobs);
					}
				}
			}
			// SpamCCCoRE follows the same order: change log first, then the Services call on ctx.
			if (ExportReferenceHandling.ContainsKey(TC.ClassificatorBase.MemberSchema.SpamCCCoRE)) {
				var refInfo = ExportReferenceHandling[TC.ClassificatorBase.MemberSchema.SpamCCCoRE];
				if (refInfo != null) { // composition
					if (SpamCCCoRE != null) {
						Services.SetChangeLogObject<ClassificatorBase, SpamCritBase>(this, TC.ClassificatorBase.MemberSchema.SpamCCCoRE, SpamCCCoRE, refInfo.LogAsReference);
						Services.SetMultiObject<SpamCritBase, SpamCCCoRE>(ctx, SpamCCCoRE, e, TC.ClassificatorBase.MemberSchema.SpamCCCoRE, IsCreating(e), refInfo);
					}
				} else { // reference
					if (SpamCCCoRE_Ref != null) {
						Services.SetChangeLogReference<ClassificatorBase, SpamCritBase.ReferenceObject>(this, TC.ClassificatorBase.MemberSchema.SpamCCCoRE, SpamCCCoRE_Ref);
						Services.SetMultiReference<SpamCritBase.ReferenceObject, SpamCCCoRE>(ctx, SpamCCCoRE_Ref, e, TC.ClassificatorBase.MemberSchema.SpamCCCoRE);
					}
				}
			}
		}
    }
}
