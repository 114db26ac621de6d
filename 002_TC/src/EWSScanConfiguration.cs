/*
 * Defines a database entity that stores one scan configuration: scalar settings, single references
 * to chain and job objects, a one-to-one link to a scan result, and two collections. InitSchema
 * builds one static schema on first use. It registers every property, reference and collection as
 * a schema element, and stores each element in a MemberSchema static property. Each property
 * setter passes its MemberSchema element, the old value and the new value to SetChanged before
 * assigning. The schema must therefore be fully built before any setter runs. Reference properties
 * keep only object IDs and resolve them through Contexts in the entity's DBContext. Collections
 * are read and maintained through Contexts with Set, Add or Remove modes.
 */
namespace TC
{
	#pragma warning disable 1591 // members are self-describing, so ignore missing doc comments

	#region usings
	using System;
	using System.Collections;
	using System.Diagnostics;
	using System.IO;
	using System.Collections.Generic;
	using MelvoRa.Gemini;
	using SellenorCSB=MelvoRa.Cymerel;
	#endregion usings

	#region class EWSScanConfiguration
	/// <summary>
	/// Persistent entity class; the schema built in InitSchema makes its base class
	/// SellenorDBEntityTC the schema parent.
	/// </summary>
	public class EWSScanConfiguration : SellenorDBEntityTC
	{
		// Properties

		[DebuggerBrowsable(DebuggerBrowsableState.Never)] bool m_blnActive;
		/// <summary>
		/// Every backing field is written in one of three places: the default constructor, the copy
		/// constructor, or the matching property setter, which also reports the change.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] string m_wstrComment;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] string m_wstrDisplayName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] bool m_blnIsTemplate;
		/// <summary>
		/// The enum-typed settings are kept as raw long values. InitSchema tags each one with the
		/// enum type name it holds, and the setters accept any long without checking range.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] long m_enuItemScanExcludes;
		/// <summary>
		/// Paired with m_blnUseMaxScanRuntime. The default constructor sets it to
		/// SellenorDuration.Zero.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] SellenorCSB.SellenorDuration m_durMaxScanRuntime;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] long m_enuMbxArchiveScanExcludes;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] long m_enuMbxScanExcludes;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] bool m_blnOverrideGenChains;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] SellenorCSB.Timer.SellenorTimer m_timRescanStartTimes;
		/// <summary>
		/// The from and to dates both start as InvalidDateTime in the default constructor, so a new
		/// configuration has no date bounds set.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] SellenorCSB.SellenorDateTime m_datScanFromDate;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] long m_enuScanMode;
		/// <summary>
		/// Duration setting that the default constructor sets to SellenorDuration.Zero.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] SellenorCSB.SellenorDuration m_durScanSincePast;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] SellenorCSB.SellenorDateTime m_datScanToDate;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] long m_enuScanType;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] long m_enuStoresToScan;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] string m_wstrUniqueID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] bool m_blnUseMaxScanRuntime;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] bool m_blnUseScheduledMode;
		/// <summary>
		/// The four m_ref fields hold object IDs of the referenced entities, not the objects. The
		/// default constructor sets them to 0, and the copy constructor leaves them at the default
		/// 0.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] long m_refAVAPIJob;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] long m_refChain;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] long m_refChainAfter;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] long m_refChainBefore;

		#region Schema Initialization

		/// <summary>
		/// One schema instance shared by every EWSScanConfiguration. It stays null until InitSchema
		/// first runs, and Schema returns it without triggering initialization.
		/// </summary>
		private static SellenorRFLSchema
		_schema;

