/*
 * Holds a condition with three settings, IncludeParts, Name and NameIsRegex, on top of
 * ConditionBase. On a full initialization InitSchema links the class schema to ConditionBase's and
 * registers the two booleans and the string in MemberSchema. Each setter reports the old and new
 * value to SetChanged with the matching element before storing it, and the copy constructor
 * carries all three fields into clones made by CloneRFL.
 */
namespace TC
{
	using MelvoRa.Gemini;

	using MelvoRa.Cymerel;

	public class CndHasHeader : ConditionBase
	{
		public class MemberSchema : ConditionBase.MemberSchema
		{
			/// <summary>
			/// Filled only after a full InitSchema; until then each is null and the setters pass
			/// null to SetChanged.
			/// </summary>
			public static SellenorRFLSchemaElement IncludeParts { get; internal set; } = null;
			public static SellenorRFLSchemaElement Name { get; internal set; } = null;
			public static SellenorRFLSchemaElement NameIsRegex { get; internal set; } = null;
		}



		#region Member variables

#pragma warning disable 0414		// Disable compiler warning
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnIncludeParts = false;
#pragma warning restore 0414		// Re-enable compiler warning

#pragma warning disable 0414		// Disable compiler warning
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrName = "";
#pragma warning restore 0414		// Re-enable compiler warning

#pragma warning disable 0414		// Disable compiler warning
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnNameIsRegex = false;
#pragma warning restore 0414		// Re-enable compiler warning

		#endregion

		private static SellenorRFLSchema _schema = null;
		/// <summary>
		/// Creates the schema on the first call and registers the three elements only once, on the
		/// first call with ignoreInitialization false.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "cohh", "CndHasHeader", "urn:schemas:group-ag:content-classes:cndhasheader", "CndHasHeader", typeof(CndHasHeader).Namespace);

			if ((!ignoreInitialization) && (!_schema.Complete))
			{
				_schema.Parent = ConditionBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "cohh";

				// IncludeParts and NameIsRegex are registered as bool and Name as string, matching
				// the field types that the setters hand to SetChanged.
				MemberSchema.IncludeParts = _schema.AddSchemaElement(typeof(bool), "IncludeParts");
				MemberSchema.Name = _schema.AddSchemaElement(typeof(string), "Name");
				MemberSchema.NameIsRegex = _schema.AddSchemaElement(typeof(bool), "NameIsRegex");

				_schema.Complete = true;
			}
		}

		public bool IncludeParts
		{
			get { return m_blnIncludeParts; }
			set
			{
				// The old value must be passed before the assignment below, or SetChanged would
				// see no change.
				SetChanged(MemberSchema.IncludeParts, m_blnIncludeParts, value);
				m_blnIncludeParts = value;
			}
		}

		public string Name
		{
			get { return m_wstrName; }
			set
			{
				SetChanged(MemberSchema.Name, m_wstrName, value);
				m_wstrName = value;
			}
		}

		public bool NameIsRegex
		{
			get { return m_blnNameIsRegex; }
			set
			{
				SetChanged(MemberSchema.NameIsRegex, m_blnNameIsRegex, value);
				m_blnNameIsRegex = value;
			}
		}

		/// <summary>
		/// All three defaults match the field initializers, so a new condition has an empty Name
		/// and both flags false.
		/// </summary>
		public CndHasHeader()
			:base()
		{
			// From schema defaults
			m_blnIncludeParts = false;
			m_wstrName = "";
			m_blnNameIsRegex = false;
		}

		/// <summary>
		/// Copies the base state first, then all three fields, so a clone matches the source in
		/// every setting this class adds.
		/// </summary>
		public CndHasHeader(CndHasHeader other)
			:base(other)
		{
			this.m_blnIncludeParts = other.m_blnIncludeParts;
			this.m_wstrName = other.m_wstrName;
			this.m_blnNameIsRegex = other.m_blnNameIsRegex;
		}

		public new static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Returns the static schema without initializing it, so it is null until the class schema
		/// has been requested.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get { return _schema; }
		}

		public new CndHasHeader Clone()
		{
			return (CndHasHeader) this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new CndHasHeader(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new CndHasHeader();
		}
	}
}
