/*
 * Defines database entity classes that each describe their own members through a static schema,
 * and expose those members as properties that report changes before storing them. Each class
 * builds its schema lazily in InitSchema, which has two stages: first it creates the schema
 * object, then it fills in members and links the parent schema, and it does the second stage only
 * once. Relations come in two forms. Some keep an object ID in a local long field, such as
 * Request, Container, EPAntivirus and FingerPrint. Others store nothing locally and are looked up
 * through Contexts using this object's ObjectID, such as Item, ObjectsToProcess,
 * ReferencesToProcess and Tenant. DepObject and DepReference are the two ends of one relation:
 * DepReference holds the Container ID, and DepObject queries by it. DirectoryConnectionAD extends
 * DirectoryConnection, and its schema's parent is the DirectoryConnection schema.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace TC
{
	/// <summary>
	/// Holds a schema class name, an ID reference to a DepLoadRequest, and three relations that are
	/// resolved through Contexts rather than stored in fields.
	/// </summary>
	public class DepObject
		: SellenorDBEntityTC
	{
		/// <summary>
		/// Each static element is null until InitSchema runs its second stage with
		/// ignoreInitialization false, so property setters that pass these elements to SetChanged
		/// depend on that having happened.
		/// </summary>
		public class MemberSchema
			: SellenorDBEntityTC.MemberSchema
		{
			
			public static SellenorRFLSchemaElement SchemaClassName
			{
				get; internal set;
			}

			public static SellenorRFLSchemaElement Item
			{
				get; internal set;
			}

			public static SellenorRFLSchemaElement ObjectsToProcess
			{
				get; internal set;
			}

			public static SellenorRFLSchemaElement ReferencesToProcess
			{
				get; internal set;
			}

			public static SellenorRFLSchemaElement Request
			{
				get; internal set;
			}
			
		} // #MemberSchema#

		/// <summary>
		/// One schema is shared by every DepObject instance. It is created on first access and
		/// later marked Complete once its members are added.
		/// </summary>
		private static SellenorRFLSchema _schema;

		/// <summary>
		/// When ignoreInitialization is true, this only guarantees that the schema object exists.
		/// When it is false, it also adds the members once. The later call in
		/// DepObject.GetRFLClassSchema(true) is how other classes reference this schema without
		/// starting the second stage.
		/// </summary>
		private static void InitSchema(
			bool ignoreInitialization)
		{
			if ( _schema == null )
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, 
					"dpobj", 
					"DepObject", 
					"urn:schemas:group-ag:content-classes:depobject", 
					"DepObject", 
					typeof(TC.DepObject).Namespace	// Namespace
					);
			}
			// Complete is set only at the very end, so a call that arrives while members are still
			// being added, or after an exception, would run this block again.
			if (!ignoreInitialization && !_schema.Complete)
			{
				// The base schema is requested with false, so it is fully built before it becomes
				// the parent.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "dpobj";

				MemberSchema.SchemaClassName = _schema.AddSchemaElement( 
					typeof(String), 
					"SchemaClassName", 
					0  // length
					);

				// The related class is fetched with true. DepReference.InitSchema does the same in
				// reverse with DepObject.GetRFLClassSchema(true). If either side passed false, the
				// two classes would keep calling each other's InitSchema before either reached
				// Complete.
				MemberSchema.Item = _schema.AddPureRelationElement( 
					"Item", 
					DepLoadItem.GetRFLClassSchema(true), 
					"SpecialDependencies",  // other reference name
					""  // description
					);
				MemberSchema.Item.Tags["gemini::generated"] = "true";
				MemberSchema.Item.Tags["gemini::reftype"] = "single";
				MemberSchema.Item.Tags["gemini::reversereftype"] = "single";

				// Both containment relations are declared as pure relations on this side. The
				// child rows carry the Container link, and the gemini tags mark this side as multi
				// and the reverse side as single.
				MemberSchema.ObjectsToProcess = _schema.AddPureRelationElement( 
					"ObjectsToProcess", 
					DepContainment.GetRFLClassSchema(true), 
					"Container",  // other reference name
					""  // description
					);
				MemberSchema.ObjectsToProcess.Tags["oppositereferencename"] = "Container";
				MemberSchema.ObjectsToProcess.Tags["gemini::containment"] = "true";
				MemberSchema.ObjectsToProcess.Tags["gemini::reftype"] = "multi";
				MemberSchema.ObjectsToProcess.Tags["gemini::reversereftype"] = "single";

				MemberSchema.ReferencesToProcess = _schema.AddPureRelationElement( 
					"ReferencesToProcess", 
					DepReference.GetRFLClassSchema(true), 
					"Container",  // other reference name
					""  // description
					);
				MemberSchema.ReferencesToProcess.Tags["oppositereferencename"] = "Container";
				MemberSchema.ReferencesToProcess.Tags["gemini::containment"] = "true";
				MemberSchema.ReferencesToProcess.Tags["gemini::reftype"] = "multi";
				MemberSchema.ReferencesToProcess.Tags["gemini::reversereftype"] = "single";

				// Unlike the pure relations above, this element names a column, Request_RefID, so
				// the link is stored on this object in m_refRequest.
				MemberSchema.Request = _schema.AddRelationSchemaElement( 
					typeof(TC.DepLoadRequest), 
					"Request_RefID", 
					DepLoadRequest.GetRFLClassSchema(true), 
					"GlobalDependencies" 	// other reference name
					);
				MemberSchema.Request.Tags["gemini::generated"] = "true";
				MemberSchema.Request.Tags["gemini::reftype"] = "single";
				MemberSchema.Request.Tags["gemini::reversereftype"] = "multi";

				// Marking the schema complete is what makes later InitSchema calls skip this
				// block.
				_schema.Complete = true;
			}
		}

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrSchemaClassName;
        public String SchemaClassName
		{
			get
			{
				return m_wstrSchemaClassName;
			}
			set
			{
				// The old value must be passed before the field is overwritten, because after the
				// assignment it is gone. The same order is used in every setter in these classes.
				SetChanged( MemberSchema.SchemaClassName, m_wstrSchemaClassName, value );
				m_wstrSchemaClassName = value;
			}
		}

		public TC.DepLoadItem Item
		{
			get
			{
				// There is no backing field. The DepLoadItem is looked up using its
				// SpecialDependencies member together with this ObjectID, so the result always
				// reflects the other side's current link.
				return Contexts.GetInstanceFrom<TC.DepLoadItem>(
					DBContext,
					TC.DepLoadItem.MemberSchema.SpecialDependencies, 
					ObjectID
					);
			}
			// The link is changed on the DepLoadItem side. For example, if the current item is A
			// and the value is B, A.SpecialDependencies is cleared and then B.SpecialDependencies
			// is set to this. If the value is null, only A is cleared. If the value is A again, A
			// is not cleared and is set to this once more.
			set
			{
				TC.DepLoadItem left = Item;
				if (!Object.ReferenceEquals(left, value))
				{
					if (left != null)
					{
						left.SpecialDependencies = null;
					}
				}
				if (value != null)
				{
					value.SpecialDependencies = this;
				}
			}
		}

		/// <summary>
		/// The collection is queried each time by DepContainment.Container matching this ObjectID.
		/// Assigning to it calls MaintainInstances with MaintenanceMode.Set on the given
		/// collection.
		/// </summary>
		public SellenorDBCollection<TC.DepContainment> ObjectsToProcess
		{
			get
			{
				return Contexts.GetInstances<TC.DepContainment>(
					DBContext,
					TC.DepContainment.MemberSchema.Container, 
					ObjectID
					);
			}
			set
			{
				Contexts.MaintainInstances<TC.DepContainment>(
					DBContext,
					value,
					TC.DepContainment.GetRFLClassSchema(true),
					TC.DepContainment.MemberSchema.Container, 
					ObjectID
					, Contexts.MaintenanceMode.Set);
			}
		}

		/// <summary>
		/// Same call as the setter, but with MaintenanceMode.Add.
		/// </summary>
		public void ObjectsToProcessAdd(SellenorDBCollection<TC.DepContainment> others)
		{
			Contexts.MaintainInstances<TC.DepContainment>(
				DBContext,
				others,
				TC.DepContainment.GetRFLClassSchema(true),
				TC.DepContainment.MemberSchema.Container, 
				ObjectID,
				Contexts.MaintenanceMode.Add
				);
		}

		/// <summary>
		/// Same call as the setter, but with MaintenanceMode.Remove.
		/// </summary>
		public void ObjectsToProcessRemove(SellenorDBCollection<TC.DepContainment> others)
		{
			Contexts.MaintainInstances<TC.DepContainment>(
				DBContext,
				others,
				TC.DepContainment.GetRFLClassSchema(true),
				TC.DepContainment.MemberSchema.Container, 
				ObjectID,
				Contexts.MaintenanceMode.Remove
				);
		}

		/// <summary>
		/// Queries DepReference rows whose Container element matches this ObjectID. This is the
		/// reverse side of DepReference.Container.
		/// </summary>
		public SellenorDBCollection<TC.DepReference> ReferencesToProcess
		{
			get
			{
				return Contexts.GetInstances<TC.DepReference>(
					DBContext,
					TC.DepReference.MemberSchema.Container, 
					ObjectID
					);
			}
			set
			{
				Contexts.MaintainInstances<TC.DepReference>(
					DBContext,
					value,
					TC.DepReference.GetRFLClassSchema(true),
					TC.DepReference.MemberSchema.Container, 
					ObjectID
					, Contexts.MaintenanceMode.Set);
			}
		}

		public void ReferencesToProcessAdd(SellenorDBCollection<TC.DepReference> others)
		{
			Contexts.MaintainInstances<TC.DepReference>(
				DBContext,
				others,
				TC.DepReference.GetRFLClassSchema(true),
				TC.DepReference.MemberSchema.Container, 
				ObjectID,
				Contexts.MaintenanceMode.Add
				);
		}

		public void ReferencesToProcessRemove(SellenorDBCollection<TC.DepReference> others)
		{
			Contexts.MaintainInstances<TC.DepReference>(
				DBContext,
				others,
				TC.DepReference.GetRFLClassSchema(true),
				TC.DepReference.MemberSchema.Container, 
				ObjectID,
				Contexts.MaintenanceMode.Remove
				);
		}

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refRequest;
		/// <summary>
		/// Only the ID is kept. The getter resolves it through Contexts on every read, and the
		/// setter turns the object back into an ID with Contexts.GetObjectID.
		/// </summary>
		public TC.DepLoadRequest Request
		{
			get
			{
				return Contexts.GetInstance<TC.DepLoadRequest>(DBContext,m_refRequest);
			}
			set
			{
				long id = Contexts.GetObjectID(value);
				SetChanged(TC.DepObject.MemberSchema.Request, m_refRequest, id);
				m_refRequest = id;
			}
		}

		/// <summary>
		/// This shares m_refRequest and the Request schema element with the Request property, so
		/// setting either one reports the change under the same element.
		/// </summary>
		public long Request_RefID
		{
			get
			{
				return m_refRequest;
			}
			set
			{
				SetChanged(TC.DepObject.MemberSchema.Request, m_refRequest, value);
				m_refRequest = value;
			}
		}

		/// <summary>
		/// An empty name and a zero reference ID are the starting values.
		/// </summary>
		public DepObject()
			: base()
		{
			m_wstrSchemaClassName = "";
			m_refRequest = 0;
		}

		public DepObject(TC.DepObject other)
			: base(other)
		{
			m_wstrSchemaClassName = other.m_wstrSchemaClassName;
		}

		/// <summary>
		/// Unlike Schema, this forces the full second stage of InitSchema before returning.
		/// </summary>
		public static SellenorRFLSchema ClassSchema
		{ 
			get { return GetRFLClassSchema(false); } 
		}
		/// <summary>
		/// The new modifier hides the base class's static method. Calls through SellenorDBEntityTC reach
		/// the base schema, not this one.
		/// </summary>
		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(
				ignoreInitialization
				);
			return _schema;
		}
		/// <summary>
		/// Returns the static field without calling InitSchema, so it reflects only what has
		/// already been initialized.
		/// </summary>
		public override SellenorRFLSchema Schema
		{ 
			get { return _schema; } 
		}
		/// <summary>
		/// The cast succeeds because CloneRFL, below, builds a DepObject through the copy
		/// constructor.
		/// </summary>
		public new TC.DepObject Clone()
		{
			return (TC.DepObject)CloneRFL();
		}
		/// <summary>
		/// Because this is an override, calling it through a base-typed reference still produces a
		/// DepObject.
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new TC.DepObject(this);
		}
		/// <summary>
		/// Passed to SellenorRFLSchema.Create as the factory for new instances of this class.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new TC.DepObject();
		}
		
	} // #DepObject#
	
	/// <summary>
	/// The child end of DepObject.ReferencesToProcess. It stores the parent's ID in m_refContainer,
	/// and DepObject queries by that value.
	/// </summary>
	public class DepReference
		: SellenorDBEntityTC
	{
		public class MemberSchema
			: SellenorDBEntityTC.MemberSchema
		{
			
			public static SellenorRFLSchemaElement SchemaRelationName
			{
				get; internal set;
			}

			public static SellenorRFLSchemaElement Container
			{
				get; internal set;
			}
			
		} // #DepReference.MemberSchema#

		private static SellenorRFLSchema _schema;

		/// <summary>
		/// Follows the same two-stage pattern as DepObject.InitSchema.
		/// </summary>
		private static void InitSchema(
			bool ignoreInitialization)
		{
			if ( _schema == null )
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, 
					"dpref", 
					"DepReference", 
					"urn:schemas:group-ag:content-classes:depreference", 
					"DepReference", 
					typeof(TC.DepReference).Namespace	// Namespace
					);
			}
			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "dpref";

				MemberSchema.SchemaRelationName = _schema.AddSchemaElement( 
					typeof(String), 
					"SchemaRelationName", 
					0  // length
					);

				// Asks for the DepObject schema with true so that DepObject.InitSchema, which
				// itself requests this schema with true, is not re-entered. The other reference
				// name must match DepObject's ReferencesToProcess element.
				MemberSchema.Container = _schema.AddRelationSchemaElement( 
					typeof(TC.DepObject), 
					"Container_RefID", 
					DepObject.GetRFLClassSchema(true), 
					"ReferencesToProcess" 	// other reference name
					);
				MemberSchema.Container.Tags["gemini::generated"] = "true";
				MemberSchema.Container.Tags["gemini::reftype"] = "single";
				MemberSchema.Container.Tags["gemini::reversereftype"] = "multi";

				_schema.Complete = true;
			}
		}

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrSchemaRelationName;
        public String SchemaRelationName
		{
			get
			{
				return m_wstrSchemaRelationName;
			}
			set
			{
				SetChanged( MemberSchema.SchemaRelationName, m_wstrSchemaRelationName, value );
				m_wstrSchemaRelationName = value;
			}
		}

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refContainer;
		/// <summary>
		/// The getter resolves the stored ID through Contexts each time, and the setter stores
		/// Contexts.GetObjectID of the assigned object.
		/// </summary>
		public TC.DepObject Container
		{
			get
			{
				return Contexts.GetInstance<TC.DepObject>(DBContext,m_refContainer);
			}
			set
			{
				long id = Contexts.GetObjectID(value);
				SetChanged(TC.DepReference.MemberSchema.Container, m_refContainer, id);
				m_refContainer = id;
			}
		}

		/// <summary>
		/// Writes the same field and reports the change under the same Container element as the
		/// Container property.
		/// </summary>
		public long Container_RefID
		{
			get
			{
				return m_refContainer;
			}
			set
			{
				SetChanged(TC.DepReference.MemberSchema.Container, m_refContainer, value);
				m_refContainer = value;
			}
		}

		public DepReference()
			: base()
		{
			m_wstrSchemaRelationName = "";
			m_refContainer = 0;
		}

		public DepReference(TC.DepReference other)
			: base(other)
		{
			m_wstrSchemaRelationName = other.m_wstrSchemaRelationName;
		}

		public static SellenorRFLSchema ClassSchema
		{ 
			get { return GetRFLClassSchema(false); } 
		}
		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(
				ignoreInitialization
				);
			return _schema;
		}
		public override SellenorRFLSchema Schema
		{ 
			get { return _schema; } 
		}
		public new TC.DepReference Clone()
		{
			return (TC.DepReference)CloneRFL();
		}
		public override SellenorReflection CloneRFL()
		{
			return new TC.DepReference(this);
		}
		private static SellenorReflection CreateRFL()
		{
			return new TC.DepReference();
		}
		
	} // #DepReference#
	
	/// <summary>
	/// Holds an Int64 Result and two ID references, to EPAntivirus and to FingerPrint, each stored
	/// in its own long field.
	/// </summary>
	public class DetectedTypeNum
		: SellenorDBEntityTC
	{
		public class MemberSchema
			: SellenorDBEntityTC.MemberSchema
		{
			
			public static SellenorRFLSchemaElement Result
			{
				get; internal set;
			}

			public static SellenorRFLSchemaElement EPAntivirus
			{
				get; internal set;
			}

			public static SellenorRFLSchemaElement FingerPrint
			{
				get; internal set;
			}
			
		} // #DetectedTypeNum.MemberSchema#

		private static SellenorRFLSchema _schema;

		private static void InitSchema(
			bool ignoreInitialization)
		{
			if ( _schema == null )
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, 
					"dttn", 
					"DetectedTypeNum", 
					"urn:schemas:group-ag:content-classes:detectedtypenum", 
					"DetectedTypeNum", 
					typeof(TC.DetectedTypeNum).Namespace	// Namespace
					);
			}
			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "dttn";

				MemberSchema.Result = _schema.AddSchemaElement( 
					typeof(Int64), 
					"Result", 
					0  // length
					);

				// Both relations use "DetectedTypeNum" as the name on the other side and carry the
				// aggregate tag. They are single on this side and multi on the reverse side.
				MemberSchema.EPAntivirus = _schema.AddRelationSchemaElement( 
					typeof(TC.EPAntivirus), 
					"EPAntivirus_RefID", 
					TC.EPAntivirus.GetRFLClassSchema(true), 
					"DetectedTypeNum" 	// other reference name
					);
				MemberSchema.EPAntivirus.Tags["aggregate"] = "aggregate";
				MemberSchema.EPAntivirus.Tags["gemini::reftype"] = "single";
				MemberSchema.EPAntivirus.Tags["gemini::reversereftype"] = "multi";

				MemberSchema.FingerPrint = _schema.AddRelationSchemaElement( 
					typeof(TC.FingerPrint), 
					"FingerPrint_RefID", 
					TC.FingerPrint.GetRFLClassSchema(true), 
					"DetectedTypeNum" 	// other reference name
					);
				MemberSchema.FingerPrint.Tags["aggregate"] = "aggregate";
				MemberSchema.FingerPrint.Tags["gemini::reftype"] = "single";
				MemberSchema.FingerPrint.Tags["gemini::reversereftype"] = "multi";

				_schema.Complete = true;
			}
		}

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Int64 m_lngResult;
        public Int64 Result
		{
			get
			{
				return m_lngResult;
			}
			set
			{
				SetChanged( MemberSchema.Result, m_lngResult, value );
				m_lngResult = value;
			}
		}

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refEPAntivirus;
		/// <summary>
		/// The getter reads through Contexts.GetInstance using the stored ID. The setter converts
		/// the object to an ID before recording the change.
		/// </summary>
		public TC.EPAntivirus EPAntivirus
		{
			get
			{
				return Contexts.GetInstance<TC.EPAntivirus>(DBContext,m_refEPAntivirus);
			}
			set
			{
				long id = Contexts.GetObjectID(value);
				SetChanged(TC.DetectedTypeNum.MemberSchema.EPAntivirus, m_refEPAntivirus, id);
				m_refEPAntivirus = id;
			}
		}

		/// <summary>
		/// Shares m_refEPAntivirus and its schema element with the EPAntivirus property.
		/// </summary>
		public long EPAntivirus_RefID
		{
			get
			{
				return m_refEPAntivirus;
			}
			set
			{
				SetChanged(TC.DetectedTypeNum.MemberSchema.EPAntivirus, m_refEPAntivirus, value);
				m_refEPAntivirus = value;
			}
		}

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refFingerPrint;
		/// <summary>
		/// Same pattern as EPAntivirus, using m_refFingerPrint.
		/// </summary>
		public TC.FingerPrint FingerPrint
		{
			get
			{
				return Contexts.GetInstance<TC.FingerPrint>(DBContext,m_refFingerPrint);
			}
			set
			{
				long id = Contexts.GetObjectID(value);
				SetChanged(TC.DetectedTypeNum.MemberSchema.FingerPrint, m_refFingerPrint, id);
				m_refFingerPrint = id;
			}
		}

		/// <summary>
		/// Shares m_refFingerPrint and its schema element with the FingerPrint property.
		/// </summary>
		public long FingerPrint_RefID
		{
			get
			{
				return m_refFingerPrint;
			}
			set
			{
				SetChanged(TC.DetectedTypeNum.MemberSchema.FingerPrint, m_refFingerPrint, value);
				m_refFingerPrint = value;
			}
		}

		/// <summary>
		/// A zero result and zero reference IDs are the starting values.
		/// </summary>
		public DetectedTypeNum()
			: base()
		{
			m_lngResult = 0;
			m_refEPAntivirus = 0;
			m_refFingerPrint = 0;
		}

		public DetectedTypeNum(TC.DetectedTypeNum other)
			: base(other)
		{
			m_lngResult = other.m_lngResult;
		}

		public static SellenorRFLSchema ClassSchema
		{ 
			get { return GetRFLClassSchema(false); } 
		}
		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(
				ignoreInitialization
				);
			return _schema;
		}
		public override SellenorRFLSchema Schema
		{ 
			get { return _schema; } 
		}
		public new TC.DetectedTypeNum Clone()
		{
			return (TC.DetectedTypeNum)CloneRFL();
		}
		public override SellenorReflection CloneRFL()
		{
			return new TC.DetectedTypeNum(this);
		}
		private static SellenorReflection CreateRFL()
		{
			return new TC.DetectedTypeNum();
		}
		
	} // #DetectedTypeNum#
	
	/// <summary>
	/// Base class for directory connections. It holds INISettings text and a Tenant relation that
	/// is resolved from the TenantProvisioned side.
	/// </summary>
	public class DirectoryConnection
		: SellenorDBEntityTC
	{
		public class MemberSchema
			: SellenorDBEntityTC.MemberSchema
		{
			
			public static SellenorRFLSchemaElement INISettings
			{
				get; internal set;
			}

			public static SellenorRFLSchemaElement Tenant
			{
				get; internal set;
			}
			
		} // #MemberSchema#

		private static SellenorRFLSchema _schema;

		private static void InitSchema(
			bool ignoreInitialization)
		{
			if ( _schema == null )
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, 
					"dirconn", 
					"DirectoryConnection", 
					"urn:schemas:group-ag:content-classes:directoryconnection", 
					"DirectoryConnection", 
					typeof(TC.DirectoryConnection).Namespace	// Namespace
					);
			}
			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "dirconn";

				MemberSchema.INISettings = _schema.AddSchemaElement( 
					typeof(String), 
					"INISettings", 
					0  // length
					);
				// Only the schema element carries the MULTILINE edit hint. The property itself is
				// a plain string.
				MemberSchema.INISettings.Tags["EditHint"] = "MULTILINE";

				MemberSchema.Tenant = _schema.AddPureRelationElement( 
					"Tenant", 
					TenantProvisioned.GetRFLClassSchema(true), 
					"Directory",  // other reference name
					""  // description
					);
				MemberSchema.Tenant.Tags["gemini::generated"] = "true";
				MemberSchema.Tenant.Tags["gemini::reftype"] = "single";
				MemberSchema.Tenant.Tags["gemini::reversereftype"] = "single";

				_schema.Complete = true;
			}
		}

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrINISettings;
        public String INISettings
		{
			get
			{
				return m_wstrINISettings;
			}
			set
			{
				SetChanged( MemberSchema.INISettings, m_wstrINISettings, value );
				m_wstrINISettings = value;
			}
		}

		/// <summary>
		/// Same pattern as DepObject.Item: the link lives in TenantProvisioned.Directory. The
		/// setter clears the previous tenant's Directory before pointing the new one at this
		/// object.
		/// </summary>
		public TC.TenantProvisioned Tenant
		{
			get
			{
				return Contexts.GetInstanceFrom<TC.TenantProvisioned>(
					DBContext,
					TC.TenantProvisioned.MemberSchema.Directory, 
					ObjectID
					);
			}
			set
			{
				TC.TenantProvisioned left = Tenant;
				if (!Object.ReferenceEquals(left, value))
				{
					if (left != null)
					{
						left.Directory = null;
					}
				}
				if (value != null)
				{
					value.Directory = this;
				}
			}
		}

		/// <summary>
		/// INISettings starts as an empty string.
		/// </summary>
		public DirectoryConnection()
			: base()
		{
			m_wstrINISettings = "";
		}

		public DirectoryConnection(TC.DirectoryConnection other)
			: base(other)
		{
			m_wstrINISettings = other.m_wstrINISettings;
		}

		public static SellenorRFLSchema ClassSchema
		{ 
			get { return GetRFLClassSchema(false); } 
		}
		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(
				ignoreInitialization
				);
			return _schema;
		}
		public override SellenorRFLSchema Schema
		{ 
			get { return _schema; } 
		}
		public new TC.DirectoryConnection Clone()
		{
			return (TC.DirectoryConnection)CloneRFL();
		}
		public override SellenorReflection CloneRFL()
		{
			return new TC.DirectoryConnection(this);
		}
		private static SellenorReflection CreateRFL()
		{
			return new TC.DirectoryConnection();
		}
		
	} // #DirectoryConnection#
	
	/// <summary>
	/// Adds LDAP connection settings and credentials on top of DirectoryConnection. It keeps its
	/// own _schema, whose parent is the DirectoryConnection schema.
	/// </summary>
	public class DirectoryConnectionAD
		: TC.DirectoryConnection
	{
		/// <summary>
		/// The new keyword hides the inherited nested class. Because it derives from that class,
		/// the INISettings and Tenant elements are still reachable through it.
		/// </summary>
		public new class MemberSchema
			: TC.DirectoryConnection.MemberSchema
		{
			
			public static SellenorRFLSchemaElement LDAPConnectionString
			{
				get; internal set;
			}

			public static SellenorRFLSchemaElement LDAPConnectionStrings
			{
				get; internal set;
			}

			public static SellenorRFLSchemaElement LdapOverSsl
			{
				get; internal set;
			}

			public static SellenorRFLSchemaElement Password
			{
				get; internal set;
			}

			public static SellenorRFLSchemaElement User
			{
				get; internal set;
			}
			
		} // #MemberSchema#

		private static SellenorRFLSchema _schema;

		/// <summary>
		/// Follows the same two-stage pattern. The parent here is DirectoryConnection's schema,
		/// requested with false so that the base members exist first.
		/// </summary>
		private static void InitSchema(
			bool ignoreInitialization)
		{
			if ( _schema == null )
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, 
					"dirconnad", 
					"DirectoryConnectionAD", 
					"urn:schemas:group-ag:content-classes:directoryconnectionad", 
					"DirectoryConnectionAD", 
					typeof(TC.DirectoryConnectionAD).Namespace	// Namespace
					);
			}
			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = TC.DirectoryConnection.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "dirconnad";

				MemberSchema.LDAPConnectionString = _schema.AddSchemaElement( 
					typeof(String), 
					"LDAPConnectionString", 
					0  // length
					);
				// This text matches the Obsolete attribute on the property, so the two should be
				// changed together.
				MemberSchema.LDAPConnectionString.Tags["deprecated"] = "Version 23.0; Multiple LDAP Connection Strings are now stored in LDAPConnectionStrings";

				MemberSchema.LDAPConnectionStrings = _schema.AddSchemaElement( 
					typeof(SellenorWStringArray), 
					"LDAPConnectionStrings", 
					0  // length
					);

				MemberSchema.LdapOverSsl = _schema.AddSchemaElement( 
					typeof(bool), 
					"LdapOverSsl", 
					0  // length
					);

				MemberSchema.Password = _schema.AddSchemaElement( 
					typeof(String), 
					"Password", 
					0  // length
					);
				// The tag is attached to this schema element only. The property stores whatever
				// value it is given.
				MemberSchema.Password.Tags["DBEncrypt"] = "true";
				
				MemberSchema.User = _schema.AddSchemaElement( 
					typeof(String), 
					"User", 
					0  // length
					);

				_schema.Complete = true;
			}
		}

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrLDAPConnectionString;
        [Obsolete("Version 23.0; Multiple LDAP Connection Strings are now stored in LDAPConnectionStrings")]
		public String LDAPConnectionString
		{
			get
			{
				return m_wstrLDAPConnectionString;
			}
			set
			{
				SetChanged( MemberSchema.LDAPConnectionString, m_wstrLDAPConnectionString, value );
				m_wstrLDAPConnectionString = value;
			}
		}

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SellenorWStringArray m_warrLDAPConnectionStrings;
        public SellenorWStringArray LDAPConnectionStrings
		{
			get
			{
				return m_warrLDAPConnectionStrings;
			}
			set
			{
				SetChanged( MemberSchema.LDAPConnectionStrings, m_warrLDAPConnectionStrings, value );
				m_warrLDAPConnectionStrings = value;
			}
		}

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnLdapOverSsl;
        public bool LdapOverSsl
		{
			get
			{
				return m_blnLdapOverSsl;
			}
			set
			{
				SetChanged( MemberSchema.LdapOverSsl, m_blnLdapOverSsl, value );
				m_blnLdapOverSsl = value;
			}
		}

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrPassword;
        public String Password
		{
			get
			{
				return m_wstrPassword;
			}
			set
			{
				SetChanged( MemberSchema.Password, m_wstrPassword, value );
				m_wstrPassword = value;
			}
		}

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrUser;
        public String User
		{
			get
			{
				return m_wstrUser;
			}
			set
			{
				SetChanged( MemberSchema.User, m_wstrUser, value );
				m_wstrUser = value;
			}
		}

		/// <summary>
		/// Every field, including the array, is set to a non-null default.
		/// </summary>
		public DirectoryConnectionAD()
			: base()
		{
			m_wstrLDAPConnectionString = "";
			m_warrLDAPConnectionStrings = SellenorWStringArray.Empty;
			m_blnLdapOverSsl = false;
			m_wstrPassword = "";
			m_wstrUser = "";
		}

		/// <summary>
		/// All five fields of this class are assigned from other, after the base copy constructor
		/// has run.
		/// </summary>
		public DirectoryConnectionAD(TC.DirectoryConnectionAD other)
			: base(other)
		{
			m_wstrLDAPConnectionString = other.m_wstrLDAPConnectionString;
			m_warrLDAPConnectionStrings = other.m_warrLDAPConnectionStrings;
			m_blnLdapOverSsl = other.m_blnLdapOverSsl;
			m_wstrPassword = other.m_wstrPassword;
			m_wstrUser = other.m_wstrUser;
		}

		/// <summary>
		/// The new keyword is needed because DirectoryConnection already declares a static
		/// ClassSchema. This one returns the derived schema.
		/// </summary>
		public static new SellenorRFLSchema ClassSchema
		{ 
			get { return GetRFLClassSchema(false); } 
		}
		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(
				ignoreInitialization
				);
			return _schema;
		}
		/// <summary>
		/// Because this is an override, a DirectoryConnectionAD seen through a DirectoryConnection
		/// reference still reports this class's schema.
		/// </summary>
		public override SellenorRFLSchema Schema
		{ 
			get { return _schema; } 
		}
		public new TC.DirectoryConnectionAD Clone()
		{
			return (TC.DirectoryConnectionAD)CloneRFL();
		}
		public override SellenorReflection CloneRFL()
		{
			return new TC.DirectoryConnectionAD(this);
		}
		private static SellenorReflection CreateRFL()
		{
			return new TC.DirectoryConnectionAD();
		}
		
	} // #DirectoryConnectionAD#
	
}
