using System.Diagnostics;
using MelvoRa.Gemini;

#if !SellenorRFLDocs1
#pragma warning disable 1591
#endif

namespace TC
{
	/// <summary>
	/// Class SpamCCManyImages
	/// </summary>
	public class SpamCCManyImages : SpamComCritBase
	{
		// member variables
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngImageCount;

		// read / write properties
		public long ImageCount
		{
			get
			{
				return m_lngImageCount;
			}
			set
			{
				SetChanged(MemberSchema.ImageCount, m_lngImageCount, value);
				m_lngImageCount = value;
			}
		}
		// other methods
		/// <summary>
		/// Initial Constructor
		/// </summary>
		public SpamCCManyImages() :
			base()
		{
		m_lngImageCount = 0;
		}

		// Delta Constructor
		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="other">The object to copy from</param>
		public SpamCCManyImages(SpamCCManyImages other) :
			base(other)
		{
		m_lngImageCount = other.m_lngImageCount;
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
							"spccvima",
							"SpamCCManyImages",
							"urn:schemas:group-ag:content-classes:spamccmanyimages",
							"SpamCCManyImages",
							typeof(SpamCCManyImages).Namespace
						);
			}
			if (!ignoreInitialization && !_schema.Complete)
			{
				var cc = _schema;
				cc.Parent = SpamComCritBase.GetRFLClassSchema(false);
				cc.Tags["classkey"] = "spccvima";
				MemberSchema.ImageCount = cc.AddSchemaElement(typeof(long), "ImageCount", (long) 0);
				cc.Complete = true;
			}
		}
		#endregion
		#region class SpamCCManyImages.MemberSchema
		new public class MemberSchema : SpamComCritBase.MemberSchema
		{
			public static SellenorRFLSchemaElement ImageCount {get; internal set;}
		}
		#endregion
		#region Schema accessor (class related)
		/// <summary>
		/// Gets the class schema for class SpamCCManyImages
		/// </summary>
		new public static SellenorRFLSchema ClassSchema
		{
			get
			{
				return GetRFLClassSchema(false);
			}
		}
		/// <summary>
		/// Gets the class schema for class SpamCCManyImages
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
		public new SpamCCManyImages Clone()
		{
			return (SpamCCManyImages) CloneRFL();
		}
		/// <summary>
		/// Clone the object
		/// </summary>
		/// <returns>The new cloned object</returns>
		override public SellenorReflection CloneRFL()
		{
			return new SpamCCManyImages(this);
		}
		#endregion

		#region CreateRFL()
		private static SellenorReflection CreateRFL()
		{
			return new SpamCCManyImages();
		}
		#endregion
		#endregion
	}
}
