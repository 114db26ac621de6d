using System.Diagnostics;

namespace TC
{
	/// <summary>
	/// Copy-to-mailbox job. Its settings are plain values, and each change is reported through
	/// SetChanged so it can be tracked against the schema elements built in InitSchema.
	/// </summary>
	public class JobCopyToMailbox: JobBase
	{
#region Constructor

		/// <summary>
		/// Strings start as "" rather than null, and the enum-like longs start at 0, so a new job
		/// has a defined value for every schema element.
		/// </summary>
		public JobCopyToMailbox() : base()
		{
			m_blnCreateOneCopyOnly = false;
			m_wstrCustomFolderName = "";
			m_enuCustomFolderType = 0;
			m_enuReplaceMethod = 0;
			m_wstrSubjectExtension = "";
			m_enuSubjectExtensionType = 0;
			m_enuTargetMailbox = 0;
			m_blnUpdateUnchanged = false;
			m_blnUseCustomFolder = false;
		}
#endregion

#region Public properties
		public bool CreateOneCopyOnly
		{
			get { return m_blnCreateOneCopyOnly; }
			// SetChanged runs before the field is overwritten so it still receives the old value
			// next to the new one. Reversing the two lines would pass the new value twice. The
			// same order is kept in every setter below.
			set { SetChanged(JobCopyToMailbox.MemberSchema.CreateOneCopyOnly, this.m_blnCreateOneCopyOnly, value);
				this.m_blnCreateOneCopyOnly = value;
			}
		}

		public string CustomFolderName
		{
			get { return m_wstrCustomFolderName; }
			set { SetChanged(JobCopyToMailbox.MemberSchema.CustomFolderName, this.m_wstrCustomFolderName, value);
				this.m_wstrCustomFolderName = value;
			}
		}

		/// <summary>
		/// Holds a numeric enum value. Its enum type is named only by the "gemini::enumtypename"
		/// tag set in InitSchema, and no range is checked here.
		/// </summary>
		public long CustomFolderType
		{
			get { return m_enuCustomFolderType; }
			set { SetChanged(JobCopyToMailbox.MemberSchema.CustomFolderType, this.m_enuCustomFolderType, value);
				this.m_enuCustomFolderType = value;
			}
		}

		public long ReplaceMethod
		{
			get { return m_enuReplaceMethod; }
			set { SetChanged(JobCopyToMailbox.MemberSchema.ReplaceMethod, this.m_enuReplaceMethod, value);
				this.m_enuReplaceMethod = value;
			}
		}

		public string SubjectExtension
		{
			get { return m_wstrSubjectExtension; }
			set { SetChanged(JobCopyToMailbox.MemberSchema.SubjectExtension, this.m_wstrSubjectExtension, value);
				this.m_wstrSubjectExtension = value;
			}
		}

		public long SubjectExtensionType
		{
			get { return m_enuSubjectExtensionType; }
			set { SetChanged(JobCopyToMailbox.MemberSchema.SubjectExtensionType, this.m_enuSubjectExtensionType, value);
				this.m_enuSubjectExtensionType = value;
			}
		}

		public long TargetMailbox
		{
			get { return m_enuTargetMailbox; }
			set { SetChanged(JobCopyToMailbox.MemberSchema.TargetMailbox, this.m_enuTargetMailbox, value);
				this.m_enuTargetMailbox = value;
			}
		}

		public bool UpdateUnchanged
		{
			get { return m_blnUpdateUnchanged; }
			set { SetChanged(JobCopyToMailbox.MemberSchema.UpdateUnchanged, this.m_blnUpdateUnchanged, value);
				this.m_blnUpdateUnchanged = value;
			}
		}

