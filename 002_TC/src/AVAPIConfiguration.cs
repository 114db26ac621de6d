using System;
using System.Diagnostics;

namespace TC
{
	/// <summary>

	///	<para type="classKey">avcfg</para>

	/// </summary>
	[System.Obsolete("Version 17.0; use EWSScanConfiguration.StoresToScan instead")]
	public class AVAPIConfiguration : SellenorDBEntityTC
	{
		#region Generated Members // DO NOT EDIT MANUALLY

		#region Protected Members
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private System.Boolean m_blnBackgroundScanning;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private System.String m_wstrName;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private System.Boolean m_blnProActiveScanning;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private System.Boolean m_blnScanningEnabled;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private System.Int64 m_enuStoreType;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private System.String m_wstrdevTimeWindow;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private System.Int64 m_refAVAPIJob;		
		#endregion

		#region Private members
		private static MelvoRa.Gemini.SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if(_schema == null)
			{
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL),
				                                              "avcfg", "AVAPIConfiguration", "urn:schemas:group-ag:content-classes:avapiconfiguration",
				                                              "AVAPIConfiguration", typeof(AVAPIConfiguration).Namespace);
			}
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "avcfg";
				_schema.Tags["deprecated"] = "Version 17.0; use EWSScanConfiguration.StoresToScan instead";
				
				MemberSchema.BackgroundScanning = _schema.AddSchemaElement(typeof (System.Boolean), "BackgroundScanning" ,0);
				MemberSchema.Name = _schema.AddSchemaElement(typeof (System.String), "Name" ,0);
				MemberSchema.ProActiveScanning = _schema.AddSchemaElement(typeof (System.Boolean), "ProActiveScanning" ,0);
				MemberSchema.ScanningEnabled = _schema.AddSchemaElement(typeof (System.Boolean), "ScanningEnabled" ,0);
				MemberSchema.StoreType = _schema.AddSchemaElement(typeof (System.Int64), "StoreType" ,0);
				MemberSchema.StoreType.Tags["gemini::enumtypename"] = "StoreTypes";
				MemberSchema.devTimeWindow = _schema.AddSchemaElement(typeof (System.String), "devTimeWindow" ,0);
				MemberSchema.AVAPIJob = _schema.AddRelationSchemaElement(typeof(JobAVAPI), "AVAPIJob_RefID", JobAVAPI.GetRFLClassSchema(true), "StoreConfigurations");
				MemberSchema.AVAPIJob.Tags["aggregate"] = "aggregate";
				MemberSchema.AVAPIJob.Tags["gemini::reftype"] = "single";
				MemberSchema.AVAPIJob.Tags["gemini::reversereftype"] = "multi";

				_schema.Complete = true;
			}
		}
		#endregion

		#region Public members

		public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			public static MelvoRa.Gemini.SellenorRFLSchemaElement BackgroundScanning { get; internal set; }
			public static MelvoRa.Gemini.SellenorRFLSchemaElement Name { get; internal set; }
			public static MelvoRa.Gemini.SellenorRFLSchemaElement ProActiveScanning { get; internal set; }
			public static MelvoRa.Gemini.SellenorRFLSchemaElement ScanningEnabled { get; internal set; }
			public static MelvoRa.Gemini.SellenorRFLSchemaElement StoreType { get; internal set; }
			public static MelvoRa.Gemini.SellenorRFLSchemaElement devTimeWindow { get; internal set; }
			public static MelvoRa.Gemini.SellenorRFLSchemaElement AVAPIJob { get; internal set; }
		}
		#endregion
		#endregion


		/// <summary>
		/// <para type="element">member of element set BackgroundScanning</para>
		/// </summary>
		public bool BackgroundScanning
		{
			get { return m_blnBackgroundScanning; }
			set { SetChanged(AVAPIConfiguration.MemberSchema.BackgroundScanning, m_blnBackgroundScanning, value); m_blnBackgroundScanning = value; }
		}
		/// <summary>
		/// <para type="element">member of element set Name</para>
		/// </summary>
		public string Name
		{
			get { return m_wstrName; }
			set { SetChanged(AVAPIConfiguration.MemberSchema.Name, m_wstrName, value); m_wstrName = value; }
		}
		/// <summary>
		/// <para type="element">member of element set ProActiveScanning</para>
		/// </summary>
		public bool ProActiveScanning
		{
			get { return m_blnProActiveScanning; }
			set { SetChanged(AVAPIConfiguration.MemberSchema.ProActiveScanning, m_blnProActiveScanning, value); m_blnProActiveScanning = value; }
		}
		/// <summary>
		/// <para type="element">member of element set ScanningEnabled</para>
		/// </summary>
		public bool ScanningEnabled
		{
			get { return m_blnScanningEnabled; }
			set { SetChanged(AVAPIConfiguration.MemberSchema.ScanningEnabled, m_blnScanningEnabled, value); m_blnScanningEnabled = value; }
		}
		/// <summary>
		/// <para type="element">member of element set StoreType</para>
		/// </summary>
		public long StoreType
		{
			get { return m_enuStoreType; }
			set { SetChanged(AVAPIConfiguration.MemberSchema.StoreType, m_enuStoreType, value); m_enuStoreType = value; }
		}
		/// <summary>
		/// <para type="element">member of element set devTimeWindow</para>
		/// </summary>
		public string devTimeWindow
		{
			get { return m_wstrdevTimeWindow; }
			set { SetChanged(AVAPIConfiguration.MemberSchema.devTimeWindow, m_wstrdevTimeWindow, value); m_wstrdevTimeWindow = value; }
		}

		/// <summary>
		/// <para type="element">member of element set AVAPIJob</para>
		/// </summary>
		public JobAVAPI AVAPIJob
		{
			get { return MelvoRa.Gemini.Contexts.GetInstance<JobAVAPI>(DBContext, m_refAVAPIJob); }
			set { var refId = MelvoRa.Gemini.Contexts.GetObjectID(value); SetChanged(AVAPIConfiguration.MemberSchema.AVAPIJob, m_refAVAPIJob, refId); m_refAVAPIJob = refId; }
		}
		/// <summary>
		/// <para type="element">member of element set AVAPIJob</para>
		/// </summary>
		public long AVAPIJob_RefID
		{
			get { return m_refAVAPIJob; }
			
			set {  SetChanged(AVAPIConfiguration.MemberSchema.AVAPIJob, m_refAVAPIJob, value); m_refAVAPIJob = value; }
		}
		
		#region Constructors
		
		public AVAPIConfiguration() : base()
		{
			m_blnBackgroundScanning = false;
			m_wstrName = "";
			m_blnProActiveScanning = false;
			m_blnScanningEnabled = false;
			m_enuStoreType = 0;
			m_wstrdevTimeWindow = "";
			m_refAVAPIJob = 0;
		}

		public AVAPIConfiguration(AVAPIConfiguration other)
		: base(other)
		{
			m_blnBackgroundScanning = other.m_blnBackgroundScanning;
			m_wstrName = other.m_wstrName;
			m_blnProActiveScanning = other.m_blnProActiveScanning;
			m_blnScanningEnabled = other.m_blnScanningEnabled;
			m_enuStoreType = other.m_enuStoreType;
			m_wstrdevTimeWindow = other.m_wstrdevTimeWindow;
		}
		#endregion
		
		#region RFL
		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override MelvoRa.Gemini.SellenorRFLSchema Schema { get { return _schema; } }

		public AVAPIConfiguration Clone() { return (AVAPIConfiguration)((MelvoRa.Gemini.SellenorReflection) this).CloneRFL(); }

		public override MelvoRa.Gemini.SellenorReflection CloneRFL() { return new AVAPIConfiguration(this); }

		private static MelvoRa.Gemini.SellenorReflection CreateRFL() { return new AVAPIConfiguration(); }
		#endregion
	}
}
