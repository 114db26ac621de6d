using System;
using System.Diagnostics;

namespace TC
{
	/// <summary>

	///	<para type="classKey">brcf</para>

	/// </summary>
	public class BridgeConfiguration : SellenorDBEntityTC
	{
		#region Generated Members // DO NOT EDIT MANUALLY

		#region Protected Members
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private System.Boolean m_blnBEWriteInfoXml;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private System.Boolean m_blnDeleteFiles;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private System.Boolean m_blnJournalOnly;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private System.Boolean m_blnSkipAllJobs;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private System.Boolean m_blnWriteAttachments;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private System.Boolean m_blnWriteBody;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private System.Boolean m_blnWriteBodyExcerpt;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private System.Boolean m_blnWriteBodyMajor;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private System.Boolean m_blnWriteMail;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private System.Int64 m_enuWriteTnefMail;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private System.Boolean m_blnWriteTnefXml;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private System.Int64 m_refLocation;
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		private System.Int64 m_refMailExportData;		
		#endregion

		#region Private members
		private static MelvoRa.Gemini.SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if(_schema == null)
			{
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL),
				                                              "brcf", "BridgeConfiguration", "urn:schemas:group-ag:content-classes:bridgeconfiguration",
				                                              "BridgeConfiguration", typeof(BridgeConfiguration).Namespace);
			}
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "brcf";
				
				MemberSchema.DeleteFiles = _schema.AddSchemaElement(typeof (System.Boolean), "DeleteFiles" ,0);
				MemberSchema.JournalOnly = _schema.AddSchemaElement(typeof (System.Boolean), "JournalOnly" ,0);
				MemberSchema.SkipAllJobs = _schema.AddSchemaElement(typeof (System.Boolean), "SkipAllJobs" ,0);
				MemberSchema.WriteAttachments = _schema.AddSchemaElement(typeof (System.Boolean), "WriteAttachments" ,0);
				MemberSchema.WriteBody = _schema.AddSchemaElement(typeof (System.Boolean), "WriteBody" ,0);
				MemberSchema.WriteBodyExcerpt = _schema.AddSchemaElement(typeof (System.Boolean), "WriteBodyExcerpt" ,0);
				MemberSchema.WriteBodyMajor = _schema.AddSchemaElement(typeof (System.Boolean), "WriteBodyMajor" ,0);
				MemberSchema.WriteMail = _schema.AddSchemaElement(typeof (System.Boolean), "WriteMail" ,0);
				MemberSchema.WriteTnefMail = _schema.AddSchemaElement(typeof (System.Int64), "WriteTnefMail" ,0);
				MemberSchema.WriteTnefMail.Tags["gemini::enumtypename"] = "BridgeWriteTnefMail";
				MemberSchema.WriteTnefXml = _schema.AddSchemaElement(typeof (System.Boolean), "WriteTnefXml" ,0);
				MemberSchema.Location = _schema.AddRelationSchemaElement(typeof(FileSystemLocation), "Location_RefID", FileSystemLocation.GetRFLClassSchema(true), "BridgeConfiguration");
				MemberSchema.Location.Tags["aggregate"] = "aggregate";
				MemberSchema.Location.Tags["gemini::reftype"] = "single";
				MemberSchema.Location.Tags["gemini::reversereftype"] = "single";
				MemberSchema.MailExportData = _schema.AddRelationSchemaElement(typeof(MailExport), "MailExportData_RefID", MailExport.GetRFLClassSchema(true), "BridgeConfig");
				MemberSchema.MailExportData.Tags["aggregate"] = "aggregate";
				MemberSchema.MailExportData.Tags["XOR"] = "MailExport_group1";
				MemberSchema.MailExportData.Tags["gemini::reftype"] = "single";
				MemberSchema.MailExportData.Tags["gemini::reversereftype"] = "single";

				_schema.Complete = true;
			}
		}
		#endregion

		#region Public members

		public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			public static MelvoRa.Gemini.SellenorRFLSchemaElement DeleteFiles { get; internal set; }
			public static MelvoRa.Gemini.SellenorRFLSchemaElement JournalOnly { get; internal set; }
			public static MelvoRa.Gemini.SellenorRFLSchemaElement SkipAllJobs { get; internal set; }
			public static MelvoRa.Gemini.SellenorRFLSchemaElement WriteAttachments { get; internal set; }
			public static MelvoRa.Gemini.SellenorRFLSchemaElement WriteBody { get; internal set; }
			public static MelvoRa.Gemini.SellenorRFLSchemaElement WriteBodyExcerpt { get; internal set; }
			public static MelvoRa.Gemini.SellenorRFLSchemaElement WriteBodyMajor { get; internal set; }
			public static MelvoRa.Gemini.SellenorRFLSchemaElement WriteMail { get; internal set; }
			public static MelvoRa.Gemini.SellenorRFLSchemaElement WriteTnefMail { get; internal set; }
			public static MelvoRa.Gemini.SellenorRFLSchemaElement WriteTnefXml { get; internal set; }
			public static MelvoRa.Gemini.SellenorRFLSchemaElement Location { get; internal set; }
			public static MelvoRa.Gemini.SellenorRFLSchemaElement MailExportData { get; internal set; }
		}
		#endregion
		#endregion


		/// <summary>
		/// <para type="element">member of element set BEWriteInfoXml</para>
		/// </summary>
		public bool BEWriteInfoXml
		{
			get { return m_blnBEWriteInfoXml; }
			set { SetChanged(null, m_blnBEWriteInfoXml, value); m_blnBEWriteInfoXml = value; }
		}
		/// <summary>
		/// <para type="element">member of element set DeleteFiles</para>
		/// </summary>
		public bool DeleteFiles
		{
			get { return m_blnDeleteFiles; }
			set { SetChanged(BridgeConfiguration.MemberSchema.DeleteFiles, m_blnDeleteFiles, value); m_blnDeleteFiles = value; }
		}
		/// <summary>
		/// <para type="element">member of element set JournalOnly</para>
		/// </summary>
		public bool JournalOnly
		{
			get { return m_blnJournalOnly; }
			set { SetChanged(BridgeConfiguration.MemberSchema.JournalOnly, m_blnJournalOnly, value); m_blnJournalOnly = value; }
		}
		/// <summary>
		/// <para type="element">member of element set SkipAllJobs</para>
		/// </summary>
		public bool SkipAllJobs
		{
			get { return m_blnSkipAllJobs; }
			set { SetChanged(BridgeConfiguration.MemberSchema.SkipAllJobs, m_blnSkipAllJobs, value); m_blnSkipAllJobs = value; }
		}
		/// <summary>
		/// <para type="element">member of element set WriteAttachments</para>
		/// </summary>
		public bool WriteAttachments
		{
			get { return m_blnWriteAttachments; }
			set { SetChanged(BridgeConfiguration.MemberSchema.WriteAttachments, m_blnWriteAttachments, value); m_blnWriteAttachments = value; }
		}
		/// <summary>
		/// <para type="element">member of element set WriteBody</para>
		/// </summary>
		public bool WriteBody
		{
			get { return m_blnWriteBody; }
			set { SetChanged(BridgeConfiguration.MemberSchema.WriteBody, m_blnWriteBody, value); m_blnWriteBody = value; }
		}
		/// <summary>
		/// <para type="element">member of element set WriteBodyExcerpt</para>
		/// </summary>
		public bool WriteBodyExcerpt
		{
			get { return m_blnWriteBodyExcerpt; }
			set { SetChanged(BridgeConfiguration.MemberSchema.WriteBodyExcerpt, m_blnWriteBodyExcerpt, value); m_blnWriteBodyExcerpt = value; }
		}
		/// <summary>
		/// <para type="element">member of element set WriteBodyMajor</para>
		/// </summary>
		public bool WriteBodyMajor
		{
			get { return m_blnWriteBodyMajor; }
			set { SetChanged(BridgeConfiguration.MemberSchema.WriteBodyMajor, m_blnWriteBodyMajor, value); m_blnWriteBodyMajor = value; }
		}
		/// <summary>
		/// <para type="element">member of element set WriteMail</para>
		/// </summary>
		public bool WriteMail
		{
			get { return m_blnWriteMail; }
			set { SetChanged(BridgeConfiguration.MemberSchema.WriteMail, m_blnWriteMail, value); m_blnWriteMail = value; }
		}
		/// <summary>
		/// <para type="element">member of element set WriteTnefMail</para>
		/// </summary>
		public long WriteTnefMail
		{
			get { return m_enuWriteTnefMail; }
			set { SetChanged(BridgeConfiguration.MemberSchema.WriteTnefMail, m_enuWriteTnefMail, value); m_enuWriteTnefMail = value; }
		}
		/// <summary>
		/// <para type="element">member of element set WriteTnefXml</para>
		/// </summary>
		public bool WriteTnefXml
		{
			get { return m_blnWriteTnefXml; }
			set { SetChanged(BridgeConfiguration.MemberSchema.WriteTnefXml, m_blnWriteTnefXml, value); m_blnWriteTnefXml = value; }
		}

		/// <summary>
		/// <para type="element">member of element set Location</para>
		/// </summary>
		public FileSystemLocation Location
		{
			get { return MelvoRa.Gemini.Contexts.GetInstance<FileSystemLocation>(DBContext, m_refLocation); }
			set { var refId = MelvoRa.Gemini.Contexts.GetObjectID(value); SetChanged(BridgeConfiguration.MemberSchema.Location, m_refLocation, refId); m_refLocation = refId; }
		}
		/// <summary>
		/// <para type="element">member of element set Location</para>
		/// </summary>
		public long Location_RefID
		{
			get { return m_refLocation; }
			
			set {  SetChanged(BridgeConfiguration.MemberSchema.Location, m_refLocation, value); m_refLocation = value; }
		}
		/// <summary>
		/// <para type="element">member of element set MailExportData</para>
		/// </summary>
		public MailExport MailExportData
		{
			get { return MelvoRa.Gemini.Contexts.GetInstance<MailExport>(DBContext, m_refMailExportData); }
			set { var refId = MelvoRa.Gemini.Contexts.GetObjectID(value); SetChanged(BridgeConfiguration.MemberSchema.MailExportData, m_refMailExportData, refId); m_refMailExportData = refId; }
		}
		/// <summary>
		/// <para type="element">member of element set MailExportData</para>
		/// </summary>
		public long MailExportData_RefID
		{
			get { return m_refMailExportData; }
			
			set {  SetChanged(BridgeConfiguration.MemberSchema.MailExportData, m_refMailExportData, value); m_refMailExportData = value; }
		}
		
		#region Constructors
		
		public BridgeConfiguration() : base()
		{
			m_blnBEWriteInfoXml = false;
			m_blnDeleteFiles = false;
			m_blnJournalOnly = false;
			m_blnSkipAllJobs = false;
			m_blnWriteAttachments = false;
			m_blnWriteBody = false;
			m_blnWriteBodyExcerpt = false;
			m_blnWriteBodyMajor = false;
			m_blnWriteMail = false;
			m_enuWriteTnefMail = 0;
			m_blnWriteTnefXml = false;
			m_refLocation = 0;
			m_refMailExportData = 0;
			m_enuWriteTnefMail = 0;
		}

		public BridgeConfiguration(BridgeConfiguration other)
		: base(other)
		{
			m_blnBEWriteInfoXml = other.m_blnBEWriteInfoXml;
			m_blnDeleteFiles = other.m_blnDeleteFiles;
			m_blnJournalOnly = other.m_blnJournalOnly;
			m_blnSkipAllJobs = other.m_blnSkipAllJobs;
			m_blnWriteAttachments = other.m_blnWriteAttachments;
			m_blnWriteBody = other.m_blnWriteBody;
			m_blnWriteBodyExcerpt = other.m_blnWriteBodyExcerpt;
			m_blnWriteBodyMajor = other.m_blnWriteBodyMajor;
			m_blnWriteMail = other.m_blnWriteMail;
			m_enuWriteTnefMail = other.m_enuWriteTnefMail;
			m_blnWriteTnefXml = other.m_blnWriteTnefXml;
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

		public BridgeConfiguration Clone() { return (BridgeConfiguration)((MelvoRa.Gemini.SellenorReflection) this).CloneRFL(); }

		public override MelvoRa.Gemini.SellenorReflection CloneRFL() { return new BridgeConfiguration(this); }

		private static MelvoRa.Gemini.SellenorReflection CreateRFL() { return new BridgeConfiguration(); }
		#endregion
	}
}
