using System;

using MelvoRa.Gemini;

namespace TC
{
	/// <summary>
	/// Implements the collection type db-object 'TrailerPositionPattern' of the context model 'TrailerCreationModel'.
	/// </summary>
	public class TrailerPositionPattern : SellenorDBEntityTC
	{
		#region Schema

		/// <summary>
		/// Contains the member schema elements as static fields.
		/// </summary>
		public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			/// <summary>
			/// Gets the member schema element 'Active'.
			/// </summary>
			public static SellenorRFLSchemaElement Active
			{
				get;
				internal set;
			}

			/// <summary>
			/// Gets the member schema element 'AllowOverride'.
			/// </summary>
			public static SellenorRFLSchemaElement AllowOverride
			{
				get;
				internal set;
			}

			/// <summary>
			/// Gets the member schema element 'Comment'.
			/// </summary>
			public static SellenorRFLSchemaElement Comment
			{
				get;
				internal set;
			}

			/// <summary>
			/// Gets the member schema element 'DisplayName'.
			/// </summary>
			public static SellenorRFLSchemaElement DisplayName
			{
				get;
				internal set;
			}

			/// <summary>
			/// Gets the member schema element 'Pattern'.
			/// </summary>
			public static SellenorRFLSchemaElement Pattern
			{
				get;
				internal set;
			}

			/// <summary>
			/// Gets the member schema element 'PatternType'.
			/// </summary>
			public static SellenorRFLSchemaElement PatternType
			{
				get;
				internal set;
			}

			/// <summary>
			/// Gets the member schema element 'Override'.
			/// </summary>
			public static SellenorRFLSchemaElement Override
			{
				get;
				internal set;
			}
		}

		/// <summary>
		/// The reflection schema object.
		/// </summary>
		private static SellenorRFLSchema _schema;

		/// <summary>
		/// Initializes the schema object if it is necessary.
		/// </summary>
		/// <param name="ignoreInitialization">Specifies if this initialization must be ignored, this is necessary to solve circular dependencies.</param>
		private static void InitSchema(bool ignoreInitialization)
		{
			// The bare schema is created on the first call, so TrailerPosPatternOverride can
			// reference it while the circular setup is still running.
			if ( _schema == null )
				{
				// Set up the schema and all element references.
				_schema = SellenorRFLSchema.Create(
						CreateRFL, "tpp", typeof(TrailerPositionPattern).Name, "urn:schemas:group-ag:content-classes:trailerpositionpattern", "TrailerPositionPattern", typeof(TrailerPositionPattern).Namespace);
				}

			// Set up the parent of this schema, if the initialization is not ignored.
			if ( !ignoreInitialization && !_schema.Complete )
				{
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags[ "classkey" ] = "tpp";
				_schema.Tags[ "language" ] = "lss, ps";
				// This type is tagged as overridable, which marks it for per-tenant override
				// handling.
				_schema.Tags[ "overridable" ] = "yes";

				#region Schema Active

				MemberSchema.Active = _schema.AddSchemaElement(typeof(bool), "Active");

				#endregion
				#region Schema AllowOverride

				MemberSchema.AllowOverride = _schema.AddSchemaElement(typeof(bool), "AllowOverride");

				#endregion
				#region Schema Comment

				MemberSchema.Comment = _schema.AddSchemaElement(typeof(string), "Comment");
				// The comment is edited as multi-line text and is included in language export.
				MemberSchema.Comment.Tags["EditHint"] = "MULTILINE";
				MemberSchema.Comment.Tags["LanguageHint"] = "EXPORT";

				#endregion
				#region Schema DisplayName

				MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName");
				// The display name is included in language export. The pattern text is not.
				MemberSchema.DisplayName.Tags["LanguageHint"] = "EXPORT";

				#endregion
				#region Schema Pattern

				MemberSchema.Pattern = _schema.AddSchemaElement(typeof(string), "Pattern");
				MemberSchema.Pattern.Tags["EditHint"] = "MULTILINE";

				#endregion
				#region Schema PatternType

				// PatternType is stored as a long holding an enum value. The enum is identified
				// only by the type name in the tag.
				MemberSchema.PatternType = _schema.AddSchemaElement(typeof(long), "PatternType");
				MemberSchema.PatternType.Tags["gemini::enumtypename"] = "TrailerPosPatType";

				#endregion
				#region Schema Override

				// This pure relation stores no key here. The override holds Original_RefID, which
				// points to this pattern, and true avoids starting the override's full setup from
				// inside this one.
				MemberSchema.Override = _schema.AddPureRelationElement("Override", TrailerPosPatternOverride.GetRFLClassSchema(true), "Original");
				
				// The link is one-to-one, so a pattern has at most one override.
				MemberSchema.Override.Tags[ "gemini::reftype" ] = "single";
				MemberSchema.Override.Tags[ "gemini::reversereftype" ] = "single";

				#endregion

				// This is marked complete only after all seven elements exist, so repeated calls
				// register nothing twice.
				_schema.Complete = true;
				}
		}

		#endregion
		#region Properties

		/// <summary>
		/// Gets or sets the schema property 'Active'.
		/// </summary>
		public Boolean Active
		{
			get
			{
				return m_blnActive;
			}
			set
			{
				SetChanged(MemberSchema.Active, m_blnActive, value);
				m_blnActive = value;
			}
		}

		/// <summary>
		/// Gets or sets the schema property 'AllowOverride'.
		/// </summary>
		public Boolean AllowOverride
		{
			get
			{
				return m_blnAllowOverride;
			}
			set
			{
				SetChanged(MemberSchema.AllowOverride, m_blnAllowOverride, value);
				m_blnAllowOverride = value;
			}
		}

