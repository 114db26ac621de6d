/*
 * Maps a DLP collect configuration between the gemini database entity TC.DLPCollectConfig and a
 * JSON-serializable POCO, in both directions. Reading goes through FillAutomatically and
 * FillManually. FillAutomatically copies scalar settings unless a per-field Gemini2Poco switch is
 * set, and turns each link into a reference object or an embedded copy, chosen by the link's
 * ImportReferenceHandling entry. FillManually merges both job collections into Jobs_Ref. Writing
 * goes through ExportToGeminiObject for scalars, guarded by Poco2Gemini switches and null checks,
 * and ExportReferencedObjects for links, driven by ExportReferenceHandling. The handling
 * dictionaries are shared state read by every fill, export and protect method, so changes to them,
 * such as PrepareForTenantView, must come before those calls.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Xml.Serialization;
using MelvoRa.Gemini;
using D = MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using Newtonsoft.Json.Linq;
using MelvoRa.Cymerel;
using TC;

namespace TC.Poco
{
	/// <summary>
	/// Data for a DLP server computation (runs in SIC)
	/// </summary>
	public class DLPCollectConfig : SellenorDBEntityTC
	{
		/// <summary>
		/// Ref objects Jobs
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<JobBase.ReferenceObject> Jobs_Ref;
		
		/// <summary>
		/// Display name
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string DisplayName;
		
		/// <summary>
		/// Collect mail size
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? EnableCollectMailSize;
		
		/// <summary>
		/// Collect body size
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? EnableCollectBodySize;
		
		/// <summary>
		/// Collect recipient count
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? EnableCollectRecCount;
		
		/// <summary>
		/// Collect attachment count
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? EnableCollectAttaCount;
		
		/// <summary>
		/// Collect attachment size
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? EnableCollectAttaSize;
		
		/// <summary>
		/// Disable cumulation
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? DisableCumulation;
		
		/// <summary>
		/// Cumulation period (in seconds)
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? CumulationPeriod;
		
		/// <summary>
		/// Computation start times
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string ComputationStartTimes;
		
		/// <summary>
		/// Computation period (in seconds)
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? ComputationPeriod;
		
		/// <summary>
		/// Compute overall entry
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? ComputeOverallEntry;
		
		/// <summary>
		/// Delete old baseline
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? DeleteOldBaseline;
		
		/// <summary>
		/// Cleanup start times
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string CleanupStartTimes;
		
		/// <summary>
		/// Delete outdated collect data
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? CleanupCollectData;
		
		/// <summary>
		/// Delete outdated baseline data
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? CleanupBaselineData;
		
		/// <summary>
		/// Delete outdated live data
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? CleanupLiveData;
		
		/// <summary>
		/// Time period to retain collected data (in seconds)
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? CleanupPeriodCollect;
		
		/// <summary>
		/// Time period to retain baseline data (in seconds)
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? CleanupPeriodBaseline;
		
		/// <summary>
		/// Time period to retain live data (in seconds)
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? CleanupPeriodLive;
		
		/// <summary>
		/// Comment
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Comment;
		
		/// <summary>
		/// Database
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DBConnection Database;
		
		/// <summary>
		/// Ref object for Database
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DBConnection.ReferenceObject Database_Ref;
		
		/// <summary>
		/// DLP computation server
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public ToolServer ComputationServer;
		
		/// <summary>
		/// Ref object for ComputationServer
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public ToolServer.ReferenceObject ComputationServer_Ref;
		
		/// <summary>
		/// DLP attachment categories
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<FingerPrint> AttaCategories;
		
		/// <summary>
		/// Ref objects AttaCategories
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<FingerPrint.ReferenceObject> AttaCategories_Ref;
		
		/// <summary>
		/// Analyse Jobs
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<JobBase> DLPAnalyseJobs;
		
		/// <summary>
		/// Ref objects DLPAnalyseJobs
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<JobBase.ReferenceObject> DLPAnalyseJobs_Ref;
		
		/// <summary>
		/// Baseline Jobs
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<JobBase> DLPCollectJobs;
		
		/// <summary>
		/// Ref objects DLPCollectJobs
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<JobBase.ReferenceObject> DLPCollectJobs_Ref;
		
		
		/// <summary>
		/// Constructor of POCO entity DLPCollectConfig
		/// </summary>
		public DLPCollectConfig()
			: base()
		{
			// Only these three links get a key, each with null handling, so a fresh object fills
			// and exports them as reference objects. DLPAnalyseJobs and DLPCollectJobs get no key here, so
			// FillAutomatically skips both job lists unless a key is added elsewhere. Without one,
			// their links reach the POCO only through the merged Jobs_Ref in FillManually.
			ImportReferenceHandling[TC.DLPCollectConfig.MemberSchema.AttaCategories] = null;
			// The schema key is DLPComputationServer, while the POCO fields it feeds are
			// ComputationServer and ComputationServer_Ref; every branch below for the server uses
			// this key.
			ImportReferenceHandling[TC.DLPCollectConfig.MemberSchema.DLPComputationServer] = null;
			// A null entry here selects Database_Ref in FillAutomatically. A non-null ImportInfo
			// would instead make it build the embedded Database with FillEmbedded.
			ImportReferenceHandling[TC.DLPCollectConfig.MemberSchema.Database] = null;
			// Export entries mirror the import entries. ExportReferencedObjects reads each value
			// as ExportInfo, and a null there means the link is written from the matching _Ref
			// field rather than from an embedded object.
			ExportReferenceHandling[TC.DLPCollectConfig.MemberSchema.AttaCategories] = null;
			ExportReferenceHandling[TC.DLPCollectConfig.MemberSchema.DLPComputationServer] = null;
			ExportReferenceHandling[TC.DLPCollectConfig.MemberSchema.Database] = null;
		}

		/// <summary>
		/// Tenant users see neither the database connection nor the computation server; call it
		/// before the entity is filled.
		/// </summary>
		public void PrepareForTenantView()
		{
			// Removing the key, rather than setting it, is what makes FillAutomatically skip the
			// link. With no entry, ComputationServer_Ref and ComputationServer stay null, and
			// NullValueHandling.Ignore leaves them out of the JSON.
			ImportReferenceHandling.Remove(TC.DLPCollectConfig.MemberSchema.DLPComputationServer);
			// Only the import entries are removed; the export entries set in the constructor stay.
			// ExportReferencedObjects therefore still writes a Database_Ref or
			// ComputationServer_Ref that arrives in posted JSON. In ProtectAutomatically the
			// missing import key lets the export entry decide, and that entry is null, so nothing
			// is protected either way.
			ImportReferenceHandling.Remove(TC.DLPCollectConfig.MemberSchema.Database);
		}
		
		/// <summary>
		/// Fills the POCO object from a gemini object manually
		/// </summary>
		/// <param name="e">The source gemini object</param>
		/// <param name="noid">Indicates that no ID is to be filled</param>
		protected override void FillManually(SellenorDBEntity e, bool noid)
		{
			// The cast throws InvalidCastException for any other entity type. The base class is
			// filled from the same source before the job lists are read.
			TC.DLPCollectConfig src = (TC.DLPCollectConfig)e;
			base.FillManually(e, noid);
			// Both typed collections are read as JobBase below. Analyse and collect jobs therefore
			// end up in one list of identical reference objects, with no field telling the two
			// kinds apart.
			SellenorDBCollection<JobDLPAnalyse> Analyse = src.DLPAnalyseJobs;
			SellenorDBCollection<JobDLPCollect> Baseline = src.DLPCollectJobs;
			// If both collections are empty, Jobs_Ref is not assigned and keeps its previous
			// value. On a fresh POCO that is null, so the key is left out of the JSON instead of
			// being written as an empty array.
			if (Analyse.Count > 0 || Baseline.Count > 0)
			{
				// A new list replaces any earlier content, so filling the same POCO twice does not
				// duplicate entries.
				Jobs_Ref = new List<JobBase.ReferenceObject>();
				// Analyse jobs are added first, then collect jobs. Example: analyse jobs A1 and A2
				// plus collect job C1 give Jobs_Ref = [A1, A2, C1].
				foreach (TC.JobBase lEntity in Analyse)
				{
					// Only the ID and display name are set here, via object initializer. The cast
					// to SellenorDBEntity is what reaches ObjectID on the job. Unlike the
					// reference objects built in FillAutomatically, Fill is not called.
					JobBase.ReferenceObject lReference = new JobBase.ReferenceObject() { ObjectID = ((SellenorDBEntity)lEntity).ObjectID, DisplayName = lEntity.DisplayName };
					Jobs_Ref.Add(lReference);
				}
				// Collect jobs follow the analyse jobs in the same list and are built in the same
				// way, so duplicates across both collections would appear twice.
				foreach (TC.JobBase lEntity in Baseline)
				{
					JobBase.ReferenceObject lReference = new JobBase.ReferenceObject() { ObjectID = ((SellenorDBEntity)lEntity).ObjectID, DisplayName = lEntity.DisplayName };
					Jobs_Ref.Add(lReference);
				}
			}
		}
		
		/// <summary>
		/// Fills the POCO object from a gemini object automatically
		/// </summary>
		/// <param name="e">The source gemini object</param>
		/// <param name="noid">Indicates that no ID is to be filled</param>
		protected override void FillAutomatically(SellenorDBEntity e, bool noid)
		{
			// The cast throws for a wrong entity type. Base fields are filled before the
			// DLP-specific ones.
			TC.DLPCollectConfig src = (TC.DLPCollectConfig)e;
			base.FillAutomatically(src, noid);
			// Each ignore switch defaults to false, so by default every scalar is copied. When a
			// switch is true the field keeps whatever it held before. On a fresh POCO that is
			// null, so the field is omitted from the JSON.
			if (!DisplayName_Gemini2Poco_Ignore)
			{
				DisplayName = src.DisplayName;
			}
			if (!EnableCollectMailSize_Gemini2Poco_Ignore)
			{
				EnableCollectMailSize = src.EnableCollectMailSize;
			}
			if (!EnableCollectBodySize_Gemini2Poco_Ignore)
			{
				EnableCollectBodySize = src.EnableCollectBodySize;
			}
			if (!EnableCollectRecCount_Gemini2Poco_Ignore)
			{
				EnableCollectRecCount = src.EnableCollectRecCount;
			}
			if (!EnableCollectAttaCount_Gemini2Poco_Ignore)
			{
				EnableCollectAttaCount = src.EnableCollectAttaCount;
			}
			if (!EnableCollectAttaSize_Gemini2Poco_Ignore)
			{
				EnableCollectAttaSize = src.EnableCollectAttaSize;
			}
			if (!DisableCumulation_Gemini2Poco_Ignore)
			{
				DisableCumulation = src.DisableCumulation;
			}
			if (!CumulationPeriod_Gemini2Poco_Ignore)
			{
				// Example: a stored CumulationPeriod of 3600 becomes 3600 in the POCO with no unit
				// conversion; only the two start-time strings are transformed.
				CumulationPeriod = src.CumulationPeriod;
			}
			if (!ComputationStartTimes_Gemini2Poco_Ignore)
			{
				// Start times pass through ConvertSellenorTimer in both directions, so the JSON holds
				// the converted string and export converts it back.
				ComputationStartTimes = PocoEntity.ConvertSellenorTimer(src.ComputationStartTimes);
			}
			if (!ComputationPeriod_Gemini2Poco_Ignore)
			{
				ComputationPeriod = src.ComputationPeriod;
			}
			if (!ComputeOverallEntry_Gemini2Poco_Ignore)
			{
				ComputeOverallEntry = src.ComputeOverallEntry;
			}
			if (!DeleteOldBaseline_Gemini2Poco_Ignore)
			{
				DeleteOldBaseline = src.DeleteOldBaseline;
			}
			if (!CleanupStartTimes_Gemini2Poco_Ignore)
			{
				CleanupStartTimes = PocoEntity.ConvertSellenorTimer(src.CleanupStartTimes);
			}
			if (!CleanupCollectData_Gemini2Poco_Ignore)
			{
				CleanupCollectData = src.CleanupCollectData;
			}
			if (!CleanupBaselineData_Gemini2Poco_Ignore)
			{
				CleanupBaselineData = src.CleanupBaselineData;
			}
			if (!CleanupLiveData_Gemini2Poco_Ignore)
			{
				CleanupLiveData = src.CleanupLiveData;
			}
			if (!CleanupPeriodCollect_Gemini2Poco_Ignore)
			{
				CleanupPeriodCollect = src.CleanupPeriodCollect;
			}
			if (!CleanupPeriodBaseline_Gemini2Poco_Ignore)
			{
				CleanupPeriodBaseline = src.CleanupPeriodBaseline;
			}
			if (!CleanupPeriodLive_Gemini2Poco_Ignore)
			{
				CleanupPeriodLive = src.CleanupPeriodLive;
			}
			if (!Comment_Gemini2Poco_Ignore)
			{
				Comment = src.Comment;
			}
			// Each link has three cases. With no key, the link is skipped entirely. With a null
			// entry, only a reference object is built with Fill. With a non-null ImportInfo, a
			// full POCO is built with FillEmbedded, which receives noid and that ImportInfo for
			// its own nested links.
			if (ImportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.Database))
			{
				TC.DBConnection v1 = src.Database;
				// A null link leaves both Database and Database_Ref unset, so neither appears in
				// the JSON.
				if (v1 != null)
				{
					ImportInfo v2 = ImportReferenceHandling[TC.DLPCollectConfig.MemberSchema.Database];
					if (v2 == null)
					{
						Database_Ref = new DBConnection.ReferenceObject();
						// The reference branch does not pass noid. Only the embedded branch below
						// receives it along with the ImportInfo.
						Database_Ref.Fill(v1);
					}
					else
					{
						// One fill sets either Database or Database_Ref, never both; the other
						// field keeps its earlier value.
						Database = new DBConnection();
						Database.FillEmbedded(v1, noid, v2);
					}
				}
			}
			// This follows the same three-way choice as Database. The gemini member
			// DLPComputationServer lands in the POCO fields ComputationServer and
			// ComputationServer_Ref.
			if (ImportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.DLPComputationServer))
			{
				TC.ToolServer v1 = src.DLPComputationServer;
				if (v1 != null)
				{
					ImportInfo v2 = ImportReferenceHandling[TC.DLPCollectConfig.MemberSchema.DLPComputationServer];
					if (v2 == null)
					{
						ComputationServer_Ref = new ToolServer.ReferenceObject();
						ComputationServer_Ref.Fill(v1);
					}
					else
					{
						ComputationServer = new ToolServer();
						// The embedded server gets the same ImportInfo that chose this branch, so
						// its nested links follow that ImportInfo rather than this class's
						// dictionaries.
						ComputationServer.FillEmbedded(v1, noid, v2);
					}
				}
			}
			if (ImportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.AttaCategories))
			{
				// Collections are tested by Count, not for null. An empty collection leaves both
				// AttaCategories and AttaCategories_Ref null rather than empty lists.
				SellenorDBCollection<TC.FingerPrintCategory> v1 = src.AttaCategories;
				if (v1.Count > 0)
				{
					ImportInfo v2 = ImportReferenceHandling[TC.DLPCollectConfig.MemberSchema.AttaCategories];
					if (v2 == null)
					{
						// Each gemini FingerPrintCategory becomes a FingerPrint reference object,
						// added in the source collection's order.
						AttaCategories_Ref = new List<FingerPrint.ReferenceObject>();
						foreach (TC.FingerPrintCategory v3 in v1)
						{
							FingerPrint.ReferenceObject v4 = new FingerPrint.ReferenceObject();
							v4.Fill(v3);
							AttaCategories_Ref.Add(v4);
						}
					}
					else
					{
						AttaCategories = new List<FingerPrint>();
						foreach (TC.FingerPrintCategory v3 in v1)
						{
							FingerPrint v4 = new FingerPrint();
							// Every category in the list gets the same ImportInfo and noid value.
							v4.FillEmbedded(v3, noid, v2);
							AttaCategories.Add(v4);
						}
					}
				}
			}
			// When a key is present, analyse jobs fill DLPAnalyseJobs or DLPAnalyseJobs_Ref
			// separately from the merged Jobs_Ref. If FillManually also runs, the same job can
			// then appear in both places.
			if (ImportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.DLPAnalyseJobs))
			{
				SellenorDBCollection<JobDLPAnalyse> v1 = src.DLPAnalyseJobs;
				if (v1.Count > 0)
				{
					ImportInfo v2 = ImportReferenceHandling[TC.DLPCollectConfig.MemberSchema.DLPAnalyseJobs];
					if (v2 == null)
					{
						DLPAnalyseJobs_Ref = new List<JobBase.ReferenceObject>();
						foreach (JobDLPAnalyse v3 in v1)
						{
							JobBase.ReferenceObject v4 = new JobBase.ReferenceObject();
							v4.Fill(v3);
							DLPAnalyseJobs_Ref.Add(v4);
						}
					}
					else
					{
						// The embedded copies are JobBase POCOs, even though the source items are
						// JobDLPAnalyse.
						DLPAnalyseJobs = new List<JobBase>();
						foreach (JobDLPAnalyse v3 in v1)
						{
							JobBase v4 = new JobBase();
							v4.FillEmbedded(v3, noid, v2);
							DLPAnalyseJobs.Add(v4);
						}
					}
				}
			}
			// Collect jobs use their own key, so they can be enabled or embedded independently of
			// the analyse jobs.
			if (ImportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.DLPCollectJobs))
			{
				SellenorDBCollection<JobDLPCollect> v1 = src.DLPCollectJobs;
				if (v1.Count > 0)
				{
					ImportInfo v2 = ImportReferenceHandling[TC.DLPCollectConfig.MemberSchema.DLPCollectJobs];
					if (v2 == null)
					{
						DLPCollectJobs_Ref = new List<JobBase.ReferenceObject>();
						foreach (JobDLPCollect v3 in v1)
						{
							JobBase.ReferenceObject v4 = new JobBase.ReferenceObject();
							v4.Fill(v3);
							DLPCollectJobs_Ref.Add(v4);
						}
					}
					else
					{
						DLPCollectJobs = new List<JobBase>();
						foreach (JobDLPCollect v3 in v1)
						{
							JobBase v4 = new JobBase();
							v4.FillEmbedded(v3, noid, v2);
							DLPCollectJobs.Add(v4);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Only embedded linked objects are passed to the data protector. Reference objects and
		/// this class's scalar fields are not touched here.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
				// The import entry is checked first, and the export entry is consulted only when
				// no import key exists. An import entry that exists with a null value ends the
				// check even if the export entry holds an ExportInfo. Example with the
				// constructor's defaults: the import key for Database is present and null, so
				// Database is skipped.
				if(ImportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.Database))
				{
					if(ImportReferenceHandling[TC.DLPCollectConfig.MemberSchema.Database] == null)
					{
						// 1:n reference Database is not imported
					}
					
					else
					{
						// The null-conditional call covers a link configured as embedded whose
						// source had no Database.
						Database?.Protect(dataProtector);
					}
				}
				else if(ExportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.Database))
				{
					if(ExportReferenceHandling[TC.DLPCollectConfig.MemberSchema.Database] == null)
					{
						// 1:n reference Database is not exported
					}
					
					else
					{
						Database?.Protect(dataProtector);
					}
				}
				
				if(ImportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.DLPComputationServer))
				{
					if(ImportReferenceHandling[TC.DLPCollectConfig.MemberSchema.DLPComputationServer] == null)
					{
						// 1:n reference ComputationServer is not imported
					}
					
					else
					{
						// This uses the same rule as Database, applied to the DLPComputationServer
						// key and the ComputationServer field.
						ComputationServer?.Protect(dataProtector);
					}
				}
				else if(ExportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.DLPComputationServer))
				{
					if(ExportReferenceHandling[TC.DLPCollectConfig.MemberSchema.DLPComputationServer] == null)
					{
						// 1:n reference ComputationServer is not exported
					}
					
					else
					{
						ComputationServer?.Protect(dataProtector);
					}
				}
				
				// A null list is skipped before any dictionary lookup. Null items inside the list
				// are skipped by the ?. call.
				if(AttaCategories != null)
				{
					if(ImportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.AttaCategories))
					{
						if(ImportReferenceHandling[TC.DLPCollectConfig.MemberSchema.AttaCategories] == null)
						{
							// 1:n reference AttaCategories is not imported
						}
						else
						{
							foreach(FingerPrint v1 in AttaCategories)
							{
								v1?.Protect(dataProtector);
							}
						}
					}
					
					else if(ExportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.AttaCategories))
					{
						if(ExportReferenceHandling[TC.DLPCollectConfig.MemberSchema.AttaCategories] == null)
						{
							// 1:n reference AttaCategories is not exported
						}
						else
						{
							foreach(FingerPrint v1 in AttaCategories)
							{
								v1?.Protect(dataProtector);
							}
						}
					}
				}
				
				// With the constructor's defaults, neither dictionary has a job-list key. Even a
				// non-null DLPAnalyseJobs from posted JSON is therefore not protected.
				if(DLPAnalyseJobs != null)
				{
					if(ImportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.DLPAnalyseJobs))
					{
						if(ImportReferenceHandling[TC.DLPCollectConfig.MemberSchema.DLPAnalyseJobs] == null)
						{
							// 1:n reference DLPAnalyseJobs is not imported
						}
						else
						{
							foreach(JobBase v1 in DLPAnalyseJobs)
							{
								v1?.Protect(dataProtector);
							}
						}
					}
					
					else if(ExportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.DLPAnalyseJobs))
					{
						if(ExportReferenceHandling[TC.DLPCollectConfig.MemberSchema.DLPAnalyseJobs] == null)
						{
							// 1:n reference DLPAnalyseJobs is not exported
						}
						else
						{
							foreach(JobBase v1 in DLPAnalyseJobs)
							{
								v1?.Protect(dataProtector);
							}
						}
					}
				}
				
				// Collect jobs follow the same rule under their own key.
				if(DLPCollectJobs != null)
				{
					if(ImportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.DLPCollectJobs))
					{
						if(ImportReferenceHandling[TC.DLPCollectConfig.MemberSchema.DLPCollectJobs] == null)
						{
							// 1:n reference DLPCollectJobs is not imported
						}
						else
						{
							foreach(JobBase v1 in DLPCollectJobs)
							{
								v1?.Protect(dataProtector);
							}
						}
					}
					
					else if(ExportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.DLPCollectJobs))
					{
						if(ExportReferenceHandling[TC.DLPCollectConfig.MemberSchema.DLPCollectJobs] == null)
						{
							// 1:n reference DLPCollectJobs is not exported
						}
						else
						{
							foreach(JobBase v1 in DLPCollectJobs)
							{
								v1?.Protect(dataProtector);
							}
						}
					}
				}
			}
		
		/// <summary>
		/// This mirrors ProtectAutomatically with the same key order and null checks, calling
		/// Unprotect instead. A member added to one method needs the same branch in the other, or
		/// its embedded object is transformed in only one direction.
		/// </summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
				if(ImportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.Database))
				{
					if(ImportReferenceHandling[TC.DLPCollectConfig.MemberSchema.Database] == null)
					{
						// 1:n reference Database is not imported
					}
					
					else
					{
						Database?.Unprotect(dataProtector);
					}
				}
				else if(ExportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.Database))
				{
					if(ExportReferenceHandling[TC.DLPCollectConfig.MemberSchema.Database] == null)
					{
						// 1:n reference Database is not exported
					}
					
					else
					{
						Database?.Unprotect(dataProtector);
					}
				}
				
				if(ImportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.DLPComputationServer))
				{
					if(ImportReferenceHandling[TC.DLPCollectConfig.MemberSchema.DLPComputationServer] == null)
					{
						// 1:n reference ComputationServer is not imported
					}
					
					else
					{
						ComputationServer?.Unprotect(dataProtector);
					}
				}
				else if(ExportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.DLPComputationServer))
				{
					if(ExportReferenceHandling[TC.DLPCollectConfig.MemberSchema.DLPComputationServer] == null)
					{
						// 1:n reference ComputationServer is not exported
					}
					
					else
					{
						ComputationServer?.Unprotect(dataProtector);
					}
				}
				
				// As in ProtectAutomatically, a null AttaCategories list is skipped before either
				// dictionary is consulted.
				if(AttaCategories != null)
				{
					if(ImportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.AttaCategories))
					{
						if(ImportReferenceHandling[TC.DLPCollectConfig.MemberSchema.AttaCategories] == null)
						{
							// 1:n reference AttaCategories is not imported
						}
						else
						{
							foreach(FingerPrint v1 in AttaCategories)
							{
								v1?.Unprotect(dataProtector);
							}
						}
					}
					
					else if(ExportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.AttaCategories))
					{
						if(ExportReferenceHandling[TC.DLPCollectConfig.MemberSchema.AttaCategories] == null)
						{
							// 1:n reference AttaCategories is not exported
						}
						else
						{
							foreach(FingerPrint v1 in AttaCategories)
							{
								v1?.Unprotect(dataProtector);
							}
						}
					}
				}
				
				// As in ProtectAutomatically, the analyse-job branch only runs if a key for
				// DLPAnalyseJobs has been added to one of the dictionaries.
				if(DLPAnalyseJobs != null)
				{
					if(ImportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.DLPAnalyseJobs))
					{
						if(ImportReferenceHandling[TC.DLPCollectConfig.MemberSchema.DLPAnalyseJobs] == null)
						{
							// 1:n reference DLPAnalyseJobs is not imported
						}
						else
						{
							foreach(JobBase v1 in DLPAnalyseJobs)
							{
								v1?.Unprotect(dataProtector);
							}
						}
					}
					
					else if(ExportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.DLPAnalyseJobs))
					{
						if(ExportReferenceHandling[TC.DLPCollectConfig.MemberSchema.DLPAnalyseJobs] == null)
						{
							// 1:n reference DLPAnalyseJobs is not exported
						}
						else
						{
							foreach(JobBase v1 in DLPAnalyseJobs)
							{
								v1?.Unprotect(dataProtector);
							}
						}
					}
				}
				
				if(DLPCollectJobs != null)
				{
					if(ImportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.DLPCollectJobs))
					{
						if(ImportReferenceHandling[TC.DLPCollectConfig.MemberSchema.DLPCollectJobs] == null)
						{
							// 1:n reference DLPCollectJobs is not imported
						}
						else
						{
							foreach(JobBase v1 in DLPCollectJobs)
							{
								v1?.Unprotect(dataProtector);
							}
						}
					}
					
					else if(ExportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.DLPCollectJobs))
					{
						if(ExportReferenceHandling[TC.DLPCollectConfig.MemberSchema.DLPCollectJobs] == null)
						{
							// 1:n reference DLPCollectJobs is not exported
						}
						else
						{
							foreach(JobBase v1 in DLPCollectJobs)
							{
								v1?.Unprotect(dataProtector);
							}
						}
					}
				}
			}
		
		/// <summary>
		/// These are the per-field switches for the gemini-to-POCO direction, read in
		/// FillAutomatically. JsonIgnore keeps them out of the serialized object, and protected
		/// access lets subclasses set them.
		/// </summary>
		[JsonIgnore]
		protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool EnableCollectMailSize_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool EnableCollectBodySize_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool EnableCollectRecCount_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool EnableCollectAttaCount_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool EnableCollectAttaSize_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool DisableCumulation_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CumulationPeriod_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool ComputationStartTimes_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool ComputationPeriod_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool ComputeOverallEntry_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool DeleteOldBaseline_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CleanupStartTimes_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CleanupCollectData_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CleanupBaselineData_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CleanupLiveData_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CleanupPeriodCollect_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CleanupPeriodBaseline_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CleanupPeriodLive_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Comment_Gemini2Poco_Ignore { get; set; }
		
		/// <summary>
		/// Setting every gemini-to-POCO switch makes FillAutomatically copy none of this class's
		/// scalar fields. The links are still processed, since their handling depends only on
		/// ImportReferenceHandling. A subclass can call this and then clear single switches to copy
		/// a chosen subset.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			DisplayName_Gemini2Poco_Ignore = true;
			EnableCollectMailSize_Gemini2Poco_Ignore = true;
			EnableCollectBodySize_Gemini2Poco_Ignore = true;
			EnableCollectRecCount_Gemini2Poco_Ignore = true;
			EnableCollectAttaCount_Gemini2Poco_Ignore = true;
			EnableCollectAttaSize_Gemini2Poco_Ignore = true;
			DisableCumulation_Gemini2Poco_Ignore = true;
			CumulationPeriod_Gemini2Poco_Ignore = true;
			ComputationStartTimes_Gemini2Poco_Ignore = true;
			ComputationPeriod_Gemini2Poco_Ignore = true;
			ComputeOverallEntry_Gemini2Poco_Ignore = true;
			DeleteOldBaseline_Gemini2Poco_Ignore = true;
			CleanupStartTimes_Gemini2Poco_Ignore = true;
			CleanupCollectData_Gemini2Poco_Ignore = true;
			CleanupBaselineData_Gemini2Poco_Ignore = true;
			CleanupLiveData_Gemini2Poco_Ignore = true;
			CleanupPeriodCollect_Gemini2Poco_Ignore = true;
			CleanupPeriodBaseline_Gemini2Poco_Ignore = true;
			CleanupPeriodLive_Gemini2Poco_Ignore = true;
			Comment_Gemini2Poco_Ignore = true;
		}
		/// <summary>
		/// These switches control the POCO-to-gemini direction and are read in
		/// ExportToGeminiObject. They have no effect on links written by ExportReferencedObjects.
		/// </summary>
		[JsonIgnore]
		protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool EnableCollectMailSize_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool EnableCollectBodySize_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool EnableCollectRecCount_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool EnableCollectAttaCount_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool EnableCollectAttaSize_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool DisableCumulation_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CumulationPeriod_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool ComputationStartTimes_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool ComputationPeriod_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool ComputeOverallEntry_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool DeleteOldBaseline_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CleanupStartTimes_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CleanupCollectData_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CleanupBaselineData_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CleanupLiveData_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CleanupPeriodCollect_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CleanupPeriodBaseline_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CleanupPeriodLive_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Comment_Poco2Gemini_Ignore { get; set; }
		
		/// <summary>
		/// Setting every POCO-to-gemini switch makes ExportToGeminiObject write none of this
		/// class's scalars. Its base call and ExportReferencedObjects still run.
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
			DisplayName_Poco2Gemini_Ignore = true;
			EnableCollectMailSize_Poco2Gemini_Ignore = true;
			EnableCollectBodySize_Poco2Gemini_Ignore = true;
			EnableCollectRecCount_Poco2Gemini_Ignore = true;
			EnableCollectAttaCount_Poco2Gemini_Ignore = true;
			EnableCollectAttaSize_Poco2Gemini_Ignore = true;
			DisableCumulation_Poco2Gemini_Ignore = true;
			CumulationPeriod_Poco2Gemini_Ignore = true;
			ComputationStartTimes_Poco2Gemini_Ignore = true;
			ComputationPeriod_Poco2Gemini_Ignore = true;
			ComputeOverallEntry_Poco2Gemini_Ignore = true;
			DeleteOldBaseline_Poco2Gemini_Ignore = true;
			CleanupStartTimes_Poco2Gemini_Ignore = true;
			CleanupCollectData_Poco2Gemini_Ignore = true;
			CleanupBaselineData_Poco2Gemini_Ignore = true;
			CleanupLiveData_Poco2Gemini_Ignore = true;
			CleanupPeriodCollect_Poco2Gemini_Ignore = true;
			CleanupPeriodBaseline_Poco2Gemini_Ignore = true;
			CleanupPeriodLive_Poco2Gemini_Ignore = true;
			Comment_Poco2Gemini_Ignore = true;
		}
		
		/// <summary>
		/// Exports the information in the POCO object to the gemini object
		/// </summary>
		/// <param name="entity">The gemini object to export to</param>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
			// The cast throws for any other entity type. Base fields are exported before the
			// DLP-specific ones.
			TC.DLPCollectConfig dst = (TC.DLPCollectConfig)entity;
			base.ExportToGeminiObject(dst);
			// A field is written only when its switch is off and the POCO holds a value, so null
			// means leave unchanged. A JSON body containing only DisplayName updates just that
			// field, and no field can be set to null through this method. Reference types are
			// tested with != null, nullable values with HasValue.
			if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null)
			{
				dst.DisplayName = DisplayName;
			}
			if (!EnableCollectMailSize_Poco2Gemini_Ignore && EnableCollectMailSize.HasValue)
			{
				dst.EnableCollectMailSize = EnableCollectMailSize.Value;
			}
			if (!EnableCollectBodySize_Poco2Gemini_Ignore && EnableCollectBodySize.HasValue)
			{
				dst.EnableCollectBodySize = EnableCollectBodySize.Value;
			}
			if (!EnableCollectRecCount_Poco2Gemini_Ignore && EnableCollectRecCount.HasValue)
			{
				dst.EnableCollectRecCount = EnableCollectRecCount.Value;
			}
			if (!EnableCollectAttaCount_Poco2Gemini_Ignore && EnableCollectAttaCount.HasValue)
			{
				dst.EnableCollectAttaCount = EnableCollectAttaCount.Value;
			}
			if (!EnableCollectAttaSize_Poco2Gemini_Ignore && EnableCollectAttaSize.HasValue)
			{
				dst.EnableCollectAttaSize = EnableCollectAttaSize.Value;
			}
			if (!DisableCumulation_Poco2Gemini_Ignore && DisableCumulation.HasValue)
			{
				dst.DisableCumulation = DisableCumulation.Value;
			}
			if (!CumulationPeriod_Poco2Gemini_Ignore && CumulationPeriod.HasValue)
			{
				// Example: CumulationPeriod = 3600 in the JSON writes 3600 to the gemini object.
				// An absent CumulationPeriod keeps the stored value.
				dst.CumulationPeriod = CumulationPeriod.Value;
			}
			if (!ComputationStartTimes_Poco2Gemini_Ignore && ComputationStartTimes != null)
			{
				dst.ComputationStartTimes = PocoEntity.ConvertSellenorTimer(ComputationStartTimes);
			}
			if (!ComputationPeriod_Poco2Gemini_Ignore && ComputationPeriod.HasValue)
			{
				dst.ComputationPeriod = ComputationPeriod.Value;
			}
			if (!ComputeOverallEntry_Poco2Gemini_Ignore && ComputeOverallEntry.HasValue)
			{
				dst.ComputeOverallEntry = ComputeOverallEntry.Value;
			}
			if (!DeleteOldBaseline_Poco2Gemini_Ignore && DeleteOldBaseline.HasValue)
			{
				dst.DeleteOldBaseline = DeleteOldBaseline.Value;
			}
			if (!CleanupStartTimes_Poco2Gemini_Ignore && CleanupStartTimes != null)
			{
				dst.CleanupStartTimes = PocoEntity.ConvertSellenorTimer(CleanupStartTimes);
			}
			if (!CleanupCollectData_Poco2Gemini_Ignore && CleanupCollectData.HasValue)
			{
				dst.CleanupCollectData = CleanupCollectData.Value;
			}
			if (!CleanupBaselineData_Poco2Gemini_Ignore && CleanupBaselineData.HasValue)
			{
				dst.CleanupBaselineData = CleanupBaselineData.Value;
			}
			if (!CleanupLiveData_Poco2Gemini_Ignore && CleanupLiveData.HasValue)
			{
				dst.CleanupLiveData = CleanupLiveData.Value;
			}
			if (!CleanupPeriodCollect_Poco2Gemini_Ignore && CleanupPeriodCollect.HasValue)
			{
				dst.CleanupPeriodCollect = CleanupPeriodCollect.Value;
			}
			if (!CleanupPeriodBaseline_Poco2Gemini_Ignore && CleanupPeriodBaseline.HasValue)
			{
				dst.CleanupPeriodBaseline = CleanupPeriodBaseline.Value;
			}
			if (!CleanupPeriodLive_Poco2Gemini_Ignore && CleanupPeriodLive.HasValue)
			{
				dst.CleanupPeriodLive = CleanupPeriodLive.Value;
			}
			if (!Comment_Poco2Gemini_Ignore && Comment != null)
			{
				dst.Comment = Comment;
			}
		}
		
		/// <summary>
		/// Exports the references to other gemini objects to the gemini object
		/// </summary>
		/// <param name="ctx">The gemini database context</param>
		/// <param name="entity">The gemini object to export to</param>
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		{
			// The cast throws for other entity types. Base references are exported first, and each
			// link here is handled independently, so a missing key for one does not stop the
			// others.
			TC.DLPCollectConfig dst = (TC.DLPCollectConfig)entity;
			base.ExportReferencedObjects(ctx, dst);
			// A null entry writes the link from Database_Ref via SetSingleReference. A non-null
			// ExportInfo writes it from the embedded Database via SetSingleObject, passing
			// IsCreating(dst) and that ExportInfo. If the selected field is null, the link on dst
			// is left unchanged.
			if (ExportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.Database))
			{
				ExportInfo v1 = ExportReferenceHandling[TC.DLPCollectConfig.MemberSchema.Database];
				if (v1 == null)
				{
					if (Database_Ref != null)
					{
						// The change log entry is recorded before the reference is set on dst, in
						// both the reference and the embedded branch.
						Services.SetChangeLogReference<DLPCollectConfig, DBConnection.ReferenceObject>(this, TC.DLPCollectConfig.MemberSchema.Database, Database_Ref);
						Services.SetSingleReference<DBConnection.ReferenceObject, TC.DBConnection>(ctx, Database_Ref, dst, TC.DLPCollectConfig.MemberSchema.Database);
					}
				}
				
				else if (Database != null)
				{
					Services.SetChangeLogObject<DLPCollectConfig, DBConnection>(this, TC.DLPCollectConfig.MemberSchema.Database, Database, v1.LogAsReference);
					// IsCreating(dst) is evaluated per link and passed along with the ExportInfo,
					// so the embedded object's export can differ between new and existing
					// entities.
					Services.SetSingleObject<DBConnection, TC.DBConnection>(ctx, Database, dst, TC.DLPCollectConfig.MemberSchema.Database, IsCreating(dst), v1);
				}
			}
			// This follows the same pattern. The schema member DLPComputationServer is fed from
			// the POCO fields ComputationServer_Ref or ComputationServer.
			if (ExportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.DLPComputationServer))
			{
				ExportInfo v1 = ExportReferenceHandling[TC.DLPCollectConfig.MemberSchema.DLPComputationServer];
				if (v1 == null)
				{
					if (ComputationServer_Ref != null)
					{
						Services.SetChangeLogReference<DLPCollectConfig, ToolServer.ReferenceObject>(this, TC.DLPCollectConfig.MemberSchema.DLPComputationServer, ComputationServer_Ref);
						Services.SetSingleReference<ToolServer.ReferenceObject, TC.ToolServer>(ctx, ComputationServer_Ref, dst, TC.DLPCollectConfig.MemberSchema.DLPComputationServer);
					}
				}
				
				else if (ComputationServer != null)
				{
					Services.SetChangeLogObject<DLPCollectConfig, ToolServer>(this, TC.DLPCollectConfig.MemberSchema.DLPComputationServer, ComputationServer, v1.LogAsReference);
					Services.SetSingleObject<ToolServer, TC.ToolServer>(ctx, ComputationServer, dst, TC.DLPCollectConfig.MemberSchema.DLPComputationServer, IsCreating(dst), v1);
				}
			}
			// Multi-valued links pass the whole list to SetMultiReference or SetMultiObject. An
			// empty but non-null list is still passed on, whereas null leaves the collection
			// unchanged.
			if (ExportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.AttaCategories))
			{
				ExportInfo v1 = ExportReferenceHandling[TC.DLPCollectConfig.MemberSchema.AttaCategories];
				if (v1 == null)
				{
					if (AttaCategories_Ref != null)
					{
						Services.SetChangeLogReference<DLPCollectConfig, FingerPrint.ReferenceObject>(this, TC.DLPCollectConfig.MemberSchema.AttaCategories, AttaCategories_Ref);
						Services.SetMultiReference<FingerPrint.ReferenceObject, TC.FingerPrintCategory>(ctx, AttaCategories_Ref, dst, TC.DLPCollectConfig.MemberSchema.AttaCategories);
					}
				}
				
				else if (AttaCategories != null)
				{
					Services.SetChangeLogObject<DLPCollectConfig, FingerPrint>(this, TC.DLPCollectConfig.MemberSchema.AttaCategories, AttaCategories, v1.LogAsReference);
					Services.SetMultiObject<FingerPrint, TC.FingerPrintCategory>(ctx, AttaCategories, dst, TC.DLPCollectConfig.MemberSchema.AttaCategories, IsCreating(dst), v1);
				}
			}
			// With the constructor's defaults there is no export key for the job lists.
			// DLPAnalyseJobs and DLPAnalyseJobs_Ref in posted JSON are therefore not written
			// unless a key is added.
			if (ExportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.DLPAnalyseJobs))
			{
				ExportInfo v1 = ExportReferenceHandling[TC.DLPCollectConfig.MemberSchema.DLPAnalyseJobs];
				if (v1 == null)
				{
					if (DLPAnalyseJobs_Ref != null)
					{
						Services.SetChangeLogReference<DLPCollectConfig, JobBase.ReferenceObject>(this, TC.DLPCollectConfig.MemberSchema.DLPAnalyseJobs, DLPAnalyseJobs_Ref);
						// The gemini target type is JobDLPAnalyse, while the POCO list holds
						// JobBase reference objects.
						Services.SetMultiReference<JobBase.ReferenceObject, JobDLPAnalyse>(ctx, DLPAnalyseJobs_Ref, dst, TC.DLPCollectConfig.MemberSchema.DLPAnalyseJobs);
					}
				}
				
				else if (DLPAnalyseJobs != null)
				{
					Services.SetChangeLogObject<DLPCollectConfig, JobBase>(this, TC.DLPCollectConfig.MemberSchema.DLPAnalyseJobs, DLPAnalyseJobs, v1.LogAsReference);
					Services.SetMultiObject<JobBase, JobDLPAnalyse>(ctx, DLPAnalyseJobs, dst, TC.DLPCollectConfig.MemberSchema.DLPAnalyseJobs, IsCreating(dst), v1);
				}
			}
			if (ExportReferenceHandling.ContainsKey(TC.DLPCollectConfig.MemberSchema.DLPCollectJobs))
			{
				ExportInfo v1 = ExportReferenceHandling[TC.DLPCollectConfig.MemberSchema.DLPCollectJobs];
				if (v1 == null)
				{
					if (DLPCollectJobs_Ref != null)
					{
						Services.SetChangeLogReference<DLPCollectConfig, JobBase.ReferenceObject>(this, TC.DLPCollectConfig.MemberSchema.DLPCollectJobs, DLPCollectJobs_Ref);
						// Collect-job references resolve to JobDLPCollect, so the same JobBase
						// reference type serves both job lists and only the member key decides the
						// target.
						Services.SetMultiReference<JobBase.ReferenceObject, JobDLPCollect>(ctx, DLPCollectJobs_Ref, dst, TC.DLPCollectConfig.MemberSchema.DLPCollectJobs);
					}
				}
				
				else if (DLPCollectJobs != null)
				{
					Services.SetChangeLogObject<DLPCollectConfig, JobBase>(this, TC.DLPCollectConfig.MemberSchema.DLPCollectJobs, DLPCollectJobs, v1.LogAsReference);
					Services.SetMultiObject<JobBase, JobDLPCollect>(ctx, DLPCollectJobs, dst, TC.DLPCollectConfig.MemberSchema.DLPCollectJobs, IsCreating(dst), v1);
				}
			}
		}
		
		/// <summary>
		/// Reference object class
		/// </summary>
		public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
		{
			
			/// <summary>
			/// Fills the reference object automatically from a gemini object
			/// </summary>
			/// <param name="e">The source gemini object</param>
			protected override void FillAutomatically(SellenorDBEntity e)
			{
				// The cast throws if the entity is not a TC.DLPCollectConfig. Base fields are
				// filled before the display name.
				TC.DLPCollectConfig src = (TC.DLPCollectConfig)e;
				base.FillAutomatically(src);
				// DisplayName is copied as is, including null, with no ignore switch, unlike the
				// FillAutomatically of the full POCO.
				DisplayName = src.DisplayName;
			}
		}
	}
}
