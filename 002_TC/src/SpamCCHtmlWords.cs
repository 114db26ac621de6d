using MelvoRa.Gemini;

#if !SellenorRFLDocs1
#pragma warning disable 1591
#endif

namespace TC
{
	/// <summary>
	/// Class SpamCCHtmlWords
	/// </summary>
	public class SpamCCHtmlWords : SpamCCWords
	{
		// other methods
		/// <summary>
		/// Initial Constructor
		/// </summary>
		public SpamCCHtmlWords() :
			base()
		{
		}

		// Delta Constructor
		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="other">The object to copy from</param>
		public SpamCCHtmlWords(SpamCCHtmlWords other) :
			base(other)
		{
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
							"spcchw",
							"SpamCCHtmlWords",
							"urn:schemas:group-ag:content-classes:spamcchtmlwords",
							"SpamCCHtmlWords",
							typeof(SpamCCHtmlWords).Namespace
						);
			}
			if (!ignoreInitialization && !_schema.Complete)
			{
				var cc = _schema;
				cc.Parent = SpamCCWords.GetRFLClassSchema(false);
				cc.Tags["classkey"] = "spcchw";
				cc.Complete = true;
			}
		}
		#endregion
		#region class SpamCCHtmlWords.MemberSchema
		new public class MemberSchema : SpamCCWords.MemberSchema
		{
		}
		#endregion
		#region Schema accessor (class related)
		/// <summary>
		/// Gets the class schema for class SpamCCHtmlWords
		/// </summary>
		new public static SellenorRFLSchema ClassSchema
		{
			get
			{
				return GetRFLClassSchema(false);
			}
		}
		/// <summary>
		/// Gets the class schema for class SpamCCHtmlWords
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
		public new SpamCCHtmlWords Clone()
		{
			return (SpamCCHtmlWords) CloneRFL();
		}
		/// <summary>
		/// Clone the object
		/// </summary>
		/// <returns>The new cloned object</returns>
		override public SellenorReflection CloneRFL()
		{
			return new SpamCCHtmlWords(this);
		}
		#endregion

		#region CreateRFL()
		private static SellenorReflection CreateRFL()
		{
			return new SpamCCHtmlWords();
		}
		#endregion
		#endregion
	}
}
