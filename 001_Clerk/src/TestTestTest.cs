/*
 * Defines an entity with six typed values whose reflection schema lives in static state shared by
 * every instance. GetRFLClassSchema and ClassSchema run InitSchema, which creates the schema once
 * and, on a call that does not ignore initialization, adds the six elements, stores them in the
 * nested MemberSchema statics and links the base class schema as parent. Each setter passes its
 * MemberSchema element to SetChanged, and that element stays null until population has run.
 */
using System.Diagnostics;

using MelvoRa.Gemini;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Collections;

namespace Clerk {
	public class TestTestTest : SellenorDBEntityClerk {
		[DebuggerBrowsable ( DebuggerBrowsableState.Never )] bool m_blnMyBool = false;
		[DebuggerBrowsable ( DebuggerBrowsableState.Never )] SellenorDateTime m_datMyDate = SellenorDateTime.InvalidDateTime;
		[DebuggerBrowsable ( DebuggerBrowsableState.Never )] double m_dblMyDouble = 0;
		[DebuggerBrowsable ( DebuggerBrowsableState.Never )] SellenorDuration m_durMyDuration = SellenorDuration.Zero;
		[DebuggerBrowsable ( DebuggerBrowsableState.Never )] long m_lngMyLong = 0;
		[DebuggerBrowsable ( DebuggerBrowsableState.Never )] string m_wstrMyString = "";

		/// <summary>
		/// Shared by all instances; null until the first InitSchema call.
		/// </summary>
		static SellenorRFLSchema _schema;
		/// <summary>
		/// Creation happens on any call while the field is null; population happens only when
		/// ignoreInitialization is false and Complete is still false. For example,
		/// GetRFLClassSchema(true) then GetRFLClassSchema(false) first creates an empty schema and
		/// then adds the six elements; a third call does neither.
		/// </summary>
		static void InitSchema ( bool ignoreInitialization ) {
			if ( _schema == null ) {
				_schema = SellenorRFLSchema.Create (
					new SellenorRFLSchema.GeminiFactory ( CreateRFL ),
					"tsttst",
					"TestTestTest",
					"urn:schemas:group-ag:content-classes:testtesttest",
					"TestTestTest",
					typeof ( TestTestTest ).Namespace
				);
			}
			if ( ignoreInitialization == false && _schema.Complete == false ) {
				// Passing false to the base class makes its schema populate before it becomes the
				// parent.
				_schema.Parent = SellenorDBEntityClerk.GetRFLClassSchema ( false );
				_schema.Tags["classkey"] = "tsttst";
				MemberSchema.MyBool = _schema.AddSchemaElement ( typeof ( bool ), "MyBool", 0 );
				MemberSchema.MyDate = _schema.AddSchemaElement ( typeof ( SellenorDateTime ), "MyDate", 0 );
				MemberSchema.MyDouble = _schema.AddSchemaElement ( typeof ( double ), "MyDouble", 0 );
				MemberSchema.MyDuration = _schema.AddSchemaElement ( typeof ( SellenorDuration ), "MyDuration", 0 );
				MemberSchema.MyLong = _schema.AddSchemaElement ( typeof ( long ), "MyLong", 0 );
				MemberSchema.MyString = _schema.AddSchemaElement ( typeof ( string ), "MyString", 0 );
				// Set last so that later calls skip this block instead of adding the elements
				// again.
				_schema.Complete = true;
			}
		}

		public bool MyBool {
			get { return m_blnMyBool; }
			// SetChanged receives the old value, so it runs before the field is overwritten.
			set { SetChanged ( MemberSchema.MyBool, m_blnMyBool, value); m_blnMyBool = value; }
		}

		public SellenorDateTime MyDate {
			get { return m_datMyDate; }
			set { SetChanged ( MemberSchema.MyDate, m_datMyDate, value); m_datMyDate = value; }
		}

		public double MyDouble {
			get { return m_dblMyDouble; }
			set { SetChanged ( MemberSchema.MyDouble, m_dblMyDouble, value); m_dblMyDouble = value; }
		}

		public SellenorDuration MyDuration {
			get { return m_durMyDuration; }
			set { SetChanged ( MemberSchema.MyDuration, m_durMyDuration, value); m_durMyDuration = value; }
		}

		public long MyLong {
			get { return m_lngMyLong; }
			set { SetChanged ( MemberSchema.MyLong, m_lngMyLong, value); m_lngMyLong = value; }
		}

		public string MyString {
			get { return m_wstrMyString; }
			set { SetChanged ( MemberSchema.MyString, m_wstrMyString, value); m_wstrMyString = value; }
		}



		public TestTestTest () : base () {
			m_blnMyBool = false;
			m_datMyDate = SellenorDateTime.InvalidDateTime;
			m_dblMyDouble = 0;
			m_durMyDuration = SellenorDuration.Zero;
			m_lngMyLong = 0;
			m_wstrMyString = "";
		}

		/// <summary>
		/// Copies fields directly rather than through the properties, so no SetChanged calls happen
		/// for the copied values.
		/// </summary>
		public TestTestTest ( TestTestTest other ) : base ( other ) {
			m_blnMyBool = other.m_blnMyBool;
			m_datMyDate = other.m_datMyDate;
			m_dblMyDouble = other.m_dblMyDouble;
			m_durMyDuration = other.m_durMyDuration;
			m_lngMyLong = other.m_lngMyLong;
			m_wstrMyString = other.m_wstrMyString;
		}

		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema ( false ); } }

		public static SellenorRFLSchema GetRFLClassSchema ( bool ignoreInitialization ) {
			InitSchema ( ignoreInitialization );
			return _schema;
		}

		/// <summary>
		/// Returns the static field without calling InitSchema, so it holds only what has been
		/// built so far.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }

		/// <summary>
		/// Goes through the virtual CloneRFL, so the cast holds as long as that override returns a
		/// TestTestTest.
		/// </summary>
		public TestTestTest Clone () {
			return (TestTestTest)CloneRFL ();
		}

		public override SellenorReflection CloneRFL () {
			return new TestTestTest ( this );
		}

		/// <summary>
		/// Handed to SellenorRFLSchema.Create as its factory for default instances.
		/// </summary>
		static SellenorReflection CreateRFL () {
			return new TestTestTest ();
		}

		public class MemberSchema : SellenorDBEntityClerk.MemberSchema {
			public static SellenorRFLSchemaElement MyBool { get; internal set; }
			public static SellenorRFLSchemaElement MyDate { get; internal set; }
			public static SellenorRFLSchemaElement MyDouble { get; internal set; }
			public static SellenorRFLSchemaElement MyDuration { get; internal set; }
			public static SellenorRFLSchemaElement MyLong { get; internal set; }
			public static SellenorRFLSchemaElement MyString { get; internal set; }
		}
	}
}