		/// <summary>
		/// Builds the schema in two phases. If _schema is null it creates the empty shell. Then,
		/// only if ignoreInitialization is false and the schema is not yet Complete, it adds every
		/// element and sets Complete. Passing true returns the shell without adding elements, and
		/// the relation elements below use that form for their target classes.
		/// </summary>
		private static void InitSchema(
		  bool	ignoreInitialization)
		{
			if ( _schema == null )
			{
				// CreateRFL is passed as the factory, so the schema can create blank instances
				// through the default constructor.
				_schema =
					SellenorRFLSchema.Create(
						 new SellenorRFLSchema.GeminiFactory(CreateRFL),
						 "ewsscncf",
						 "EWSScanConfiguration",
						 "urn:schemas:group-ag:content-classes:ewsscanconfiguration",
						 "EWSScanConfiguration",
						 typeof(EWSScanConfiguration).Namespace
						 );
			}
			// Complete is set only at the end of this block, so once one call has added all
			// elements, later calls skip straight to returning.
			if ( !ignoreInitialization && !_schema.Complete )
			{
				// The parent schema is requested with false, so the base class schema is fully
				// built before this one links to it.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				((IDictionary<string,string>)_schema.Tags)["classkey"] = "ewsscncf";
				// This assignment and the ones after it fill the MemberSchema statics. Until they
				// run those statics are null, and the property setters pass them to SetChanged.
				MemberSchema.Active			= _schema.AddSchemaElement(typeof(bool),		"Active",			0		/* no flags		*/);
				MemberSchema.Comment		= _schema.AddSchemaElement(typeof(string),		"Comment",			0		/* no flags		*/);
				((IDictionary<string,string>)MemberSchema.Comment.Tags)["EditHint"] = "MULTILINE";
				MemberSchema.DisplayName	= _schema.AddSchemaElement(typeof(string),		"DisplayName",		0		/* no flags		*/);
				MemberSchema.IsTemplate		= _schema.AddSchemaElement(typeof(bool),		"IsTemplate",		0		/* no flags		*/);
				MemberSchema.ItemScanExcludes= _schema.AddSchemaElement(typeof(long),		"ItemScanExcludes",	0		/* no flags		*/);
				((IDictionary<string,string>)MemberSchema.ItemScanExcludes.Tags)["gemini::enumtypename"] = "EWSScanItemType";			// type is EWSScanItemType
				MemberSchema.MaxScanRuntime	= _schema.AddSchemaElement(typeof(SellenorCSB.SellenorDuration),	"MaxScanRuntime",	0		/* no flags		*/);
				MemberSchema.MbxArchiveScanExcludes= _schema.AddSchemaElement(typeof(long),	"MbxArchiveScanExcludes",	0		/* no flags		*/);
				((IDictionary<string,string>)MemberSchema.MbxArchiveScanExcludes.Tags)["gemini::enumtypename"] = "EWSScanMbxType";			// type is EWSScanMbxType
				MemberSchema.MbxScanExcludes= _schema.AddSchemaElement(typeof(long),		"MbxScanExcludes",	0		/* no flags		*/);
				((IDictionary<string,string>)MemberSchema.MbxScanExcludes.Tags)["gemini::enumtypename"] = "EWSScanMbxType";			// type is EWSScanMbxType
				MemberSchema.OverrideGenChains= _schema.AddSchemaElement(typeof(bool),		"OverrideGenChains",0		/* no flags		*/);
				MemberSchema.RescanStartTimes= _schema.AddSchemaElement(typeof(SellenorCSB.Timer.SellenorTimer),	"RescanStartTimes",	0		/* no flags		*/);
				MemberSchema.ScanFromDate	= _schema.AddSchemaElement(typeof(SellenorCSB.SellenorDateTime),	"ScanFromDate",		0		/* no flags		*/);
				MemberSchema.ScanMode		= _schema.AddSchemaElement(typeof(long),		"ScanMode",			0		/* no flags		*/);
				((IDictionary<string,string>)MemberSchema.ScanMode.Tags)["gemini::enumtypename"] = "EWSScanMode";			// type is EWSScanMode
				MemberSchema.ScanSincePast	= _schema.AddSchemaElement(typeof(SellenorCSB.SellenorDuration),	"ScanSincePast",	0		/* no flags		*/);
				MemberSchema.ScanToDate		= _schema.AddSchemaElement(typeof(SellenorCSB.SellenorDateTime),	"ScanToDate",		0		/* no flags		*/);
				MemberSchema.ScanType		= _schema.AddSchemaElement(typeof(long),		"ScanType",			0		/* no flags		*/);
				((IDictionary<string,string>)MemberSchema.ScanType.Tags)["gemini::enumtypename"] = "EWSScanType";			// type is EWSScanType
				MemberSchema.StoresToScan	= _schema.AddSchemaElement(typeof(long),		"StoresToScan",		0		/* no flags		*/);
				((IDictionary<string,string>)MemberSchema.StoresToScan.Tags)["gemini::enumtypename"] = "StoreTypes";			// type is StoreTypes
				MemberSchema.UniqueID		= _schema.AddSchemaElement(typeof(string),		"UniqueID",			0		/* no flags		*/);
				MemberSchema.UseMaxScanRuntime= _schema.AddSchemaElement(typeof(bool),		"UseMaxScanRuntime",0		/* no flags		*/);
				MemberSchema.UseScheduledMode= _schema.AddSchemaElement(typeof(bool),		"UseScheduledMode",	0		/* no flags		*/);
				// A relation element whose stored column is AVAPIJob_RefID. Its target schema is
				// fetched with true, so JobAVAPI's elements are not built at this point. Its
				// deprecated tag carries the same text as the Obsolete attribute on the AVAPIJob
				// properties.
				MemberSchema.AVAPIJob		= _schema.AddRelationSchemaElement(typeof(TC.JobAVAPI),		"AVAPIJob_RefID", TC.JobAVAPI.GetRFLClassSchema(true), "EWSScanConfiguration");
				((IDictionary<string,string>)MemberSchema.AVAPIJob.Tags)["aggregate"] = "aggregate";
				((IDictionary<string,string>)MemberSchema.AVAPIJob.Tags)["deprecated"] = "Version 17.0; connection to AVAPIJob is done by Chain reference";			// type is JobAVAPI
				((IDictionary<string,string>)MemberSchema.AVAPIJob.Tags)["gemini::reftype"] = "single";
				((IDictionary<string,string>)MemberSchema.AVAPIJob.Tags)["gemini::reversereftype"] = "single";
				// Single reference to a ChainServerJob through the Chain_RefID column. The last
				// argument and the oppositereferencename tag both name EWSConfiguration as the
				// reference on the other side.
				MemberSchema.Chain			= _schema.AddRelationSchemaElement(typeof(ChainServerJob),	"Chain_RefID", ChainServerJob.GetRFLClassSchema(true), "EWSConfiguration");
				((IDictionary<string,string>)MemberSchema.Chain.Tags)["oppositereferencename"] = "EWSConfiguration";
				((IDictionary<string,string>)MemberSchema.Chain.Tags)["aggregate"] = "aggregate";			// type is ChainServerJob
				((IDictionary<string,string>)MemberSchema.Chain.Tags)["gemini::reftype"] = "single";
				((IDictionary<string,string>)MemberSchema.Chain.Tags)["gemini::reversereftype"] = "single";
				// Same pattern as Chain, but through the ChainAfter_RefID column with
				// ChainMasterSrvAft as the target type.
				MemberSchema.ChainAfter		= _schema.AddRelationSchemaElement(typeof(ChainMasterSrvAft),	"ChainAfter_RefID", ChainMasterSrvAft.GetRFLClassSchema(true), "EWSConfiguration");
				((IDictionary<string,string>)MemberSchema.ChainAfter.Tags)["oppositereferencename"] = "EWSConfiguration";
				((IDictionary<string,string>)MemberSchema.ChainAfter.Tags)["aggregate"] = "aggregate";			// type is ChainMasterSrvAft
				((IDictionary<string,string>)MemberSchema.ChainAfter.Tags)["gemini::reftype"] = "single";
				((IDictionary<string,string>)MemberSchema.ChainAfter.Tags)["gemini::reversereftype"] = "single";
				// Same pattern as Chain, but through the ChainBefore_RefID column with
				// ChainMasterSrvBef as the target type.
				MemberSchema.ChainBefore	= _schema.AddRelationSchemaElement(typeof(ChainMasterSrvBef),	"ChainBefore_RefID", ChainMasterSrvBef.GetRFLClassSchema(true), "EWSConfiguration");
				((IDictionary<string,string>)MemberSchema.ChainBefore.Tags)["oppositereferencename"] = "EWSConfiguration";
				((IDictionary<string,string>)MemberSchema.ChainBefore.Tags)["aggregate"] = "aggregate";			// type is ChainMasterSrvBef
				((IDictionary<string,string>)MemberSchema.ChainBefore.Tags)["gemini::reftype"] = "single";
				((IDictionary<string,string>)MemberSchema.ChainBefore.Tags)["gemini::reversereftype"] = "single";
				// A pure relation adds no column to this class. The link is EWSScanResult's
				// Configuration member pointing back here, which is the member the EWSScanResult
				// getter queries.
				MemberSchema.EWSScanResult	= _schema.AddPureRelationElement("EWSScanResult",	TC.EWSScanResult.GetRFLClassSchema(true), "Configuration", string.Empty);
				((IDictionary<string,string>)MemberSchema.EWSScanResult.Tags)["gemini::generated"] = "true";
				((IDictionary<string,string>)MemberSchema.EWSScanResult.Tags)["gemini::reftype"] = "single";
				((IDictionary<string,string>)MemberSchema.EWSScanResult.Tags)["gemini::reversereftype"] = "single";
				// Many-to-many relation stored in the MNTS_EWSSCANCFG link table. Each link row
				// holds this configuration in its EWSScanConfiguration member and a ToolServer in
				// its Server member.
				MemberSchema.ExcludedServers= _schema.AddPureRelationElement("ExcludedServers",	MNTS_EWSSCANCFG.GetRFLClassSchema(true), "EWSScanConfiguration", "Server" /* mninversename */);
				((IDictionary<string,string>)MemberSchema.ExcludedServers.Tags)["classkey"] = "mnts_ewsscancfg";
				((IDictionary<string,string>)MemberSchema.ExcludedServers.Tags)["mntablename"] = "MNTS_EWSSCANCFG";
				((IDictionary<string,string>)MemberSchema.ExcludedServers.Tags)["mnreferencename"] = "EWSScanConfiguration";			// symmetric collection is ToolServer
				((IDictionary<string,string>)MemberSchema.ExcludedServers.Tags)["gemini::reftype"] = "multi";
				((IDictionary<string,string>)MemberSchema.ExcludedServers.Tags)["gemini::reversereftype"] = "mn";
				// Pure relation whose link is EWSScanItemFilter's ScanConfiguration member, the
				// same member the Filters getter and maintenance calls use.
				MemberSchema.Filters        = _schema.AddPureRelationElement("Filters",         EWSScanItemFilter.GetRFLClassSchema(true),     "ScanConfiguration", string.Empty);
				((IDictionary<string,string>)MemberSchema.Filters.Tags)["classkey"] = "mnts_ewsscancfg";
				((IDictionary<string,string>)MemberSchema.Filters.Tags)["mntablename"] = "MNTS_EWSSCANCFG";
				((IDictionary<string,string>)MemberSchema.Filters.Tags)["mnreferencename"] = "EWSScanConfiguration";
				((IDictionary<string,string>)MemberSchema.Filters.Tags)["gemini::reftype"] = "multi";
				((IDictionary<string,string>)MemberSchema.Filters.Tags)["gemini::reversereftype"] = "single";
				// Marks the build as finished. A later call that passes false then adds nothing a
				// second time.
				_schema.Complete = true;
			}
		}

