using System;
using System.Diagnostics;
using MelvoRa.Gemini;

#if !SellenorRFLDocs1
#pragma warning disable 1591
#endif

namespace TC
{
	/// <summary>
	/// Class SpamCCKAS
	/// </summary>
	[Obsolete("Version 24.0; Kaspersky support discontinued", false)]
	public class SpamCCKAS : SpamComCritBase
	{
		// member variables
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngNoSpamWeight;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngNullScale;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refKASProg;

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
		public EPKAS KASProg
		{
			get
			{
				return Contexts.GetInstance<EPKAS>(DBContext, m_refKASProg);
			}
			set
			{
				long id = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.KASProg, m_refKASProg, id);
				m_refKASProg = id;
			}
		}
		public long KASProg_RefID
		{
			get { return m_refKASProg; }
			set { SetChanged(MemberSchema.KASProg, m_refKASProg, value); m_refKASProg = value; }
		}
		// other methods
		/// <summary>
		/// Initial Constructor
		/// </summary>
		public SpamCCKAS() :
			base()
		{
		m_lngNoSpamWeight = 0;
		m_lngNullScale = 0;
		m_refKASProg = 0;
		}

		// Delta Constructor
		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="other">The object to copy from</param>
		public SpamCCKAS(SpamCCKAS other) :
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
							"spcckas",
							"SpamCCKAS",
							"urn:schemas:group-ag:content-classes:spamcckas",
							"SpamCCKAS",
							typeof(SpamCCKAS).Namespace
						);
			}
			if (!ignoreInitialization && !_schema.Complete)
			{
				var cc = _schema;
				cc.Parent = SpamComCritBase.GetRFLClassSchema(false);
				cc.Tags["classkey"] = "spcckas";
				cc.Tags["deprecated"] = "Version 24.0; Kaspersky support discontinued";
				MemberSchema.NoSpamWeight = cc.AddSchemaElement(typeof(long), "NoSpamWeight", (long) 0);
				MemberSchema.NullScale = cc.AddSchemaElement(typeof(long), "NullScale", (long) 0);
				MemberSchema.KASProg = cc.AddRelationSchemaElement
								(
									typeof(EPKAS),
									"KASProg_RefID",
									EPKAS.GetRFLClassSchema(true),
									"SpamCCKAS"
								);
				MemberSchema.KASProg.Tags["aggregate"] = "aggregate";
				MemberSchema.KASProg.Tags["gemini::reftype"] = "single";
				MemberSchema.KASProg.Tags["gemini::reversereftype"] = "multi";
				cc.Complete = true;
			}
		}
		#endregion
		#region class SpamCCKAS.MemberSchema
		new public class MemberSchema : SpamComCritBase.MemberSchema
		{
			public static SellenorRFLSchemaElement NoSpamWeight {get; internal set;}
			public static SellenorRFLSchemaElement NullScale {get; internal set;}
			public static SellenorRFLSchemaElement KASProg {get; internal set;}
		}
		#endregion
		#region Schema accessor (class related)
		/// <summary>
		/// Gets the class schema for class SpamCCKAS
		/// </summary>
		new public static SellenorRFLSchema ClassSchema
		{
			get
			{
				return GetRFLClassSchema(false);
			}
		}
		/// <summary>
		/// Gets the class schema for class SpamCCKAS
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
		public new SpamCCKAS Clone()
		{
			return (SpamCCKAS) CloneRFL();
		}
		/// <summary>
		/// Clone the object
		/// </summary>
		/// <returns>The new cloned object</returns>
		override public SellenorReflection CloneRFL()
		{
			return new SpamCCKAS(this);
		}
		#endregion

		#region CreateRFL()
		private static SellenorReflection CreateRFL()
		{
			return new SpamCCKAS();
		}
		#endregion
		#endregion
	}
}
