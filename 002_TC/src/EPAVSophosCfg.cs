/*
 * Defines a persisted record type on top of SandboxCloudCfg whose layout lives in one static
 * schema, which InitSchema builds lazily the first time a caller asks for it without
 * ignoreInitialization. Five scalar values sit in private fields. Each setter passes the old and
 * new value to SetChanged before it stores the new one. The three relations to EPAVSophos3,
 * EPAVSophos4 and EPAVSophosCallParams keep no field here; they are read and written through the
 * partner object's CloudCfg member. New instances come from the schema factory (CreateRFL), the
 * copy constructor or Clone.
 */
namespace TC
{
	using System;
	using System.Diagnostics;
	using System.IO;

	public class EPAVSophosCfg : SandboxCloudCfg
	{
	#region CLASS SPECIFICS
		/// <summary>
		/// Static handles to this class's schema elements; they stay null until InitSchema has run
		/// once with ignoreInitialization false.
		/// </summary>
		public class MemberSchema : SandboxCloudCfg.MemberSchema
		{
			static public MelvoRa.Gemini.SellenorRFLSchemaElement CustomerID { get; internal set; }
			static public MelvoRa.Gemini.SellenorRFLSchemaElement OptionalDNSServers { get; internal set; }
			static public MelvoRa.Gemini.SellenorRFLSchemaElement SandboxTarget { get; internal set; }
			static public MelvoRa.Gemini.SellenorRFLSchemaElement ServerList { get; internal set; }
			static public MelvoRa.Gemini.SellenorRFLSchemaElement TopLevelDomain { get; internal set; }
			static public MelvoRa.Gemini.SellenorRFLSchemaElement Sophos3Engine { get; internal set; }
			static public MelvoRa.Gemini.SellenorRFLSchemaElement Sophos4Engine { get; internal set; }
			static public MelvoRa.Gemini.SellenorRFLSchemaElement SophosCallParam { get; internal set; }
		}

		static MelvoRa.Gemini.SellenorRFLSchema _schema;
		/// <summary>
		/// Works in two stages. The schema object is created on the first call of any kind.
		/// Elements are added only when ignoreInitialization is false and Complete is still unset,
		/// so repeated calls never add them twice.
		/// </summary>
		static void InitSchema(Boolean ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema =
					MelvoRa.Gemini.SellenorRFLSchema.Create
					(
						new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL),
						"epavsopcfg", "EPAVSophosCfg", "urn:schemas:group-ag:content-classes:epavsophoscfg", "EPAVSophosCfg", typeof(EPAVSophosCfg).Namespace
					);
			}