		/// <summary>
		/// Gets or sets the schema property 'Comment'.
		/// </summary>
		public String Comment
		{
			get
			{
				return m_wstrComment;
			}
			set
			{
				SetChanged(MemberSchema.Comment, m_wstrComment, value);
				m_wstrComment = value;
			}
		}

		/// <summary>
		/// Gets or sets the schema property 'DisplayName'.
		/// </summary>
		public String DisplayName
		{
			get
			{
				return m_wstrDisplayName;
			}
			set
			{
				SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
				m_wstrDisplayName = value;
			}
		}

		/// <summary>
		/// Gets or sets the schema property 'Pattern'.
		/// </summary>
		public String Pattern
		{
			get
			{
				return m_wstrPattern;
			}
			set
			{
				SetChanged(MemberSchema.Pattern, m_wstrPattern, value);
				m_wstrPattern = value;
			}
		}

		/// <summary>
		/// Gets or sets the schema enum property 'PatternType'.
		/// </summary>
		public long PatternType
		{
			get
			{
				return m_enuPatternType;
			}
			set
			{
				SetChanged(MemberSchema.PatternType, m_enuPatternType, value);
				m_enuPatternType = value;
			}
		}

		/// <summary>
		/// Gets or sets the schema relation property 'Override'.
		/// </summary>
		public TrailerPosPatternOverride Override
		{
			get
			{
				// The override is found by searching the context for the entity whose Original
				// equals this ObjectID. Nothing is stored on the pattern.
				return Contexts.GetInstanceFrom<TrailerPosPatternOverride>(DBContext, TrailerPosPatternOverride.MemberSchema.Original, ObjectID);
			}
			set
			{
				// The current override is read before anything changes, so it can be released if
				// it is being replaced.
				TrailerPosPatternOverride oldValue = Override;
				// Clearing the old override's Original first keeps two overrides from pointing at
				// this pattern at once. When the same instance is assigned again, it is left
				// attached.
				if ( oldValue != value && oldValue != null )
					{
					// The old reference is not the same and exists, we must free the old reference to this object.
					oldValue.Original = null;
					}
				// The new relation is set through the other end.
				if ( value != null )
					{
					// The link is written on the override side, since that is where the key lives.
					// Assigning null only detaches the old override.
					value.Original = this;
					}
				}
		}
		#endregion
		#region Aggregates

		#endregion
		#region Functions

		#endregion
		#region Member fields

		/// <summary>
		/// The attribute 'Active'.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private Boolean m_blnActive;

		/// <summary>
		/// The attribute 'AllowOverride'.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private Boolean m_blnAllowOverride;

		/// <summary>
		/// The attribute 'Comment'.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private String m_wstrComment;

		/// <summary>
		/// The attribute 'DisplayName'.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private String m_wstrDisplayName;

		/// <summary>
		/// The attribute 'Pattern'.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private String m_wstrPattern;

		/// <summary>
		/// The attribute 'PatternType'.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private long m_enuPatternType;
		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="TrailerPositionPattern"/> class.
		/// </summary>
		public TrailerPositionPattern() : base()
		{
			// A new pattern starts inactive, not overridable, with empty text and pattern type 0.
			m_blnActive = false;
			m_blnAllowOverride = false;
			m_wstrComment = "";
			m_wstrDisplayName = "";
			m_wstrPattern = "";
			m_enuPatternType = 0L;
			m_blnActive = false;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TrailerPositionPattern"/> class using the values of the paremeter objets.
		/// </summary>
		/// <param name="other">The parameter with the initial values.</param>
		public TrailerPositionPattern(TrailerPositionPattern other) : base(other)
		{
			// Only the attributes are copied. The override belongs to the override row and does
			// not travel with the clone.
			m_blnActive = other.m_blnActive;
			m_blnAllowOverride = other.m_blnAllowOverride;
			m_wstrComment = other.m_wstrComment;
			m_wstrDisplayName = other.m_wstrDisplayName;
			m_wstrPattern = other.m_wstrPattern;
			m_enuPatternType = other.m_enuPatternType;
		}
		#endregion
		#region RFL Accessor
		#pragma warning disable 114

		/// <summary>
		/// Gets the type schema object of this RFL object.
		/// </summary>
		public static SellenorRFLSchema ClassSchema
		{
			get
			{
				return GetRFLClassSchema(false);
			}
		}

		/// <summary>
		/// Gets the type schema object of this RFL object.
		/// </summary>
		/// <param name="ignoreInitialization">Specifies if this initialization must be ignored, this is necessary to solve circular dependencies.</param>
		/// <returns>The reflection schema object.</returns>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization = false)
		{
			InitSchema(ignoreInitialization);
			// A default call completes the schema before returning it, so callers outside the
			// circular setup never see a half-built schema.
			return _schema;
		}

		/// <summary>
		/// Gets the type schema object of this RFL object.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
				// This returns the static field directly. It relies on the schema having been
				// obtained once through GetRFLClassSchema.
				return _schema;
			}
		}

		#pragma warning restore 114
		#endregion
		#region Clone

		/// <summary>
		/// Clones this object and returns the clone.
		/// </summary>
		/// <returns>The clone.</returns>
		public TrailerPositionPattern Clone()
		{
			return (TrailerPositionPattern)CloneRFL();
		}

		/// <summary>
		/// Clones this object using the reflection interface and returns the clone.
		/// </summary>
		/// <returns>The clone.</returns>
		public override SellenorReflection CloneRFL()
		{
			return new TrailerPositionPattern(this);
		}

		/// <summary>
		/// Creates a new instances of this type and returns it as an RFL object.
		/// </summary>
		/// <returns>The RFL object.</returns>
		private static SellenorReflection CreateRFL()
		{
			return new TrailerPositionPattern();
		}
		#endregion
	}

}
