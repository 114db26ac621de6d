using MelvoRa.Gemini;

#if !SellenorRFLDocs1
#pragma warning disable 1591
#endif

namespace TC
{
	/// <summary>
	/// Class SpamCCMissingSubject
	/// </summary>
	public class SpamCCMissingSubject : SpamComCritBase
	{
		// other methods
		/// <summary>
		/// Initial Constructor
		/// </summary>
		public SpamCCMissingSubject() :
			base()
		{
		}

		// Delta Constructor
		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="other">The object to copy from</param>
		public SpamCCMissingSubject(SpamCCMissingSubject other) :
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
							"spccms",
							"SpamCCMissingSubject",
							"urn:schemas:group-ag:content-classes:spamccmissingsubject",
							"SpamCCMissingSubject",
							typeof(SpamCCMissingSubject).Namespace
						);
			}
			if (!ignoreInitialization && !_schema.Complete)
			{
				var cc = _schema;
				cc.Parent = SpamComCritBase.GetRFLClassSchema(false);
				cc.Tags["classkey"] = "spccms";
				cc.Complete = true;
			}
		}
		#endregion
		#region class SpamCCMissingSubject.MemberSchema
		new public class MemberSchema : SpamComCritBase.MemberSchema
		{
		}
		#endregion
		#region Schema accessor (class related)
		/// <summary>
		/// Gets the class schema for class SpamCCMissingSubject
		/// </summary>
		new public static SellenorRFLSchema ClassSchema
		{
			get
			{
				return GetRFLClassSchema(false);
			}
		}
		/// <summary>
		/// Gets the class schema for class SpamCCMissingSubject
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
		public new SpamCCMissingSubject Clone()
		{
			return (SpamCCMissingSubject) CloneRFL();
		}
		/// <summary>
		/// Clone the object
		/// </summary>
		/// <returns>The new cloned object</returns>
		override public SellenorReflection CloneRFL()
		{
			return new SpamCCMissingSubject(this);
		}
		#endregion

		#region CreateRFL()
		private static SellenorReflection CreateRFL()
		{
			return new SpamCCMissingSubject();
		}
		#endregion
		#endregion
	}
}
