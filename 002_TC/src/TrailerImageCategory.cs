using System;

using MelvoRa.Gemini;

namespace TC
{
	/// <summary>
	/// Implements the collection type db-object 'TrailerImageCategory' of the context model 'TrailerCreationModel'.
	/// </summary>
	public class TrailerImageCategory : SellenorDBEntityTC
	{
		#region Schema

		/// <summary>
		/// Contains the member schema elements as static fields.
		/// </summary>
		public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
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
			/// Gets the member schema element 'Images'.
			/// </summary>
			public static SellenorRFLSchemaElement Images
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
			// The schema is built in two phases. The bare object is created here on the first
			// call, whatever the flag. A related type that passes true therefore gets a usable
			// reference before this type's elements exist.
			if ( _schema == null )
				{
				// Set up the schema and all element references.
				_schema = SellenorRFLSchema.Create(
						CreateRFL, "trimgcat", typeof(TrailerImageCategory).Name, "urn:schemas:group-ag:content-classes:trailerimagecategory", "TrailerImageCategory", typeof(TrailerImageCategory).Namespace);
				}

			// Set up the parent of this schema, if the initialization is not ignored.
			if ( !ignoreInitialization && !_schema.Complete )
				{
				// The parent and the elements are set up only on a full call. Resolving the parent
				// schema here, and not at creation, keeps circular lookups between types from
				// recursing.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags[ "classkey" ] = "trimgcat";
				_schema.Tags[ "language" ] = "ps";

				#region Schema Comment

				MemberSchema.Comment = _schema.AddSchemaElement(typeof(string), "Comment");

				#endregion
				#region Schema DisplayName

				MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName");

				#endregion
				#region Schema Images

				// This is a pure relation, so no key is stored on this entity. Each TrailerImage
				// holds an ImageCategory reference to this ObjectID. Passing true gets the
				// TrailerImage schema without starting its full setup from inside this one.
				MemberSchema.Images = _schema.AddPureRelationElement("Images", TrailerImage.GetRFLClassSchema(true), "ImageCategory");
				
				MemberSchema.Images.Tags[ "oppositereferencename" ] = "ImageCategory";
				MemberSchema.Images.Tags[ "webclient_name" ] = "TrailerImages";
				MemberSchema.Images.Tags[ "reverse_webclient_name" ] = "Category";
				// The images are marked as contained by the category: one category owns many
				// images, and each image belongs to a single category.
				MemberSchema.Images.Tags[ "gemini::containment" ] = "true";
				MemberSchema.Images.Tags[ "gemini::reftype" ] = "multi";
				MemberSchema.Images.Tags[ "gemini::reversereftype" ] = "single";

				#endregion

				// This is set only after every element has been added. Later full calls skip the
				// block, so no element is registered twice.
				_schema.Complete = true;
				}
		}

		#endregion
		#region Properties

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
				// The old value is passed before the field is overwritten, so change tracking sees
				// both the previous and the new value.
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
		/// Gets or sets the schema relation collection 'Images'.
		/// </summary>
		public SellenorDBCollection< TrailerImage > Images
		{
			get
			{
				// The children are queried from the context on every read by matching their
				// ImageCategory to this ObjectID. Nothing is cached, and edits made through the
				// children show up here.
				return Contexts.GetInstances<TrailerImage >(DBContext, TrailerImage.MemberSchema.ImageCategory, ObjectID);
			}
			set
			{
				// Set mode makes the given collection the full set of children for this
				// category.
				Contexts.MaintainInstances< TrailerImage >(DBContext, value, TrailerImage.GetRFLClassSchema(true), TrailerImage.MemberSchema.ImageCategory, ObjectID, Contexts.MaintenanceMode.Set);
			}
		}

		/// <summary>
		/// Inserts the child entities 'Images' inside this parent. 
		/// </summary>
		/// <param name = "others">Contains the new entities.</param>
		public void ImagesAdd(SellenorDBCollection< TrailerImage > others)
		{
			// AddOnly attaches the given images to this category and leaves the existing ones in
			// place.
			Contexts.MaintainInstances< TrailerImage >(DBContext, others, TrailerImage.GetRFLClassSchema(true), TrailerImage.MemberSchema.ImageCategory, ObjectID, Contexts.MaintenanceMode.Add);
		}

		/// <summary>
		/// Removes the child entities 'Images' inside this parent. 
		/// </summary>
		/// <param name = "others">Contains the removed entities.</param>
		public void ImagesRemove(SellenorDBCollection< TrailerImage > others)
		{
			// RemoveOnly detaches just the given images from this category.
			Contexts.MaintainInstances< TrailerImage >(DBContext, others, TrailerImage.GetRFLClassSchema(true), TrailerImage.MemberSchema.ImageCategory, ObjectID, Contexts.MaintenanceMode.Remove);
		}
		#endregion
		#region Aggregates

		#endregion
		#region Functions

		#endregion
		#region Member fields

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
		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="TrailerImageCategory"/> class.
		/// </summary>
		public TrailerImageCategory() : base()
		{
			// Strings start empty, not null.
			m_wstrComment = "";
			m_wstrDisplayName = "";
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TrailerImageCategory"/> class using the values of the paremeter objets.
		/// </summary>
		/// <param name="other">The parameter with the initial values.</param>
		public TrailerImageCategory(TrailerImageCategory other) : base(other)
		{
			// Only the attributes are copied. The Images live as references on the child rows and
			// are not carried by the copy.
			m_wstrComment = other.m_wstrComment;
			m_wstrDisplayName = other.m_wstrDisplayName;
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
			// This runs the full setup on a default call, so callers outside a circular chain get
			// a complete schema.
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
				// This returns the static field without triggering setup. It relies on
				// GetRFLClassSchema having been called at least once before.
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
		public TrailerImageCategory Clone()
		{
			return (TrailerImageCategory)CloneRFL();
		}

		/// <summary>
		/// Clones this object using the reflection interface and returns the clone.
		/// </summary>
		/// <returns>The clone.</returns>
		public override SellenorReflection CloneRFL()
		{
			// Cloning goes through the copy constructor, so the clone holds exactly what that
			// constructor copies.
			return new TrailerImageCategory(this);
		}

		/// <summary>
		/// Creates a new instances of this type and returns it as an RFL object.
		/// </summary>
		/// <returns>The RFL object.</returns>
		private static SellenorReflection CreateRFL()
		{
			// This factory is handed to the schema, so the reflection layer can create empty
			// instances of this type.
			return new TrailerImageCategory();
		}
		#endregion
	}
}
