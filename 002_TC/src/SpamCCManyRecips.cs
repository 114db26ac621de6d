using System.Diagnostics;
using MelvoRa.Gemini;

#if !SellenorRFLDocs1
#pragma warning disable 1591
#endif

namespace TC
{
	/// <summary>
	/// Class SpamCCManyRecips
	/// </summary>
	public class SpamCCManyRecips : SpamComCritBase
	{
		// member variables
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngFullScale;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngNullScale;

		// read / write properties
		public long FullScale
		{
			get
			{
				return m_lngFullScale;
			}
			set
			{
				SetChanged(MemberSchema.FullScale, m_lngFullScale, value);
				m_lngFullScale = value;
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
		// other methods
		/// <summary>
		/// Initial Constructor
		/// </summary>
		public SpamCCManyRecips() :
			base()
		{
		m_lngFullScale = 0;
		m_lngNullScale = 0;
		}

		// Delta Constructor
		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="other">The object to copy from</param>
		public SpamCCManyRecips(SpamCCManyRecips other) :
			base(other)
		{
		m_lngFullScale = other.m_lngFullScale;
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
							"spccmr",
							"SpamCCManyRecips",
							"urn:schemas:group-ag:content-classes:spamccmanyrecips",
							"SpamCCManyRecips",
							typeof(SpamCCManyRecips).Namespace
						);
			}
			if (!ignoreInitialization && !_schema.Complete)
			{
				var cc = _schema;
				cc.Parent = SpamComCritBase.GetRFLClassSchema(false);
				cc.Tags["classkey"] = "spccmr";
				MemberSchema.FullScale = cc.AddSchemaElement(typeof(long), "FullScale", (long) 0);
				MemberSchema.NullScale = cc.AddSchemaElement(typeof(long), "NullScale", (long) 0);
				cc.Complete = true;
			}
		}
		#endregion
		#region class SpamCCManyRecips.MemberSchema
		new public class MemberSchema : SpamComCritBase.MemberSchema
		{
			public static SellenorRFLSchemaElement FullScale {get; internal set;}
			public static SellenorRFLSchemaElement NullScale {get; internal set;}
		}
		#endregion
		#region Schema accessor (class related)
		/// <summary>
		/// Gets the class schema for class SpamCCManyRecips
		/// </summary>
		new public static SellenorRFLSchema ClassSchema
		{
			get
			{
				return GetRFLClassSchema(false);
			}
		}
		/// <summary>
		/// Gets the class schema for class SpamCCManyRecips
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
		public new SpamCCManyRecips Clone()
		{
			return (SpamCCManyRecips) CloneRFL();
		}
		/// <summary>
		/// Clone the object
		/// </summary>
		/// <returns>The new cloned object</returns>
		override public SellenorReflection CloneRFL()
		{
			return new SpamCCManyRecips(this);
		}
		#endregion

		#region CreateRFL()
		private static SellenorReflection CreateRFL()
		{
			return new SpamCCManyRecips();
		}
		#endregion
		#endregion
	}
}
