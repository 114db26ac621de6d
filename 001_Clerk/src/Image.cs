/*
 * Defines a persisted image record with eight scalar members and a many-to-many link to
 * NotificationTpl records held in MN_Notification_Image rows. GetRFLClassSchema calls InitSchema,
 * which builds the class schema once and registers its parent and members. Each scalar setter
 * reports the old and new value to SetChanged before overwriting its field. The Notifications
 * members read and write link rows through Contexts, keyed by this record's ObjectID.
 */
using System.Diagnostics;
using MelvoRa.Gemini;
using MelvoRa.Cymerel;
namespace Clerk {
	public class Image : SellenorDBEntityClerk {
		#region Attributes
		/// <summary>
		/// DebuggerBrowsable Never hides each backing field from debugger windows, so the public
		/// properties show there instead.
		/// </summary>
		[ DebuggerBrowsable( DebuggerBrowsableState.Never) ]
		private string m_wstrAttachmentName;

		[ DebuggerBrowsable( DebuggerBrowsableState.Never) ]
		private string m_wstrComment;

		[ DebuggerBrowsable( DebuggerBrowsableState.Never) ]
		private string m_wstrDisplayName;

		[ DebuggerBrowsable( DebuggerBrowsableState.Never) ]
		private long m_lngHeight;

		[ DebuggerBrowsable( DebuggerBrowsableState.Never) ]
		private long m_enuImageFormat;

		[ DebuggerBrowsable( DebuggerBrowsableState.Never) ]
		private string m_wstrReference;

		[ DebuggerBrowsable( DebuggerBrowsableState.Never) ]
		private bool m_blnUseDimensions;

		[ DebuggerBrowsable( DebuggerBrowsableState.Never) ]
		private long m_lngWidth;
		#endregion
		#region SchemaInternals
		
		/// <summary>
		/// This field is shared by all instances and is null until the first GetRFLClassSchema
		/// call; the instance Schema property reads it without creating it.
		/// </summary>
		static private SellenorRFLSchema _schema;
		/// <summary>
		/// The schema object is created on the first call whatever the flag is, but parent linkage
		/// and member registration run only when the flag is false and Complete is unset. A call
		/// with true returns just the shell object, so classes that reference each other can obtain
		/// it without triggering each other's registration.
		/// </summary>
		static private void InitSchema( bool ignoreInitialization ) {
			if( _schema == null) {
					_schema = SellenorRFLSchema.Create( CreateRFL, "img", "Image", "urn:schemas:group-ag:content-classes:image", "Image", typeof( Image).Namespace);
	
				}
			
			if( ignoreInitialization || _schema.Complete)
				return;
			// Passing false makes the base schema finish its own registration before this class
			// adds members on top of it.
			_schema.Parent = SellenorDBEntityClerk.GetRFLClassSchema( false);
			_schema.Tags[ "classkey"] = "img";
				MemberSchema.AttachmentName = _schema.AddSchemaElement( typeof( string), "AttachmentName", 0L);
	MemberSchema.Comment = _schema.AddSchemaElement( typeof( string), "Comment", 0L);
	MemberSchema.DisplayName = _schema.AddSchemaElement( typeof( string), "DisplayName", 0L);
	MemberSchema.Height = _schema.AddSchemaElement( typeof( long), "Height", 0L);
	MemberSchema.ImageFormat = _schema.AddSchemaElement( typeof( long), "ImageFormat", 0L);
	// The field stays a plain long, and the enum type name exists only as tag metadata on the
	// element.
	MemberSchema.ImageFormat.Tags[ "gemini::enumtypename"] =  "NotificationImageFormat";
	MemberSchema.Reference = _schema.AddSchemaElement( typeof( string), "Reference", 0L);
	MemberSchema.UseDimensions = _schema.AddSchemaElement( typeof( bool), "UseDimensions", 0L);
	MemberSchema.Width = _schema.AddSchemaElement( typeof( long), "Width", 0L);
	// The link schema is requested with true, so only its shell is needed here. MN_Image is the
	// side that the Notifications accessors match against ObjectID.
	MemberSchema.Notifications = _schema.AddPureRelationElement( "Notifications", MN_Notification_Image.GetRFLClassSchema( true), "MN_Image", "MN_NotificationTpl");
	MemberSchema.Notifications.Tags[ "gemini::generated"] = "true";
	MemberSchema.Notifications.Tags[ "gemini::reftype"] =  "multi";
	MemberSchema.Notifications.Tags[ "gemini::reversereftype"] =  "mn";
	
	// Complete is set last, so later calls return early instead of registering the members again.
	_schema.Complete = true;
		}
		#endregion
		#region Members
		/// <summary>
		/// Each static property is null until the full InitSchema pass assigns it, so the setters
		/// depend on the class schema already being initialized.
		/// </summary>
		public class MemberSchema : SellenorDBEntityClerk.MemberSchema {
			static public SellenorRFLSchemaElement AttachmentName {get; internal set;}
	static public SellenorRFLSchemaElement Comment {get; internal set;}
	static public SellenorRFLSchemaElement DisplayName {get; internal set;}
	static public SellenorRFLSchemaElement Height {get; internal set;}
	static public SellenorRFLSchemaElement ImageFormat {get; internal set;}
	static public SellenorRFLSchemaElement Reference {get; internal set;}
	static public SellenorRFLSchemaElement UseDimensions {get; internal set;}
	static public SellenorRFLSchemaElement Width {get; internal set;}
	static public SellenorRFLSchemaElement Notifications {get; internal set;}
	}
		
