/*
 * Declares typed entity classes that each register a lazily built, reflection-style schema
 * describing their class key, parent schema and persisted members. Schema setup has two phases
 * inside InitSchema. The first creates the schema object with a factory. The second, skipped when
 * ignoreInitialization is true, links the parent, adds member elements and sets Complete. The
 * static MemberSchema elements filled in that second phase are later handed to SetChanged by each
 * property setter. Reference members keep only a long object id and resolve the object through
 * Contexts on each read, and cloning runs through the virtual CloneRFL and a copy constructor.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using MelvoRa.Gemini;

namespace TC {
	/// <summary>
	/// Adds no members of its own, so its schema differs from the EPAntivirus parent only in its
	/// class key and names.
	/// </summary>
	public class EPAVSavapi : EPAntivirus {
		
		/* !! NOT RECCOMENDED FOR DIRECT TARGET ACCESS. USE SchemaByFQCN(), ClassSchema() or SchemaByAssemblyElement() INSTEAD !! */
		private static MelvoRa.Gemini.SellenorRFLSchema _schema;
		
		/// <summary>
		/// Called on every ClassSchema or GetRFLClassSchema access, so each branch checks its own
		/// state and repeated calls do no work once the schema is complete.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization) {
			// The schema object is created even when ignoreInitialization is true, so callers that
			// only need a reference to it always get a non-null value.
			if(_schema == null) {
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL) , "epavsav" , "EPAVSavapi", 
				"urn:schemas:group-ag:content-classes:epavsavapi" , "EPAVSavapi", typeof(EPAVSavapi).Namespace);
			}
			// The completion block runs at most once per class, because Complete is set at its end
			// and checked here; a call with ignoreInitialization true leaves it for a later call
			// with false.
			if(!ignoreInitialization && !_schema.Complete) {
				// Asking for the parent with false completes the EPAntivirus schema first, so the
				// chain is built from the base down before this class is marked complete.
				_schema.Parent = EPAntivirus.GetRFLClassSchema(false);
				((Dictionary<string, string>)_schema.Tags)["classkey"] = "epavsav";
				_schema.Complete = true;
			}
		}
		
		public class MemberSchema : EPAntivirus.MemberSchema { // The schema has no members. This is done to ensure compatibility in reverse inheritance when the schema is extended.
		}
		
		
		/// <summary>
		/// Nothing to set here, because every field lives in the base class.
		/// </summary>
		public EPAVSavapi() : base() {
		}
	
		/// <summary>
		/// Casting to EPAntivirus selects the base copy constructor, which copies all of this
		/// class's state, since the class adds no fields.
		/// </summary>
		public EPAVSavapi(EPAVSavapi other) : base ((EPAntivirus) other) {
		}
		
			
		/// <summary>
		/// Same as GetRFLClassSchema(false), so reading this property always yields a completed
		/// schema.
		/// </summary>
		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
			get {
				return GetRFLClassSchema(false);
			}
		}
		
		/// <summary>
		/// Example: the first call with false creates the schema, sets its parent and tag, marks it
		/// complete and returns it. A second call finds it non-null and complete, skips both blocks
		/// and returns the same object.
		/// </summary>
		public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
			InitSchema(ignoreInitialization);
			return _schema;
		}
		

		/// <summary>
		/// Returns the static field without calling InitSchema, so an instance reports whatever
		/// initialization some earlier static access has done.
		/// </summary>
		public override MelvoRa.Gemini.SellenorRFLSchema Schema {
			get {
				return _schema;
			}
		}

		public EPAVSavapi Clone() { // Preserve covariant Clone in every derived class and ensure that Clone looks like this.
			return (EPAVSavapi) CloneRFL();
		}

		/// <summary>
		/// Virtual entry point for copying; Clone relies on this override returning exactly this
		/// type for its cast to succeed.
		/// </summary>
		public override SellenorReflection CloneRFL() {
			return new EPAVSavapi(this);
		}

		/// <summary>
		/// This is the factory handed to SellenorRFLSchema.Create, so the schema can build empty
		/// instances, with the constructor defaults, without knowing the type.
		/// </summary>
		private static SellenorReflection CreateRFL() {
			return new EPAVSavapi();
		}
		
	}


	
	/// <summary>
	/// Unlike its siblings, this engine class persists nine members: eight scalar values and one
	/// reference to a ProxyServer held as an id.
	/// </summary>
	public class EPAVSavapi2 : EPAntivirus {
		
		/* !! NOT RECCOMENDED FOR DIRECT TARGET ACCESS. USE SchemaByFQCN(), ClassSchema() or SchemaByAssemblyElement() INSTEAD !! */
		private static MelvoRa.Gemini.SellenorRFLSchema _schema;
		
		private static void InitSchema(bool ignoreInitialization) {
			if(_schema == null) {
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL) , "epavsav2" , "EPAVSavapi2", 
				"urn:schemas:group-ag:content-classes:epavsavapi2" , "EPAVSavapi2", typeof(EPAVSavapi2).Namespace);
			}
			// Every MemberSchema property of this class is assigned only inside this block, so
			// each stays null until a GetRFLClassSchema(false) or ClassSchema call has run it.
			if(!ignoreInitialization && !_schema.Complete) {
				_schema.Parent = EPAntivirus.GetRFLClassSchema(false);
				((Dictionary<string, string>)_schema.Tags)["classkey"] = "epavsav2";
				
				// The value is kept as a long, and the tag added on the next line records an enum
				// type name for it in the schema.
				MemberSchema.ApcMode = _schema.AddSchemaElement(typeof(long), "ApcMode", 0);
				((Dictionary<string, string>) MemberSchema.ApcMode.Tags)["gemini::enumtypename"] = "Savapi2ApcMode";
				MemberSchema.BlackoutRetries = _schema.AddSchemaElement(typeof(long), "BlackoutRetries", 0);
				MemberSchema.BlackoutTimeout = _schema.AddSchemaElement(typeof(long), "BlackoutTimeout", 0);
				MemberSchema.CacheSize = _schema.AddSchemaElement(typeof(long), "CacheSize", 0);
				MemberSchema.CloudProxySetting = _schema.AddSchemaElement(typeof(long), "CloudProxySetting", 0);
				((Dictionary<string, string>) MemberSchema.CloudProxySetting.Tags)["gemini::enumtypename"] = "ProxySettings";
				// Registered as a string element, matching the field whose constructor default is
				// an empty string rather than null.
				MemberSchema.KeyFileName = _schema.AddSchemaElement(typeof(string), "KeyFileName", 0);
				MemberSchema.ProductCode = _schema.AddSchemaElement(typeof(long), "ProductCode", 0);
				MemberSchema.UseCloud = _schema.AddSchemaElement(typeof(bool), "UseCloud", 0);
				// The element is named CloudProxy_RefID, after the id property, because the stored
				// member is the long id. Passing true only fetches the ProxyServer schema object
				// without running its completion step.
				MemberSchema.CloudProxy = _schema.AddRelationSchemaElement(typeof(ProxyServer), "CloudProxy_RefID", 
				ProxyServer.GetRFLClassSchema(true), "Savapi2Engines");
				((Dictionary<string, string>) MemberSchema.CloudProxy.Tags)["oppositereferencename"] = "Savapi2Engines";
				((Dictionary<string, string>) MemberSchema.CloudProxy.Tags)["gemini::reftype"] = "single";
				((Dictionary<string, string>) MemberSchema.CloudProxy.Tags)["gemini::reversereftype"] = "multi";
				
				// Set only after all nine elements and their tags are added, which closes the
				// one-time block above.
				_schema.Complete = true;
			}
		}
		
		/// <summary>
		/// Holds one shared element per member for all instances; the setters below pass these to
		/// SetChanged to identify which member changed.
		/// </summary>
		public class MemberSchema : EPAntivirus.MemberSchema {
			public static MelvoRa.Gemini.SellenorRFLSchemaElement ApcMode {
				get; internal set;
			}
			public static MelvoRa.Gemini.SellenorRFLSchemaElement BlackoutRetries {
				get; internal set;
			}
			public static MelvoRa.Gemini.SellenorRFLSchemaElement BlackoutTimeout {
				get; internal set;
			}
			public static MelvoRa.Gemini.SellenorRFLSchemaElement CacheSize {
				get; internal set;
			}
			public static MelvoRa.Gemini.SellenorRFLSchemaElement CloudProxySetting {
				get; internal set;
			}
			public static MelvoRa.Gemini.SellenorRFLSchemaElement KeyFileName {
				get; internal set;
			}
			public static MelvoRa.Gemini.SellenorRFLSchemaElement ProductCode {
				get; internal set;
			}
			public static MelvoRa.Gemini.SellenorRFLSchemaElement UseCloud {
				get; internal set;
			}
			public static MelvoRa.Gemini.SellenorRFLSchemaElement CloudProxy {
				get; internal set;
			}
		}
		
		
		/// <summary>
		/// The attribute hides the backing fields from the debugger, so the public properties are
		/// what a debugger shows.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuApcMode;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngBlackoutRetries;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngBlackoutTimeout;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_gfsCacheSize;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuCloudProxySetting;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_strKeyFileName;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngProductCode;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnUseCloud;
		
		/// <summary>
		/// Holds the object id of the referenced ProxyServer, not the object; both CloudProxy and
		/// CloudProxy_RefID read and write this one field.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refCloudProxy;
				
		/// <summary>
		/// Each setter calls SetChanged with the element, the old value and the new value before
		/// overwriting the field, so SetChanged always sees the prior value.
		/// </summary>
		public long ApcMode {
			get { return m_enuApcMode; }
			set {
				SetChanged(MemberSchema.ApcMode, m_enuApcMode, value);
				m_enuApcMode = value;
			}
		}
		
		public long BlackoutRetries {
			get { return m_lngBlackoutRetries; }
			set {
				SetChanged(MemberSchema.BlackoutRetries, m_lngBlackoutRetries, value);
				m_lngBlackoutRetries = value;
			}
		}
		
		public long BlackoutTimeout {
			get { return m_lngBlackoutTimeout; }
			set {
				SetChanged(MemberSchema.BlackoutTimeout, m_lngBlackoutTimeout, value);
				m_lngBlackoutTimeout = value;
			}
		}
		
		public long CacheSize {
			get { return m_gfsCacheSize; }
			set {
				SetChanged(MemberSchema.CacheSize, m_gfsCacheSize, value);
				m_gfsCacheSize = value;
			}
		}
		
		public long CloudProxySetting {
			get { return m_enuCloudProxySetting; }
			set {
				SetChanged(MemberSchema.CloudProxySetting, m_enuCloudProxySetting, value);
				m_enuCloudProxySetting = value;
			}
		}
		
		/// <summary>
		/// Same pattern for a reference type: the old string reference is passed to SetChanged,
		/// then replaced.
		/// </summary>
		public string KeyFileName {
			get { return m_strKeyFileName; }
			set {
				SetChanged(MemberSchema.KeyFileName, m_strKeyFileName, value);
				m_strKeyFileName = value;
			}
		}
		
		public long ProductCode {
			get { return m_lngProductCode; }
			set {
				SetChanged(MemberSchema.ProductCode, m_lngProductCode, value);
				m_lngProductCode = value;
			}
		}
		
		public bool UseCloud {
			get { return m_blnUseCloud; }
			set {
				SetChanged(MemberSchema.UseCloud, m_blnUseCloud, value);
				m_blnUseCloud = value;
			}
		}
		
			
		/// <summary>
		/// Holds no object: the getter resolves the id through Contexts and DBContext on every
		/// read, and the setter converts the given object back to an id.
		/// </summary>
		public ProxyServer CloudProxy {
			get { return Contexts.GetInstance<ProxyServer>(DBContext, m_refCloudProxy); } 
			// The id is computed once and used both for change tracking and for storage, so the
			// recorded new value equals what is stored.
			set { long id = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.CloudProxy, m_refCloudProxy, id);
				m_refCloudProxy = id; }
		}
		
		/// <summary>
		/// Raw id access to the same reference; it reports changes under the same CloudProxy
		/// element as the object property, so both paths look like one member change.
		/// </summary>
		public long CloudProxy_RefID {
			get { return m_refCloudProxy; } set { SetChanged(MemberSchema.CloudProxy, m_refCloudProxy, value); m_refCloudProxy = value; }
		}
		
		/// <summary>
		/// Each field is first set to its zero or empty default. ApcMode is then set again, so a
		/// new instance starts with ApcMode 1 and every other member at 0, empty or false.
		/// </summary>
		public EPAVSavapi2() : base() {
			m_enuApcMode = 0;
			m_lngBlackoutRetries = 0;
			m_lngBlackoutTimeout = 0;
			m_gfsCacheSize = 0;
			m_enuCloudProxySetting = 0;
			m_strKeyFileName = "";
			m_lngProductCode = 0;
			m_blnUseCloud = false;
			m_refCloudProxy = 0;
			// This later assignment overrides the 0 above, making 1 the effective default.
			m_enuApcMode = 1;
		}
	
		/// <summary>
		/// Copies the eight scalar fields from other after the base copy; KeyFileName shares the
		/// same string reference, which is safe to share because strings cannot change.
		/// </summary>
		public EPAVSavapi2(EPAVSavapi2 other) : base ((EPAntivirus) other) {
			m_enuApcMode = other.m_enuApcMode;
			m_lngBlackoutRetries = other.m_lngBlackoutRetries;
			m_lngBlackoutTimeout = other.m_lngBlackoutTimeout;
			m_gfsCacheSize = other.m_gfsCacheSize;
			m_enuCloudProxySetting = other.m_enuCloudProxySetting;
			m_strKeyFileName = other.m_strKeyFileName;
			m_lngProductCode = other.m_lngProductCode;
			m_blnUseCloud = other.m_blnUseCloud;
		}
		
			
		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
			get {
				return GetRFLClassSchema(false);
			}
		}
		
		public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
			InitSchema(ignoreInitialization);
			return _schema;
		}
		

		/// <summary>
		/// As in the other classes, this does not trigger initialization and simply returns the
		/// static field.
		/// </summary>
		public override MelvoRa.Gemini.SellenorRFLSchema Schema {
			get {
				return _schema;
			}
		}

		public EPAVSavapi2 Clone() { // Preserve covariant Clone in every derived class and ensure that Clone looks like this.
			return (EPAVSavapi2) CloneRFL();
		}

		/// <summary>
		/// The copy constructor above supplies all field values for the new instance.
		/// </summary>
		public override SellenorReflection CloneRFL() {
			return new EPAVSavapi2(this);
		}

		/// <summary>
		/// Factory given to SellenorRFLSchema.Create; instances it builds start with the
		/// constructor defaults, including ApcMode 1.
		/// </summary>
		private static SellenorReflection CreateRFL() {
			return new EPAVSavapi2();
		}
		
	}


	
	/// <summary>
	/// Extends EPAVCallParams rather than EPAntivirus, so its schema parent is the call-parameter
	/// schema and its two flags sit on top of those members.
	/// </summary>
	public class EPAVSavapi2CallParams : EPAVCallParams {
		
		/* !! NOT RECCOMENDED FOR DIRECT TARGET ACCESS. USE SchemaByFQCN(), ClassSchema() or SchemaByAssemblyElement() INSTEAD !! */
		private static MelvoRa.Gemini.SellenorRFLSchema _schema;
		
		/// <summary>
		/// Same two-phase initialization as the engine classes, with two bool elements added in the
		/// completion block.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization) {
			if(_schema == null) {
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL) , "epavsav2clpar" , "EPAVSavapi2CallParams", 
				"urn:schemas:group-ag:content-classes:epavsavapi2callparams" , "EPAVSavapi2CallParams", typeof(EPAVSavapi2CallParams).Namespace);
			}
			if(!ignoreInitialization && !_schema.Complete) {
				_schema.Parent = EPAVCallParams.GetRFLClassSchema(false);
				((Dictionary<string, string>)_schema.Tags)["classkey"] = "epavsav2clpar";
				
				// Both elements are added with the same third argument of 0 as every other scalar
				// element in this file.
				MemberSchema.UseAPC = _schema.AddSchemaElement(typeof(bool), "UseAPC", 0);
				MemberSchema.UseAPCNonPE = _schema.AddSchemaElement(typeof(bool), "UseAPCNonPE", 0);
				_schema.Complete = true;
			}
		}
		
		/// <summary>
		/// UseAPC and UseAPCNonPE remain null until the completion block runs, and the setters pass
		/// them to SetChanged.
		/// </summary>
		public class MemberSchema : EPAVCallParams.MemberSchema {
			public static MelvoRa.Gemini.SellenorRFLSchemaElement UseAPC {
				get; internal set;
			}
			public static MelvoRa.Gemini.SellenorRFLSchemaElement UseAPCNonPE {
				get; internal set;
			}
		}
		
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnUseAPC;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnUseAPCNonPE;
				
		public bool UseAPC {
			get { return m_blnUseAPC; }
			set {
				SetChanged(MemberSchema.UseAPC, m_blnUseAPC, value);
				m_blnUseAPC = value;
			}
		}
		
		public bool UseAPCNonPE {
			get { return m_blnUseAPCNonPE; }
			set {
				SetChanged(MemberSchema.UseAPCNonPE, m_blnUseAPCNonPE, value);
				m_blnUseAPCNonPE = value;
			}
		}
		
		
		/// <summary>
		/// Both flags are first cleared and then set, so a new instance starts with UseAPC and
		/// UseAPCNonPE both true.
		/// </summary>
		public EPAVSavapi2CallParams() : base() {
			m_blnUseAPC = false;
			m_blnUseAPCNonPE = false;
			m_blnUseAPC = true;
			m_blnUseAPCNonPE = true;
		}
	
		/// <summary>
		/// Both flags are copied directly, bypassing the setters, so the copy does not go through
		/// SetChanged.
		/// </summary>
		public EPAVSavapi2CallParams(EPAVSavapi2CallParams other) : base ((EPAVCallParams) other) {
			m_blnUseAPC = other.m_blnUseAPC;
			m_blnUseAPCNonPE = other.m_blnUseAPCNonPE;
		}
		
			
		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
			get {
				return GetRFLClassSchema(false);
			}
		}
		
		public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
			InitSchema(ignoreInitialization);
			return _schema;
		}
		

		public override MelvoRa.Gemini.SellenorRFLSchema Schema {
			get {
				return _schema;
			}
		}

		public EPAVSavapi2CallParams Clone() { // Preserve covariant Clone in every derived class and ensure that Clone looks like this.
			return (EPAVSavapi2CallParams) CloneRFL();
		}

		public override SellenorReflection CloneRFL() {
			return new EPAVSavapi2CallParams(this);
		}

		private static SellenorReflection CreateRFL() {
			return new EPAVSavapi2CallParams();
		}
		
	}


	
	/// <summary>
	/// Like EPAVSavapi, it adds no members; its schema carries only its class key, names and the
	/// EPAntivirus parent.
	/// </summary>
	public class EPAVSophos : EPAntivirus {
		
		/* !! NOT RECCOMENDED FOR DIRECT TARGET ACCESS. USE SchemaByFQCN(), ClassSchema() or SchemaByAssemblyElement() INSTEAD !! */
		private static MelvoRa.Gemini.SellenorRFLSchema _schema;
		
		/// <summary>
		/// Same two-phase pattern; the completion block only links the parent and sets the class
		/// key tag.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization) {
			if(_schema == null) {
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL) , "epavsop" , "EPAVSophos", 
				"urn:schemas:group-ag:content-classes:epavsophos" , "EPAVSophos", typeof(EPAVSophos).Namespace);
			}
			if(!ignoreInitialization && !_schema.Complete) {
				_schema.Parent = EPAntivirus.GetRFLClassSchema(false);
				((Dictionary<string, string>)_schema.Tags)["classkey"] = "epavsop";
				_schema.Complete = true;
			}
		}
		
		public class MemberSchema : EPAntivirus.MemberSchema { // The schema has no members. This is done to ensure compatibility in reverse inheritance when the schema is extended.
		}
		
		
		/// <summary>
		/// Empty because all state is inherited.
		/// </summary>
		public EPAVSophos() : base() {
		}
	
		public EPAVSophos(EPAVSophos other) : base ((EPAntivirus) other) {
		}
		
			
		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
			get {
				return GetRFLClassSchema(false);
			}
		}
		
		public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
			InitSchema(ignoreInitialization);
			return _schema;
		}
		

		public override MelvoRa.Gemini.SellenorRFLSchema Schema {
			get {
				return _schema;
			}
		}

		public EPAVSophos Clone() { // Preserve covariant Clone in every derived class and ensure that Clone looks like this.
			return (EPAVSophos) CloneRFL();
		}

		public override SellenorReflection CloneRFL() {
			return new EPAVSophos(this);
		}

		private static SellenorReflection CreateRFL() {
			return new EPAVSophos();
		}
		
	}


	
	/// <summary>
	/// Adds a single reference member to EPAVSophosCfg, stored as an id and tagged as contained,
	/// with a single reference on each side.
	/// </summary>
	public class EPAVSophos3 : EPAntivirus {
		
		/* !! NOT RECCOMENDED FOR DIRECT TARGET ACCESS. USE SchemaByFQCN(), ClassSchema() or SchemaByAssemblyElement() INSTEAD !! */
		private static MelvoRa.Gemini.SellenorRFLSchema _schema;
		
		private static void InitSchema(bool ignoreInitialization) {
			if(_schema == null) {
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL) , "epavsop3" , "EPAVSophos3", 
				"urn:schemas:group-ag:content-classes:epavsophos3" , "EPAVSophos3", typeof(EPAVSophos3).Namespace);
			}
			// Running this block also fetches the EPAVSophosCfg schema with true, which returns
			// its schema object without completing it.
			if(!ignoreInitialization && !_schema.Complete) {
				_schema.Parent = EPAntivirus.GetRFLClassSchema(false);
				((Dictionary<string, string>)_schema.Tags)["classkey"] = "epavsop3";
				
				// The opposite reference name Sophos3Engine is repeated in the tag below.
				// EPAVSophos4 and EPAVSophosCallParams use Sophos4Engine and SophosCallParam,
				// which keeps the three references to the same configuration class distinct.
				MemberSchema.CloudCfg = _schema.AddRelationSchemaElement(typeof(EPAVSophosCfg), "CloudCfg_RefID", 
				EPAVSophosCfg.GetRFLClassSchema(true), "Sophos3Engine");
				((Dictionary<string, string>) MemberSchema.CloudCfg.Tags)["oppositereferencename"] = "Sophos3Engine";
				((Dictionary<string, string>) MemberSchema.CloudCfg.Tags)["gemini::containment"] = "true";
				((Dictionary<string, string>) MemberSchema.CloudCfg.Tags)["gemini::reftype"] = "single";
				((Dictionary<string, string>) MemberSchema.CloudCfg.Tags)["gemini::reversereftype"] = "single";
				
				_schema.Complete = true;
			}
		}
		
		public class MemberSchema : EPAntivirus.MemberSchema {
			public static MelvoRa.Gemini.SellenorRFLSchemaElement CloudCfg {
				get; internal set;
			}
		}
		
		
		/// <summary>
		/// Holds the EPAVSophosCfg object id that CloudCfg and CloudCfg_RefID share.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refCloudCfg;
				
			
		/// <summary>
		/// Resolved through Contexts on every read, so the result follows the current DBContext
		/// rather than a cached object.
		/// </summary>
		public EPAVSophosCfg CloudCfg {
			get { return Contexts.GetInstance<EPAVSophosCfg>(DBContext, m_refCloudCfg); } 
			set { long id = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.CloudCfg, m_refCloudCfg, id);
				m_refCloudCfg = id; }
		}
		
		/// <summary>
		/// Writes through the same CloudCfg element as the object setter, so either path records
		/// the same member as changed.
		/// </summary>
		public long CloudCfg_RefID {
			get { return m_refCloudCfg; } set { SetChanged(MemberSchema.CloudCfg, m_refCloudCfg, value); m_refCloudCfg = value; }
		}
		
		/// <summary>
		/// A new instance starts with a CloudCfg id of 0.
		/// </summary>
		public EPAVSophos3() : base() {
			m_refCloudCfg = 0;
		}
	
		/// <summary>
		/// Delegates to the EPAntivirus copy constructor.
		/// </summary>
		public EPAVSophos3(EPAVSophos3 other) : base ((EPAntivirus) other) {
		}
		
			
		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
			get {
				return GetRFLClassSchema(false);
			}
		}
		
		public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
			InitSchema(ignoreInitialization);
			return _schema;
		}
		

		public override MelvoRa.Gemini.SellenorRFLSchema Schema {
			get {
				return _schema;
			}
		}

		public EPAVSophos3 Clone() { // Preserve covariant Clone in every derived class and ensure that Clone looks like this.
			return (EPAVSophos3) CloneRFL();
		}

		public override SellenorReflection CloneRFL() {
			return new EPAVSophos3(this);
		}

		private static SellenorReflection CreateRFL() {
			return new EPAVSophos3();
		}
		
	}


	
	/// <summary>
	/// Same shape as EPAVSophos3, with its own schema, class key and opposite reference name.
	/// </summary>
	public class EPAVSophos4 : EPAntivirus {
		
		/* !! NOT RECCOMENDED FOR DIRECT TARGET ACCESS. USE SchemaByFQCN(), ClassSchema() or SchemaByAssemblyElement() INSTEAD !! */
		private static MelvoRa.Gemini.SellenorRFLSchema _schema;
		
		private static void InitSchema(bool ignoreInitialization) {
			if(_schema == null) {
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL) , "epavsop4" , "EPAVSophos4", 
				"urn:schemas:group-ag:content-classes:epavsophos4" , "EPAVSophos4", typeof(EPAVSophos4).Namespace);
			}
			if(!ignoreInitialization && !_schema.Complete) {
				_schema.Parent = EPAntivirus.GetRFLClassSchema(false);
				((Dictionary<string, string>)_schema.Tags)["classkey"] = "epavsop4";
				
				// Tagged the same way as in EPAVSophos3: contained, with a single reference on
				// each side.
				MemberSchema.CloudCfg = _schema.AddRelationSchemaElement(typeof(EPAVSophosCfg), "CloudCfg_RefID", 
				EPAVSophosCfg.GetRFLClassSchema(true), "Sophos4Engine");
				((Dictionary<string, string>) MemberSchema.CloudCfg.Tags)["oppositereferencename"] = "Sophos4Engine";
				((Dictionary<string, string>) MemberSchema.CloudCfg.Tags)["gemini::containment"] = "true";
				((Dictionary<string, string>) MemberSchema.CloudCfg.Tags)["gemini::reftype"] = "single";
				((Dictionary<string, string>) MemberSchema.CloudCfg.Tags)["gemini::reversereftype"] = "single";
				
				_schema.Complete = true;
			}
		}
		
		public class MemberSchema : EPAntivirus.MemberSchema {
			public static MelvoRa.Gemini.SellenorRFLSchemaElement CloudCfg {
				get; internal set;
			}
		}
		
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refCloudCfg;
				
			
		/// <summary>
		/// Converts between the object and the stored id exactly as EPAVSophos3.CloudCfg does.
		/// </summary>
		public EPAVSophosCfg CloudCfg {
			get { return Contexts.GetInstance<EPAVSophosCfg>(DBContext, m_refCloudCfg); } 
			set { long id = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.CloudCfg, m_refCloudCfg, id);
				m_refCloudCfg = id; }
		}
		
		public long CloudCfg_RefID {
			get { return m_refCloudCfg; } set { SetChanged(MemberSchema.CloudCfg, m_refCloudCfg, value); m_refCloudCfg = value; }
		}
		
		/// <summary>
		/// A new instance starts with a CloudCfg id of 0.
		/// </summary>
		public EPAVSophos4() : base() {
			m_refCloudCfg = 0;
		}
	
		public EPAVSophos4(EPAVSophos4 other) : base ((EPAntivirus) other) {
		}
		
			
		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
			get {
				return GetRFLClassSchema(false);
			}
		}
		
		public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
			InitSchema(ignoreInitialization);
			return _schema;
		}
		

		public override MelvoRa.Gemini.SellenorRFLSchema Schema {
			get {
				return _schema;
			}
		}

		public EPAVSophos4 Clone() { // Preserve covariant Clone in every derived class and ensure that Clone looks like this.
			return (EPAVSophos4) CloneRFL();
		}

		public override SellenorReflection CloneRFL() {
			return new EPAVSophos4(this);
		}

		private static SellenorReflection CreateRFL() {
			return new EPAVSophos4();
		}
		
	}


	
	/// <summary>
	/// Call-parameter counterpart of the Sophos engine classes: it extends EPAVCallParams and
	/// references an EPAVSophosCfg the same way.
	/// </summary>
	public class EPAVSophosCallParams : EPAVCallParams {
		
		/* !! NOT RECCOMENDED FOR DIRECT TARGET ACCESS. USE SchemaByFQCN(), ClassSchema() or SchemaByAssemblyElement() INSTEAD !! */
		private static MelvoRa.Gemini.SellenorRFLSchema _schema;
		
		private static void InitSchema(bool ignoreInitialization) {
			if(_schema == null) {
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL) , "epavsopclpar" , "EPAVSophosCallParams", 
				"urn:schemas:group-ag:content-classes:epavsophoscallparams" , "EPAVSophosCallParams", typeof(EPAVSophosCallParams).Namespace);
			}
			if(!ignoreInitialization && !_schema.Complete) {
				_schema.Parent = EPAVCallParams.GetRFLClassSchema(false);
				((Dictionary<string, string>)_schema.Tags)["classkey"] = "epavsopclpar";
				
				// Here the opposite reference name is SophosCallParam, and the element is named
				// after the CloudCfg_RefID id property.
				MemberSchema.CloudCfg = _schema.AddRelationSchemaElement(typeof(EPAVSophosCfg), "CloudCfg_RefID", 
				EPAVSophosCfg.GetRFLClassSchema(true), "SophosCallParam");
				((Dictionary<string, string>) MemberSchema.CloudCfg.Tags)["oppositereferencename"] = "SophosCallParam";
				((Dictionary<string, string>) MemberSchema.CloudCfg.Tags)["gemini::containment"] = "true";
				((Dictionary<string, string>) MemberSchema.CloudCfg.Tags)["gemini::reftype"] = "single";
				((Dictionary<string, string>) MemberSchema.CloudCfg.Tags)["gemini::reversereftype"] = "single";
				
				_schema.Complete = true;
			}
		}
		
		public class MemberSchema : EPAVCallParams.MemberSchema {
			public static MelvoRa.Gemini.SellenorRFLSchemaElement CloudCfg {
				get; internal set;
			}
		}
		
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refCloudCfg;
				
			
		/// <summary>
		/// The setter stores only the id from Contexts.GetObjectID, so the object passed in is not
		/// kept by this instance.
		/// </summary>
		public EPAVSophosCfg CloudCfg {
			get { return Contexts.GetInstance<EPAVSophosCfg>(DBContext, m_refCloudCfg); } 
			set { long id = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.CloudCfg, m_refCloudCfg, id);
				m_refCloudCfg = id; }
		}
		
		public long CloudCfg_RefID {
			get { return m_refCloudCfg; } set { SetChanged(MemberSchema.CloudCfg, m_refCloudCfg, value); m_refCloudCfg = value; }
		}
		
		/// <summary>
		/// A new instance starts with a CloudCfg id of 0.
		/// </summary>
		public EPAVSophosCallParams() : base() {
			m_refCloudCfg = 0;
		}
	
		/// <summary>
		/// Casting to EPAVCallParams selects the base copy constructor.
		/// </summary>
		public EPAVSophosCallParams(EPAVSophosCallParams other) : base ((EPAVCallParams) other) {
		}
		
			
		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
			get {
				return GetRFLClassSchema(false);
			}
		}
		
		public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
			InitSchema(ignoreInitialization);
			return _schema;
		}
		

		public override MelvoRa.Gemini.SellenorRFLSchema Schema {
			get {
				return _schema;
			}
		}

		public EPAVSophosCallParams Clone() { // Preserve covariant Clone in every derived class and ensure that Clone looks like this.
			return (EPAVSophosCallParams) CloneRFL();
		}

		public override SellenorReflection CloneRFL() {
			return new EPAVSophosCallParams(this);
		}

		/// <summary>
		/// Factory used by the schema to build instances with the default CloudCfg id of 0.
		/// </summary>
		private static SellenorReflection CreateRFL() {
			return new EPAVSophosCallParams();
		}
		
	}


}
