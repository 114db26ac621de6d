/*
 * Defines a persisted record type derived from EPAVCallParams, with the same three scalar values
 * and ProxyServer link as EPAVSophosSXL, each under its own static schema. The proxy link is held
 * as an Int64 object ID. CloudProxy turns that ID into an instance through DBContext and back
 * through GetObjectID. CloudProxy_RefID exposes the raw ID. Every setter reports old and new value
 * to SetChanged before it stores the new one.
 */
namespace TC
{
	using System;
	using System.Diagnostics;
	using System.IO;

	public class EPAVSophosSXLCallParams : EPAVCallParams
	{
	#region CLASS SPECIFICS
		public class MemberSchema : EPAVCallParams.MemberSchema
		{
			static public MelvoRa.Gemini.SellenorRFLSchemaElement CloudProxySetting { get; internal set; }
			static public MelvoRa.Gemini.SellenorRFLSchemaElement RiskLevel { get; internal set; }
			static public MelvoRa.Gemini.SellenorRFLSchemaElement SophosCloudUrl { get; internal set; }
			static public MelvoRa.Gemini.SellenorRFLSchemaElement CloudProxy { get; internal set; }
		}

		static MelvoRa.Gemini.SellenorRFLSchema _schema;
		/// <summary>
		/// The schema object is created on the first call. Elements are added only on a call with
		/// ignoreInitialization false while Complete is unset, and Complete is set once all handles
		/// are assigned.
		/// </summary>
		static void InitSchema(Boolean ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema =
					MelvoRa.Gemini.SellenorRFLSchema.Create
					(
						new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL),
						"epavsxlclpar", "EPAVSophosSXLCallParams", "urn:schemas:group-ag:content-classes:epavsophossxlcallparams", "EPAVSophosSXLCallParams", typeof(EPAVSophosSXLCallParams).Namespace
					);
			}

			if (!ignoreInitialization &&
			    !_schema.Complete)
			{
				// Forces the EPAVCallParams schema to completion before linking it as the parent.
				_schema.Parent = EPAVCallParams.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "epavsxlclpar";

                // Int64 values tagged with enum type names; the schema stores only the numbers.
                MemberSchema.CloudProxySetting = _schema.AddSchemaElement(typeof(Int64), "CloudProxySetting", 0);
                MemberSchema.CloudProxySetting.Tags["gemini::enumtypename"] = "ProxySettings";
                MemberSchema.RiskLevel = _schema.AddSchemaElement(typeof(Int64), "RiskLevel", 0);
                MemberSchema.RiskLevel.Tags["gemini::enumtypename"] = "SophosSXLRiskLevel";
                MemberSchema.SophosCloudUrl = _schema.AddSchemaElement(typeof(String), "SophosCloudUrl", 0);

                // Registered under the CloudProxy_RefID name, so the ID is what is stored. A
                // ProxyServer can be referenced by many of these records and sees them under
                // SophosSXLCallParams.
                MemberSchema.CloudProxy = _schema.AddRelationSchemaElement(typeof(ProxyServer), "CloudProxy_RefID", ProxyServer.GetRFLClassSchema(true), "SophosSXLCallParams");
                MemberSchema.CloudProxy.Tags["oppositereferencename"] = "SophosSXLCallParams";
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
        /// ID of the linked ProxyServer; it is 0 after default construction.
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
            // Looks the instance up in DBContext on each read.
            get {return MelvoRa.Gemini.Contexts.GetInstance<ProxyServer>(DBContext, m_refCloudProxy);}
            set
			{
				// The ID is computed first so that SetChanged compares IDs, not objects.
				var refValue = MelvoRa.Gemini.Contexts.GetObjectID(value);
				SetChanged(MemberSchema.CloudProxy, m_refCloudProxy, refValue); m_refCloudProxy = refValue;
			}
        }

        /// <summary>
        /// Setting this changes the same link as CloudProxy, recorded under the same element,
        /// without loading the ProxyServer.
        /// </summary>
        public Int64 CloudProxy_RefID
        {
            get {return m_refCloudProxy;}
            set {SetChanged(MemberSchema.CloudProxy, m_refCloudProxy, value); m_refCloudProxy = value;}
        }
		

        // CONSTRUCTORS
		public EPAVSophosSXLCallParams() : base()
		{
            m_enuCloudProxySetting = 0;
            m_enuRiskLevel = 0;
            m_strSophosCloudUrl = "";
            m_refCloudProxy = 0;
            }

        /// <summary>Clones an existing object</summary>
        /// <param name="other">Object to be cloned</param>
        public EPAVSophosSXLCallParams(EPAVSophosSXLCallParams other) : base(other)
        {
			// Copied directly, so no changes are recorded on the clone.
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
        /// Typed Clone that hides the base one; CloneRFL always returns this class, so the cast
        /// holds.
        /// </summary>
        public new EPAVSophosSXLCallParams Clone()
        {
            return (EPAVSophosSXLCallParams)CloneRFL();
        }
        
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
        	return new EPAVSophosSXLCallParams(this);
        }
        
		/// <summary>
		/// Factory given to the schema for creating blank instances.
		/// </summary>
		static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			return new EPAVSophosSXLCallParams();
		}
    #endregion
    }
}
