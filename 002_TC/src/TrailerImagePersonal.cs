using System;

using MelvoRa.Gemini;

namespace TC
{
	/// <summary>
	/// Implements the collection type db-object 'TrailerImagePersonal' of the context model 'TrailerCreationModel'.
	/// </summary>
	public class TrailerImagePersonal : TrailerImage
	{
		#region Schema

		/// <summary>
		/// Contains the member schema elements as static fields.
		/// </summary>
		public new class MemberSchema : TrailerImage.MemberSchema
		{
			/// <summary>
			/// Gets the member schema element 'FieldName'.
			/// </summary>
			public static SellenorRFLSchemaElement FieldName
			{
				get;
				internal set;
			}

			/// <summary>
			/// Gets the member schema element 'IgnoreDimensions'.
			/// </summary>
			public static SellenorRFLSchemaElement IgnoreDimensions
			{
				get;
				internal set;
			}

			/// <summary>
			/// Gets the member schema element 'DefaultImage'.
			/// </summary>
			public static SellenorRFLSchemaElement DefaultImage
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
			// The bare schema is created on the first call, even when the flag is true. This lets
			// TrailerImage and related types reference it during their own setup.
			if ( _schema == null )
				{
				// Set up the schema and all element references.
				_schema = SellenorRFLSchema.Create(
						CreateRFL, "tip", typeof(TrailerImagePersonal).Name, "urn:schemas:group-ag:content-classes:trailerimagepersonal", "TrailerImagePersonal", typeof(TrailerImagePersonal).Namespace);
				}

			// Set up the parent of this schema, if the initialization is not ignored.
			if ( !ignoreInitialization && !_schema.Complete )
				{
				// The parent is the TrailerImage schema, fully initialised. This type's elements
				// extend the base image elements.
				_schema.Parent = TrailerImage.GetRFLClassSchema(false);
				_schema.Tags[ "classkey" ] = "tip";
				// Unlike the category, this type is tagged for both the "lss" and "ps" languages.
				_schema.Tags[ "language" ] = "lss, ps";

				#region Schema FieldName

				MemberSchema.FieldName = _schema.AddSchemaElement(typeof(string), "FieldName");

				#endregion
				#region Schema IgnoreDimensions

				MemberSchema.IgnoreDimensions = _schema.AddSchemaElement(typeof(bool), "IgnoreDimensions");

				#endregion
				#region Schema DefaultImage

				// The relation stores a foreign key in DefaultImage_RefID that points to another
				// TrailerImage. From the other side, "IsDefaultFor" collects every personal image
				// that uses that image as its default.
				MemberSchema.DefaultImage = _schema.AddRelationSchemaElement( typeof(TrailerImage), "DefaultImage_RefID", TrailerImage.GetRFLClassSchema(true), "IsDefaultFor");
				
				// Each personal image has at most one default image, and one image can serve as
				// the default for many.
				MemberSchema.DefaultImage.Tags[ "gemini::reftype" ] = "single";
				MemberSchema.DefaultImage.Tags[ "gemini::reversereftype" ] = "multi";

				#endregion

				_schema.Complete = true;
				}
		}

		#endregion
		#region Properties

		/// <summary>
		/// Gets or sets the schema property 'FieldName'.
		/// </summary>
		public String FieldName
		{
			get
			{
				return m_wstrFieldName;
			}
			set
			{
				SetChanged(MemberSchema.FieldName, m_wstrFieldName, value);
				m_wstrFieldName = value;
			}
		}

		/// <summary>
		/// Gets or sets the schema property 'IgnoreDimensions'.
		/// </summary>
		public Boolean IgnoreDimensions
		{
			get
			{
				return m_blnIgnoreDimensions;
			}
			set
			{
				SetChanged(MemberSchema.IgnoreDimensions, m_blnIgnoreDimensions, value);
				m_blnIgnoreDimensions = value;
			}
		}

		/// <summary>
		/// Gets or sets the schema element 'DefaultImage'.
		/// </summary>
		public TrailerImage DefaultImage
		{
			get
			{
				// The image is resolved from the context on each read, using the stored id.
				return Contexts.GetInstance<TrailerImage>(DBContext, m_refDefaultImage);
			}
			set
			{
				// Only the object id is kept, so the setter reduces the assigned entity to its id
				// before tracking the change.
				long lngNewValue = Contexts.GetObjectID(value);
				// The previous id is passed before the field is updated, so change tracking
				// records the old value.
				SetChanged(MemberSchema.DefaultImage, m_refDefaultImage, lngNewValue);
				m_refDefaultImage = lngNewValue;
			}
		}

		/// <summary>
		/// Gets or sets the schema element 'DefaultImage'.
		/// </summary>
		public long DefaultImage_RefID
		{
			get
			{
				return m_refDefaultImage;
			}
			set
			{
				// This setter writes the same field as DefaultImage, under the same schema
				// element. Both paths are tracked as one change.
				SetChanged(MemberSchema.DefaultImage, m_refDefaultImage, value);
				m_refDefaultImage = value;
			}
		}
		#endregion
		#region Aggregates

		#endregion
		#region Functions

		#endregion
		#region Member fields

		/// <summary>
		/// The attribute 'FieldName'.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private String m_wstrFieldName;

		/// <summary>
		/// The attribute 'IgnoreDimensions'.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private Boolean m_blnIgnoreDimensions;

		/// <summary>
		/// The element 'DefaultImage'.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private long m_refDefaultImage;
		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="TrailerImagePersonal"/> class.
		/// </summary>
		public TrailerImagePersonal() : base()
		{
			// A new instance starts with an empty field name, dimensions honoured, and a reference
			// id of 0.
			m_wstrFieldName = "";
			m_blnIgnoreDimensions = false;
			m_refDefaultImage = 0L;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TrailerImagePersonal"/> class using the values of the paremeter objets.
		/// </summary>
		/// <param name="other">The parameter with the initial values.</param>
		public TrailerImagePersonal(TrailerImagePersonal other) : base(other)
		{
			m_wstrFieldName = other.m_wstrFieldName;
			m_blnIgnoreDimensions = other.m_blnIgnoreDimensions;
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
		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization = false)
		{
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
		public new TrailerImagePersonal Clone()
		{
			return (TrailerImagePersonal)CloneRFL();
		}

		/// <summary>
		/// Clones this object using the reflection interface and returns the clone.
		/// </summary>
		/// <returns>The clone.</returns>
		public override SellenorReflection CloneRFL()
		{
			return new TrailerImagePersonal(this);
		}

		/// <summary>
		/// Creates a new instances of this type and returns it as an RFL object.
		/// </summary>
		/// <returns>The RFL object.</returns>
		private static SellenorReflection CreateRFL()
		{
			return new TrailerImagePersonal();
		}
		#endregion
	}
}
