/*
 * Defines a text attachment entity whose values are registered in a shared class schema, so that
 * each setter can report its old and new value to SetChanged before storing it. InitSchema works
 * in two stages. It first creates the schema object once. Then, unless told to skip, it adds the
 * parent link, tags and member elements and marks the schema Complete. GetRFLClassSchema and
 * ClassSchema drive that setup, and the MemberSchema elements it fills are what the setters pass
 * on. The QR code image is not held in a field; it is found through the image's own ImageData
 * reference to this object's ID.
 */
using MelvoRa.Gemini;
using System;
using System.Diagnostics;

namespace TC
{
	// TrailerAttaText
	public class TrailerAttaText : TrailerAtta
	{
		#region Member Variables

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Int64 m_enuAttaType;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrCustomContentType;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrData;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnHasQRCodeImage;
		#endregion

		#region Schema Methods
		#pragma warning disable 0169
		/// <summary>
		/// Each subclass declares its own private field of this name, so every class in the
		/// hierarchy keeps a separate schema.
		/// </summary>
		private static SellenorRFLSchema _schema;
		#pragma warning restore 0169
		/// <summary>
		/// With ignoreInitialization true, only the empty schema object is created, so related
		/// classes can point at it before it is filled; with false, the filling runs until Complete
		/// is set and is skipped on every later call.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			// Schema: TrailerAttaText
			if (_schema == null)
			{
				#region create schema
				{
					_schema = SellenorRFLSchema.Create(CreateRFL, "tatttxt", "TrailerAttaText", "urn:schemas:group-ag:content-classes:trailerattatext", "TrailerAttaText", typeof(TrailerAttaText).Namespace);
				}
				#endregion
			}

			if(!ignoreInitialization && !_schema.Complete)
			{
				#region initialize schema
				{
					// The parent is requested with false, so TrailerAtta's schema is fully set up
					// before this one adds its members.
					_schema.Parent = TrailerAtta.GetRFLClassSchema(false);

					_schema.Tags["classkey"] = "tatttxt";
				
					_schema.Tags["language"] = "lss";

					// The attachment type is stored as a plain Int64; the enum tag only names the
					// type it stands for.
					MemberSchema.AttaType = _schema.AddSchemaElement(typeof(Int64), "AttaType", 0);

					// configure AttaType
					{
						MemberSchema.AttaType.Tags["deprecated"] = "Version 12.1; use TrailerAtta.AttachmentType instead";
						MemberSchema.AttaType.Tags["gemini::enumtypename"] = "TrailerAttaType";
					}
	
					MemberSchema.CustomContentType = _schema.AddSchemaElement(typeof(String), "CustomContentType", 0);

					// configure CustomContentType
					{
						MemberSchema.CustomContentType.Tags["deprecated"] = "Version 12.1; use TrailerAtta.CustomAttaType instead";
					}
	
					MemberSchema.Data = _schema.AddSchemaElement(typeof(String), "Data", 0);

					// configure Data
					{
						MemberSchema.Data.Tags["EditHint"] = "MULTILINE";
						MemberSchema.Data.Tags["webclient_name"] = "DataText";
					}
	
					MemberSchema.HasQRCodeImage = _schema.AddSchemaElement(typeof(bool), "HasQRCodeImage", 1);

					// configure HasQRCodeImage
					{
						MemberSchema.HasQRCodeImage.Tags["stereotype"] = "runtime";
					}
	
					// The related schema is fetched with true, so it is created here but not
					// filled; the relation is held on the image side through its ImageData element
					// and adds no field to this class.
					MemberSchema.QRCodeImage = _schema.AddPureRelationElement("QRCodeImage", TrailerImageQRCode.GetRFLClassSchema(true), "ImageData");

					// configure QRCodeImage
					{
						MemberSchema.QRCodeImage.Tags["poco"] = "custom_impl";
						MemberSchema.QRCodeImage.Tags["pojo"] = "custom_impl";
						MemberSchema.QRCodeImage.Tags["gemini::reftype"] = "single";
						MemberSchema.QRCodeImage.Tags["gemini::reversereftype"] = "single";
					}


					// Set only after every element has been added; until then, each call with
					// false runs this block again.
					_schema.Complete = true;
				}
				#endregion
			}
		}

