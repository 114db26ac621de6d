/*
 * Describes a stored record with a string KeyLetter and a long MaxID, using the same on-demand
 * schema pattern as the other entity classes. InitSchema builds the schema when it is first
 * needed, setters report old and new values to SetChanged, and cloning goes through the copy
 * constructor.
 */
#region Import directives

using System;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

using MelvoRa.Gemini;

#endregion

namespace ObjAccess {
	#region ClassIDs

	public class ClassIDs : SellenorDBEntityObjAccess {
		#region MemberSchema
		public class MemberSchema : SellenorDBEntityObjAccess.MemberSchema {

			public static SellenorRFLSchemaElement KeyLetter { get; internal set; }
			public static SellenorRFLSchemaElement MaxID { get; internal set; }

		} // class
		#endregion MemberSchema

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrKeyLetter;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngMaxID;

		#region Constants

		private static SellenorRFLSchema _schema = null;

		private static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				_schema = SellenorRFLSchema.Create(
					CreateRFL, "cid", "ClassIDs",
					"urn:schemas:group-ag:content-classes:storeclassid",
					"ClassIDs", typeof(ClassIDs).Namespace);
			}
			if (!ignoreInitialization && !_schema.Complete) { // init now complete schema
				_schema.Parent = SellenorDBEntityObjAccess.GetRFLClassSchema(false);
				// Adds a NameSpace tag that repeats the URN already passed to Create, plus an
				// ignore_language tag with the value vb; the other classes here set neither tag.
				_schema.Tags["NameSpace"] = "urn:schemas:group-ag:content-classes:storeclassid";
				_schema.Tags["classkey"] = "cid";
				_schema.Tags["ignore_language"] = "vb";
				MemberSchema.KeyLetter = _schema.AddSchemaElement(
					typeof(System.String),
					"KeyLetter", 0);
				MemberSchema.MaxID = _schema.AddSchemaElement(
					typeof(System.Int64),
					"MaxID", 0);
				_schema.Complete = true;
			}
		}
		#endregion Constants

		public string KeyLetter {
			get { return m_wstrKeyLetter; }
			set {
				// Called before the store so SetChanged sees the old value; MaxID follows the same
				// order.
				base.SetChanged(MemberSchema.KeyLetter, m_wstrKeyLetter, value);
				m_wstrKeyLetter = value;
			}
		}

		public long MaxID {
			get { return m_lngMaxID; }
			set {
				base.SetChanged(MemberSchema.MaxID, m_lngMaxID, value);
				m_lngMaxID = value;
			}
		}

		public static SellenorRFLSchema ClassSchema {
			get { return GetRFLClassSchema(false); }
		}

		public static SellenorRFLSchema GetRFLClassSchema(Boolean ignoreInitialization) {
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema {
			get { return _schema; }
		}

		/// <summary>
		/// A new instance starts with an empty KeyLetter and a MaxID of zero.
		/// </summary>
		public ClassIDs()
			: base()
		{

			m_wstrKeyLetter = "";
			m_lngMaxID = (long)0;
		}

		/// <summary>
		/// Assigns the fields directly, so copying makes no SetChanged calls.
		/// </summary>
		public ClassIDs(ClassIDs other)
			: base(other)
		{
			m_wstrKeyLetter = other.m_wstrKeyLetter;
			m_lngMaxID = other.m_lngMaxID;
		}

		/// <summary>
		/// Returns the concrete type by casting the copy that CloneRFL builds.
		/// </summary>
		public new ClassIDs Clone() {
			return (ClassIDs) this.CloneRFL();
		}

		public override SellenorReflection CloneRFL() {
			return new ClassIDs(this);
		}

		private static SellenorReflection CreateRFL() {
			return new ClassIDs();
		}

	} // class
	#endregion
} // namespace
