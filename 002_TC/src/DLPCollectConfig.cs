/*
 * Holds one persistent configuration record: on/off flags, numeric periods, two SellenorTimer
 * values, a comment and display name, and references to a ToolServer and a DBConnection. It also
 * exposes links to fingerprint categories through the MNFPC_DLPCOL join class, and to
 * JobDLPAnalyse and JobDLPCollect records that point back here through their CollectConfig member.
 * One static schema, built lazily by InitSchema and shared by all instances, describes these
 * members to the reflection layer. MemberSchema handles stay null until a call with
 * ignoreInitialization false has completed that schema. Scalar and reference setters report each
 * change through SetChanged before storing it. Collection relations skip the fields entirely and
 * are read and written through Contexts, keyed by this object's ObjectID.
 */
using MelvoRa.Cymerel.Timer;
using MelvoRa.Gemini;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Diagnostics;

namespace TC
{
	/// <summary>
	///   DLPCollectConfig.
	/// </summary>
    public class DLPCollectConfig : SellenorDBEntityTC
    {
		#region Private Variables
		/// <summary>
		/// DebuggerBrowsable(Never) hides each backing field in debugger views, so only the
		/// matching public property is listed there.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnCleanupBaselineData;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnCleanupCollectData;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnCleanupLiveData;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngCleanupPeriodBaseline;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngCleanupPeriodCollect;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngCleanupPeriodLive;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SellenorTimer m_timCleanupStartTimes;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrComment;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngComputationPeriod;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SellenorTimer m_timComputationStartTimes;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnComputeOverallEntry;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngCumulationPeriod;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnDeleteOldBaseline;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnDisableCumulation;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrDisplayName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnEnableCollectAttaCount;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnEnableCollectAttaSize;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnEnableCollectBodySize;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnEnableCollectMailSize;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnEnableCollectRecCount;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refDLPComputationServer;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refDatabase;

		/// <summary>
		/// Shared by every instance and subclass access through this type. It stays null until
		/// InitSchema first runs, and is never replaced after that.
		/// </summary>
		private static SellenorRFLSchema _schema;
		#endregion