		public bool UseCustomFolder
		{
			get { return m_blnUseCustomFolder; }
			set { SetChanged(JobCopyToMailbox.MemberSchema.UseCustomFolder, this.m_blnUseCustomFolder, value);
				this.m_blnUseCustomFolder = value;
			}
		}

#endregion

#region Privates
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnCreateOneCopyOnly;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrCustomFolderName;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuCustomFolderType;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuReplaceMethod;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrSubjectExtension;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuSubjectExtensionType;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuTargetMailbox;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUpdateUnchanged;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUseCustomFolder;
#endregion

#region RFL
		#region Schema
		private static MelvoRa.Gemini.SellenorRFLSchema _schema;

		/// <summary>
		/// Builds the class schema lazily in two phases. The first call only creates the empty
		/// schema object. A later call with ignoreInitialization false fills in the parent and
		/// members once and then sets Complete, so repeated calls return early.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(
					new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL),
					"jobcpmbox", "JobCopyToMailbox",
					"urn:schemas:group-ag:content-classes:jobcopytomailbox",
					"JobCopyToMailbox",
					typeof(JobCopyToMailbox).Namespace
				);
			}

			// With ignoreInitialization true, callers get the schema object even if its members
			// are not yet registered. Other classes use this to reference this class in a relation
			// without forcing its full build.
			if (ignoreInitialization || _schema.Complete)
				return;

			// Requesting the base schema with false makes the parent complete before this class's
			// own members are added on top of it.
			_schema.Parent = JobBase.GetRFLClassSchema(false);
			// The "classkey" tag repeats the short key passed to Create. The two must stay equal.
			_schema.Tags["classkey"] = "jobcpmbox";

			// Create the schema
			MemberSchema.CreateOneCopyOnly = _schema.AddSchemaElement(
				typeof(bool), "CreateOneCopyOnly", 0	// Atomic member
			);

			MemberSchema.CustomFolderName = _schema.AddSchemaElement(
				typeof(string), "CustomFolderName", 0	// Atomic member
			);

			MemberSchema.CustomFolderType = _schema.AddSchemaElement(
				typeof(long), "CustomFolderType", 0	// Atomic member
			);

			// The tag links this plain long to a named enum type. The long field itself accepts
			// any value.
			MemberSchema.CustomFolderType.Tags["gemini::enumtypename"] = "CopyToMbxCustomFolderType";

			MemberSchema.ReplaceMethod = _schema.AddSchemaElement(
				typeof(long), "ReplaceMethod", 0	// Atomic member
			);

			MemberSchema.ReplaceMethod.Tags["gemini::enumtypename"] = "CopyToMbxReplaceMethod";

			MemberSchema.SubjectExtension = _schema.AddSchemaElement(
				typeof(string), "SubjectExtension", 0	// Atomic member
			);

			MemberSchema.SubjectExtensionType = _schema.AddSchemaElement(
				typeof(long), "SubjectExtensionType", 0	// Atomic member
			);

			MemberSchema.SubjectExtensionType.Tags["gemini::enumtypename"] = "ExtensionType";

			MemberSchema.TargetMailbox = _schema.AddSchemaElement(
				typeof(long), "TargetMailbox", 0	// Atomic member
			);

			MemberSchema.TargetMailbox.Tags["gemini::enumtypename"] = "SenderMailbox";

			MemberSchema.UpdateUnchanged = _schema.AddSchemaElement(
				typeof(bool), "UpdateUnchanged", 0	// Atomic member
			);

			MemberSchema.UseCustomFolder = _schema.AddSchemaElement(
				typeof(bool), "UseCustomFolder", 0	// Atomic member
			);

			// Setting Complete last means a build that throws partway leaves Complete false, so
			// the next call runs the member registration again.
			_schema.Complete = true;
		}

		/// <summary>Rfl schema information</summary>
		public class MemberSchema: JobBase.MemberSchema
		{
			/// <summary>Reflection information for the member CreateOneCopyOnly</summary>
			public new static MelvoRa.Gemini.SellenorRFLSchemaElement CreateOneCopyOnly { get; internal set; }

			/// <summary>Reflection information for the member CustomFolderName</summary>
			public new static MelvoRa.Gemini.SellenorRFLSchemaElement CustomFolderName { get; internal set; }

			/// <summary>Reflection information for the member CustomFolderType</summary>
			public new static MelvoRa.Gemini.SellenorRFLSchemaElement CustomFolderType { get; internal set; }

			/// <summary>Reflection information for the member ReplaceMethod</summary>
			public new static MelvoRa.Gemini.SellenorRFLSchemaElement ReplaceMethod { get; internal set; }

			/// <summary>Reflection information for the member SubjectExtension</summary>
			public new static MelvoRa.Gemini.SellenorRFLSchemaElement SubjectExtension { get; internal set; }

			/// <summary>Reflection information for the member SubjectExtensionType</summary>
			public new static MelvoRa.Gemini.SellenorRFLSchemaElement SubjectExtensionType { get; internal set; }

			/// <summary>Reflection information for the member TargetMailbox</summary>
			public new static MelvoRa.Gemini.SellenorRFLSchemaElement TargetMailbox { get; internal set; }

			/// <summary>Reflection information for the member UpdateUnchanged</summary>
			public new static MelvoRa.Gemini.SellenorRFLSchemaElement UpdateUnchanged { get; internal set; }

			/// <summary>Reflection information for the member UseCustomFolder</summary>
			public new static MelvoRa.Gemini.SellenorRFLSchemaElement UseCustomFolder { get; internal set; }
		} // MemberSchema

		/// <summary>Reflection information for the class</summary>
		public new static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}

		/// <summary>Access to the RFL schema in a special initialization mode</summary>
		/// <param name="ignoreInitialization">if set to <c>true</c> this method does not perform
		/// any schema initialization and returns always a <c>SellenorRFLSchema</c> instance that
		/// must not be modified.</param>
		/// <returns>the schema information for this class</returns>
		public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			JobCopyToMailbox.InitSchema(ignoreInitialization);
			return _schema;
		}
		#endregion

		#region Overrides

		/// <summary>Returns the reflection information for this object</summary>
		public override MelvoRa.Gemini.SellenorRFLSchema Schema
		{
			// Returns the static field directly without running InitSchema, so it returns a
			// complete schema only after GetRFLClassSchema or ClassSchema has been called.
			get { return _schema; }
		}

		/// <summary>Returns a new cloned instance of this object</summary>
		public new JobCopyToMailbox Clone()
		{
			// The cast holds because CloneRFL here always constructs a JobCopyToMailbox.
			return (JobCopyToMailbox) CloneRFL();
		}

		/// <summary>Creates a new copy of this object.</summary>
		/// <returns>a copy of this object. The returned type is a JobCopyToMailbox.</returns>
		public override MelvoRa.Gemini.SellenorReflection CloneRFL()
		{
			return new JobCopyToMailbox(this);
		}

		/// <summary>Copy Constructor</summary>
		/// <remarks>Avoids the object information in the database context when copying the object</remarks>
		/// <param name="other">The object to copy</param>
		public JobCopyToMailbox(JobCopyToMailbox other) : base(other)
		{
				// Every field of this class is copied. Both strings are immutable, so sharing them
				// with the source is enough.
				m_blnCreateOneCopyOnly = other.m_blnCreateOneCopyOnly;
				m_wstrCustomFolderName = other.m_wstrCustomFolderName;
				m_enuCustomFolderType = other.m_enuCustomFolderType;
				m_enuReplaceMethod = other.m_enuReplaceMethod;
				m_wstrSubjectExtension = other.m_wstrSubjectExtension;
				m_enuSubjectExtensionType = other.m_enuSubjectExtensionType;
				m_enuTargetMailbox = other.m_enuTargetMailbox;
				m_blnUpdateUnchanged = other.m_blnUpdateUnchanged;
				m_blnUseCustomFolder = other.m_blnUseCustomFolder;
		}
		#endregion

		#region Factory methods

		/// <summary>
		/// Factory handed to the schema so the reflection layer can create empty instances through
		/// the default constructor.
		/// </summary>
		private static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			return new JobCopyToMailbox();
		}
		#endregion

#endregion
	} // JobCopyToMailbox
}