		#endregion // Schema Initialization

		#region Properties

		/// <summary>
		/// Every scalar property follows this pattern: the getter returns the field, and the setter
		/// calls SetChanged with the old and new values and then assigns. Reversing those two steps
		/// would hand SetChanged the new value as the old one.
		/// </summary>
		public bool Active
		{
			get	{ return m_blnActive; }
			set
			{
				SetChanged(MemberSchema.Active, m_blnActive, value);
				m_blnActive = value;		    // set property value
			}
		}

		public string Comment
		{
			get	{ return m_wstrComment; }
			set
			{
				SetChanged(MemberSchema.Comment, m_wstrComment, value);
				m_wstrComment = value;		    // set property value
			}
		}

		public string DisplayName
		{
			get	{ return m_wstrDisplayName; }
			set
			{
				SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
				m_wstrDisplayName = value;		    // set property value
			}
		}

		public bool IsTemplate
		{
			get	{ return m_blnIsTemplate; }
			set
			{
				SetChanged(MemberSchema.IsTemplate, m_blnIsTemplate, value);
				m_blnIsTemplate = value;		    // set property value
			}
		}

		/// <summary>
		/// Holds an EWSScanItemType value as a raw long, as tagged in InitSchema.
		/// </summary>
		public long ItemScanExcludes
		{
			get	{ return m_enuItemScanExcludes; }
			set
			{
				SetChanged(MemberSchema.ItemScanExcludes, m_enuItemScanExcludes, value);
				m_enuItemScanExcludes = value;		    // set property value
			}
		}

