/*
 * Defines a two-string entity, Data and UniqueId, with the same lazy static schema pattern.
 * InitSchema creates the schema once. On a call that does not ignore initialization, it links the
 * base class schema as parent, adds both elements to MemberSchema and marks the schema Complete.
 * Setters hand old and new values to SetChanged before storing.
 */
using System;
using System.Diagnostics;

using MelvoRa.Gemini;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Collections;

namespace Clerk {
	/// <summary>
	/// The false argument makes any use of this type a compiler warning rather than an error.
	/// </summary>
	[Obsolete ( "has never been used", false )]
	public class XmlBlobs : SellenorDBEntityClerk {
		[DebuggerBrowsable ( DebuggerBrowsableState.Never )] string m_wstrData = "";
		[DebuggerBrowsable ( DebuggerBrowsableState.Never )] string m_wstrUniqueId = "";

		static SellenorRFLSchema _schema;
		static void InitSchema ( bool ignoreInitialization ) {
			if ( _schema == null ) {
				_schema = SellenorRFLSchema.Create (
					new SellenorRFLSchema.GeminiFactory ( CreateRFL ),
					"xmbl",
					"XmlBlobs",
					"urn:schemas:group-ag:content-classes:xmlblobs",
					"XmlBlobs",
					typeof ( XmlBlobs ).Namespace
				);
			}
			if ( ignoreInitialization == false && _schema.Complete == false ) {
				_schema.Parent = SellenorDBEntityClerk.GetRFLClassSchema ( false );
				_schema.Tags["classkey"] = "xmbl";
				// Stores the same deprecation text as a schema tag, next to the class key.
				_schema.Tags["deprecated"] = "has never been used";
				MemberSchema.Data = _schema.AddSchemaElement ( typeof ( string ), "Data", 0 );
				MemberSchema.UniqueId = _schema.AddSchemaElement ( typeof ( string ), "UniqueId", 0 );
				// Only UniqueId gets a DBSize tag; Data has none.
				MemberSchema.UniqueId.Tags["DBSize"] = "50";
				_schema.Complete = true;
			}
		}

		public string Data {
			get { return m_wstrData; }
			set { SetChanged ( MemberSchema.Data, m_wstrData, value); m_wstrData = value; }
		}

		public string UniqueId {
			get { return m_wstrUniqueId; }
			set { SetChanged ( MemberSchema.UniqueId, m_wstrUniqueId, value); m_wstrUniqueId = value; }
		}



		public XmlBlobs () : base () {
			m_wstrData = "";
			m_wstrUniqueId = "";
		}

		/// <summary>
		/// Copies fields directly, so SetChanged is not called for the copied values.
		/// </summary>
		public XmlBlobs ( XmlBlobs other ) : base ( other ) {
			m_wstrData = other.m_wstrData;
			m_wstrUniqueId = other.m_wstrUniqueId;
		}

		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema ( false ); } }

		public static SellenorRFLSchema GetRFLClassSchema ( bool ignoreInitialization ) {
			InitSchema ( ignoreInitialization );
			return _schema;
		}

		public override SellenorRFLSchema Schema { get { return _schema; } }

		public XmlBlobs Clone () {
			return (XmlBlobs)CloneRFL ();
		}

		public override SellenorReflection CloneRFL () {
			return new XmlBlobs ( this );
		}

		static SellenorReflection CreateRFL () {
			return new XmlBlobs ();
		}

		public class MemberSchema : SellenorDBEntityClerk.MemberSchema {
			public static SellenorRFLSchemaElement Data { get; internal set; }
			public static SellenorRFLSchemaElement UniqueId { get; internal set; }
		}
	}
}
