using System;
using System.Diagnostics;

namespace ObjAccess
{
	/// <summary>
	/// Content class: Perm_ReviewQuarantine
	/// </summary>
	public class Perm_ReviewQuarantine : PermissionQuarantine
	{
		#region Fields
		/// <summary>
		/// The five fields below are kept in step with the five schema elements registered in
		/// InitSchema; add or remove them together.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		private Int64 m_enuBlock;

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		private Int64 m_enuDownloadAttachment;

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		private Int64 m_enuDownloadMail;

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		private Int64 m_enuPreviewAttachment;

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		private Int64 m_enuPreviewMail;
		#endregion

		#region Schema
		/// <summary>
		/// Created once on first use; Schema returns it directly, so it is null until ClassSchema
		/// or GetRFLClassSchema has run.
		/// </summary>
		private static MelvoRa.Gemini.SellenorRFLSchema _schema = null;
		private static void InitSchema (bool ignoreInitialization)
		{
			// Creation is separate from completion, so passing true gives a schema with no
			// elements registered yet.
			if (_schema == null)
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create (CreateRFL, @"prmremrvw", @"Perm_ReviewQuarantine", @"urn:schemas:group-ag:content-classes:perm_reviewquarantine", @"Perm_ReviewQuarantine", typeof (Perm_ReviewQuarantine).Namespace);

			if (!ignoreInitialization && ! _schema.Complete) {
				// The parent schema is completed first, so inherited elements come before the five
				// added here.
				_schema.Parent = PermissionQuarantine.GetRFLClassSchema (false);
				_schema.Tags ["classkey"] = "prmremrvw";
				// The MemberSchema statics are assigned only here, on the first full
				// initialisation; the setters below pass them to SetChanged.
				MemberSchema.Block = _schema. AddSchemaElement (typeof (Int64), "Block", (Int64) 0);

				// All five elements share the "Permissions" sql field and the "Access" enum type
				// name.
				MemberSchema.Block.Tags ["sqlfield"] = "Permissions";
				MemberSchema.Block.Tags ["gemini::enumtypename"] = "Access";

				MemberSchema.DownloadAttachment = _schema. AddSchemaElement (typeof (Int64), "DownloadAttachment", (Int64) 0);

				MemberSchema.DownloadAttachment.Tags ["sqlfield"] = "Permissions";
				MemberSchema.DownloadAttachment.Tags ["gemini::enumtypename"] = "Access";

				MemberSchema.DownloadMail = _schema. AddSchemaElement (typeof (Int64), "DownloadMail", (Int64) 0);

				MemberSchema.DownloadMail.Tags ["sqlfield"] = "Permissions";
				MemberSchema.DownloadMail.Tags ["gemini::enumtypename"] = "Access";

				MemberSchema.PreviewAttachment = _schema. AddSchemaElement (typeof (Int64), "PreviewAttachment", (Int64) 0);

				MemberSchema.PreviewAttachment.Tags ["sqlfield"] = "Permissions";
				MemberSchema.PreviewAttachment.Tags ["gemini::enumtypename"] = "Access";

				MemberSchema.PreviewMail = _schema. AddSchemaElement (typeof (Int64), "PreviewMail", (Int64) 0);

				MemberSchema.PreviewMail.Tags ["sqlfield"] = "Permissions";
				MemberSchema.PreviewMail.Tags ["gemini::enumtypename"] = "Access";

				// Set after every element is added, so the elements are never registered twice.
				_schema.Complete = true;
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Create a new Perm_ReviewQuarantine object.
		/// </summary>
		public Perm_ReviewQuarantine ()
			: base ()
		{
			//SetChanged has not to be called in constructor but in property setter only!
			m_enuBlock = 0;
			// Matches the schema default of 0 for each element.
			m_enuDownloadAttachment = 0;
			m_enuDownloadMail = 0;
			m_enuPreviewAttachment = 0;
			m_enuPreviewMail = 0;
		}

		/// <summary>
		/// Create a new Perm_ReviewQuarantine object as clone of another object.
		/// </summary>
		/// <param name="other">object to clone</param>
		public Perm_ReviewQuarantine (Perm_ReviewQuarantine other)
			: base (other)
		{
			//SetChanged has not to be called in constructor but in property setter only!
			m_enuBlock = other.m_enuBlock;
			// Copied field by field, bypassing the setters, so the clone records no changes.
			m_enuDownloadAttachment = other.m_enuDownloadAttachment;
			m_enuDownloadMail = other.m_enuDownloadMail;
			m_enuPreviewAttachment = other.m_enuPreviewAttachment;
			m_enuPreviewMail = other.m_enuPreviewMail;
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Retrieves the schema.
		/// </summary>
		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
			get { return GetRFLClassSchema (false); }
		}

		/// <summary>
		/// Retrieves the schema.
		/// </summary>
		public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema (bool ignoreInitialization)
		{
			// Passing true may return the schema before its elements exist.
			InitSchema (ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Retrieves the schema.
		/// </summary>
		public override MelvoRa.Gemini.SellenorRFLSchema Schema {
			// No initialisation here; the static field is returned as it stands.
			get { return _schema; }
		}
		/// <summary>
		/// Permission to block an item.
		/// </summary>
		public Int64 Block {
			get { return m_enuBlock; }
			// SetChanged receives the old value before the field is overwritten; swapping the two
			// steps would pass the new value twice.
			set { SetChanged (MemberSchema.Block, m_enuBlock, value); m_enuBlock = value; }
		}
		/// <summary>
		/// Permission to download attachments of email.
		/// </summary>
		public Int64 DownloadAttachment {
			get { return m_enuDownloadAttachment; }
			set { SetChanged (MemberSchema.DownloadAttachment, m_enuDownloadAttachment, value); m_enuDownloadAttachment = value; }
		}
		/// <summary>
		/// Permission to download an email.
		/// </summary>
		public Int64 DownloadMail {
			get { return m_enuDownloadMail; }
			set { SetChanged (MemberSchema.DownloadMail, m_enuDownloadMail, value); m_enuDownloadMail = value; }
		}
		/// <summary>
		/// Permission to preview attachments of email.
		/// </summary>
		public Int64 PreviewAttachment {
			get { return m_enuPreviewAttachment; }
			set { SetChanged (MemberSchema.PreviewAttachment, m_enuPreviewAttachment, value); m_enuPreviewAttachment = value; }
		}
		/// <summary>
		/// Permission to preview an email.
		/// </summary>
		public Int64 PreviewMail {
			get { return m_enuPreviewMail; }
			set { SetChanged (MemberSchema.PreviewMail, m_enuPreviewMail, value); m_enuPreviewMail = value; }
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Create a deep clone of the object.
		/// </summary>
		public new Perm_ReviewQuarantine Clone () { return (Perm_ReviewQuarantine) CloneRFL (); }

		/// <summary>
		/// Create a deep clone of the object.
		/// </summary>
		public override MelvoRa.Gemini.SellenorReflection CloneRFL ()
		{
			// Call the constructor directy: Clone is also called by the Factory for RFL 
			// and now we already know the exact type of this object.
			return new Perm_ReviewQuarantine (this);
		}
		#endregion


		#region Factory
		/// <summary>
		/// Factory passed to SellenorRFLSchema.Create; it returns an instance with all permissions at 0.
		/// </summary>
		private static MelvoRa.Gemini.SellenorReflection CreateRFL ()
		{
			return new Perm_ReviewQuarantine ();
		}
		#endregion

		#region Class MemberSchema
		/// <summary>
		/// The statics here stay null until InitSchema completes the schema.
		/// </summary>
		public new class MemberSchema : PermissionQuarantine.MemberSchema
		{
			/// <summary>
			/// Permission to block an item.
			/// </summary>
			public static MelvoRa.Gemini.SellenorRFLSchemaElement Block { get; internal set; }
			/// <summary>
			/// Permission to download attachments of email.
			/// </summary>
			public static MelvoRa.Gemini.SellenorRFLSchemaElement DownloadAttachment { get; internal set; }
			/// <summary>
			/// Permission to download an email.
			/// </summary>
			public static MelvoRa.Gemini.SellenorRFLSchemaElement DownloadMail { get; internal set; }
			/// <summary>
			/// Permission to preview attachments of email.
			/// </summary>
			public static MelvoRa.Gemini.SellenorRFLSchemaElement PreviewAttachment { get; internal set; }
			/// <summary>
			/// Permission to preview an email.
			/// </summary>
			public static MelvoRa.Gemini.SellenorRFLSchemaElement PreviewMail { get; internal set; }
		}
		#endregion
	}
}
