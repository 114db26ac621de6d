/*
 * Entity holding two strings, Data and UniqueId, on top of SellenorDBEntityObjAccess. Its schema
 * is one static object, created on first request and filled with its elements once. Property
 * setters report each change through SetChanged, and cloning goes through the copy constructor.
 */
using MelvoRa.Gemini;
using System;
using System.Diagnostics;

namespace ObjAccess {
	/// <summary>
	/// Sicherheitskontext
	/// </summary>
	public class SecurityContext : SellenorDBEntityObjAccess {
		#region Attributes
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrData;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrUniqueId;
		#endregion Attributes

		#region Schema
		private static SellenorRFLSchema _schema;

		/// <summary>
		/// Runs in two stages: the bare schema is created once, and the parent, tags and elements
		/// are added only when ignoreInitialization is false and Complete is still unset, so later
		/// calls pass straight through. With true it returns the schema without elements.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				_schema = SellenorRFLSchema.Create(CreateRFL, "seco", "SecurityContext", "urn:schemas:group-ag:content-classes:securitycontext", "SecurityContext", typeof(SecurityContext).Namespace);
			}
			if (!ignoreInitialization && !_schema.Complete) {
				_schema.Parent = SellenorDBEntityObjAccess.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "seco";
				MemberSchema.Data = _schema.AddSchemaElement(typeof(string), "Data", 0);
				MemberSchema.UniqueId = _schema.AddSchemaElement(typeof(string), "UniqueId", 0);
				// Only UniqueId gets a DBSize tag, 50; Data has none.
				MemberSchema.UniqueId.Tags["DBSize"] = "50";
				_schema.Complete = true;
			}//if
		}//InitSchema(bool)
		#endregion Schema


		#region Properties
		public String Data {
			get { return m_wstrData; }
			set {
				// SetChanged gets the old value before it is overwritten; swapping these two lines
				// would pass the new value twice.
				SetChanged(MemberSchema.Data, m_wstrData, value);
				m_wstrData = value;
			}//set
		}//Data

		public String UniqueId {
			get { return m_wstrUniqueId; }
			set {
				SetChanged(MemberSchema.UniqueId, m_wstrUniqueId, value);
				m_wstrUniqueId = value;
			}//set
		}//UniqueId
		#endregion Properties


		#region Constructors
		public SecurityContext() {
			m_wstrData = "";
			m_wstrUniqueId = "";
		}

		public SecurityContext(SecurityContext other) : base(other) {
			m_wstrData = other.m_wstrData;
			m_wstrUniqueId = other.m_wstrUniqueId;
		}
		#endregion Constructors


		#region Schema
		public new class MemberSchema : SellenorDBEntityObjAccess.MemberSchema {
			/// <summary>
			/// Entryname: Data
			/// </summary>
			public static SellenorRFLSchemaElement Data { get; internal set; }

			/// <summary>
			/// Entryname: UniqueId
			/// </summary>
			public static SellenorRFLSchemaElement UniqueId { get; internal set; }
		}

		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
			InitSchema(ignoreInitialization);
			return _schema;
		}//GetRFLClassSchema(bool)


		/// <summary>
		/// Returns the static field without running InitSchema, so it is null until ClassSchema or
		/// GetRFLClassSchema has been called once.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }
		#endregion Schema
		

		#region Cloning
		public new SecurityContext Clone() {
			return (SecurityContext) CloneRFL();
		}//Clone()


		public override SellenorReflection CloneRFL() {
			return new SecurityContext(this);
		}//CloneRFL()


		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create so the schema can construct instances itself.
		/// </summary>
		private static SellenorReflection CreateRFL() {
			return new SecurityContext();
		}//CreateRFL()
		#endregion Cloning
	}//SecurityContext
}//namespace ObjAccess
