/*
 * Holds a condition with a boolean, KeepIfNoExec, and a string, Value, on top of ConditionBase. On
 * a full initialization InitSchema links the class schema to ConditionBase's and registers both
 * settings in MemberSchema. The setters report each change through SetChanged with the matching
 * element before storing it, and CloneRFL copies both fields through the copy constructor.
 */
namespace TC
{
	using MelvoRa.Gemini;

	using MelvoRa.Cymerel;

	public class CndCommand : ConditionBase
	{
		public class MemberSchema : ConditionBase.MemberSchema
		{
			public static SellenorRFLSchemaElement KeepIfNoExec { get; internal set; } = null;
			public static SellenorRFLSchemaElement Value { get; internal set; } = null;
		}



		#region Member variables

#pragma warning disable 0414		// Disable compiler warning
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnKeepIfNoExec = false;
#pragma warning restore 0414		// Re-enable compiler warning

#pragma warning disable 0414		// Disable compiler warning
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrValue = "";
#pragma warning restore 0414		// Re-enable compiler warning

		#endregion

		private static SellenorRFLSchema _schema = null;
		/// <summary>
		/// Creates the schema on the first call; the element registration runs only once, on the
		/// first call with ignoreInitialization false, because it sets Complete at the end.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "coco", "CndCommand", "urn:schemas:group-ag:content-classes:cndcommand", "CndCommand", typeof(CndCommand).Namespace);

			if ((!ignoreInitialization) && (!_schema.Complete))
			{
				_schema.Parent = ConditionBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "coco";

				MemberSchema.KeepIfNoExec = _schema.AddSchemaElement(typeof(bool), "KeepIfNoExec");
				MemberSchema.Value = _schema.AddSchemaElement(typeof(string), "Value");

				_schema.Complete = true;
			}
		}

		public bool KeepIfNoExec
		{
			get { return m_blnKeepIfNoExec; }
			set
			{
				// The old value is passed before the field changes, which SetChanged needs in
				// order to see the difference.
				SetChanged(MemberSchema.KeepIfNoExec, m_blnKeepIfNoExec, value);
				m_blnKeepIfNoExec = value;
			}
		}

		public string Value
		{
			get { return m_wstrValue; }
			set
			{
				SetChanged(MemberSchema.Value, m_wstrValue, value);
				m_wstrValue = value;
			}
		}

		/// <summary>
		/// Both defaults match the field initializers, so a new command starts with KeepIfNoExec
		/// false and an empty Value.
		/// </summary>
		public CndCommand()
			:base()
		{
			// From schema defaults
			m_blnKeepIfNoExec = false;
			m_wstrValue = "";
		}

		public CndCommand(CndCommand other)
			:base(other)
		{
			this.m_blnKeepIfNoExec = other.m_blnKeepIfNoExec;
			this.m_wstrValue = other.m_wstrValue;
		}

		public new static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Returns the static field without calling InitSchema, so it is null until ClassSchema or
		/// GetRFLClassSchema has run for this class.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get { return _schema; }
		}

		public new CndCommand Clone()
		{
			return (CndCommand) this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new CndCommand(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new CndCommand();
		}
	}
}