		/// <summary>
		/// A SellenorDuration. The default constructor sets it to Zero.
		/// </summary>
		public SellenorCSB.SellenorDuration MaxScanRuntime
		{
			get	{ return m_durMaxScanRuntime; }
			set
			{
				SetChanged(MemberSchema.MaxScanRuntime, m_durMaxScanRuntime, value);
				m_durMaxScanRuntime = value;		    // set property value
			}
		}

		/// <summary>
		/// Holds an EWSScanMbxType value as a raw long, the same enum type tag as MbxScanExcludes.
		/// </summary>
		public long MbxArchiveScanExcludes
		{
			get	{ return m_enuMbxArchiveScanExcludes; }
			set
			{
				SetChanged(MemberSchema.MbxArchiveScanExcludes, m_enuMbxArchiveScanExcludes, value);
				m_enuMbxArchiveScanExcludes = value;		    // set property value
			}
		}

		public long MbxScanExcludes
		{
			get	{ return m_enuMbxScanExcludes; }
			set
			{
				SetChanged(MemberSchema.MbxScanExcludes, m_enuMbxScanExcludes, value);
				m_enuMbxScanExcludes = value;		    // set property value
			}
		}

		public bool OverrideGenChains
		{
			get	{ return m_blnOverrideGenChains; }
			set
			{
				SetChanged(MemberSchema.OverrideGenChains, m_blnOverrideGenChains, value);
				m_blnOverrideGenChains = value;		    // set property value
			}
		}

		/// <summary>
		/// A SellenorTimer. The default constructor sets it to SellenorTimer.Empty.
		/// </summary>
		public SellenorCSB.Timer.SellenorTimer RescanStartTimes
		{
			get	{ return m_timRescanStartTimes; }
			set
			{
				SetChanged(MemberSchema.RescanStartTimes, m_timRescanStartTimes, value);
				m_timRescanStartTimes = value;		    // set property value
			}
		}

		/// <summary>
		/// Starts as InvalidDateTime in the default constructor, like ScanToDate.
		/// </summary>
		public SellenorCSB.SellenorDateTime ScanFromDate
		{
			get	{ return m_datScanFromDate; }
			set
			{
				SetChanged(MemberSchema.ScanFromDate, m_datScanFromDate, value);
				m_datScanFromDate = value;		    // set property value
			}
		}

