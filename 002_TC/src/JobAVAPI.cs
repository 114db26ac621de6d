/*
 * Declares the deprecated JobAVAPI job type and builds its reflection schema once. InitSchema
 * creates the shared schema, links it to the JobWDVirus parent and registers each persisted
 * member, keeping the resulting elements in the nested MemberSchema for the property setters to
 * report changes against. Value members and reference IDs live in private fields here, while the
 * two pure relations live on the related classes.
 */
using System;
using MelvoRa.Cymerel.Timer;
using MelvoRa.Gemini;
using TC;
using SchemaDesignDataProvider = MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory;

namespace TC
{
	[Obsolete("17.1; JobAVAPI consolidated in JobWDVirus ")]
	public partial class JobAVAPI : JobWDVirus
	{
		/// <summary>
		/// Shared by every instance; created on the first InitSchema call and returned by Schema,
		/// ClassSchema and GetRFLClassSchema.
		/// </summary>
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null) {
				// CreateRFL is passed as the factory, so the schema can construct blank JobAVAPI
				// objects.
				_schema = SellenorRFLSchema.Create(new SchemaDesignDataProvider(CreateRFL), "joav", "JobAVAPI", "urn:schemas:group-ag:content-classes:jobavapi", "JobAVAPI", typeof(JobAVAPI).Namespace);
			}

			// With ignoreInitialization true, callers get the schema object without its parent or
			// members; Complete, set at the end, makes later full calls return here, so members
			// are added only once.
			if (ignoreInitialization || _schema.Complete)
				return;

			// The parent schema is requested with false, unlike the related classes below, which
			// are requested with true.
			_schema.Parent = JobWDVirus.GetRFLClassSchema(false);
			_schema.Tags["classkey"] = "joav";
			_schema.Tags["deprecated"] = "17.1; JobAVAPI consolidated in JobWDVirus ";

			MemberSchema.RescanStartTimes = _schema.AddSchemaElement(typeof(SellenorTimer), "RescanStartTimes", 0);
			MemberSchema.RescanStartTimes.Tags["deprecated"] = "Version 17.0; use EWSScanConfiguration.RescanStartTimes instead";

			MemberSchema.SMTPInjectEnabled = _schema.AddSchemaElement(typeof(bool), "SMTPInjectEnabled", 0);
			MemberSchema.SMTPInjectEnabled.Tags["deprecated"] = "Version 17.0; use ToolServer.UseInjectServer instead";

			MemberSchema.SMTPPort = _schema.AddSchemaElement(typeof(long), "SMTPPort", 0);
			MemberSchema.SMTPPort.Tags["deprecated"] = "Version 17.0; use ToolServer.InjectPort instead";

			MemberSchema.SMTPServer = _schema.AddSchemaElement(typeof(string), "SMTPServer", 0);
			MemberSchema.SMTPServer.Tags["deprecated"] = "Version 17.0; use ToolServer.InjectServer instead";

			MemberSchema.UseScheduledMode = _schema.AddSchemaElement(typeof(bool), "UseScheduledMode", 0);
			MemberSchema.UseScheduledMode.Tags["deprecated"] = "Version 17.0; use EWSScanConfiguration.UseScheduledMode instead";

			// The element name ASAvapiError_RefID matches the property exposing the raw ID, and
			// AVAPI is the name given for the member on the ActionSequence side.
			MemberSchema.ASAvapiError = _schema.AddRelationSchemaElement(typeof(ActionSequence), "ASAvapiError_RefID", ActionSequence.GetRFLClassSchema(true), "AVAPI");
			MemberSchema.ASAvapiError.Tags["deprecated"] = "Version 12.0; replaced with JobWDVirus.ASDenied";
			MemberSchema.ASAvapiError.Tags["aggregate"] = "aggregate";
			MemberSchema.ASAvapiError.Tags["XOR"] = "ActionSequence_group1";
			MemberSchema.ASAvapiError.Tags["oppositereferencename"] = "AVAPI";
			MemberSchema.ASAvapiError.Tags["ignore_language"] = "vb";
			MemberSchema.ASAvapiError.Tags["gemini::containment"] = "true";
			MemberSchema.ASAvapiError.Tags["gemini::reftype"] = "single";
			MemberSchema.ASAvapiError.Tags["gemini::reversereftype"] = "single";

			// A pure relation adds no column here: the link is the AVAPIJob member on
			// EWSScanConfiguration, which is why the property has no field and queries by
			// ObjectID.
			MemberSchema.EWSScanConfiguration = _schema.AddPureRelationElement("EWSScanConfiguration", TC.EWSScanConfiguration.GetRFLClassSchema(true), "AVAPIJob", "");
			MemberSchema.EWSScanConfiguration.Tags["deprecated"] = "Version 17.0; connection to EWSScanConfiguration is done via EWSScanConfiguration.Chain";
			MemberSchema.EWSScanConfiguration.Tags["gemini::reftype"] = "single";
			MemberSchema.EWSScanConfiguration.Tags["gemini::reversereftype"] = "single";

			MemberSchema.Server = _schema.AddRelationSchemaElement(typeof(TC.ToolServer), "Server_RefID", TC.ToolServer.GetRFLClassSchema(true), "AVAPIJob");
			MemberSchema.Server.Tags["aggregate"] = "aggregate";
			MemberSchema.Server.Tags["deprecated"] = "Version 17.0; multiple Jobs are now possible with EWS Scanning";
			MemberSchema.Server.Tags["gemini::reftype"] = "single";
			MemberSchema.Server.Tags["gemini::reversereftype"] = "single";

			MemberSchema.StoreConfigurations = _schema.AddPureRelationElement("StoreConfigurations", AVAPIConfiguration.GetRFLClassSchema(true), "AVAPIJob", "");
			MemberSchema.StoreConfigurations.Tags["deprecated"] = "Version 17.0; use EWSScanConfiguration.StoreToScan instead";
			// Marked multi because one job links to many AVAPIConfiguration objects, which the
			// property returns as a collection.
			MemberSchema.StoreConfigurations.Tags["gemini::reftype"] = "multi";
			MemberSchema.StoreConfigurations.Tags["gemini::reversereftype"] = "single";

			_schema.Complete = true;
		}

		/// <summary>
		/// Hides the base MemberSchema while inheriting its elements; these static elements stay
		/// null until InitSchema runs with ignoreInitialization false, and the property setters
		/// pass them to SetChanged.
		/// </summary>
		public new class MemberSchema : JobWDVirus.MemberSchema
		{
			public static SellenorRFLSchemaElement RescanStartTimes { get; internal set; }
			public static SellenorRFLSchemaElement SMTPInjectEnabled { get; internal set; }
			public static SellenorRFLSchemaElement SMTPPort { get; internal set; }
			public static SellenorRFLSchemaElement SMTPServer { get; internal set; }
			public static SellenorRFLSchemaElement UseScheduledMode { get; internal set; }
			public static SellenorRFLSchemaElement ASAvapiError { get; internal set; }
			public static SellenorRFLSchemaElement EWSScanConfiguration { get; internal set; }
			public static SellenorRFLSchemaElement Server { get; internal set; }
			public static SellenorRFLSchemaElement StoreConfigurations { get; internal set; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private SellenorTimer m_timRescanStartTimes = SellenorTimer.Empty;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnSMTPInjectEnabled = false;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngSMTPPort = 0;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrSMTPServer = "";
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnUseScheduledMode = false;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refASAvapiError = 0;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refServer = 0;
	}
}
