///////////////////////////////////////////////////////////////////////////
// C# Class: TrailerAttaCategory
// (generated with GEMINI - transport edition)
///////////////////////////////////////////////////////////////////////////

using System.Collections.Generic;
using System.Diagnostics;

using MelvoRa.Gemini;

///////////////////////////////////////////////////////////////////////////
namespace TC
{
     /// <summary>
     /// Represents an attachment category with two text fields and the one-to-many side of the link
     /// to TrailerAtta. The link has no field here; Attachments reads and changes the TrailerAtta
     /// objects whose AttachmentCategory reference holds this category's ObjectID. The static
     /// schema is built by InitSchema in the same two steps as TrailerAtta's. The two classes
     /// request each other's schema with ignoreInitialization true, so neither fill triggers the
     /// other.
     /// </summary>
     public class TrailerAttaCategory : SellenorDBEntityTC 
    {
    	#region " member schema "

        /// <summary>
        /// RFL class member schema.
        /// </summary>
        /// --------------------------------------------------------------------
        public new class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
        	#region " properties "

            public static SellenorRFLSchemaElement Comment 
            { 
            	get; internal set; 
            }
            public static SellenorRFLSchemaElement DisplayName 
            { 
            	get; internal set; 
            }
            public static SellenorRFLSchemaElement Attachments { get; internal set; }
			#endregion
        }

        #endregion
        #region " schema "

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrComment;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrDisplayName;

		/// <summary>
		/// Created empty on the first request and filled once; Complete marks the filled state.
		/// </summary>
		private static SellenorRFLSchema _schema;
        private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "tattcat", "TrailerAttaCategory",
					"urn:schemas:group-ag:content-classes:trailerattacategory", "TrailerAttaCategory", typeof(TrailerAttaCategory).Namespace);
			}
			if (!ignoreInitialization && _schema.Complete == false)
			{
				// Passing false makes the base schema complete before it becomes the parent.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "tattcat";
				
				MemberSchema.Comment = _schema.AddSchemaElement(typeof(string), "Comment");
				
				MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName");
				
				// Only TrailerAtta's schema shell is needed here, hence true. The reverse
				// reference name AttachmentCategory ties this element to TrailerAtta's
				// AttachmentCategory element, whose own reverse name is Attachments.
				MemberSchema.Attachments = _schema.AddPureRelationElement("Attachments", TrailerAtta.GetRFLClassSchema(true), "AttachmentCategory", string.Empty);
				MemberSchema.Attachments.Tags["oppositereferencename"] = "AttachmentCategory";
				MemberSchema.Attachments.Tags["reverse_webclient_name"] = "Category";
				// Marked as containment, with multi on this side and single on the reverse,
				// matching single and multi on TrailerAtta's side.
				MemberSchema.Attachments.Tags["gemini::containment"] = "true";
				MemberSchema.Attachments.Tags["gemini::reftype"] = "multi";
				MemberSchema.Attachments.Tags["gemini::reversereftype"] = "single";

				_schema.Complete = true;
			}
		}

		public string Comment 
		{
			get { return m_wstrComment; }
			set
			{
				// The old value goes to SetChanged before the field is overwritten; the
				// DisplayName setter keeps the same order.
				SetChanged(MemberSchema.Comment, m_wstrComment, value);
				m_wstrComment = value;
			}
		}
		public string DisplayName 
		{
			get { return m_wstrDisplayName; }
			set
			{
				SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
				m_wstrDisplayName = value;
			}
		}
        public SellenorDBCollection<TrailerAtta> Attachments
        {
			get 
			{ 
				// Relies on TrailerAtta.MemberSchema.AttachmentCategory, which stays null until
				// TrailerAtta's schema has been filled with ignoreInitialization false, so that
				// must have happened before this getter or the maintenance calls below are used.
				return Contexts.GetInstances<TrailerAtta>(DBContext, TrailerAtta.MemberSchema.AttachmentCategory, ObjectID); 
			}
			set
			{
				// Uses Set mode; AttachmentsAdd and AttachmentsRemove pass the same arguments with
				// Add and Remove.
				Contexts.MaintainInstances<TrailerAtta>(DBContext, value, TrailerAtta.GetRFLClassSchema(true), TrailerAtta.MemberSchema.AttachmentCategory, ObjectID, Contexts.MaintenanceMode.Set);
			}
        }
		
		public void AttachmentsAdd(SellenorDBCollection<TrailerAtta> others)
		{
			Contexts.MaintainInstances<TrailerAtta>(DBContext, others, TrailerAtta.GetRFLClassSchema(true), TrailerAtta.MemberSchema.AttachmentCategory, ObjectID, Contexts.MaintenanceMode.Add);
		}

		public void AttachmentsRemove(SellenorDBCollection<TrailerAtta> others)
		{
			Contexts.MaintainInstances<TrailerAtta>(DBContext, others, TrailerAtta.GetRFLClassSchema(true), TrailerAtta.MemberSchema.AttachmentCategory, ObjectID, Contexts.MaintenanceMode.Remove);
		}

		#region " constructor "

		/// <summary>
		/// Text fields start as empty strings, not null.
		/// </summary>
		public TrailerAttaCategory() : base() 
		{
			m_wstrComment = "";
			m_wstrDisplayName = "";
		}

		/// <summary>
		/// Copy constructor for RFL reflection support. Handles base class members correctly.
		/// </summary>
		/// <param name="other">TrailerAttaCategory object to copy.</param>
		public TrailerAttaCategory(TrailerAttaCategory other) : base(other)
		{
			// Copies fields directly, so the copy makes no SetChanged calls.
			m_wstrComment = other.m_wstrComment;
			m_wstrDisplayName = other.m_wstrDisplayName;
		}
		#endregion

		#region " schema retrieval "

		/// <summary>
		/// Gets the RFL class schema.
		/// </summary>
		
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// Gets the RFL class schema.
		/// This method may return null if the schema has not been created yet.
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			// With false the schema is filled before it is returned; with true it may be only the
			// shell.
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// See <see cref="SellenorReflection.Schema"/>.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }

		#endregion

		#region " instance creation "

		/// <summary>
		/// Clone method/intercepted copy ctor.
		/// </summary>
		public new TrailerAttaCategory Clone()
		{
			// Casts the result of the virtual CloneRFL, which here returns a copy made by the copy
			// constructor.
			return (TrailerAttaCategory)this.CloneRFL();
		}

		/// <summary>
		/// See <see cref="SellenorReflection.CloneRFL"/>.
		/// </summary>
		public override SellenorReflection CloneRFL() { return new TrailerAttaCategory(this); }
		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create so the schema can make new instances.
		/// </summary>
		private static SellenorReflection CreateRFL() { return new TrailerAttaCategory(); }

		#endregion
		#endregion
	}
}