		/// <summary>
		/// Holds an EWSScanMode value as a raw long.
		/// </summary>
		public long ScanMode
		{
			get	{ return m_enuScanMode; }
			set
			{
				SetChanged(MemberSchema.ScanMode, m_enuScanMode, value);
				m_enuScanMode = value;		    // set property value
			}
		}

		public SellenorCSB.SellenorDuration ScanSincePast
		{
			get	{ return m_durScanSincePast; }
			set
			{
				SetChanged(MemberSchema.ScanSincePast, m_durScanSincePast, value);
				m_durScanSincePast = value;		    // set property value
			}
		}

		public SellenorCSB.SellenorDateTime ScanToDate
		{
			get	{ return m_datScanToDate; }
			set
			{
				SetChanged(MemberSchema.ScanToDate, m_datScanToDate, value);
				m_datScanToDate = value;		    // set property value
			}
		}

		/// <summary>
		/// Holds an EWSScanType value as a raw long.
		/// </summary>
		public long ScanType
		{
			get	{ return m_enuScanType; }
			set
			{
				SetChanged(MemberSchema.ScanType, m_enuScanType, value);
				m_enuScanType = value;		    // set property value
			}
		}

		/// <summary>
		/// Holds a StoreTypes value as a raw long.
		/// </summary>
		public long StoresToScan
		{
			get	{ return m_enuStoresToScan; }
			set
			{
				SetChanged(MemberSchema.StoresToScan, m_enuStoresToScan, value);
				m_enuStoresToScan = value;		    // set property value
			}
		}

		/// <summary>
		/// A plain string. The default constructor sets it to empty, and the setter does not check
		/// it for uniqueness.
		/// </summary>
		public string UniqueID
		{
			get	{ return m_wstrUniqueID; }
			set
			{
				SetChanged(MemberSchema.UniqueID, m_wstrUniqueID, value);
				m_wstrUniqueID = value;		    // set property value
			}
		}

		public bool UseMaxScanRuntime
		{
			get	{ return m_blnUseMaxScanRuntime; }
			set
			{
				SetChanged(MemberSchema.UseMaxScanRuntime, m_blnUseMaxScanRuntime, value);
				m_blnUseMaxScanRuntime = value;		    // set property value
			}
		}

		public bool UseScheduledMode
		{
			get	{ return m_blnUseScheduledMode; }
			set
			{
				SetChanged(MemberSchema.UseScheduledMode, m_blnUseScheduledMode, value);
				m_blnUseScheduledMode = value;		    // set property value
			}
		}

		/// <summary>
		/// getter and setter for AVAPIJob
		/// Setter sets object directly so the value does not need to be in the RAM when storing the parent object
		/// </summary>
		[Obsolete("Version 17.0; connection to AVAPIJob is done by Chain reference")]	public JobAVAPI AVAPIJob
		{
			// Resolves the stored ID to an object through Contexts in this entity's DBContext on
			// every read; nothing is cached here.
			get	{ return Contexts.GetInstance<JobAVAPI>(DBContext, m_refAVAPIJob); }
			set
			{
				// Only the object's ID is kept. The change is reported under the AVAPIJob schema
				// element, the same element AVAPIJob_RefID uses.
				long objectID = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.AVAPIJob, m_refAVAPIJob, objectID);
				m_refAVAPIJob = objectID;				    // set property value
			}
		}

		/// <summary>
		/// getter and setter for AVAPIJob_RefID
		/// </summary>
		[Obsolete("Version 17.0; connection to AVAPIJob is done by Chain reference")]	public long AVAPIJob_RefID
		{
			// Reads and writes the same m_refAVAPIJob field as AVAPIJob, so an ID can be set
			// without loading the referenced object.
			get { return m_refAVAPIJob; }
			set
			{
				SetChanged(MemberSchema.AVAPIJob, m_refAVAPIJob, value);
				m_refAVAPIJob = value;				    // set property value
			}
		}

