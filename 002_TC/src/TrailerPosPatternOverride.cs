using System;

using MelvoRa.Gemini;

namespace TC
{
	/// <summary>
	/// Implements the collection type db-object 'TrailerPosPatternOverride' of the context model 'TrailerCreationModel'.
	/// </summary>
	public class TrailerPosPatternOverride : TenantOverride
	{
		#region Schema

		/// <summary>
		/// Contains the member schema elements as static fields.
		/// </summary>
		public new class MemberSchema : TenantOverride.MemberSchema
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
			/// Gets the member schema element 'Pattern'.
			/// </summary>
			public static SellenorRFLSchemaElement Pattern
			{
				get;
				internal set;
			}

			/// <summary>
			/// Gets the member schema element 'Original'.
			/// </summary>
			public static SellenorRFLSchemaElement Original
			{
				get;
				internal set;
			}
		}

		/// <summary>
		/// The reflection schema object.
		/// </summary>
		new private static SellenorRFLSchema _schema;

		/// <summary>
		/// Initializes the schema object if it is necessary.
		/// </summary>
		/// <param name="ignoreInitialization">Specifies if this initialization must be ignored, this is necessary to solve circular dependencies.</param>
		new private static void InitSchema(bool ignoreInitialization)
		{
			// The bare schema is created on the first call, so TrailerPositionPattern can
			// reference it during its own setup.
			if ( _schema == null )
				{
				// Set up the schema and all element references.
				_schema = SellenorRFLSchema.Create(
						CreateRFL, "tppov", typeof(TrailerPosPatternOverride).Name, "urn:schemas:group-ag:content-classes:trailerpospatternoverride", "TrailerPosPatternOverride", typeof(TrailerPosPatternOverride).Namespace);
				}

			// Set up the parent of this schema, if the initialization is not ignored.
			if ( !ignoreInitialization && !_schema.Complete )
				{
				// The parent is the full TenantOverride schema. Only the members that differ from
				// the base are added here.
				_schema.Parent = TenantOverride.GetRFLClassSchema(false);
				_schema.Tags[ "classkey" ] = "tppov";

				#region Schema Active

				// Active and Pattern are the pattern fields a tenant override can replace.
				MemberSchema.Active = _schema.AddSchemaElement(typeof(bool), "Active");

				#endregion
				#region Schema Pattern

				MemberSchema.Pattern = _schema.AddSchemaElement(typeof(string), "Pattern");
				MemberSchema.Pattern.Tags["EditHint"] = "MULTILINE";

				#endregion
				#region Schema Original

				// The override stores the key to its pattern in Original_RefID. The pattern sees
				// this entity through its pure "Override" relation.
				MemberSchema.Original = _schema.AddRelationSchemaElement( typeof(TrailerPositionPattern), "Original_RefID", TrailerPositionPattern.GetRFLClassSchema(true), "Override");
				
				// The override is tagged as an aggregate of its original pattern, one to one.
				MemberSchema.Original.Tags[ "aggregate" ] = "aggregate";
				MemberSchema.Original.Tags[ "gemini::reftype" ] = "single";
				MemberSchema.Original.Tags[ "gemini::reversereftype" ] = "single";

				#endregion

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
		/// Gets or sets the schema element 'Original'.
		/// </summary>
		public TrailerPositionPattern Original
		{
			get
			{
				// The original pattern is resolved from the context by id on each read.
				return Contexts.GetInstance<TrailerPositionPattern>(DBContext, m_refOriginal);
			}
			set
			{
				// Only the object id of the pattern is kept. TrailerPositionPattern.Override
				// relies on this setter to attach and detach the link.
				long lngNewValue = Contexts.GetObjectID(value);
				// The old id is recorded before the field changes, so tracking sees the relink.
				SetChanged(MemberSchema.Original, m_refOriginal, lngNewValue);
				m_refOriginal = lngNewValue;
			}
		}

		/// <summary>
		/// Gets or sets the schema element 'Original'.
		/// </summary>
		public long Original_RefID
		{
			get
			{
				return m_refOriginal;
			}
			set
			{
				// This writes the same key as Original, under the same schema element.
				SetChanged(MemberSchema.Original, m_refOriginal, value);
				m_refOriginal = value;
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
		new private Boolean m_blnActive;

		/// <summary>
		/// The attribute 'Pattern'.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private String m_wstrPattern;

		/// <summary>
		/// The element 'Original'.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private long m_refOriginal;
		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="TrailerPosPatternOverride"/> class.
		/// </summary>
		public TrailerPosPatternOverride() : base()
		{
			m_blnActive = false;
			m_wstrPattern = "";
			m_refOriginal = 0L;
			m_blnActive = false;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TrailerPosPatternOverride"/> class using the values of the paremeter objets.
		/// </summary>
		/// <param name="other">The parameter with the initial values.</param>
		public TrailerPosPatternOverride(TrailerPosPatternOverride other) : base(other)
		{
			// Only the attributes are copied. The base constructor handles the TenantOverride
			// part.
			m_blnActive = other.m_blnActive;
			m_wstrPattern = other.m_wstrPattern;
		}
		#endregion
		#region RFL Accessor
		#pragma warning disable 114

		/// <summary>
		/// Gets the type schema object of this RFL object.
		/// </summary>
		new public static SellenorRFLSchema ClassSchema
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
		new public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization = false)
		{
			// This hides the base accessor, so the call initialises and returns this type's
			// schema, not the TenantOverride one.
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Gets the type schema object of this RFL object.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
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
		public TrailerPosPatternOverride Clone()
		{
			return (TrailerPosPatternOverride)CloneRFL();
		}

		/// <summary>
		/// Clones this object using the reflection interface and returns the clone.
		/// </summary>
		/// <returns>The clone.</returns>
		public override SellenorReflection CloneRFL()
		{
			return new TrailerPosPatternOverride(this);
		}

		/// <summary>
		/// Creates a new instances of this type and returns it as an RFL object.
		/// </summary>
		/// <returns>The RFL object.</returns>
		private static SellenorReflection CreateRFL()
		{
			return new TrailerPosPatternOverride();
		}
		#endregion
	}
}
