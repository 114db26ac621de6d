using System;
using System.Diagnostics;
using MelvoRa.Gemini;

#if !SellenorRFLDocs1
#pragma warning disable 1591
#endif

namespace TC
{
	/// <summary>
	/// Class SpamCCSASI
	/// </summary>
	[Obsolete("Version 24.0; SASI support discontinued", false)]
	public class SpamCCSASI : SpamComCritBase
	{
		// member variables
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngNoSpamWeight;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngNullScale;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refSASIProg;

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
		public EPSASI SASIProg
		{
			get
			{
				return Contexts.GetInstance<EPSASI>(DBContext, m_refSASIProg);
			}
			set
			{
				long id = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.SASIProg, m_refSASIProg, id);
				m_refSASIProg = id;
			}
		}
		public long SASIProg_RefID
		{
			get { return m_refSASIProg; }
			set { SetChanged(MemberSchema.SASIProg, m_refSASIProg, value); m_refSASIProg = value; }
		}
		// other methods
		/// <summary>
		/// Initial Constructor
		/// </summary>
		public SpamCCSASI() :
			base()
		{
		m_lngNoSpamWeight = 0;
		m_lngNullScale = 0;
		m_refSASIProg = 0;
		}

		// Delta Constructor
		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="other">The object to copy from</param>
		public SpamCCSASI(SpamCCSASI other) :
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
							"spccsasi",
							"SpamCCSASI",
							"urn:schemas:group-ag:content-classes:spamccsasi",
							"SpamCCSASI",
							typeof(SpamCCSASI).Namespace
						);
			}
			if (!ignoreInitialization && !_schema.Complete)
			{
				var cc = _schema;
				cc.Parent = SpamComCritBase.GetRFLClassSchema(false);
				cc.Tags["classkey"] = "spccsasi";
				cc.Tags["deprecated"] = "Version 24.0; SASI support discontinued";
				MemberSchema.NoSpamWeight = cc.AddSchemaElement(typeof(long), "NoSpamWeight", (long) 0);
				MemberSchema.NullScale = cc.AddSchemaElement(typeof(long), "NullScale", (long) 0);
				MemberSchema.SASIProg = cc.AddRelationSchemaElement
								(
									typeof(EPSASI),
									"SASIProg_RefID",
									EPSASI.GetRFLClassSchema(true),
									"SpamCCSASI"
								);
				MemberSchema.SASIProg.Tags["aggregate"] = "aggregate";
				MemberSchema.SASIProg.Tags["gemini::reftype"] = "single";
				MemberSchema.SASIProg.Tags["gemini::reversereftype"] = "multi";
				cc.Complete = true;
			}
		}
		#endregion
		#region class SpamCCSASI.MemberSchema
		new public class MemberSchema : SpamComCritBase.MemberSchema
		{
			public static SellenorRFLSchemaElement NoSpamWeight {get; internal set;}
			public static SellenorRFLSchemaElement NullScale {get; internal set;}
			public static SellenorRFLSchemaElement SASIProg {get; internal set;}
		}
		#endregion
		#region Schema accessor (class related)
		/// <summary>
		/// Gets the class schema for class SpamCCSASI
		/// </summary>
		new public static SellenorRFLSchema ClassSchema
		{
			get
			{
				return GetRFLClassSchema(false);
			}
		}
		/// <summary>
		/// Gets the class schema for class SpamCCSASI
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
		public new SpamCCSASI Clone()
		{
			return (SpamCCSASI) CloneRFL();
		}
		/// <summary>
		/// Clone the object
		/// </summary>
		/// <returns>The new cloned object</returns>
		override public SellenorReflection CloneRFL()
		{
			return new SpamCCSASI(this);
		}
		#endregion

		#region CreateRFL()
		private static SellenorReflection CreateRFL()
		{
			return new SpamCCSASI();
		}
		#endregion
		#endregion
	}
}