		/// <summary>
		/// getter and setter for Chain
		/// Setter sets object directly so the value does not need to be in the RAM when storing the parent object
		/// </summary>
		public ChainServerJob Chain
		{
			// Looks up the ChainServerJob for m_refChain in DBContext on each read.
			get	{ return Contexts.GetInstance<ChainServerJob>(DBContext, m_refChain); }
			set
			{
				// Converts the object to its ID through Contexts.GetObjectID, then reports and
				// stores that ID.
				long objectID = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.Chain, m_refChain, objectID);
				m_refChain = objectID;				    // set property value
			}
		}

		/// <summary>
		/// getter and setter for Chain_RefID
		/// </summary>
		public long Chain_RefID
		{
			// Raw ID access to the Chain reference. It shares the field and schema element with
			// Chain.
			get { return m_refChain; }
			set
			{
				SetChanged(MemberSchema.Chain, m_refChain, value);
				m_refChain = value;				    // set property value
			}
		}

		/// <summary>
		/// getter and setter for ChainAfter
		/// Setter sets object directly so the value does not need to be in the RAM when storing the parent object
		/// </summary>
		public ChainMasterSrvAft ChainAfter
		{
			// Looks up the ChainMasterSrvAft for m_refChainAfter in DBContext on each read.
			get	{ return Contexts.GetInstance<ChainMasterSrvAft>(DBContext, m_refChainAfter); }
			set
			{
				// Stores only the ID obtained from Contexts.GetObjectID.
				long objectID = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.ChainAfter, m_refChainAfter, objectID);
				m_refChainAfter = objectID;				    // set property value
			}
		}

		/// <summary>
		/// getter and setter for ChainAfter_RefID
		/// </summary>
		public long ChainAfter_RefID
		{
			// Raw ID access sharing m_refChainAfter and its schema element with ChainAfter.
			get { return m_refChainAfter; }
			set
			{
				SetChanged(MemberSchema.ChainAfter, m_refChainAfter, value);
				m_refChainAfter = value;				    // set property value
			}
		}

		/// <summary>
		/// getter and setter for ChainBefore
		/// Setter sets object directly so the value does not need to be in the RAM when storing the parent object
		/// </summary>
		public ChainMasterSrvBef ChainBefore
		{
			// Looks up the ChainMasterSrvBef for m_refChainBefore in DBContext on each read.
			get	{ return Contexts.GetInstance<ChainMasterSrvBef>(DBContext, m_refChainBefore); }
			set
			{
				// Stores only the ID obtained from Contexts.GetObjectID.
				long objectID = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.ChainBefore, m_refChainBefore, objectID);
				m_refChainBefore = objectID;				    // set property value
			}
		}

		/// <summary>
		/// getter and setter for ChainBefore_RefID
		/// </summary>
		public long ChainBefore_RefID
		{
			// Raw ID access sharing m_refChainBefore and its schema element with ChainBefore.
			get { return m_refChainBefore; }
			set
			{
				SetChanged(MemberSchema.ChainBefore, m_refChainBefore, value);
				m_refChainBefore = value;				    // set property value
			}
		}

		/// <summary>
		/// getter and setter for EWSScanResult
		/// Setter sets object directly so the value does not need to be in the RAM when storing the parent object
		/// </summary>
		public EWSScanResult EWSScanResult
		{
			// There is no field here. The result is found by querying for the EWSScanResult whose
			// Configuration member equals this ObjectID.
			get { return Contexts.GetInstanceFrom<EWSScanResult>(DBContext,TC.EWSScanResult.MemberSchema.Configuration, ObjectID); }
			set
			{
				// Keeps the link one-to-one by editing the other side. If result A is linked and B
				// is assigned, A.Configuration becomes null and B.Configuration becomes this.
				// Assigning A again skips the detach and just sets A.Configuration again.
				// Assigning null only detaches A.
				EWSScanResult other = this.EWSScanResult;
				if ( other != value  &&  other != null )
				{
					other.Configuration = null;
				}
				if ( value != null )
				{
					value.Configuration = this;
				}
			}
		}

		/// <summary>
		/// getter and setter for ExcludedServers
		/// Setter sets objects directly so the values do not need to be in the RAM when storing the parent object
		/// </summary>
		public SellenorDBCollection<ToolServer> ExcludedServers
		{
			// Reads the MNTS_EWSSCANCFG link rows whose EWSScanConfiguration member is this
			// ObjectID and returns the ToolServer on each row's Server side.
			get	{ return Contexts.GetInstancesMN<ToolServer,MNTS_EWSSCANCFG>(this.DBContext, MNTS_EWSSCANCFG.GetRFLClassSchema(true), MNTS_EWSSCANCFG.MemberSchema.EWSScanConfiguration, this.ObjectID, MNTS_EWSSCANCFG.MemberSchema.Server); }
			// Set mode makes the stored link rows match the given collection. Use
			// ExcludedServersAdd or ExcludedServersRemove to alter only part of the set.
			set	{ Contexts.MaintainInstancesMN<ToolServer>(this.DBContext, value, MNTS_EWSSCANCFG.GetRFLClassSchema(true), MNTS_EWSSCANCFG.MemberSchema.EWSScanConfiguration, this.ObjectID, MNTS_EWSSCANCFG.MemberSchema.Server, Contexts.MaintenanceMode.Set); }
		}
		/// <summary>
		/// Add mode links the given servers to this configuration and leaves existing links alone.
		/// </summary>
		public void ExcludedServersAdd(SellenorDBCollection<ToolServer> others)
		{
			Contexts.MaintainInstancesMN<ToolServer>(this.DBContext, others, MNTS_EWSSCANCFG.GetRFLClassSchema(true), MNTS_EWSSCANCFG.MemberSchema.EWSScanConfiguration, this.ObjectID, MNTS_EWSSCANCFG.MemberSchema.Server, Contexts.MaintenanceMode.Add);
		}
		/// <summary>
		/// Remove mode unlinks only the given servers from this configuration.
		/// </summary>
		public void ExcludedServersRemove(SellenorDBCollection<ToolServer> others)
		{
			Contexts.MaintainInstancesMN<ToolServer>(this.DBContext, others, MNTS_EWSSCANCFG.GetRFLClassSchema(true), MNTS_EWSSCANCFG.MemberSchema.EWSScanConfiguration, this.ObjectID, MNTS_EWSSCANCFG.MemberSchema.Server, Contexts.MaintenanceMode.Remove);
		}

		/// <summary>
		/// getter and setter for Filters
		/// Setter sets objects directly so the values do not need to be in the RAM when storing the parent object
		/// </summary>
		public SellenorDBCollection<EWSScanItemFilter> Filters
		{
			// Returns the filters whose ScanConfiguration member equals this ObjectID; there is no
			// link table involved.
			get	{ return Contexts.GetInstances<EWSScanItemFilter>(DBContext, EWSScanItemFilter.MemberSchema.ScanConfiguration, ObjectID); }
			// Set mode makes the filters pointing at this configuration match the given
			// collection.
			set	{ Contexts.MaintainInstances<EWSScanItemFilter>(DBContext, value, EWSScanItemFilter.GetRFLClassSchema(true), EWSScanItemFilter.MemberSchema.ScanConfiguration, ObjectID, Contexts.MaintenanceMode.Set); }
		}
		/// <summary>
		/// Add mode attaches the given filters without touching the ones already attached.
		/// </summary>
		public void FiltersAdd(SellenorDBCollection<EWSScanItemFilter> others)
		{
			Contexts.MaintainInstances<EWSScanItemFilter>(DBContext, others, EWSScanItemFilter.GetRFLClassSchema(true), EWSScanItemFilter.MemberSchema.ScanConfiguration, ObjectID, Contexts.MaintenanceMode.Add);
		}
		/// <summary>
		/// Remove mode detaches only the given filters.
		/// </summary>
		public void FiltersRemove(SellenorDBCollection<EWSScanItemFilter> others)
		{
			Contexts.MaintainInstances<EWSScanItemFilter>(DBContext, others, EWSScanItemFilter.GetRFLClassSchema(true), EWSScanItemFilter.MemberSchema.ScanConfiguration, ObjectID, Contexts.MaintenanceMode.Remove);
		}

		#endregion // Properties

		#region constructors
		/// <summary>
		/// The schema factory calls this constructor through CreateRFL. Strings start empty,
		/// numbers and IDs start at 0, durations start at Zero, the timer starts Empty and both
		/// dates start invalid.
		/// </summary>
		public EWSScanConfiguration()
		// initialize attributes (if default initialization is required)
		{
			m_blnActive = false;
			m_wstrComment = "";
			m_wstrDisplayName = "";
			m_blnIsTemplate = false;
			m_enuItemScanExcludes = 0;
			m_durMaxScanRuntime = SellenorCSB.SellenorDuration.Zero;
			m_enuMbxArchiveScanExcludes = 0;
			m_enuMbxScanExcludes = 0;
			m_blnOverrideGenChains = false;
			m_timRescanStartTimes = SellenorCSB.Timer.SellenorTimer.Empty;
			m_datScanFromDate = SellenorCSB.SellenorDateTime.InvalidDateTime;
			m_enuScanMode = 0;
			m_durScanSincePast = SellenorCSB.SellenorDuration.Zero;
			m_datScanToDate = SellenorCSB.SellenorDateTime.InvalidDateTime;
			m_enuScanType = 0;
			m_enuStoresToScan = 0;
			m_wstrUniqueID = "";
			m_blnUseMaxScanRuntime = false;
			m_blnUseScheduledMode = false;
			m_refAVAPIJob = 0;
			m_refChain = 0;
			m_refChainAfter = 0;
			m_refChainBefore = 0;
		}

		/// <summary>
		/// Copies base state through base(other) and then every scalar field. The four m_ref fields
		/// are not assigned here, so a copy starts with reference IDs of 0.
		/// </summary>
		public EWSScanConfiguration(
			EWSScanConfiguration other
			) : base(other)
		{
			m_blnActive = other.m_blnActive;
			m_wstrComment = other.m_wstrComment;
			m_wstrDisplayName = other.m_wstrDisplayName;
			m_blnIsTemplate = other.m_blnIsTemplate;
			m_enuItemScanExcludes = other.m_enuItemScanExcludes;
			m_durMaxScanRuntime = other.m_durMaxScanRuntime;
			m_enuMbxArchiveScanExcludes = other.m_enuMbxArchiveScanExcludes;
			m_enuMbxScanExcludes = other.m_enuMbxScanExcludes;
			m_blnOverrideGenChains = other.m_blnOverrideGenChains;
			m_timRescanStartTimes = other.m_timRescanStartTimes;
			m_datScanFromDate = other.m_datScanFromDate;
			m_enuScanMode = other.m_enuScanMode;
			m_durScanSincePast = other.m_durScanSincePast;
			m_datScanToDate = other.m_datScanToDate;
			m_enuScanType = other.m_enuScanType;
			m_enuStoresToScan = other.m_enuStoresToScan;
			m_wstrUniqueID = other.m_wstrUniqueID;
			m_blnUseMaxScanRuntime = other.m_blnUseMaxScanRuntime;
			m_blnUseScheduledMode = other.m_blnUseScheduledMode;
		}

		/// <summary>
		/// Requests the schema with false, so reading ClassSchema always leaves it fully built.
		/// </summary>
		public static  SellenorRFLSchema			ClassSchema											{ get { return GetRFLClassSchema(false); } }
		/// <summary>
		/// Hides the base class method of the same name. It runs InitSchema with the given flag and
		/// returns the shared schema.
		/// </summary>
		public static new SellenorRFLSchema		GetRFLClassSchema( bool ignoreInitialization )		{ InitSchema(ignoreInitialization); return _schema; }
		/// <summary>
		/// Returns the static field without initializing it, so it is null until some call has run
		/// InitSchema.
		/// </summary>
		public	override  SellenorRFLSchema		Schema												{ get { return _schema; } }


		/// <summary>
		/// Goes through CloneRFL and therefore the copy constructor, with the same reference IDs
		/// left at 0.
		/// </summary>
		public new	EWSScanConfiguration	Clone()													{ return (EWSScanConfiguration)CloneRFL(); }
		public override SellenorReflection		CloneRFL()												{ return new EWSScanConfiguration(this); }
		/// <summary>
		/// Used only as the factory passed to SellenorRFLSchema.Create in InitSchema.
		/// </summary>
		private static SellenorReflection		CreateRFL()												{ return new EWSScanConfiguration(); }

		#endregion // constructors

		#region schema definition

		/// <summary>
		/// Static handles for this class's schema elements. InitSchema assigns them, and the
		/// property setters and Contexts calls pass them to identify which member changed or which
		/// relation to follow.
		/// </summary>
		public new class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			// Property schemas
			public static SellenorRFLSchemaElement Active { get; internal set; }
			public static SellenorRFLSchemaElement Comment { get; internal set; }
			public static SellenorRFLSchemaElement DisplayName { get; internal set; }
			public static SellenorRFLSchemaElement IsTemplate { get; internal set; }
			public static SellenorRFLSchemaElement ItemScanExcludes { get; internal set; }
			public static SellenorRFLSchemaElement MaxScanRuntime { get; internal set; }
			public static SellenorRFLSchemaElement MbxArchiveScanExcludes { get; internal set; }
			public static SellenorRFLSchemaElement MbxScanExcludes { get; internal set; }
			public static SellenorRFLSchemaElement OverrideGenChains { get; internal set; }
			public static SellenorRFLSchemaElement RescanStartTimes { get; internal set; }
			public static SellenorRFLSchemaElement ScanFromDate { get; internal set; }
			public static SellenorRFLSchemaElement ScanMode { get; internal set; }
			public static SellenorRFLSchemaElement ScanSincePast { get; internal set; }
			public static SellenorRFLSchemaElement ScanToDate { get; internal set; }
			public static SellenorRFLSchemaElement ScanType { get; internal set; }
			public static SellenorRFLSchemaElement StoresToScan { get; internal set; }
			public static SellenorRFLSchemaElement UniqueID { get; internal set; }
			public static SellenorRFLSchemaElement UseMaxScanRuntime { get; internal set; }
			public static SellenorRFLSchemaElement UseScheduledMode { get; internal set; }

			// Reference schemas
			public static SellenorRFLSchemaElement AVAPIJob { get; internal set; }
			public static SellenorRFLSchemaElement Chain { get; internal set; }
			public static SellenorRFLSchemaElement ChainAfter { get; internal set; }
			public static SellenorRFLSchemaElement ChainBefore { get; internal set; }
			public static SellenorRFLSchemaElement EWSScanResult { get; internal set; }

			// Collection schemas
			public static SellenorRFLSchemaElement ExcludedServers { get; internal set; }
			public static SellenorRFLSchemaElement Filters { get; internal set; }
		}
		#endregion // schema definition
	}
	#endregion // class EWSScanConfiguration
}
