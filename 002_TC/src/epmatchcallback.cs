using System;
using MelvoRa.Gemini;




namespace TC
{
	/// <summary>
	/// External Program EPMatchCallback
	/// </summary>
	public class EPMatchCallback : EPRun
	{
		private static SellenorRFLSchema _schema;
		/// <summary>
		/// Creating the schema and completing it are separate steps. A call with true returns the
		/// bare schema object without registering members. Related classes ask for each other's
		/// schema this way, so two classes that name each other do not each wait for the other to
		/// finish.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "epmcb", "EPMatchCallback", "urn:schemas:group-ag:content-classes:epmatchcallback", "EPMatchCallback", typeof(EPMatchCallback).Namespace);
			if (!(ignoreInitialization || _schema.Complete))
			{
				// The parent schema is requested with false, so the base schema is fully built
				// before this one is marked complete.
				_schema.Parent = EPRun.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "epmcb";
				// The link is stored on the job side, in its Callback member. This class keeps no
				// field for it, so the relation is read by looking up that member.
				MemberSchema.JobSimpleAction = _schema.AddPureRelationElement("JobSimpleAction", TC.JobSimpleAction.GetRFLClassSchema(true), "Callback", String.Empty);
				MemberSchema.JobSimpleAction.Tags["gemini::generated"] = "true";
				MemberSchema.JobSimpleAction.Tags["gemini::reftype"] = "single";
				MemberSchema.JobSimpleAction.Tags["gemini::reversereftype"] = "single";
				// This is set last. If registration throws before this line, a later call with
				// false runs the whole block again.
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// Class member reflection
		/// </summary>
		public class MemberSchema : EPRun.MemberSchema
		{
			/// <summary>
			/// Relational member schema element
			/// </summary>
			public static SellenorRFLSchemaElement JobSimpleAction { get; internal set; }
		}

		/// <summary>
		/// The setter works only through the job side. It clears Callback on the job currently
		/// linked, then points the new job at this. Null only detaches the old job. Assigning the
		/// job already linked just sets its Callback again.
		/// </summary>
		public JobSimpleAction JobSimpleAction
		{
			get
			{
				return Contexts.GetInstanceFrom<TC.JobSimpleAction>(DBContext, TC.JobSimpleAction.MemberSchema.Callback, ObjectID);
			}
			set
			{
				JobSimpleAction valOld = JobSimpleAction;
				if (!ReferenceEquals(valOld, value) && valOld != null)
					valOld.Callback = null;
				if (value != null)
					value.Callback = this;
			}
		}





	#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public EPMatchCallback() : base()
		{
		}

			
		/// <summary>
		/// Copy constructor
		/// </summary>
		public EPMatchCallback(EPMatchCallback other) : base(other)
		{
		}

		#endregion







		#region Meta

		/// <summary>
		/// Class Schema. This is the root of this class' reflection. If IgnoreInitialization is set, this is not guaranteed to be initialized.
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// Gets the RFLENTITYSCHEMA. If IgnoreInitialization is not set, the function guarantees that the reflection is fully initialized.
		/// </summary>
		/// <param name="ignoreInitialization"></param>
		/// <returns></returns>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Class member reflection accessor.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			// This returns the field without initializing it. It is null until some call to
			// GetRFLClassSchema has run.
			get { return _schema; }
		}
		#endregion

		/// <summary>
		/// <see cref="No code analysis"/>
		/// </summary>
		public new EPMatchCallback Clone()
		{
			return (EPMatchCallback) CloneRFL();
		}

		/// <summary>
		/// <see cref="No code analysis"/>
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new EPMatchCallback(this);
		}

		/// <summary>
		/// This factory is handed to the schema, which uses it to create empty instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new EPMatchCallback();
		}

		#region Methods




		#region MemberMap
		#endregion MemberMap

		#endregion Methods

	} // class EPMatchCallback

} // namespace TC