		#region RFLSchema
		/// <summary>
		///   Initializes the RFL schema object.
		/// </summary>
		/// <param name="ignoreInitialization">
		///   If <see langword="true"/>, it only creates the schema object,
		///   but does not initialize it (e.g. no member fields will be added).
		///   If <see langword="false"/>, the schema object is created and initialized.
		/// </param>
		private static void InitSchema(Boolean ignoreInitialization)
		{
			// Creating the schema and filling it are separate steps. A call with
			// ignoreInitialization true, as made for related classes in the relation setup below,
			// gets the bare schema object without adding any members.
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(
					new SellenorRFLSchema.GeminiFactory(CreateRFL),
					"dlpcolconf",
					"DLPCollectConfig",
					"urn:schemas:group-ag:content-classes:dlpcollectconfig",
					"DLPCollectConfig",
					typeof(DLPCollectConfig).Namespace
				);

			// Complete guards the member setup so it runs at most once. Parent is fetched with
			// false, so the base class schema is fully built before this one adds its own
			// elements.
			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "dlpcolconf";
				_schema.Tags["language"] = "lss";

				// Every scalar element is registered under the same name as its property and with
				// that property's CLR type. Each of them passes 0L as the final argument.
				MemberSchema.CleanupBaselineData = _schema.AddSchemaElement(typeof(Boolean), "CleanupBaselineData", 0L );
				MemberSchema.CleanupCollectData = _schema.AddSchemaElement(typeof(Boolean), "CleanupCollectData", 0L );
				MemberSchema.CleanupLiveData = _schema.AddSchemaElement(typeof(Boolean), "CleanupLiveData", 0L );
				MemberSchema.CleanupPeriodBaseline = _schema.AddSchemaElement(typeof(Int64), "CleanupPeriodBaseline", 0L );
				MemberSchema.CleanupPeriodCollect = _schema.AddSchemaElement(typeof(Int64), "CleanupPeriodCollect", 0L );
				MemberSchema.CleanupPeriodLive = _schema.AddSchemaElement(typeof(Int64), "CleanupPeriodLive", 0L );
				MemberSchema.CleanupStartTimes = _schema.AddSchemaElement(typeof(SellenorTimer), "CleanupStartTimes", 0L );
				MemberSchema.Comment = _schema.AddSchemaElement(typeof(String), "Comment", 0L );
				MemberSchema.ComputationPeriod = _schema.AddSchemaElement(typeof(Int64), "ComputationPeriod", 0L );
				MemberSchema.ComputationStartTimes = _schema.AddSchemaElement(typeof(SellenorTimer), "ComputationStartTimes", 0L );
				MemberSchema.ComputeOverallEntry = _schema.AddSchemaElement(typeof(Boolean), "ComputeOverallEntry", 0L );
				MemberSchema.CumulationPeriod = _schema.AddSchemaElement(typeof(Int64), "CumulationPeriod", 0L );
				MemberSchema.DeleteOldBaseline = _schema.AddSchemaElement(typeof(Boolean), "DeleteOldBaseline", 0L );
				MemberSchema.DisableCumulation = _schema.AddSchemaElement(typeof(Boolean), "DisableCumulation", 0L );
				MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(String), "DisplayName", 0L );
				MemberSchema.EnableCollectAttaCount = _schema.AddSchemaElement(typeof(Boolean), "EnableCollectAttaCount", 0L );
				MemberSchema.EnableCollectAttaSize = _schema.AddSchemaElement(typeof(Boolean), "EnableCollectAttaSize", 0L );
				MemberSchema.EnableCollectBodySize = _schema.AddSchemaElement(typeof(Boolean), "EnableCollectBodySize", 0L );
				MemberSchema.EnableCollectMailSize = _schema.AddSchemaElement(typeof(Boolean), "EnableCollectMailSize", 0L );
				MemberSchema.EnableCollectRecCount = _schema.AddSchemaElement(typeof(Boolean), "EnableCollectRecCount", 0L );
				// AttaCategories is a many-to-many link held in MNFPC_DLPCOL rows. "DLPCollect"
				// and "FingerprintCategory" name the join class's two reference members, the same
				// ones the AttaCategories property passes to Contexts.
				MemberSchema.AttaCategories = _schema.AddPureRelationElement(
					"AttaCategories",
					MNFPC_DLPCOL.GetRFLClassSchema(true),
					"DLPCollect",
					"FingerprintCategory"
				);
				MemberSchema.AttaCategories.Tags["classkey"] = "fpcdlpcol";
				MemberSchema.AttaCategories.Tags["mntablename"] = "MNFPC_DLPCOL";
				MemberSchema.AttaCategories.Tags["mnreferencename"] = "DLPCollect";
				MemberSchema.AttaCategories.Tags["gemini::reftype"] = "multi";
				MemberSchema.AttaCategories.Tags["gemini::reversereftype"] = "mn";
				// The job relations have no join class, so an empty string is passed where
				// AttaCategories names its second join member. The jobs hold the link in their own
				// CollectConfig member, which is why the reverse type is tagged "single" against
				// "multi" on this side.
				MemberSchema.DLPAnalyseJobs = _schema.AddPureRelationElement(
					"DLPAnalyseJobs",
					JobDLPAnalyse.GetRFLClassSchema(true),
					"CollectConfig",
					String.Empty
				);
				MemberSchema.DLPAnalyseJobs.Tags["gemini::generated"] = "true";
				MemberSchema.DLPAnalyseJobs.Tags["gemini::reftype"] = "multi";
				MemberSchema.DLPAnalyseJobs.Tags["gemini::reversereftype"] = "single";
				MemberSchema.DLPCollectJobs = _schema.AddPureRelationElement(
					"DLPCollectJobs",
					JobDLPCollect.GetRFLClassSchema(true),
					"CollectConfig",
					String.Empty
				);
				MemberSchema.DLPCollectJobs.Tags["gemini::generated"] = "true";
				MemberSchema.DLPCollectJobs.Tags["gemini::reftype"] = "multi";
				MemberSchema.DLPCollectJobs.Tags["gemini::reversereftype"] = "single";
				// A single reference stored on this object under the column name
				// DLPComputationServer_RefID, with the ToolServer side exposing the reverse
				// collection DLPCollectConfigs. The webclient_name tag gives it the different name
				// ComputationServer.
				MemberSchema.DLPComputationServer = _schema.AddRelationSchemaElement(
					typeof(ToolServer),
					"DLPComputationServer_RefID",
					ToolServer.GetRFLClassSchema(true),
					"DLPCollectConfigs"
				);
				MemberSchema.DLPComputationServer.Tags["oppositereferencename"] = "DLPCollectConfigs";
				MemberSchema.DLPComputationServer.Tags["LNDEmbedded"] = "true";
				MemberSchema.DLPComputationServer.Tags["webclient_name"] = "ComputationServer";
				MemberSchema.DLPComputationServer.Tags["gemini::reftype"] = "single";
				MemberSchema.DLPComputationServer.Tags["gemini::reversereftype"] = "multi";
				MemberSchema.Database = _schema.AddRelationSchemaElement(
					typeof(DBConnection),
					"Database_RefID",
					DBConnection.GetRFLClassSchema(true),
					"DLPCollectConfigs"
				);
				MemberSchema.Database.Tags["oppositereferencename"] = "DLPCollectConfigs";
				MemberSchema.Database.Tags["LNDEmbedded"] = "true";
				MemberSchema.Database.Tags["gemini::reftype"] = "single";
				MemberSchema.Database.Tags["gemini::reversereftype"] = "multi";
				// Set only after every element and tag has been added, so a later call with false
				// does not skip a half-built schema.
				_schema.Complete = true;
			}
		}

		/// <summary>
		///   Defines the member schema elements for the class.
		/// </summary>
		public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			/// <summary>
			/// Static element handles used as keys by SetChanged and by relation calls. They are
			/// null until InitSchema completes with ignoreInitialization false. The setters are
			/// internal, so only code in this assembly can reassign them. Inheriting the base
			/// MemberSchema also makes the base class elements reachable through this nested type.
			/// </summary>
			public static SellenorRFLSchemaElement CleanupBaselineData { get; internal set; }
			public static SellenorRFLSchemaElement CleanupCollectData { get; internal set; }
			public static SellenorRFLSchemaElement CleanupLiveData { get; internal set; }
			public static SellenorRFLSchemaElement CleanupPeriodBaseline { get; internal set; }
			public static SellenorRFLSchemaElement CleanupPeriodCollect { get; internal set; }
			public static SellenorRFLSchemaElement CleanupPeriodLive { get; internal set; }
			public static SellenorRFLSchemaElement CleanupStartTimes { get; internal set; }
			public static SellenorRFLSchemaElement Comment { get; internal set; }
			public static SellenorRFLSchemaElement ComputationPeriod { get; internal set; }
			public static SellenorRFLSchemaElement ComputationStartTimes { get; internal set; }
			public static SellenorRFLSchemaElement ComputeOverallEntry { get; internal set; }
			public static SellenorRFLSchemaElement CumulationPeriod { get; internal set; }
			public static SellenorRFLSchemaElement DeleteOldBaseline { get; internal set; }
			public static SellenorRFLSchemaElement DisableCumulation { get; internal set; }
			public static SellenorRFLSchemaElement DisplayName { get; internal set; }
			public static SellenorRFLSchemaElement EnableCollectAttaCount { get; internal set; }
			public static SellenorRFLSchemaElement EnableCollectAttaSize { get; internal set; }
			public static SellenorRFLSchemaElement EnableCollectBodySize { get; internal set; }
			public static SellenorRFLSchemaElement EnableCollectMailSize { get; internal set; }
			public static SellenorRFLSchemaElement EnableCollectRecCount { get; internal set; }
			public static SellenorRFLSchemaElement AttaCategories { get; internal set; }
			public static SellenorRFLSchemaElement DLPAnalyseJobs { get; internal set; }
			public static SellenorRFLSchemaElement DLPCollectJobs { get; internal set; }
			public static SellenorRFLSchemaElement DLPComputationServer { get; internal set; }
			public static SellenorRFLSchemaElement Database { get; internal set; }
		}
		#endregion

		#region Properties
		/// <summary>
		/// Each scalar setter passes the old and new value to SetChanged before overwriting the
		/// field. Reversing the two steps would report the new value as the old one. Setting a
		/// value equal to the current one still calls SetChanged.
		/// </summary>
		public bool CleanupBaselineData 
		{
			get { return m_blnCleanupBaselineData; }
			set
			{
				SetChanged(MemberSchema.CleanupBaselineData, m_blnCleanupBaselineData, value);
				m_blnCleanupBaselineData = value; 
			}
		}
		public bool CleanupCollectData 
		{
			get { return m_blnCleanupCollectData; }
			set
			{
				SetChanged(MemberSchema.CleanupCollectData, m_blnCleanupCollectData, value);
				m_blnCleanupCollectData = value; 
			}
		}
		public bool CleanupLiveData 
		{
			get { return m_blnCleanupLiveData; }
			set
			{
				SetChanged(MemberSchema.CleanupLiveData, m_blnCleanupLiveData, value);
				m_blnCleanupLiveData = value; 
			}
		}
		public Int64 CleanupPeriodBaseline 
		{
			get { return m_lngCleanupPeriodBaseline; }
			set
			{
				SetChanged(MemberSchema.CleanupPeriodBaseline, m_lngCleanupPeriodBaseline, value);
				m_lngCleanupPeriodBaseline = value; 
			}
		}
		public Int64 CleanupPeriodCollect 
		{
			get { return m_lngCleanupPeriodCollect; }
			set
			{
				SetChanged(MemberSchema.CleanupPeriodCollect, m_lngCleanupPeriodCollect, value);
				m_lngCleanupPeriodCollect = value; 
			}
		}
		public Int64 CleanupPeriodLive 
		{
			get { return m_lngCleanupPeriodLive; }
			set
			{
				SetChanged(MemberSchema.CleanupPeriodLive, m_lngCleanupPeriodLive, value);
				m_lngCleanupPeriodLive = value; 
			}
		}
		/// <summary>
		/// The timer object passed in is stored as given, not copied here.
		/// </summary>
		public SellenorTimer CleanupStartTimes 
		{
			get { return m_timCleanupStartTimes; }
			set
			{
				SetChanged(MemberSchema.CleanupStartTimes, m_timCleanupStartTimes, value);
				m_timCleanupStartTimes = value; 
			}
		}
		public string Comment 
		{
			get { return m_wstrComment; }
			set
			{
				SetChanged(MemberSchema.Comment, m_wstrComment, value);
				m_wstrComment = value; 
			}
		}
		public Int64 ComputationPeriod 
		{
			get { return m_lngComputationPeriod; }
			set
			{
				SetChanged(MemberSchema.ComputationPeriod, m_lngComputationPeriod, value);
				m_lngComputationPeriod = value; 
			}
		}
		public SellenorTimer ComputationStartTimes 
		{
			get { return m_timComputationStartTimes; }
			set
			{
				SetChanged(MemberSchema.ComputationStartTimes, m_timComputationStartTimes, value);
				m_timComputationStartTimes = value; 
			}
		}
		public bool ComputeOverallEntry 
		{
			get { return m_blnComputeOverallEntry; }
			set
			{
				SetChanged(MemberSchema.ComputeOverallEntry, m_blnComputeOverallEntry, value);
				m_blnComputeOverallEntry = value; 
			}
		}
		public Int64 CumulationPeriod 
		{
			get { return m_lngCumulationPeriod; }
			set
			{
				SetChanged(MemberSchema.CumulationPeriod, m_lngCumulationPeriod, value);
				m_lngCumulationPeriod = value; 
			}
		}
		public bool DeleteOldBaseline 
		{
			get { return m_blnDeleteOldBaseline; }
			set
			{
				SetChanged(MemberSchema.DeleteOldBaseline, m_blnDeleteOldBaseline, value);
				m_blnDeleteOldBaseline = value; 
			}
		}
		public bool DisableCumulation 
		{
			get { return m_blnDisableCumulation; }
			set
			{
				SetChanged(MemberSchema.DisableCumulation, m_blnDisableCumulation, value);
				m_blnDisableCumulation = value; 
			}
		}
		public string DisplayName 
		{
			get { return m_wstrDisplayName; }
			set
			{
				SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
				m_wstrDisplayName = value; 
			}
		}
		public bool EnableCollectAttaCount 
		{
			get { return m_blnEnableCollectAttaCount; }
			set
			{
				SetChanged(MemberSchema.EnableCollectAttaCount, m_blnEnableCollectAttaCount, value);
				m_blnEnableCollectAttaCount = value; 
			}
		}
		public bool EnableCollectAttaSize 
		{
			get { return m_blnEnableCollectAttaSize; }
			set
			{
				SetChanged(MemberSchema.EnableCollectAttaSize, m_blnEnableCollectAttaSize, value);
				m_blnEnableCollectAttaSize = value; 
			}
		}
		public bool EnableCollectBodySize 
		{
			get { return m_blnEnableCollectBodySize; }
			set
			{
				SetChanged(MemberSchema.EnableCollectBodySize, m_blnEnableCollectBodySize, value);
				m_blnEnableCollectBodySize = value; 
			}
		}
		public bool EnableCollectMailSize 
		{
			get { return m_blnEnableCollectMailSize; }
			set
			{
				SetChanged(MemberSchema.EnableCollectMailSize, m_blnEnableCollectMailSize, value);
				m_blnEnableCollectMailSize = value; 
			}
		}
		public bool EnableCollectRecCount 
		{
			get { return m_blnEnableCollectRecCount; }
			set
			{
				SetChanged(MemberSchema.EnableCollectRecCount, m_blnEnableCollectRecCount, value);
				m_blnEnableCollectRecCount = value; 
			}
		}
		#endregion

		#region Pure Relations
		/// <summary>
		/// No field backs this property. Each read asks Contexts for FingerPrintCategory instances
		/// reached through MNFPC_DLPCOL rows whose DLPCollect member equals this.ObjectID. The
		/// setter passes the given collection with MaintenanceMode.Set and does not call
		/// SetChanged, so it is not part of this object's scalar change reporting.
		/// </summary>
		public SellenorDBCollection<FingerPrintCategory> AttaCategories
		{
			get
			{
				return Contexts.GetInstancesMN<FingerPrintCategory, MNFPC_DLPCOL>(
					DBContext,
					MNFPC_DLPCOL.GetRFLClassSchema(true),
					MNFPC_DLPCOL.MemberSchema.DLPCollect,
					this.ObjectID,
					MNFPC_DLPCOL.MemberSchema.FingerprintCategory
				);
			}
			set
			{
				Contexts.MaintainInstancesMN<FingerPrintCategory>(
					DBContext,
					value,
					MNFPC_DLPCOL.GetRFLClassSchema(true),
					MNFPC_DLPCOL.MemberSchema.DLPCollect,
					this.ObjectID,
					MNFPC_DLPCOL.MemberSchema.FingerprintCategory,
					Contexts.MaintenanceMode.Set
				);
			}
		}
		
		/// <summary>
		/// Differs from the AttaCategories setter only in the MaintenanceMode passed, Add here and
		/// Remove in AttaCategoriesRemove. Both are keyed by this.ObjectID, so the object should
		/// already have its ID when they are called.
		/// </summary>
		public void AttaCategoriesAdd(SellenorDBCollection<FingerPrintCategory> others)
		{
			Contexts.MaintainInstancesMN<FingerPrintCategory>(
				DBContext,
				others,
				MNFPC_DLPCOL.GetRFLClassSchema(true),
				MNFPC_DLPCOL.MemberSchema.DLPCollect,
				this.ObjectID,
				MNFPC_DLPCOL.MemberSchema.FingerprintCategory,
				Contexts.MaintenanceMode.Add
			);
		}
		public void AttaCategoriesRemove(SellenorDBCollection<FingerPrintCategory> others)
		{
			Contexts.MaintainInstancesMN<FingerPrintCategory>(
				DBContext,
				others,
				MNFPC_DLPCOL.GetRFLClassSchema(true),
				MNFPC_DLPCOL.MemberSchema.DLPCollect,
				this.ObjectID,
				MNFPC_DLPCOL.MemberSchema.FingerprintCategory,
				Contexts.MaintenanceMode.Remove
			);
		}
		
		#endregion

		#region Relations
		/// <summary>
		/// Lists JobDLPAnalyse records whose CollectConfig member equals this.ObjectID. Unlike the
		/// many-to-many getter, no join schema is passed to the read. The setter and the Add and
		/// Remove helpers differ only in MaintenanceMode, and none of them calls SetChanged.
		/// </summary>
		public SellenorDBCollection<JobDLPAnalyse> DLPAnalyseJobs
		{
			get
			{
				return Contexts.GetInstances<JobDLPAnalyse>(
					DBContext,
					JobDLPAnalyse.MemberSchema.CollectConfig,
					this.ObjectID
				);
			}
			set
			{
				Contexts.MaintainInstances<JobDLPAnalyse>(
					DBContext,
					value,
					JobDLPAnalyse.GetRFLClassSchema(true),
					JobDLPAnalyse.MemberSchema.CollectConfig,
					this.ObjectID,
					Contexts.MaintenanceMode.Set
				);
			}
		}
		
		public void DLPAnalyseJobsAdd(SellenorDBCollection<JobDLPAnalyse> others)
		{
			Contexts.MaintainInstances<JobDLPAnalyse>(
				DBContext,
				others,
				JobDLPAnalyse.GetRFLClassSchema(true),
				JobDLPAnalyse.MemberSchema.CollectConfig,
				this.ObjectID,
				Contexts.MaintenanceMode.Add
			);
		}
		public void DLPAnalyseJobsRemove(SellenorDBCollection<JobDLPAnalyse> others)
		{
			Contexts.MaintainInstances<JobDLPAnalyse>(
				DBContext,
				others,
				JobDLPAnalyse.GetRFLClassSchema(true),
				JobDLPAnalyse.MemberSchema.CollectConfig,
				this.ObjectID,
				Contexts.MaintenanceMode.Remove
			);
		}
		
		/// <summary>
		/// Same pattern as DLPAnalyseJobs, applied to JobDLPCollect through its own CollectConfig
		/// member.
		/// </summary>
		public SellenorDBCollection<JobDLPCollect> DLPCollectJobs
		{
			get
			{
				return Contexts.GetInstances<JobDLPCollect>(
					DBContext,
					JobDLPCollect.MemberSchema.CollectConfig,
					this.ObjectID
				);
			}
			set
			{
				Contexts.MaintainInstances<JobDLPCollect>(
					DBContext,
					value,
					JobDLPCollect.GetRFLClassSchema(true),
					JobDLPCollect.MemberSchema.CollectConfig,
					this.ObjectID,
					Contexts.MaintenanceMode.Set
				);
			}
		}
		
		public void DLPCollectJobsAdd(SellenorDBCollection<JobDLPCollect> others)
		{
			Contexts.MaintainInstances<JobDLPCollect>(
				DBContext,
				others,
				JobDLPCollect.GetRFLClassSchema(true),
				JobDLPCollect.MemberSchema.CollectConfig,
				this.ObjectID,
				Contexts.MaintenanceMode.Add
			);
		}
		public void DLPCollectJobsRemove(SellenorDBCollection<JobDLPCollect> others)
		{
			Contexts.MaintainInstances<JobDLPCollect>(
				DBContext,
				others,
				JobDLPCollect.GetRFLClassSchema(true),
				JobDLPCollect.MemberSchema.CollectConfig,
				this.ObjectID,
				Contexts.MaintenanceMode.Remove
			);
		}
		
		/// <summary>
		/// The getter looks up the stored ID through Contexts on every read instead of caching the
		/// object. The setter turns the object into its ID with Contexts.GetObjectID, so only the
		/// ID is recorded and stored.
		/// </summary>
		public ToolServer DLPComputationServer
		{
			get
			{
				return Contexts.GetInstance<ToolServer>(DBContext,  m_refDLPComputationServer);
			}
			set
			{
				long id = Contexts.GetObjectID(value);
				
				// Uses the same schema element and field as DLPComputationServer_RefID, so setting
				// either property is reported as the same change.
				SetChanged(
					MemberSchema.DLPComputationServer,
					m_refDLPComputationServer,
					id
				);
				m_refDLPComputationServer = id;
			}
		}
		/// <summary>
		/// Reads or writes the raw ID without loading the ToolServer. It shares its field and
		/// change reporting with DLPComputationServer.
		/// </summary>
		public Int64 DLPComputationServer_RefID
		{
			get { return m_refDLPComputationServer; }
			set
			{
				SetChanged(
					MemberSchema.DLPComputationServer,
					m_refDLPComputationServer,
					value
				);
				m_refDLPComputationServer = value;
			}
		}
		
		/// <summary>
		/// Same ID-backed pattern as DLPComputationServer, for the DBConnection reference held in
		/// m_refDatabase.
		/// </summary>
		public DBConnection Database
		{
			get
			{
				return Contexts.GetInstance<DBConnection>(DBContext,  m_refDatabase);
			}
			set
			{
				long id = Contexts.GetObjectID(value);
				
				SetChanged(
					MemberSchema.Database,
					m_refDatabase,
					id
				);
				m_refDatabase = id;
			}
		}
		/// <summary>
		/// Raw ID access to the Database reference. It shares m_refDatabase and
		/// MemberSchema.Database with the Database property.
		/// </summary>
		public Int64 Database_RefID
		{
			get { return m_refDatabase; }
			set
			{
				SetChanged(
					MemberSchema.Database,
					m_refDatabase,
					value
				);
				m_refDatabase = value;
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		///   Initializes a new instance of the <see cref="DLPCollectConfig"/> class.
		/// </summary>
		public DLPCollectConfig()
		{
			// Fields are set directly, not through the properties, so a new object starts with no
			// recorded changes. Strings start as "" rather than null, and timers as
			// SellenorTimer.Empty.
			m_blnCleanupBaselineData = false;
				m_blnCleanupCollectData = false;
				m_blnCleanupLiveData = false;
				m_lngCleanupPeriodBaseline = 0 ;
				m_lngCleanupPeriodCollect = 0 ;
				m_lngCleanupPeriodLive = 0 ;
				m_timCleanupStartTimes = SellenorTimer.Empty;
				m_wstrComment = "";
				m_lngComputationPeriod = 0 ;
				m_timComputationStartTimes = SellenorTimer.Empty;
				m_blnComputeOverallEntry = false;
				m_lngCumulationPeriod = 0 ;
				m_blnDeleteOldBaseline = false;
				m_blnDisableCumulation = false;
				m_wstrDisplayName = "";
				m_blnEnableCollectAttaCount = false;
				m_blnEnableCollectAttaSize = false;
				m_blnEnableCollectBodySize = false;
				m_blnEnableCollectMailSize = false;
				m_blnEnableCollectRecCount = false;
				m_refDLPComputationServer = 0 ;
				m_refDatabase = 0 ;
		}
		/// <summary>
		///   Clone constructor. Initializes a new instance of the <see cref="DLPCollectConfig"/> class.
		/// </summary>
		public DLPCollectConfig(DLPCollectConfig other)
		: base(other)
		{
			// Fields are copied directly, bypassing SetChanged. SellenorTimer values are assigned as
			// they are, without being duplicated here. base(other) copies the inherited state
			// first.
			m_blnCleanupBaselineData = other.m_blnCleanupBaselineData;
			m_blnCleanupCollectData = other.m_blnCleanupCollectData;
			m_blnCleanupLiveData = other.m_blnCleanupLiveData;
			m_lngCleanupPeriodBaseline = other.m_lngCleanupPeriodBaseline;
			m_lngCleanupPeriodCollect = other.m_lngCleanupPeriodCollect;
			m_lngCleanupPeriodLive = other.m_lngCleanupPeriodLive;
			m_timCleanupStartTimes = other.m_timCleanupStartTimes;
			m_wstrComment = other.m_wstrComment;
			m_lngComputationPeriod = other.m_lngComputationPeriod;
			m_timComputationStartTimes = other.m_timComputationStartTimes;
			m_blnComputeOverallEntry = other.m_blnComputeOverallEntry;
			m_lngCumulationPeriod = other.m_lngCumulationPeriod;
			m_blnDeleteOldBaseline = other.m_blnDeleteOldBaseline;
			m_blnDisableCumulation = other.m_blnDisableCumulation;
			m_wstrDisplayName = other.m_wstrDisplayName;
			m_blnEnableCollectAttaCount = other.m_blnEnableCollectAttaCount;
			m_blnEnableCollectAttaSize = other.m_blnEnableCollectAttaSize;
			m_blnEnableCollectBodySize = other.m_blnEnableCollectBodySize;
			m_blnEnableCollectMailSize = other.m_blnEnableCollectMailSize;
			m_blnEnableCollectRecCount = other.m_blnEnableCollectRecCount;
		}
		#endregion

		#region Class Implementation
		
		/// <summary>
		/// Always returns the fully built schema, because it passes false. After any such call, the
		/// MemberSchema handles are non-null.
		/// </summary>
		public static SellenorRFLSchema ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}
		
		/// <summary>
		/// Pass true only when the bare schema object is enough, as the relation setup of related
		/// classes does. Pass false when member elements are needed. Both paths return the same
		/// shared instance.
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(Boolean ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		///   Retrieves an RFL schema object that represents the current instance.
		/// </summary>
		/// <remarks>
		///   This allows access to the reflection layer dynamic properties.
		/// </remarks>
		public override SellenorRFLSchema Schema
		{
			// Returns the static field directly without calling InitSchema. An instance made with
			// new before any GetRFLClassSchema or ClassSchema call therefore reports a null
			// Schema.
			get { return _schema; }
		}

		/// <summary>
		/// new hides the base Clone so callers get the derived type without casting. The cast holds
		/// because CloneRFL, as written here, returns a DLPCollectConfig built by the clone
		/// constructor.
		/// </summary>
		public new DLPCollectConfig Clone()
		{
			return (DLPCollectConfig) CloneRFL();
		}
		
		/// <summary>
		/// Every copy made through the reflection layer runs the clone constructor, so it gets
		/// exactly the fields that constructor assigns plus what base(other) copies.
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new DLPCollectConfig(this);
		}

		/// <summary>
		/// Used only as the factory handed to SellenorRFLSchema.Create, so the reflection layer can make
		/// blank instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			// Uses the default constructor, so instances made by the reflection layer start with
			// the same defaults as one created with new.
			return new DLPCollectConfig();
		}
		#endregion
    }
}
