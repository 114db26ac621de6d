/*
 * Defines the proxy-server entity: six scalar values held in fields, and nine links to other
 * entity types that are looked up on demand through `Contexts`. A single static schema is built
 * lazily by `InitSchema` and shared by every instance. While it is built, the static
 * `MemberSchema` handles are filled in, and the property setters pass those handles to
 * `SetChanged`. Because of this, the schema must be initialized with `ignoreInitialization` false
 * before those handles are non-null. Copies are made through the copy constructor, which
 * `CloneRFL` and `Clone` both use.
 */
using System;
using System.Diagnostics;
using MelvoRa.Gemini;
using static MelvoRa.Gemini.Contexts;

namespace TC 
{
	public class ProxyServer : SellenorDBEntityTC
	{
		/// <summary>
		/// The backing fields are hidden from debugger views. Each setter below passes the old
		/// value and the new value to `SetChanged` before it overwrites the field.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrComment;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrDisplayName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrPassword;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngPort;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrUser;

		/// <summary>
		/// Shared by all instances. It stays null until the first `InitSchema` call, and it is the
		/// only schema object this class ever creates.
		/// </summary>
		static private SellenorRFLSchema _schema = null;
		/// <summary>
		/// Works in two phases. The schema object is created whenever it is still null, but
		/// elements are added only when `ignoreInitialization` is false and `Complete` is not yet
		/// set. For example, `GetRFLClassSchema(true)` on this class yields a bare schema with no
		/// elements, while `GetRFLClassSchema(false)` fills it.
		/// </summary>
		static private void InitSchema (bool ignoreInitialization)
		{
			if( _schema == null ) {
				// `CreateRFL` is handed over as the factory, together with the class key "prxy",
				// which is repeated as the "classkey" tag below.
				_schema = SellenorRFLSchema.Create (CreateRFL,"prxy", "ProxyServer", @"urn:schemas:group-ag:content-classes:proxyserver", "ProxyServer", typeof (ProxyServer).Namespace);
			}
			// `Complete` is set only at the end of this block, so later calls skip it. A repeated
			// call after a successful build therefore adds no element twice.
			if( !ignoreInitialization && !_schema.Complete ) {
				// The parent must be linked before elements are added, so that inherited members
				// resolve through SellenorDBEntityTC.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema (false);
				_schema.Tags["classkey"] = "prxy";
				// Each scalar element is registered with the CLR type of its backing field,
				// `string` or `long`. The returned handle is stored in `MemberSchema`, so the
				// setters and other classes can name this member.
				MemberSchema.Comment = _schema.AddSchemaElement (typeof(string),"Comment", 0);
				MemberSchema.Comment.Tags["EditHint"] = "MULTILINE";
				MemberSchema.Comment.Tags["LanguageHint"] = "EXPORT";
				// The extended_metadata::name tag gives each member an alternative name that can
				// differ from the property name. For example, `DisplayName` maps to "Name" and
				// `Name` maps to "ServerAddress", so neither name can be read across from the
				// other.
				MemberSchema.Comment.Tags["extended_metadata::name"] = "XX_Comment";
				MemberSchema.DisplayName = _schema.AddSchemaElement (typeof(string),"DisplayName", 0);
				MemberSchema.DisplayName.Tags["LanguageHint"] = "EXPORT";
				MemberSchema.DisplayName.Tags["extended_metadata::name"] = "Name";
				MemberSchema.Name = _schema.AddSchemaElement (typeof(string),"Name", 0);
				MemberSchema.Name.Tags["extended_metadata::name"] = "ServerAddress";
				MemberSchema.Password = _schema.AddSchemaElement (typeof(string),"Password", 0);
				// Only `Password` carries the DBEncrypt tag among the scalar members.
				MemberSchema.Password.Tags["DBEncrypt"] = "true";
				MemberSchema.Password.Tags["extended_metadata::name"] = "XXX_IODisplay";
				MemberSchema.Port = _schema.AddSchemaElement (typeof(long),"Port", 0);
				MemberSchema.Port.Tags["extended_metadata::name"] = "Port";
				MemberSchema.User = _schema.AddSchemaElement (typeof(string),"User", 0);
				MemberSchema.User.Tags["extended_metadata::name"] = "UserName";
				// A pure relation element stores nothing on this side. It names the related
				// class's schema and the member on that class ("CloudProxy" here) that points back
				// to this entity. `KASEngines` below reads through
				// `EPKAS.MemberSchema.CloudProxy`, which carries that name, so the two must stay
				// in step.
				MemberSchema.KASEngines = _schema.AddPureRelationElement ("KASEngines", EPKAS.GetRFLClassSchema(true),"CloudProxy",String.Empty);
				// Every relation tagged here is "multi" on this side and "single" in reverse,
				// except `WebServices`, which is "single" on both sides.
				MemberSchema.KASEngines.Tags["gemini::generated"] = "true";
				MemberSchema.KASEngines.Tags["gemini::reftype"] = "multi";
				MemberSchema.KASEngines.Tags["gemini::reversereftype"] = "single";
				MemberSchema.KasperskyEngines = _schema.AddPureRelationElement ("KasperskyEngines", EPAVKaspersky.GetRFLClassSchema(true),"CloudProxy",String.Empty);
				MemberSchema.KasperskyEngines.Tags["gemini::generated"] = "true";
				MemberSchema.KasperskyEngines.Tags["gemini::reftype"] = "multi";
				MemberSchema.KasperskyEngines.Tags["gemini::reversereftype"] = "single";
				MemberSchema.SandboxCloudCfgs = _schema.AddPureRelationElement ("SandboxCloudCfgs", SandboxCloudCfg.GetRFLClassSchema(true),"CloudProxy",String.Empty);
				MemberSchema.SandboxCloudCfgs.Tags["gemini::generated"] = "true";
				MemberSchema.SandboxCloudCfgs.Tags["gemini::reftype"] = "multi";
				MemberSchema.SandboxCloudCfgs.Tags["gemini::reversereftype"] = "single";
				MemberSchema.Savapi2Engines = _schema.AddPureRelationElement ("Savapi2Engines", EPAVSavapi2.GetRFLClassSchema(true),"CloudProxy",String.Empty);
				MemberSchema.Savapi2Engines.Tags["gemini::generated"] = "true";
				MemberSchema.Savapi2Engines.Tags["gemini::reftype"] = "multi";
				MemberSchema.Savapi2Engines.Tags["gemini::reversereftype"] = "single";
				// `Server` and `Update` point back through a member named "Proxy" rather than
				// "CloudProxy", and unlike the other relations they carry no gemini::generated
				// tag.
				MemberSchema.Server = _schema.AddPureRelationElement ("Server", ToolServer.GetRFLClassSchema(true),"Proxy",String.Empty);
				MemberSchema.Server.Tags["gemini::reftype"] = "multi";
				MemberSchema.Server.Tags["gemini::reversereftype"] = "single";
				MemberSchema.SophosSXLCallParams = _schema.AddPureRelationElement ("SophosSXLCallParams", EPAVSophosSXLCallParams.GetRFLClassSchema(true),"CloudProxy",String.Empty);
				MemberSchema.SophosSXLCallParams.Tags["gemini::generated"] = "true";
				MemberSchema.SophosSXLCallParams.Tags["gemini::reftype"] = "multi";
				MemberSchema.SophosSXLCallParams.Tags["gemini::reversereftype"] = "single";
				MemberSchema.SophosSXLEngines = _schema.AddPureRelationElement ("SophosSXLEngines", EPAVSophosSXL.GetRFLClassSchema(true),"CloudProxy",String.Empty);
				MemberSchema.SophosSXLEngines.Tags["gemini::generated"] = "true";
				MemberSchema.SophosSXLEngines.Tags["gemini::reftype"] = "multi";
				MemberSchema.SophosSXLEngines.Tags["gemini::reversereftype"] = "single";
				MemberSchema.Update = _schema.AddPureRelationElement ("Update", UpdateInfo.GetRFLClassSchema(true),"Proxy",String.Empty);
				MemberSchema.Update.Tags["gemini::reftype"] = "multi";
				MemberSchema.Update.Tags["gemini::reversereftype"] = "single";
				// The "single" reftype matches the `WebServices` property below, which returns one
				// object rather than a collection.
				MemberSchema.WebServices = _schema.AddPureRelationElement ("WebServices", WebServiceDefinition.GetRFLClassSchema(true),"Proxy",String.Empty);
				MemberSchema.WebServices.Tags["gemini::generated"] = "true";
				MemberSchema.WebServices.Tags["gemini::reftype"] = "single";
				MemberSchema.WebServices.Tags["gemini::reversereftype"] = "single";
				// Set last, so the schema is only marked complete once every element and tag above
				// is in place.
				_schema.Complete = true;
			}
		}
		/// <summary>
		/// All six scalar properties follow one pattern: the getter returns the field, and the
		/// setter reports old and new values to `SetChanged` before it stores the new value.
		/// </summary>
		public string Comment
		{
			get 
			{ 
                return m_wstrComment; 
			}
			set 
			{ 
                // `SetChanged` must run before the assignment. If the order were swapped it would
                // receive the new value as the old one as well, and the change could not be told
                // apart.
                SetChanged (MemberSchema.Comment,m_wstrComment,value);
				m_wstrComment = value; 
			}
		}
		public string DisplayName
		{
			get 
			{ 
                return m_wstrDisplayName; 
			}
			set 
			{ 
                SetChanged (MemberSchema.DisplayName,m_wstrDisplayName,value);
				m_wstrDisplayName = value; 
			}
		}
		public string Name
		{
			get 
			{ 
                return m_wstrName; 
			}
			set 
			{ 
                SetChanged (MemberSchema.Name,m_wstrName,value);
				m_wstrName = value; 
			}
		}
		public string Password
		{
			get 
			{ 
                return m_wstrPassword; 
			}
			set 
			{ 
                SetChanged (MemberSchema.Password,m_wstrPassword,value);
				m_wstrPassword = value; 
			}
		}
		/// <summary>
		/// Stored as `long`, matching the `typeof(long)` element registered for Port. The default
		/// constructor starts it at 0.
		/// </summary>
		public long Port
		{
			get 
			{ 
                return m_lngPort; 
			}
			set 
			{ 
                SetChanged (MemberSchema.Port,m_lngPort,value);
				m_lngPort = value; 
			}
		}
		public string User
		{
			get 
			{ 
                return m_wstrUser; 
			}
			set 
			{ 
                SetChanged (MemberSchema.User,m_wstrUser,value);
				m_wstrUser = value; 
			}
		}
		/// <summary>
		/// Holds no field. Each read asks `Contexts.GetInstances` for the `EPKAS` objects whose
		/// CloudProxy member holds this entity's `ObjectID`, so the result reflects the context at
		/// the time of the call.
		/// </summary>
		public SellenorDBCollection<EPKAS> KASEngines
		{
			get 
			{ 
                return Contexts.GetInstances<EPKAS> (DBContext,EPKAS.MemberSchema.CloudProxy, ObjectID);
			}
			set 
			{ 
                // Set mode replaces the whole related set with the given collection. The Add
                // and Remove methods below change only the instances they are passed.
                Contexts.MaintainInstances (DBContext, value,EPKAS.GetRFLClassSchema (true), EPKAS.MemberSchema.CloudProxy, ObjectID, MaintenanceMode.Set);
			}
		}
		/// <summary>
		/// Adds links for the given `EPKAS` instances and leaves existing ones in place.
		/// </summary>
		public void KASEnginesAdd (SellenorDBCollection<EPKAS> others)
		{                
			Contexts.MaintainInstances (DBContext, others,EPKAS.GetRFLClassSchema (true), EPKAS.MemberSchema.CloudProxy, ObjectID, MaintenanceMode.Add);
		}
		/// <summary>
		/// Removes links only for the given instances. The other related `EPKAS` objects stay
		/// attached.
		/// </summary>
		public void KASEnginesRemove (SellenorDBCollection<EPKAS> others)
		{                
			Contexts.MaintainInstances (DBContext, others,EPKAS.GetRFLClassSchema (true), EPKAS.MemberSchema.CloudProxy, ObjectID, MaintenanceMode.Remove);
		}
		/// <summary>
		/// Same pattern as `KASEngines`: the related `EPAVKaspersky` objects are found through
		/// their CloudProxy member, and Set, Add and Remove map to the three `MaintenanceMode`
		/// values.
		/// </summary>
		public SellenorDBCollection<EPAVKaspersky> KasperskyEngines
		{
			get 
			{ 
                return Contexts.GetInstances<EPAVKaspersky> (DBContext,EPAVKaspersky.MemberSchema.CloudProxy, ObjectID);
			}
			set 
			{ 
                Contexts.MaintainInstances (DBContext, value,EPAVKaspersky.GetRFLClassSchema (true), EPAVKaspersky.MemberSchema.CloudProxy, ObjectID, MaintenanceMode.Set);
			}
		}
		public void KasperskyEnginesAdd (SellenorDBCollection<EPAVKaspersky> others)
		{                
			Contexts.MaintainInstances (DBContext, others,EPAVKaspersky.GetRFLClassSchema (true), EPAVKaspersky.MemberSchema.CloudProxy, ObjectID, MaintenanceMode.Add);
		}
		public void KasperskyEnginesRemove (SellenorDBCollection<EPAVKaspersky> others)
		{                
			Contexts.MaintainInstances (DBContext, others,EPAVKaspersky.GetRFLClassSchema (true), EPAVKaspersky.MemberSchema.CloudProxy, ObjectID, MaintenanceMode.Remove);
		}
		/// <summary>
		/// Same pattern again, this time for `SandboxCloudCfg` objects linked through CloudProxy.
		/// </summary>
		public SellenorDBCollection<SandboxCloudCfg> SandboxCloudCfgs
		{
			get 
			{ 
                return Contexts.GetInstances<SandboxCloudCfg> (DBContext,SandboxCloudCfg.MemberSchema.CloudProxy, ObjectID);
			}
			set 
			{ 
                Contexts.MaintainInstances (DBContext, value,SandboxCloudCfg.GetRFLClassSchema (true), SandboxCloudCfg.MemberSchema.CloudProxy, ObjectID, MaintenanceMode.Set);
			}
		}
		public void SandboxCloudCfgsAdd (SellenorDBCollection<SandboxCloudCfg> others)
		{                
			Contexts.MaintainInstances (DBContext, others,SandboxCloudCfg.GetRFLClassSchema (true), SandboxCloudCfg.MemberSchema.CloudProxy, ObjectID, MaintenanceMode.Add);
		}
		public void SandboxCloudCfgsRemove (SellenorDBCollection<SandboxCloudCfg> others)
		{                
			Contexts.MaintainInstances (DBContext, others,SandboxCloudCfg.GetRFLClassSchema (true), SandboxCloudCfg.MemberSchema.CloudProxy, ObjectID, MaintenanceMode.Remove);
		}
		/// <summary>
		/// Same pattern for `EPAVSavapi2` objects linked through CloudProxy.
		/// </summary>
		public SellenorDBCollection<EPAVSavapi2> Savapi2Engines
		{
			get 
			{ 
                return Contexts.GetInstances<EPAVSavapi2> (DBContext,EPAVSavapi2.MemberSchema.CloudProxy, ObjectID);
			}
			set 
			{ 
                Contexts.MaintainInstances (DBContext, value,EPAVSavapi2.GetRFLClassSchema (true), EPAVSavapi2.MemberSchema.CloudProxy, ObjectID, MaintenanceMode.Set);
			}
		}
		public void Savapi2EnginesAdd (SellenorDBCollection<EPAVSavapi2> others)
		{                
			Contexts.MaintainInstances (DBContext, others,EPAVSavapi2.GetRFLClassSchema (true), EPAVSavapi2.MemberSchema.CloudProxy, ObjectID, MaintenanceMode.Add);
		}
		public void Savapi2EnginesRemove (SellenorDBCollection<EPAVSavapi2> others)
		{                
			Contexts.MaintainInstances (DBContext, others,EPAVSavapi2.GetRFLClassSchema (true), EPAVSavapi2.MemberSchema.CloudProxy, ObjectID, MaintenanceMode.Remove);
		}
		/// <summary>
		/// Although the name is singular, this returns a collection: every `ToolServer` whose Proxy
		/// member holds this `ObjectID`.
		/// </summary>
		public SellenorDBCollection<ToolServer> Server
		{
			get 
			{ 
                return Contexts.GetInstances<ToolServer> (DBContext,ToolServer.MemberSchema.Proxy, ObjectID);
			}
			set 
			{ 
                Contexts.MaintainInstances (DBContext, value,ToolServer.GetRFLClassSchema (true), ToolServer.MemberSchema.Proxy, ObjectID, MaintenanceMode.Set);
			}
		}
		public void ServerAdd (SellenorDBCollection<ToolServer> others)
		{                
			Contexts.MaintainInstances (DBContext, others,ToolServer.GetRFLClassSchema (true), ToolServer.MemberSchema.Proxy, ObjectID, MaintenanceMode.Add);
		}
		public void ServerRemove (SellenorDBCollection<ToolServer> others)
		{                
			Contexts.MaintainInstances (DBContext, others,ToolServer.GetRFLClassSchema (true), ToolServer.MemberSchema.Proxy, ObjectID, MaintenanceMode.Remove);
		}
		/// <summary>
		/// Same pattern for `EPAVSophosSXLCallParams` objects linked through CloudProxy.
		/// </summary>
		public SellenorDBCollection<EPAVSophosSXLCallParams> SophosSXLCallParams
		{
			get 
			{ 
                return Contexts.GetInstances<EPAVSophosSXLCallParams> (DBContext,EPAVSophosSXLCallParams.MemberSchema.CloudProxy, ObjectID);
			}
			set 
			{ 
                Contexts.MaintainInstances (DBContext, value,EPAVSophosSXLCallParams.GetRFLClassSchema (true), EPAVSophosSXLCallParams.MemberSchema.CloudProxy, ObjectID, MaintenanceMode.Set);
			}
		}
		public void SophosSXLCallParamsAdd (SellenorDBCollection<EPAVSophosSXLCallParams> others)
		{                
			Contexts.MaintainInstances (DBContext, others,EPAVSophosSXLCallParams.GetRFLClassSchema (true), EPAVSophosSXLCallParams.MemberSchema.CloudProxy, ObjectID, MaintenanceMode.Add);
		}
		public void SophosSXLCallParamsRemove (SellenorDBCollection<EPAVSophosSXLCallParams> others)
		{                
			Contexts.MaintainInstances (DBContext, others,EPAVSophosSXLCallParams.GetRFLClassSchema (true), EPAVSophosSXLCallParams.MemberSchema.CloudProxy, ObjectID, MaintenanceMode.Remove);
		}
		/// <summary>
		/// Same pattern for `EPAVSophosSXL` objects linked through CloudProxy.
		/// </summary>
		public SellenorDBCollection<EPAVSophosSXL> SophosSXLEngines
		{
			get 
			{ 
                return Contexts.GetInstances<EPAVSophosSXL> (DBContext,EPAVSophosSXL.MemberSchema.CloudProxy, ObjectID);
			}
			set 
			{ 
                Contexts.MaintainInstances (DBContext, value,EPAVSophosSXL.GetRFLClassSchema (true), EPAVSophosSXL.MemberSchema.CloudProxy, ObjectID, MaintenanceMode.Set);
			}
		}
		public void SophosSXLEnginesAdd (SellenorDBCollection<EPAVSophosSXL> others)
		{                
			Contexts.MaintainInstances (DBContext, others,EPAVSophosSXL.GetRFLClassSchema (true), EPAVSophosSXL.MemberSchema.CloudProxy, ObjectID, MaintenanceMode.Add);
		}
		public void SophosSXLEnginesRemove (SellenorDBCollection<EPAVSophosSXL> others)
		{                
			Contexts.MaintainInstances (DBContext, others,EPAVSophosSXL.GetRFLClassSchema (true), EPAVSophosSXL.MemberSchema.CloudProxy, ObjectID, MaintenanceMode.Remove);
		}
		/// <summary>
		/// Returns every `UpdateInfo` whose Proxy member points here. Its Add and Remove methods
		/// pass the matching `MaintenanceMode`.
		/// </summary>
		public SellenorDBCollection<UpdateInfo> Update
		{
			get 
			{ 
                return Contexts.GetInstances<UpdateInfo> (DBContext,UpdateInfo.MemberSchema.Proxy, ObjectID);
			}
			set 
			{ 
                Contexts.MaintainInstances (DBContext, value,UpdateInfo.GetRFLClassSchema (true), UpdateInfo.MemberSchema.Proxy, ObjectID, MaintenanceMode.Set);
			}
		}
		public void UpdateAdd (SellenorDBCollection<UpdateInfo> others)
		{                
			Contexts.MaintainInstances (DBContext, others,UpdateInfo.GetRFLClassSchema (true), UpdateInfo.MemberSchema.Proxy, ObjectID, MaintenanceMode.Add);
		}
		public void UpdateRemove (SellenorDBCollection<UpdateInfo> others)
		{                
			Contexts.MaintainInstances (DBContext, others,UpdateInfo.GetRFLClassSchema (true), UpdateInfo.MemberSchema.Proxy, ObjectID, MaintenanceMode.Remove);
		}
		/// <summary>
		/// The one single-valued relation. The getter asks `Contexts.GetInstanceFrom` for the
		/// `WebServiceDefinition` whose Proxy member holds this `ObjectID`.
		/// </summary>
		public WebServiceDefinition WebServices
		{
			get 
			{ 
                return Contexts.GetInstanceFrom<WebServiceDefinition> (DBContext,WebServiceDefinition.MemberSchema.Proxy, ObjectID);
			}
			set
			{ 
				// The link is changed on the other object, not here. The current definition, if it
				// differs from the new value, is detached by clearing its Proxy, and then the new
				// value is pointed at this entity. For example, assigning null detaches the old
				// one and attaches nothing, while assigning the current one again skips the detach
				// and only sets Proxy to this instance again.
				var old = WebServices;
				if( old != value && old != null ) 
					old.Proxy = null;
				if( value != null ) 
					value.Proxy = this;
			}
		}
        /// <summary>
        /// Starts every string as "" rather than null and the port at 0, so a fresh instance holds
        /// no null scalar values.
        /// </summary>
        public ProxyServer() : base ()
        {
            m_wstrComment = "";
            m_wstrDisplayName = "";
            m_wstrName = "";
            m_wstrPassword = "";
            m_lngPort = 0;
            m_wstrUser = "";
        }
		/// <summary>
		/// Copies only the six scalar fields. The relations have no backing fields in this class
		/// and are read through `DBContext` and `ObjectID`.
		/// </summary>
		public ProxyServer (ProxyServer other) : base ((SellenorDBEntityTC)other)
		{
            m_wstrComment = other.m_wstrComment;
            m_wstrDisplayName = other.m_wstrDisplayName;
            m_wstrName = other.m_wstrName;
            m_wstrPassword = other.m_wstrPassword;
            m_lngPort = other.m_lngPort;
            m_wstrUser = other.m_wstrUser;
		}
		/// <summary>
		/// Always requests full initialization. Reading this is enough to make the `MemberSchema`
		/// handles usable.
		/// </summary>
		static public SellenorRFLSchema ClassSchema {
			get { return GetRFLClassSchema(false); }
		}
		/// <summary>
		/// Hides the base method of the same name. Each call first runs `InitSchema`, so `false`
		/// completes the schema and `true` only guarantees that the object exists.
		/// </summary>
		static public new SellenorRFLSchema GetRFLClassSchema (bool ignoreInitialization)
		{
			InitSchema (ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Returns the static field without initializing it, so it is null until some call to
		/// `GetRFLClassSchema` or `ClassSchema` has happened.
		/// </summary>
		public override SellenorRFLSchema Schema {
			get { return _schema; }
		}
		/// <summary>
		/// The cast holds because this class's `CloneRFL` always builds a `ProxyServer` through the
		/// copy constructor.
		/// </summary>
		new public ProxyServer Clone ()
		{
			return (ProxyServer) CloneRFL ();
		}

		public override SellenorReflection CloneRFL ()
		{
			return new ProxyServer (this);
		}

		/// <summary>
		/// This factory is passed to SellenorRFLSchema.Create so that the schema can build empty
		/// instances.
		/// </summary>
		static private SellenorReflection CreateRFL ()
		{
			// Uses the default constructor, so instances built through the schema start with empty
			// strings and port 0.
			return new ProxyServer ();
		}
		/// <summary>
		/// Static handles for this class's members, hiding the base `MemberSchema`. The setters are
		/// internal and are filled only by `InitSchema`, so every handle is null until the schema
		/// has been initialized with `ignoreInitialization` false.
		/// </summary>
		public new class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			static public SellenorRFLSchemaElement Comment { get; internal set; }
			static public SellenorRFLSchemaElement DisplayName { get; internal set; }
			static public SellenorRFLSchemaElement Name { get; internal set; }
			static public SellenorRFLSchemaElement Password { get; internal set; }
			static public SellenorRFLSchemaElement Port { get; internal set; }
			static public SellenorRFLSchemaElement User { get; internal set; }
			static public SellenorRFLSchemaElement KASEngines { get; internal set; }
			static public SellenorRFLSchemaElement KasperskyEngines { get; internal set; }
			static public SellenorRFLSchemaElement SandboxCloudCfgs { get; internal set; }
			static public SellenorRFLSchemaElement Savapi2Engines { get; internal set; }
			static public SellenorRFLSchemaElement Server { get; internal set; }
			static public SellenorRFLSchemaElement SophosSXLCallParams { get; internal set; }
			static public SellenorRFLSchemaElement SophosSXLEngines { get; internal set; }
			static public SellenorRFLSchemaElement Update { get; internal set; }
			static public SellenorRFLSchemaElement WebServices { get; internal set; }
		}
	}
}
