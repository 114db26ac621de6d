using MelvoRa.Gemini;

namespace TC
{
	/// <summary>
	/// Implements the collection type db-object 'TrailerImageQRCode' of the context model 'TrailerCreationModel'.
	/// </summary>
	public class TrailerImageQRCode : TrailerImage
	{
		#region Schema

		/// <summary>
		/// Contains the member schema elements as static fields.
		/// </summary>
		public new class MemberSchema : TrailerImage.MemberSchema
		{
			/// <summary>
			/// Gets the member schema element 'ImageData'.
			/// </summary>
			public static SellenorRFLSchemaElement ImageData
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
			// The bare schema exists from the first call. TrailerAttaText can then link back to it
			// while its own setup is still running.
			if ( _schema == null )
				{
				// Set up the schema and all element references.
				_schema = SellenorRFLSchema.Create(
						CreateRFL, "trimgqr", typeof(TrailerImageQRCode).Name, "urn:schemas:group-ag:content-classes:trailerimageqrcode", "TrailerImageQRCode", typeof(TrailerImageQRCode).Namespace);
				}

			// Set up the parent of this schema, if the initialization is not ignored.
			if ( !ignoreInitialization && !_schema.Complete )
				{
				// The base image schema is fully initialised first, so the QR element is added on
				// top of the inherited ones.
				_schema.Parent = TrailerImage.GetRFLClassSchema(false);
				_schema.Tags[ "classkey" ] = "trimgqr";
				_schema.Tags[ "language" ] = "lss, ps";

				#region Schema ImageData

				// The link is one-to-one: this image stores the key in ImageData_RefID, and the
				// text side sees this image as "QRCodeImage".
				MemberSchema.ImageData = _schema.AddRelationSchemaElement( typeof(TrailerAttaText), "ImageData_RefID", TrailerAttaText.GetRFLClassSchema(true), "QRCodeImage");
				
				// The text data is tagged as an aggregate of the QR image.
				MemberSchema.ImageData.Tags[ "aggregate" ] = "aggregate";
				MemberSchema.ImageData.Tags[ "gemini::reftype" ] = "single";
				MemberSchema.ImageData.Tags[ "gemini::reversereftype" ] = "single";

				#endregion

				_schema.Complete = true;
				}
		}

		#endregion
		#region Properties

		/// <summary>
		/// Gets or sets the schema element 'ImageData'.
		/// </summary>
		public TrailerAttaText ImageData
		{
			get
			{
				// The text entity is looked up in the context on each read. Nothing is held beyond
				// the id.
				return Contexts.GetInstance<TrailerAttaText>(DBContext, m_refImageData);
			}
			set
			{
				// The entity is reduced to its object id. Tracking and storage work on that id
				// alone.
				long lngNewValue = Contexts.GetObjectID(value);
				// The change is recorded with the old id before the field is replaced.
				SetChanged(MemberSchema.ImageData, m_refImageData, lngNewValue);
				m_refImageData = lngNewValue;
			}
		}

		/// <summary>
		/// Gets or sets the schema element 'ImageData'.
		/// </summary>
		public long ImageData_RefID
		{
			get
			{
				return m_refImageData;
			}
			set
			{
				// This writes the same field as ImageData, under the same schema element.
				SetChanged(MemberSchema.ImageData, m_refImageData, value);
				m_refImageData = value;
			}
		}
		#endregion
		#region Aggregates

		#endregion
		#region Functions

		#endregion
		#region Member fields

		/// <summary>
		/// The element 'ImageData'.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private long m_refImageData;
		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="TrailerImageQRCode"/> class.
		/// </summary>
		public TrailerImageQRCode() : base()
		{
			// A new QR image starts with a reference id of 0.
			m_refImageData = 0L;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TrailerImageQRCode"/> class using the values of the paremeter objets.
		/// </summary>
		/// <param name="other">The parameter with the initial values.</param>
		public TrailerImageQRCode(TrailerImageQRCode other) : base(other)
		{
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
		public new TrailerImageQRCode Clone()
		{
			return (TrailerImageQRCode)CloneRFL();
		}

		/// <summary>
		/// Clones this object using the reflection interface and returns the clone.
		/// </summary>
		/// <returns>The clone.</returns>
		public override SellenorReflection CloneRFL()
		{
			// Cloning goes through the copy constructor, so the base image attributes are copied
			// by the base constructor.
			return new TrailerImageQRCode(this);
		}

		/// <summary>
		/// Creates a new instances of this type and returns it as an RFL object.
		/// </summary>
		/// <returns>The RFL object.</returns>
		private static SellenorReflection CreateRFL()
		{
			return new TrailerImageQRCode();
		}
		#endregion
	}
}
