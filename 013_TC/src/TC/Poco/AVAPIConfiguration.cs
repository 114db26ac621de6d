/*
 * Copies an AVAPIConfiguration Gemini entity into this JSON-serialisable object and back again.
 * FillAutomatically reads the scalar fields and, when the import handling names the job member,
 * either embeds a full job copy or keeps only a reference to it. ExportToGeminiObject writes the
 * scalars back, and ExportReferencedObjects writes the job, or its reference, through the given
 * context. Two sets of per-field ignore flags, one for each direction, let fields be skipped, and
 * the protect and unprotect overrides reach an embedded job only.
 */
using Newtonsoft.Json;
using static MelvoRa.Gemini.Poco.Services;

namespace TC.Poco
{
	public class AVAPIConfiguration : SellenorDBEntityTC
	{
		/// <summary>
		/// Every field is nullable and left out of the JSON when null; on export a null value also
		/// means the Gemini object keeps its current value.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? ProActiveScanning;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? BackgroundScanning;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? ScanningEnabled;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Name;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? StoreType;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string devTimeWindow;

		/// <summary>
		/// Holds the job as a full embedded copy; a single fill call sets at most one of this and
		/// AVAPIJob_Ref, depending on the import handling for the member.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public JobBase AVAPIJob;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public JobBase.ReferenceObject AVAPIJob_Ref;

		protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
		{
			var obj = (TC.AVAPIConfiguration)e;
			base.FillAutomatically(obj, noid);
			// Ignore flags start false, so each field is copied unless its flag has been set, for
			// example by DeactivateAllGemini2Poco.
			if (!ProActiveScanning_Gemini2Poco_Ignore)
			{
				ProActiveScanning = obj.ProActiveScanning;
			}
			if (!BackgroundScanning_Gemini2Poco_Ignore)
			{
				BackgroundScanning = obj.BackgroundScanning;
			}
			if (!ScanningEnabled_Gemini2Poco_Ignore)
			{
				ScanningEnabled = obj.ScanningEnabled;
			}
			if (!Name_Gemini2Poco_Ignore)
			{
				Name = obj.Name;
			}
			if (!StoreType_Gemini2Poco_Ignore)
			{
				StoreType = obj.StoreType;
			}
			if (!devTimeWindow_Gemini2Poco_Ignore)
			{
				devTimeWindow = obj.devTimeWindow;
			}
			// Without an entry for the job member neither AVAPIJob nor AVAPIJob_Ref is touched,
			// and a null job on the source also leaves both as they were.
			if (ImportReferenceHandling.ContainsKey(TC.AVAPIConfiguration.MemberSchema.AVAPIJob))
			{
				var referencedObject = obj.AVAPIJob;
				if (referencedObject != null)
				{
					var importHandling = ImportReferenceHandling[TC.AVAPIConfiguration.MemberSchema.AVAPIJob];
					// A null handling value asks for a reference only; a non-null value embeds a
					// full JobBase filled with that handling and the same noid flag.
					if (importHandling == null)
					{
						AVAPIJob_Ref = new Poco.JobBase.ReferenceObject();
						AVAPIJob_Ref.Fill(referencedObject);
					}
					else
					{
						AVAPIJob = new Poco.JobBase();
						AVAPIJob.FillEmbedded(referencedObject, noid, importHandling);
					}
				}
			}
		}

		/// <summary>
		/// Only an embedded job is protected, never the reference form. When the import handling
		/// has the member, its value alone decides and the export handling is not consulted; an
		/// import entry with a null value skips protection even if the export entry is non-null.
		/// </summary>
		protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
			if (ImportReferenceHandling.ContainsKey(TC.AVAPIConfiguration.MemberSchema.AVAPIJob))
			{
				if (ImportReferenceHandling[TC.AVAPIConfiguration.MemberSchema.AVAPIJob] != null)
				{
					AVAPIJob?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.AVAPIConfiguration.MemberSchema.AVAPIJob) && ExportReferenceHandling[TC.AVAPIConfiguration.MemberSchema.AVAPIJob] != null)
			{
				AVAPIJob?.Protect(dataProtector);
			}
        }

