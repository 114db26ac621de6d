/*
 * Defines a persisted record type derived from EPAntivirus, with three scalar values and a link to
 * one ProxyServer, all laid out in a static schema that is built on the first full request. The
 * link is stored as the proxy's object ID in m_refCloudProxy. CloudProxy resolves that ID through
 * DBContext on each read. CloudProxy_RefID reads and writes the raw ID. Both record changes under
 * the same CloudProxy element.
 */
namespace TC
{
	using System;
	using System.Diagnostics;
	using System.IO;

	public class EPAVSophosSXL : EPAntivirus
	{
	#region CLASS SPECIFICS
		public class MemberSchema : EPAntivirus.MemberSchema
		{
			static public MelvoRa.Gemini.SellenorRFLSchemaElement CloudProxySetting { get; internal set; }
			static public MelvoRa.Gemini.SellenorRFLSchemaElement RiskLevel { get; internal set; }
			static public MelvoRa.Gemini.SellenorRFLSchemaElement SophosCloudUrl { get; internal set; }
			static public MelvoRa.Gemini.SellenorRFLSchemaElement CloudProxy { get; internal set; }
		}

		static MelvoRa.Gemini.SellenorRFLSchema _schema;
		/// <summary>
		/// Creates the schema object on any call, but adds elements only once: when
		/// ignoreInitialization is false and Complete is still unset. Complete is set last.
		/// </summary>
		static void InitSchema(Boolean ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema =
					MelvoRa.Gemini.SellenorRFLSchema.Create
					(
						new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL),
						"epavsxl", "EPAVSophosSXL", "urn:schemas:group-ag:content-classes:epavsophossxl", "EPAVSophosSXL", typeof(EPAVSophosSXL).Namespace
					);
			}

			if (!ignoreInitialization &&
			    !_schema.Complete)
			{
				// Completes the EPAntivirus schema first, then chains it as the parent.
				_schema.Parent = EPAntivirus.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "epavsxl";

                // Stored as Int64; the tag records the enum type name for the value.
                MemberSchema.CloudProxySetting = _schema.AddSchemaElement(typeof(Int64), "CloudProxySetting", 0);
                MemberSchema.CloudProxySetting.Tags["gemini::enumtypename"] = "ProxySettings";
                MemberSchema.RiskLevel = _schema.AddSchemaElement(typeof(Int64), "RiskLevel", 0);
                MemberSchema.RiskLevel.Tags["gemini::enumtypename"] = "SophosSXLRiskLevel";
                MemberSchema.SophosCloudUrl = _schema.AddSchemaElement(typeof(String), "SophosCloudUrl", 0);

                // The element is registered under the RefID property's name, so the stored value
                // is the Int64 ID. With reversereftype multi, many records can point at the same
                // ProxyServer, which lists them as SophosSXLEngines.
                MemberSchema.CloudProxy = _schema.AddRelationSchemaElement(typeof(ProxyServer), "CloudProxy_RefID", ProxyServer.GetRFLClassSchema(true), "SophosSXLEngines");
                MemberSchema.CloudProxy.Tags["oppositereferencename"] = "SophosSXLEngines";
                MemberSchema.CloudProxy.Tags["gemini::reftype"] = "single";
                MemberSchema.CloudProxy.Tags["gemini::reversereftype"] = "multi";

				_schema.Complete = true;
			}
		}

		// DATABASE INTERFACE
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] Int64 m_enuCloudProxySetting;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] Int64 m_enuRiskLevel;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] String m_strSophosCloudUrl;
        /// <summary>
        /// Object ID of the linked ProxyServer; it is 0 after default construction.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] Int64 m_refCloudProxy;

		
        public Int64 CloudProxySetting
        {
            get {return m_enuCloudProxySetting;}
            set {SetChanged(MemberSchema.CloudProxySetting, m_enuCloudProxySetting, value); m_enuCloudProxySetting = value;}
        }
        public Int64 RiskLevel
        {
            get {return m_enuRiskLevel;}
            set {SetChanged(MemberSchema.RiskLevel, m_enuRiskLevel, value); m_enuRiskLevel = value;}
        }
        public String SophosCloudUrl
        {
            get {return m_strSophosCloudUrl;}
            set {SetChanged(MemberSchema.SophosCloudUrl, m_strSophosCloudUrl, value); m_strSophosCloudUrl = value;}
        }
        public ProxyServer CloudProxy
        {
            // Resolved in DBContext on every get; no instance is cached.
            get {return MelvoRa.Gemini.Contexts.GetInstance<ProxyServer>(DBContext, m_refCloudProxy);}
            set
			{
				// Converts the object to its ID before SetChanged, so the change is recorded as an
				// ID, the same way as through CloudProxy_RefID.
				var refValue = MelvoRa.Gemini.Contexts.GetObjectID(value);
				SetChanged(MemberSchema.CloudProxy, m_refCloudProxy, refValue); m_refCloudProxy = refValue;
			}
        }

        /// <summary>
        /// Stores the given ID as is, without resolving it to a ProxyServer.
        /// </summary>
        public Int64 CloudProxy_RefID
        {
            get {return m_refCloudProxy;}
            set {SetChanged(MemberSchema.CloudProxy, m_refCloudProxy, value); m_refCloudProxy = value;}
        }
		

        // CONSTRUCTORS
		public EPAVSophosSXL() : base()
		{
            m_enuCloudProxySetting = 0;
            m_enuRiskLevel = 0;
            m_strSophosCloudUrl = "";
            m_refCloudProxy = 0;
            }

        /// <summary>Clones an existing object</summary>
        /// <param name="other">Object to be cloned</param>
        public EPAVSophosSXL(EPAVSophosSXL other) : base(other)
        {
			// Assigned directly, bypassing SetChanged.
			m_enuCloudProxySetting = other.m_enuCloudProxySetting;
			m_enuRiskLevel = other.m_enuRiskLevel;
			m_strSophosCloudUrl = other.m_strSophosCloudUrl;
		}
		
        public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);

			return _schema;
		}
			
		// RFL
		public override MelvoRa.Gemini.SellenorRFLSchema Schema { get { return _schema; } }
		
        /// <summary>
        /// Typed wrapper that hides the base Clone; the cast holds because CloneRFL uses the copy
        /// constructor.
        /// </summary>
        public new EPAVSophosSXL Clone()
        {
            return (EPAVSophosSXL)CloneRFL();
        }
        
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
        	return new EPAVSophosSXL(this);
        }
        
		/// <summary>
		/// Factory handed to the schema so the framework can create blank instances.
		/// </summary>
		static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			return new EPAVSophosSXL();
		}
    #endregion
    }
}