		/// <summary>
		/// SetChanged runs before the assignment, so during that call the field still holds the old
		/// value.
		/// </summary>
		public string AttachmentName { get { return m_wstrAttachmentName;} set{ SetChanged( MemberSchema.AttachmentName, m_wstrAttachmentName, value); m_wstrAttachmentName = value;} }
		public string Comment { get { return m_wstrComment;} set{ SetChanged( MemberSchema.Comment, m_wstrComment, value); m_wstrComment = value;} }
		public string DisplayName { get { return m_wstrDisplayName;} set{ SetChanged( MemberSchema.DisplayName, m_wstrDisplayName, value); m_wstrDisplayName = value;} }
		public long Height { get { return m_lngHeight;} set{ SetChanged( MemberSchema.Height, m_lngHeight, value); m_lngHeight = value;} }
		public long ImageFormat { get { return m_enuImageFormat;} set{ SetChanged( MemberSchema.ImageFormat, m_enuImageFormat, value); m_enuImageFormat = value;} }
		public string Reference { get { return m_wstrReference;} set{ SetChanged( MemberSchema.Reference, m_wstrReference, value); m_wstrReference = value;} }
		public bool UseDimensions { get { return m_blnUseDimensions;} set{ SetChanged( MemberSchema.UseDimensions, m_blnUseDimensions, value); m_blnUseDimensions = value;} }
		public long Width { get { return m_lngWidth;} set{ SetChanged( MemberSchema.Width, m_lngWidth, value); m_lngWidth = value;} }
		/// <summary>
		/// Nothing is cached on the object, so every read queries Contexts again. Assigning
		/// replaces the link set through MaintenanceMode.Set.
		/// </summary>
		public SellenorDBCollection<NotificationTpl> Notifications { 
		    get { return Contexts.GetInstancesMN< NotificationTpl, MN_Notification_Image>( DBContext, MN_Notification_Image.GetRFLClassSchema( true), MN_Notification_Image.MemberSchema.MN_Image, ObjectID, MN_Notification_Image.MemberSchema.MN_NotificationTpl);}
			set { Contexts.MaintainInstancesMN< NotificationTpl>( DBContext, value, MN_Notification_Image.GetRFLClassSchema( true), MN_Notification_Image.MemberSchema.MN_Image, ObjectID, MN_Notification_Image.MemberSchema.MN_NotificationTpl, Contexts.MaintenanceMode.Set);}
		}
	
	
		/// <summary>
		/// NotificationsAdd and NotificationsRemove pass the same link arguments as the setter and
		/// differ only in their MaintenanceMode.
		/// </summary>
		public void NotificationsAdd( SellenorDBCollection<NotificationTpl> others) { Contexts.MaintainInstancesMN( DBContext, others, MN_Notification_Image.GetRFLClassSchema( true), MN_Notification_Image.MemberSchema.MN_Image, ObjectID, MN_Notification_Image.MemberSchema.MN_NotificationTpl, Contexts.MaintenanceMode.Add);}
		public void NotificationsRemove( SellenorDBCollection<NotificationTpl> others) { Contexts.MaintainInstancesMN( DBContext, others, MN_Notification_Image.GetRFLClassSchema( true), MN_Notification_Image.MemberSchema.MN_Image, ObjectID, MN_Notification_Image.MemberSchema.MN_NotificationTpl, Contexts.MaintenanceMode.Remove);}
	
	
		#endregion
		#region Constructor

		/// <summary>
		/// Text members start as empty strings, not null, so reading a fresh record never yields
		/// null for them.
		/// </summary>
		public Image() {
	       
            m_wstrAttachmentName = "";
			m_wstrComment = "";
			m_wstrDisplayName = "";
			m_lngHeight = 0l;
			m_enuImageFormat = 0l;
			m_wstrReference = "";
			m_blnUseDimensions = false;
			m_lngWidth = 0l;
			
		}
		/// <summary>
		/// The copy constructor assigns the fields directly instead of going through the setters,
		/// so no SetChanged calls are made.
		/// </summary>
		public Image( Image other) : base( other) {
			m_wstrAttachmentName = other.m_wstrAttachmentName;
			m_wstrComment = other.m_wstrComment;
			m_wstrDisplayName = other.m_wstrDisplayName;
			m_lngHeight = other.m_lngHeight;
			m_enuImageFormat = other.m_enuImageFormat;
			m_wstrReference = other.m_wstrReference;
			m_blnUseDimensions = other.m_blnUseDimensions;
			m_lngWidth = other.m_lngWidth;
		}
		#endregion
		#region Clone

		new static public SellenorRFLSchema ClassSchema {get { return GetRFLClassSchema( false);}}
		static public SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization) {
			InitSchema( ignoreInitialization);
			return _schema;
		}
		public override SellenorRFLSchema Schema {get{ return _schema;}}
		
		/// <summary>
		/// Clone goes through the virtual CloneRFL, so the copy constructor of the runtime type
		/// does the copying and the cast only narrows the result.
		/// </summary>
		public new Image Clone() { return( Image)CloneRFL();}
		public override SellenorReflection CloneRFL() { return new Image( this);}
		static private SellenorReflection CreateRFL() { return new Image();}
		#endregion
	}
	
}
