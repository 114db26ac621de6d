/*
 * Entity with two strings, Data and UniqueId, on SellenorDBEntityObjAccess, built like
 * SecurityContext but marked Obsolete and tagged deprecated in its schema. InitSchema creates the
 * static schema on first request and completes it once. Setters pass old and new values to
 * SetChanged, and Clone copies through the copy constructor.
 */
using MelvoRa.Gemini;
using System;
using System.Diagnostics;

namespace ObjAccess {
	/// <summary>
	/// XmlBlobs: Zweck unbekannt
	/// </summary>
	[Obsolete("has never been used")]
	public class XmlBlobs : SellenorDBEntityObjAccess {
		#region Attributes
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrData;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrUniqueId;
		#endregion Attributes


		#region Schema
		private static SellenorRFLSchema _schema;

		/// <summary>
		/// With ignoreInitialization true it returns the bare schema. Otherwise elements are added
		/// only while Complete is unset, so a second call does not add them twice.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				_schema = SellenorRFLSchema.Create(CreateRFL, "xmbl", "XmlBlobs", "urn:schemas:group-ag:content-classes:xmlblobs", "XmlBlobs", typeof(XmlBlobs).Namespace);
			}
			if (!ignoreInitialization && !_schema.Complete) {
				_schema.Parent = SellenorDBEntityObjAccess.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "xmbl";
				// The deprecated tag repeats the Obsolete message, so the same note can be read
				// from the schema as well as from the type.
				_schema.Tags["deprecated"] = "has never been used";
				MemberSchema.Data = _schema.AddSchemaElement(typeof(string), "Data", 0);
				MemberSchema.UniqueId = _schema.AddSchemaElement(typeof(string), "UniqueId", 0);
				MemberSchema.UniqueId.Tags["DBSize"] = "50";
				_schema.Complete = true;
			}//if
		}//InitSchema(bool)
		#endregion Schema


		#region Properties
		public String Data {
			get { return m_wstrData; }
			set {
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
		public XmlBlobs() {
			// Both fields start as empty strings, so a new object returns no null from Data or
			// UniqueId until a setter stores null.
			m_wstrData = "";
			m_wstrUniqueId = "";
		}//XmlBlobs()

		public XmlBlobs(XmlBlobs other) : base(other) {
			m_wstrData = other.m_wstrData;
			m_wstrUniqueId = other.m_wstrUniqueId;
		}//XmlBlobs(XmlBlobs)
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
		/// As in SecurityContext, it returns _schema without initializing it, so the value stays
		/// null until ClassSchema or GetRFLClassSchema has run.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }
		#endregion Schema


		#region Cloning
		public new XmlBlobs Clone() {
			return (XmlBlobs) CloneRFL();
		}//Clone()


		public override SellenorReflection CloneRFL() {
			return new XmlBlobs(this);
		}// CloneRFL()


		private static SellenorReflection CreateRFL() {
			return new XmlBlobs();
		}//CreateRFL()
		#endregion Cloning
	}//XmlBlobs
}//namespace ObjAccess
