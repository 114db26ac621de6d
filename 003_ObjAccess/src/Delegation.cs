/*
 * Describes a stored record with two string members, Comment and DisplayName. They are registered
 * with the framework through a static schema that InitSchema builds on first use and completes
 * when called without ignoreInitialization. Setters pass each element with its old and new value
 * to SetChanged, and cloning copies both strings through the copy constructor.
 */
#region Import directives

using System;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

using MelvoRa.Gemini;

#endregion

namespace ObjAccess {
	#region Delegation

	public class Delegation : SellenorDBEntityObjAccess {
		#region MemberSchema
		public class MemberSchema : SellenorDBEntityObjAccess.MemberSchema {

			public static SellenorRFLSchemaElement Comment { get; internal set; }
			public static SellenorRFLSchemaElement DisplayName { get; internal set; }

		} // class
		#endregion MemberSchema

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrComment;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrDisplayName;

		#region Constants

		private static SellenorRFLSchema _schema = null;

		/// <summary>
		/// The first stage only creates the shell; the second, skipped once Complete is true, links
		/// the base schema as parent and adds the two string elements.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				_schema = SellenorRFLSchema.Create(
					CreateRFL, "del", "Delegation",
					"urn:schemas:group-ag:content-classes:delegation",
					"Delegation", typeof(Delegation).Namespace);
			}
			if (!ignoreInitialization && !_schema.Complete) { // init now complete schema
				_schema.Parent = SellenorDBEntityObjAccess.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "del";
				MemberSchema.Comment = _schema.AddSchemaElement(
					typeof(System.String),
					"Comment", 0);
				MemberSchema.DisplayName = _schema.AddSchemaElement(
					typeof(System.String),
					"DisplayName", 0);
				_schema.Complete = true;
			}
		}
		#endregion Constants

		public string Comment {
			get { return m_wstrComment; }
			set {
				// Runs before the assignment so SetChanged receives the value being replaced; it
				// relies on MemberSchema.Comment having been set by InitSchema.
				base.SetChanged(MemberSchema.Comment, m_wstrComment, value);
				m_wstrComment = value;
			}
		}

		public string DisplayName {
			get { return m_wstrDisplayName; }
			set {
				base.SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
				m_wstrDisplayName = value;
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
		/// Both strings start empty rather than null.
		/// </summary>
		public Delegation()
			: base()
		{

			m_wstrComment = "";
			m_wstrDisplayName = "";
		}

		public Delegation(Delegation other)
			: base(other)
		{
			m_wstrComment = other.m_wstrComment;
			m_wstrDisplayName = other.m_wstrDisplayName;
		}

		/// <summary>
		/// Returns the concrete type by casting the copy that CloneRFL builds through the copy
		/// constructor.
		/// </summary>
		public new Delegation Clone() {
			return (Delegation) this.CloneRFL();
		}

		public override SellenorReflection CloneRFL() {
			return new Delegation(this);
		}

		private static SellenorReflection CreateRFL() {
			return new Delegation();
		}

	} // class
	#endregion
} // namespace