		/// <summary>
		/// Uses the same precedence as ProtectAutomatically, so a job is unprotected under the same
		/// condition it was protected under.
		/// </summary>
		protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
			if (ImportReferenceHandling.ContainsKey(TC.AVAPIConfiguration.MemberSchema.AVAPIJob))
			{
				if (ImportReferenceHandling[TC.AVAPIConfiguration.MemberSchema.AVAPIJob] != null)
				{
					AVAPIJob?.Unprotect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.AVAPIConfiguration.MemberSchema.AVAPIJob) && ExportReferenceHandling[TC.AVAPIConfiguration.MemberSchema.AVAPIJob] != null)
			{
				AVAPIJob?.Unprotect(dataProtector);
			}
        }

		[JsonIgnore]
		protected bool ProActiveScanning_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool BackgroundScanning_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool ScanningEnabled_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool Name_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool StoreType_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool devTimeWindow_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		/// After this FillAutomatically copies no scalar field; the job member is governed by
		/// ImportReferenceHandling instead and is not affected.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			ProActiveScanning_Gemini2Poco_Ignore = true;
			BackgroundScanning_Gemini2Poco_Ignore = true;
			ScanningEnabled_Gemini2Poco_Ignore = true;
			Name_Gemini2Poco_Ignore = true;
			StoreType_Gemini2Poco_Ignore = true;
			devTimeWindow_Gemini2Poco_Ignore = true;
		}

		[JsonIgnore]
		protected bool ProActiveScanning_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool BackgroundScanning_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool ScanningEnabled_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool Name_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool StoreType_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool devTimeWindow_Poco2Gemini_Ignore { get; set; }

		protected void DeactivateAllPoco2Gemini()
		{
			ProActiveScanning_Poco2Gemini_Ignore = true;
			BackgroundScanning_Poco2Gemini_Ignore = true;
			ScanningEnabled_Poco2Gemini_Ignore = true;
			Name_Poco2Gemini_Ignore = true;
			StoreType_Poco2Gemini_Ignore = true;
			devTimeWindow_Poco2Gemini_Ignore = true;
		}
		
		/// <summary>
		/// Writes each scalar that is neither ignored nor null; with ScanningEnabled null and Name
		/// set, only Name changes on the target, so a value cannot be cleared through this method.
		/// </summary>
		public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
		{
			var geminiObj = (TC.AVAPIConfiguration)entity;
			base.ExportToGeminiObject(geminiObj);
			if (!ProActiveScanning_Poco2Gemini_Ignore)
			{
				if (ProActiveScanning != null)
				{
					geminiObj.ProActiveScanning = ProActiveScanning.Value;
				}
			}
			if (!BackgroundScanning_Poco2Gemini_Ignore)
			{
				if (BackgroundScanning != null)
				{
					geminiObj.BackgroundScanning = BackgroundScanning.Value;
				}
			}
			if (!ScanningEnabled_Poco2Gemini_Ignore)
			{
				if (ScanningEnabled != null)
				{
					geminiObj.ScanningEnabled = ScanningEnabled.Value;
				}
			}
			if (!Name_Poco2Gemini_Ignore)
			{
				if (Name != null)
				{
					geminiObj.Name = Name;
				}
			}
			if (!StoreType_Poco2Gemini_Ignore)
			{
				if (StoreType != null)
				{
					geminiObj.StoreType = StoreType.Value;
				}
			}
			if (!devTimeWindow_Poco2Gemini_Ignore)
			{
				if (devTimeWindow != null)
				{
					geminiObj.devTimeWindow = devTimeWindow;
				}
			}
		}
		
		/// <summary>
		/// A non-null export handling sends the embedded AVAPIJob as a JobAVAPI object, a null
		/// handling sends only AVAPIJob_Ref; either way the change log is set first, and nothing is
		/// written when the member has no export entry or the chosen field is null.
		/// </summary>
		public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
		{
			var geminiObj = (TC.AVAPIConfiguration)entity;
			base.ExportReferencedObjects(ctx, geminiObj);
			if (ExportReferenceHandling.ContainsKey(TC.AVAPIConfiguration.MemberSchema.AVAPIJob))
			{
				var exportHandling = ExportReferenceHandling[TC.AVAPIConfiguration.MemberSchema.AVAPIJob];
				if (exportHandling != null)
				{
					if (this.AVAPIJob != null)
					{
						SetChangeLogObject(this, TC.AVAPIConfiguration.MemberSchema.AVAPIJob, this.AVAPIJob, exportHandling.LogAsReference);
						SetSingleObject<JobBase, JobAVAPI>(ctx, this.AVAPIJob, geminiObj, TC.AVAPIConfiguration.MemberSchema.AVAPIJob, IsCreating(geminiObj), exportHandling);
						return;
					}
				}
				else
				{
					if (this.AVAPIJob_Ref != null)
					{
						SetChangeLogReference(this, TC.AVAPIConfiguration.MemberSchema.AVAPIJob, this.AVAPIJob_Ref);
						SetSingleReference<JobBase.ReferenceObject, JobAVAPI>(ctx, AVAPIJob_Ref, geminiObj, TC.AVAPIConfiguration.MemberSchema.AVAPIJob);
					}
				}
			}
		}

		/// <summary>
		/// Adds no fields of its own, so a reference to this entity carries only what the base
		/// reference fills.
		/// </summary>
		public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
		{
			protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
			{
				var obj = (TC.AVAPIConfiguration)e;
				base.FillAutomatically(obj);
			}
		}
	}
}
