using System.Diagnostics;
using MelvoRa.Gemini;

#if !SellenorRFLDocs1
#pragma warning disable 1591
#endif

namespace TC
{
	/// <summary>
	/// Class SpamCCSASID
	/// </summary>
	public class SpamCCSASID : SpamComCritBase
	{
		// member variables
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngNoSpamWeight;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngNullScale;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refSASIDProg;

		// read / write properties
		public long NoSpamWeight
		{
			get
			{
				return m_lngNoSpamWeight;
			}
			set
			{
				SetChanged(MemberSchema.NoSpamWeight, m_lngNoSpamWeight, value);
				m_lngNoSpamWeight = value;
			}
		}
		public long NullScale
		{
			get
			{
				return m_lngNullScale;
			}
			set
			{
				SetChanged(MemberSchema.NullScale, m_lngNullScale, value);
				m_lngNullScale = value;
			}
		}
		public EPSASID SASIDProg
		{
			get
			{
				return Contexts.GetInstance<EPSASID>(DBContext, m_refSASIDProg);
			}
			set
			{
				long id = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.SASIDProg, m_refSASIDProg, id);
				m_refSASIDProg = id;
			}
		}
		public long SASIDProg_RefID
		{
			get { return m_refSASIDProg; }
			set { SetChanged(MemberSchema.SASIDProg, m_refSASIDProg, value); m_refSASIDProg = value; }
		}
		// other methods
		/// <summary>
		/// Initial Constructor
		/// </summary>
		public SpamCCSASID() :
			base()
		{
		m_lngNoSpamWeight = 0;
		m_lngNullScale = 0;
		m_refSASIDProg = 0;
		}

		// Delta Constructor
		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="other">The object to copy from</param>
		public SpamCCSASID(SpamCCSASID other) :
			base(other)
		{
		m_lngNoSpamWeight = other.m_lngNoSpamWeight;
		m_lngNullScale = other.m_lngNullScale;
		}

		#region Reflection
		#region Class schema element
		private static SellenorRFLSchema _schema;
		#endregion
		#region Init elements and schema
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				var cc = _schema = SellenorRFLSchema.Create
						(
							CreateRFL,
							"spccsasid",
							"SpamCCSASID",
							"urn:schemas:group-ag:content-classes:spamccsasid",
							"SpamCCSASID",
							typeof(SpamCCSASID).Namespace
						);
			}
			if (!ignoreInitialization && !_schema.Complete)
			{
				var cc = _schema;
				cc.Parent = SpamComCritBase.GetRFLClassSchema(false);
				cc.Tags["classkey"] = "spccsasid";
				MemberSchema.NoSpamWeight = cc.AddSchemaElement(typeof(long), "NoSpamWeight", (long) 0);
				MemberSchema.NullScale = cc.AddSchemaElement(typeof(long), "NullScale", (long) 0);
				MemberSchema.SASIDProg = cc.AddRelationSchemaElement
								(
									typeof(EPSASID),
									"SASIDProg_RefID",
									EPSASID.GetRFLClassSchema(true),
									"SpamCCSASID"
								);
				MemberSchema.SASIDProg.Tags["aggregate"] = "aggregate";
				MemberSchema.SASIDProg.Tags["gemini::reftype"] = "single";
				MemberSchema.SASIDProg.Tags["gemini::reversereftype"] = "multi";
				cc.Complete = true;
			}
		}
		#endregion
		#region class SpamCCSASID.MemberSchema
		new public class MemberSchema : SpamComCritBase.MemberSchema
		{
			public static SellenorRFLSchemaElement NoSpamWeight {get; internal set;}
			public static SellenorRFLSchemaElement NullScale {get; internal set;}
			public static SellenorRFLSchemaElement SASIDProg {get; internal set;}
		}
		#endregion
		#region Schema accessor (class related)
		/// <summary>
		/// Gets the class schema for class SpamCCSASID
		/// </summary>
		new public static SellenorRFLSchema ClassSchema
		{
			get
			{
				return GetRFLClassSchema(false);
			}
		}
		/// <summary>
		/// Gets the class schema for class SpamCCSASID
		/// </summary>
		new public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		#endregion

		#region Schema accessor (instance related)
		override public SellenorRFLSchema Schema
		{
			get
			{
				return _schema;
			}
		}
		#endregion
		#region Clone()
		/// <summary>
		/// Clone the object
		/// </summary>
		/// <returns>The new cloned object</returns>
		public new SpamCCSASID Clone()
		{
			return (SpamCCSASID) CloneRFL();
		}
		/// <summary>
		/// Clone the object
		/// </summary>
		/// <returns>The new cloned object</returns>
		override public SellenorReflection CloneRFL()
		{
			return new SpamCCSASID(this);
		}
		#endregion

		#region CreateRFL()
		private static SellenorReflection CreateRFL()
		{
			return new SpamCCSASID();
		}
		#endregion
		#endregion
	}
}
