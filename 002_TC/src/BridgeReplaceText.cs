namespace TC
{
	/// <summary>

	///	<para type="classKey">bgreptxt</para>

	/// </summary>
	public class BridgeReplaceText : InformationBase
	{
		#region Generated Members // DO NOT EDIT MANUALLY

		#region Private members
		private static MelvoRa.Gemini.SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if(_schema == null)
			{
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL),
				                                              "bgreptxt", "BridgeReplaceText", "urn:schemas:group-ag:content-classes:bridgereplacetext",
				                                              "BridgeReplaceText", typeof(BridgeReplaceText).Namespace);
			}
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = InformationBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "bgreptxt";
				MemberSchema.JobReplaceAttachment = _schema.AddPureRelationElement("JobReplaceAttachment" , JobBridgeGenericEP.GetRFLClassSchema(true), "ReplaceAttachmentText", string.Empty);
				MemberSchema.JobReplaceAttachment.Tags["gemini::generated"] = "true";
				MemberSchema.JobReplaceAttachment.Tags["gemini::reftype"] = "single";
				MemberSchema.JobReplaceAttachment.Tags["gemini::reversereftype"] = "single";
				MemberSchema.JobReplaceURL = _schema.AddPureRelationElement("JobReplaceURL" , JobBridgeGenericEP.GetRFLClassSchema(true), "ReplaceURLText", string.Empty);
				MemberSchema.JobReplaceURL.Tags["gemini::generated"] = "true";
				MemberSchema.JobReplaceURL.Tags["gemini::reftype"] = "single";
				MemberSchema.JobReplaceURL.Tags["gemini::reversereftype"] = "single";

				_schema.Complete = true;
			}
		}
		#endregion

		#region Public members

		public class MemberSchema : InformationBase.MemberSchema
		{
			public static MelvoRa.Gemini.SellenorRFLSchemaElement JobReplaceAttachment { get; internal set; }
			public static MelvoRa.Gemini.SellenorRFLSchemaElement JobReplaceURL { get; internal set; }
		}
		#endregion
		#endregion



		/// <summary>
		/// <para type="element">member of JobBridgeGenericEP relation set JobReplaceAttachment</para>
		/// </summary>
		public JobBridgeGenericEP JobReplaceAttachment
		{
			get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<JobBridgeGenericEP>(DBContext, JobBridgeGenericEP.MemberSchema.ReplaceAttachmentText, ObjectID); }
			set
			{
				var oldValue = JobReplaceAttachment;
				if(oldValue != value && oldValue != null)
					oldValue.ReplaceAttachmentText = null;
				if(value != null)
					value.ReplaceAttachmentText = this;
			}
		}
		/// <summary>
		/// <para type="element">member of JobBridgeGenericEP relation set JobReplaceURL</para>
		/// </summary>
		public JobBridgeGenericEP JobReplaceURL
		{
			get { return MelvoRa.Gemini.Contexts.GetInstanceFrom<JobBridgeGenericEP>(DBContext, JobBridgeGenericEP.MemberSchema.ReplaceURLText, ObjectID); }
			set
			{
				var oldValue = JobReplaceURL;
				if(oldValue != value && oldValue != null)
					oldValue.ReplaceURLText = null;
				if(value != null)
					value.ReplaceURLText = this;
			}
		}
		
		#region Constructors
		
		public BridgeReplaceText() : base()
		{
		}

		public BridgeReplaceText(BridgeReplaceText other)
		: base(other)
		{
		}
		#endregion
		
		#region RFL
		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override MelvoRa.Gemini.SellenorRFLSchema Schema { get { return _schema; } }

		public BridgeReplaceText Clone() { return (BridgeReplaceText)((MelvoRa.Gemini.SellenorReflection) this).CloneRFL(); }

		public override MelvoRa.Gemini.SellenorReflection CloneRFL() { return new BridgeReplaceText(this); }

		private static MelvoRa.Gemini.SellenorReflection CreateRFL() { return new BridgeReplaceText(); }
		#endregion
	}
}