		/// <summary>
		/// Holds the elements added in InitSchema; they stay null until the schema has been filled,
		/// and the setters pass them to SetChanged to name the member that changed.
		/// </summary>
		public class MemberSchema : TrailerAtta.MemberSchema
		{
			#region Member Variables
			public static SellenorRFLSchemaElement AttaType { get; internal set; }
			public static SellenorRFLSchemaElement CustomContentType { get; internal set; }
			public static SellenorRFLSchemaElement Data { get; internal set; }
			public static SellenorRFLSchemaElement HasQRCodeImage { get; internal set; }
			public static SellenorRFLSchemaElement QRCodeImage { get; internal set; }
			#endregion
		}
		#endregion

		#region Default Constructor
		/// <summary>
		/// Every member starts at an empty or zero value rather than null.
		/// </summary>
		public TrailerAttaText()
		{
			m_enuAttaType = 0;
			m_wstrCustomContentType = String.Empty;
			m_wstrData = String.Empty;
			m_blnHasQRCodeImage = false;

			
		}
		#endregion

		#region Copy Constructor
		/// <summary>
		/// The QR code image has no field in this class, so this constructor copies nothing of it.
		/// </summary>
		public TrailerAttaText(TrailerAttaText other) : base(other)
		{
			m_enuAttaType = other.m_enuAttaType;
			m_wstrCustomContentType = other.m_wstrCustomContentType;
			m_wstrData = other.m_wstrData;
			m_blnHasQRCodeImage = other.m_blnHasQRCodeImage;
		}
		#endregion

		#region Properties
		[Obsolete("Version 12.1; use TrailerAtta.AttachmentType instead")]
		public Int64 AttaType
		{
			get { return m_enuAttaType; }
			set
			{
				// The old value is passed before the field is overwritten, so SetChanged receives
				// both values; swapping the two lines would pass the new value twice.
				SetChanged(MemberSchema.AttaType, m_enuAttaType, value);
				m_enuAttaType = value;
			}
		}
		[Obsolete("Version 12.1; use TrailerAtta.CustomAttaType instead")]
		public String CustomContentType
		{
			get { return m_wstrCustomContentType; }
			set
			{
				SetChanged(MemberSchema.CustomContentType, m_wstrCustomContentType, value);
				m_wstrCustomContentType = value;
			}
		}
		public String Data
		{
			get { return m_wstrData; }
			set
			{
				SetChanged(MemberSchema.Data, m_wstrData, value);
				m_wstrData = value;
			}
		}
		public bool HasQRCodeImage
		{
			get { return m_blnHasQRCodeImage; }
			set
			{
				SetChanged(MemberSchema.HasQRCodeImage, m_blnHasQRCodeImage, value);
				m_blnHasQRCodeImage = value;
			}
		}
		public TrailerImageQRCode QRCodeImage
		{
			// Reads the TrailerImageQRCode whose ImageData element equals this ObjectID.
			get { return Contexts.GetInstanceFrom<TrailerImageQRCode>(DBContext, TrailerImageQRCode.MemberSchema.ImageData, ObjectID); }
			set
			{
                TrailerImageQRCode old = QRCodeImage;
                // When a different image is assigned, the old image's back reference is cleared
                // first, so it no longer points here.
                if(old != value)
                {// reference is changed
	                if (old != null)
	                {// "remove" the old references
						old.ImageData = null;
	           		}
				}
				// mark the new references
				if (value != null)
				{
					// This also runs when value is already the current image, which sets the same
					// back reference again; assigning null only clears the old image.
					value.ImageData = this;
				}
			}
		}

		public static SellenorRFLSchema ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}
		/// <summary>
		/// ClassSchema always passes false; the InitSchema methods pass true when they only need
		/// another class's schema object to exist.
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		/// <summary>
		/// Returns the static field as it is, without calling InitSchema.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get { return _schema; }
		}
		
		/// <summary>
		/// Hides the base Clone; the virtual CloneRFL calls the copy constructor of the object's
		/// actual class, so the cast holds for subclasses such as TrailerAttaVCard.
		/// </summary>
		public new TrailerAttaText Clone()
		{
			return (TrailerAttaText)CloneRFL();
		}
		public override SellenorReflection CloneRFL()
		{
			return new TrailerAttaText(this);
		}
		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create; it returns a default-constructed instance.
		/// </summary>
		static private SellenorReflection CreateRFL()
		{
			return new TrailerAttaText();
		}
		#endregion

	}
}