			if (!ignoreInitialization &&
			    !_schema.Complete)
			{
				// Requesting the parent with false completes the SandboxCloudCfg schema before
				// this one is attached under it.
				_schema.Parent = SandboxCloudCfg.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "epavsopcfg";

                MemberSchema.CustomerID = _schema.AddSchemaElement(typeof(String), "CustomerID", 0);
                MemberSchema.OptionalDNSServers = _schema.AddSchemaElement(typeof(String), "OptionalDNSServers", 0);
                MemberSchema.SandboxTarget = _schema.AddSchemaElement(typeof(Int64), "SandboxTarget", 0);
                MemberSchema.SandboxTarget.Tags["gemini::enumtypename"] = "SandboxTargetURL";
                MemberSchema.ServerList = _schema.AddSchemaElement(typeof(String), "ServerList", 0);
                MemberSchema.TopLevelDomain = _schema.AddSchemaElement(typeof(String), "TopLevelDomain", 0);

                // A pure relation element has no field on this side; the link is held by the
                // partner's CloudCfg element. The partner schema is requested with true, so only
                // its schema object is needed here, not its full element list.
                MemberSchema.Sophos3Engine = _schema.AddPureRelationElement("Sophos3Engine", EPAVSophos3.GetRFLClassSchema(true), "CloudCfg", string.Empty);
                MemberSchema.Sophos3Engine.Tags["gemini::generated"] = "true";
                MemberSchema.Sophos3Engine.Tags["gemini::reftype"] = "single";
                MemberSchema.Sophos3Engine.Tags["gemini::reversereftype"] = "single";
                MemberSchema.Sophos4Engine = _schema.AddPureRelationElement("Sophos4Engine", EPAVSophos4.GetRFLClassSchema(true), "CloudCfg", string.Empty);
                MemberSchema.Sophos4Engine.Tags["gemini::generated"] = "true";
                MemberSchema.Sophos4Engine.Tags["gemini::reftype"] = "single";
                MemberSchema.Sophos4Engine.Tags["gemini::reversereftype"] = "single";
                MemberSchema.SophosCallParam = _schema.AddPureRelationElement("SophosCallParam", EPAVSophosCallParams.GetRFLClassSchema(true), "CloudCfg", string.Empty);
                MemberSchema.SophosCallParam.Tags["gemini::generated"] = "true";
                MemberSchema.SophosCallParam.Tags["gemini::reftype"] = "single";
                MemberSchema.SophosCallParam.Tags["gemini::reversereftype"] = "single";

				// Set only after every element and MemberSchema handle has been assigned.
				_schema.Complete = true;
			}
		}

		// DATABASE INTERFACE
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] String m_wstrCustomerID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] String m_wstrOptionalDNSServers;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] Int64 m_enuSandboxTarget;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] String m_wstrServerList;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] String m_wstrTopLevelDomain;

		
        public String CustomerID
        {
            get {return m_wstrCustomerID;}
            // SetChanged must run before the assignment, because it reads the field as the old
            // value; swapping the two statements would report the new value as the old one.
            set {SetChanged(MemberSchema.CustomerID, m_wstrCustomerID, value); m_wstrCustomerID = value;}
        }
        public String OptionalDNSServers
        {
            get {return m_wstrOptionalDNSServers;}
            set {SetChanged(MemberSchema.OptionalDNSServers, m_wstrOptionalDNSServers, value); m_wstrOptionalDNSServers = value;}
        }
        public Int64 SandboxTarget
        {
            get {return m_enuSandboxTarget;}
            set {SetChanged(MemberSchema.SandboxTarget, m_enuSandboxTarget, value); m_enuSandboxTarget = value;}
        }
        public String ServerList
        {
            get {return m_wstrServerList;}
            set {SetChanged(MemberSchema.ServerList, m_wstrServerList, value); m_wstrServerList = value;}
        }
        public String TopLevelDomain
        {
            get {return m_wstrTopLevelDomain;}
            set {SetChanged(MemberSchema.TopLevelDomain, m_wstrTopLevelDomain, value); m_wstrTopLevelDomain = value;}
        }
        /// <summary>
        /// Each get looks up, in DBContext, the EPAVSophos3 whose CloudCfg holds this object's
        /// ObjectID; nothing is cached.
        /// </summary>
        public EPAVSophos3 Sophos3Engine
        {
            get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<EPAVSophos3>(DBContext, EPAVSophos3.MemberSchema.CloudCfg, this.ObjectID); }
            set
            {
                // Example: A is linked and value is B, so A.CloudCfg becomes null and then
                // B.CloudCfg becomes this. If value is null, A is detached and nothing is linked.
                // If value is A again, A is not cleared and its CloudCfg is set to this once more.
                var oldV = this.Sophos3Engine;
                if ((object)oldV != (object)value)
                    if (oldV != null) oldV.CloudCfg = null;
                if (value != null)
                    value.CloudCfg = this;
            }
        }
        /// <summary>
        /// Same lookup and relinking as Sophos3Engine, against EPAVSophos4's CloudCfg element.
        /// </summary>
        public EPAVSophos4 Sophos4Engine
        {
            get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<EPAVSophos4>(DBContext, EPAVSophos4.MemberSchema.CloudCfg, this.ObjectID); }
            set
            {
                var oldV = this.Sophos4Engine;
                if ((object)oldV != (object)value)
                    if (oldV != null) oldV.CloudCfg = null;
                if (value != null)
                    value.CloudCfg = this;
            }
        }
        /// <summary>
        /// Same pattern again, for EPAVSophosCallParams.
        /// </summary>
        public EPAVSophosCallParams SophosCallParam
        {
            get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<EPAVSophosCallParams>(DBContext, EPAVSophosCallParams.MemberSchema.CloudCfg, this.ObjectID); }
            set
            {
                var oldV = this.SophosCallParam;
                if ((object)oldV != (object)value)
                    if (oldV != null) oldV.CloudCfg = null;
                if (value != null)
                    value.CloudCfg = this;
            }
        }

        // CONSTRUCTORS
		public EPAVSophosCfg() : base()
		{
            // Strings start as empty rather than null; these assignments bypass SetChanged.
            m_wstrCustomerID = "";
            m_wstrOptionalDNSServers = "";
            m_enuSandboxTarget = 0;
            m_wstrServerList = "";
            m_wstrTopLevelDomain = "";
            }

        /// <summary>Clones an existing object</summary>
        /// <param name="other">Object to be cloned</param>
        public EPAVSophosCfg(EPAVSophosCfg other) : base(other)
        {
			// Direct field copies that bypass SetChanged; the relations are not copied because
			// they live on the partner objects.
			m_wstrCustomerID = other.m_wstrCustomerID;
			m_wstrOptionalDNSServers = other.m_wstrOptionalDNSServers;
			m_enuSandboxTarget = other.m_enuSandboxTarget;
			m_wstrServerList = other.m_wstrServerList;
			m_wstrTopLevelDomain = other.m_wstrTopLevelDomain;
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
        /// Hides the base Clone with a typed one; the cast holds because CloneRFL returns the
        /// result of the copy constructor.
        /// </summary>
        public new EPAVSophosCfg Clone()
        {
            return (EPAVSophosCfg)CloneRFL();
        }
        
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
        	return new EPAVSophosCfg(this);
        }
        
		/// <summary>
		/// Passed to the schema as its factory, so the framework creates blank instances through
		/// the default constructor.
		/// </summary>
		static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			return new EPAVSophosCfg();
		}
    #endregion
    }
}
