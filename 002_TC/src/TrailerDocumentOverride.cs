namespace TC
{
	using System;
	using System.Diagnostics;
	using System.Collections.Generic;
	using MelvoRa.Gemini;


	/// <summary>
	/// Tenant specific override of a trailer document
	///
	/// This class is a generated content class for CSB (Gemini) framework
	///
	/// </summary>
	///
	/// <remarks>
	/// Generated on 10/08/2021 11:53:16
	/// </remarks>
	public class TrailerDocumentOverride : TenantOverride
	{
	//
	// private members
	//
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrBodyHtml;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrBodyText;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Boolean m_blnRTFfromHtml;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Boolean m_blnUserdefinedPlainText;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refOriginal;

		/// <summary>
		/// this is the private class schema we are referencing in our public object
		/// </summary>
		private static SellenorRFLSchema _schema;

		/// <summary>
		/// Initialize the class schema. If referenced classes are as well complete
		/// this method initialization is called with ignoreInitialization set to true.
		/// </summary>
		/// <param name="ignoreInitialization"></param>
		private static void InitSchema(bool ignoreInitialization)
		{
			// create the schema object if it isn't created at all
			if (_schema == null)
			{
				// The schema object is created once per process and shared by every instance;
				// later calls reuse it and only finish the member definitions when they are still
				// missing.
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL),
					"trdocov", "TrailerDocumentOverride", "urn:schemas:group-ag:content-classes:trailerdocumentoverride", "TrailerDocumentOverride", typeof(TrailerDocumentOverride).Namespace);
			}

			// if you need to control the initialization flow, you may override the InitSchema method and
			// do initialize all referenced schema objects up-front
			if ((!ignoreInitialization) && (!_schema.Complete))
			{
				// The parent schema is requested with full initialization so inherited
				// TenantOverride members are defined before the members of this class are added.
				_schema.Parent = TenantOverride.GetRFLClassSchema(false);
				// add class reflection tags
				_schema.Tags["classkey"] = "trdocov";
				// add class member schema reflection definitions
				TrailerDocumentOverride.MemberSchema.BodyHtml = _schema.AddSchemaElement(typeof(string), "BodyHtml", 0);
				TrailerDocumentOverride.MemberSchema.BodyHtml.Tags["EditHint"] ="MULTILINE";
				TrailerDocumentOverride.MemberSchema.BodyHtml.Tags["LanguageHint"] ="EXPORT";
				TrailerDocumentOverride.MemberSchema.BodyText = _schema.AddSchemaElement(typeof(string), "BodyText", 0);
				TrailerDocumentOverride.MemberSchema.BodyText.Tags["EditHint"] ="MULTILINE";
				TrailerDocumentOverride.MemberSchema.BodyText.Tags["LanguageHint"] ="EXPORT";
				TrailerDocumentOverride.MemberSchema.RTFfromHtml = _schema.AddSchemaElement(typeof(bool), "RTFfromHtml", 0);
				TrailerDocumentOverride.MemberSchema.RTFfromHtml.Tags["webclient_name"] ="RtfFromHtml";
				TrailerDocumentOverride.MemberSchema.UserdefinedPlainText = _schema.AddSchemaElement(typeof(bool), "UserdefinedPlainText", 0);
				TrailerDocumentOverride.MemberSchema.UserdefinedPlainText.Tags["webclient_name"] ="UserDefinedPlainText";
				// The images link is stored through the MNTrDocOv_TrImg link class, with
				// TrDocumentOv naming this side and TrImage the image side; TrailerImage registers
				// the same link with the two names swapped, so both sides must keep matching
				// names.
				TrailerDocumentOverride.MemberSchema.Images = _schema.AddPureRelationElement("Images", MNTrDocOv_TrImg.GetRFLClassSchema(true), "TrDocumentOv", "TrImage");
				TrailerDocumentOverride.MemberSchema.Images.Tags["classkey"] = "docimgtrov";
				TrailerDocumentOverride.MemberSchema.Images.Tags["mnreferencename"] = "TrDocumentOv";
				TrailerDocumentOverride.MemberSchema.Images.Tags["gemini::reftype"] ="multi";
				TrailerDocumentOverride.MemberSchema.Images.Tags["gemini::reversereftype"] ="mn";
				// The reference is persisted as the numeric column Original_RefID, and
				// TrailerDocument sees it back as its Override member, a single reference on both
				// sides.
				TrailerDocumentOverride.MemberSchema.Original = _schema.AddRelationSchemaElement(typeof(TrailerDocument), "Original_RefID", TrailerDocument.GetRFLClassSchema(true), "Override");
				TrailerDocumentOverride.MemberSchema.Original.Tags["aggregate"] ="aggregate";
				TrailerDocumentOverride.MemberSchema.Original.Tags["gemini::reftype"] ="single";
				TrailerDocumentOverride.MemberSchema.Original.Tags["gemini::reversereftype"] ="single";
				// Marking the schema complete stops later calls from adding the same members a
				// second time.
				_schema.Complete = true;
			}
		}


		public string BodyHtml
		{
			get
			{
				return m_wstrBodyHtml;
			}
			set
			{

				// The change is recorded before the field is overwritten, so the old value is
				// still at hand when the change is registered.
				SetChanged(TrailerDocumentOverride.MemberSchema.BodyHtml, m_wstrBodyHtml, value);
				m_wstrBodyHtml = value;
			}
		}


		public string BodyText
		{
			get
			{
				return m_wstrBodyText;
			}
			set
			{

				SetChanged(TrailerDocumentOverride.MemberSchema.BodyText, m_wstrBodyText, value);
				m_wstrBodyText = value;
			}
		}


		public bool RTFfromHtml
		{
			get
			{
				return m_blnRTFfromHtml;
			}
			set
			{

				SetChanged(TrailerDocumentOverride.MemberSchema.RTFfromHtml, m_blnRTFfromHtml, value);
				m_blnRTFfromHtml = value;
			}
		}


		public bool UserdefinedPlainText
		{
			get
			{
				return m_blnUserdefinedPlainText;
			}
			set
			{

				SetChanged(TrailerDocumentOverride.MemberSchema.UserdefinedPlainText, m_blnUserdefinedPlainText, value);
				m_blnUserdefinedPlainText = value;
			}
		}


	//
	// local declarations of mn relations
	//
		/// <summary>
		/// This property represents an MN relation to the entity TrailerImage
		/// You may modify elements in the returned result collection. To
		/// persist the modifications in the database you must store the collection to the property
		/// or invoke the MaintainInstancesMN method to add, update or remove instances.
		/// </summary>
		public SellenorDBCollection<TrailerImage> Images
		{
			get
			{
				// Each read queries the link table through the context with this object's
				// ObjectID, so the result reflects stored links rather than a cached list.
				return Contexts.GetInstancesMN<TrailerImage, MNTrDocOv_TrImg>(DBContext, MNTrDocOv_TrImg.GetRFLClassSchema(true), MNTrDocOv_TrImg.MemberSchema.TrDocumentOv, ObjectID, MNTrDocOv_TrImg.MemberSchema.TrImage);
			}
			set
			{
				// save the others collection to ensure the collection equality
				Contexts.MaintainInstancesMN<TrailerImage>(DBContext, value, MNTrDocOv_TrImg.GetRFLClassSchema(true), MNTrDocOv_TrImg.MemberSchema.TrDocumentOv, ObjectID, MNTrDocOv_TrImg.MemberSchema.TrImage, Contexts.MaintenanceMode.Set);
			}
		}
		/// <summary>
		/// This method add another instances to the similar named property. You can use
		/// this method to add non-existent instances only. The method won't check for that.
		/// </summary>
		/// <param name="others">the collection to be added</param>
		public void ImagesAdd(SellenorDBCollection<TrailerImage> others)
		{
			// Passing images that are already linked is not checked here.
			Contexts.MaintainInstancesMN<TrailerImage>(DBContext, others, MNTrDocOv_TrImg.GetRFLClassSchema(true), MNTrDocOv_TrImg.MemberSchema.TrDocumentOv, ObjectID, MNTrDocOv_TrImg.MemberSchema.TrImage, Contexts.MaintenanceMode.Add);
		}
		/// <summary>
		/// This method removes instances to the similar named property. You can use
		/// this method to remove existent instances only. The method won't check for that.
		/// </summary>
		/// <param name="others">the collection to be removed</param>
		public void ImagesRemove(SellenorDBCollection<TrailerImage> others)
		{
			Contexts.MaintainInstancesMN<TrailerImage>(DBContext, others, MNTrDocOv_TrImg.GetRFLClassSchema(true), MNTrDocOv_TrImg.MemberSchema.TrDocumentOv, ObjectID, MNTrDocOv_TrImg.MemberSchema.TrImage, Contexts.MaintenanceMode.Remove);
		}

		//
		// local declarations of reference properties
		//
		/// <summary>
		/// The property that represents a (mandatory). If you have to set null for the reference (only for non-mandatory reference)
		/// use the RID property (<underlying-property>_RefID).
		/// </summary>
		public TrailerDocument Original
		{
			get
			{
				return Contexts.GetInstance<TrailerDocument>(DBContext, m_refOriginal);
			}
			set
			{
				// The object ID of the assigned document is stored rather than the object itself,
				// so Original is fetched again through the context on every read.
				long newOjectID = MelvoRa.Gemini.Contexts.GetObjectID(value);
				SetChanged(TrailerDocumentOverride.MemberSchema.Original, m_refOriginal, newOjectID);
				m_refOriginal = newOjectID;
			}
		}

		/// <summary>
		/// Changes the Intracom RID of the reference. This is supported only for non-mandatory references. You should
		/// restrain from using this property.
		/// </summary>
		public long Original_RefID
		{
			get
			{
				return m_refOriginal;
			}
			set
			{
				// This sets the raw reference ID directly, skipping the object lookup that the
				// Original setter does.
				SetChanged(TrailerDocumentOverride.MemberSchema.Original, m_refOriginal, value);
				m_refOriginal = value;
			}
		}

		//
		// Constructors
		//
		public TrailerDocumentOverride()
		{
			m_wstrBodyHtml = "";
			m_wstrBodyText = "";
			m_blnRTFfromHtml = false;
			m_blnUserdefinedPlainText = false;
			// A zero reference ID means no original document is set yet.
			m_refOriginal = 0;
		}

		/// <summary>
		/// The copy constructor copies the text fields and flags but not m_refOriginal, so a clone
		/// starts with a zero original reference.
		/// </summary>
		public TrailerDocumentOverride(TrailerDocumentOverride other) : base(other)
		{
			m_wstrBodyHtml = other.m_wstrBodyHtml;
			m_wstrBodyText = other.m_wstrBodyText;
			m_blnRTFfromHtml = other.m_blnRTFfromHtml;
			m_blnUserdefinedPlainText = other.m_blnUserdefinedPlainText;
		}

		public static SellenorRFLSchema ClassSchema
		{
			get
			{
				// Passing false makes sure the schema is complete before it is handed out.
				return GetRFLClassSchema(false);
			}
		}

		/// <summary>
		/// This method initializes the schema (internal use only)
		/// </summary>
		/// <param name="ignoreInitialization">specifies whether to ignore circular schema initializations (since relations are required relfections as well - but might be circular).</param>
		/// <returns>an instance of GSellenorRFLSchema being the class schema</returns>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			// Called with true by related classes while building their own schema, so two classes
			// referring to each other do not recurse endlessly; the schema is then created but its
			// members are filled in later.
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// This method represents a universal call to retrieve a class schema. It is intended to
		/// use the schema polymorphically. You never should call this member on a generated content
		/// class instance. Use ClassSchema instead.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
				// This returns the shared field as it stands, which may still be null or
				// incomplete if no full initialization has run yet.
				return _schema;
			}
		}

		/// <summary>
		/// Clone immdediate local members. Readonly members might be cloned partially (one level)
		/// only. The objective is to be used for UI functionality handling changed object states.
		/// This method clones read-only members and your content class object can tell immediately,
		/// whether local stored values or read-only values have been changed.
		/// </summary>
		/// <returns>a typed clone of your content class instance</returns>
		public TrailerDocumentOverride Clone()
		{
			return (TrailerDocumentOverride)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			// Cloning goes through the copy constructor, so whatever that constructor leaves out
			// is also left out of the clone.
			return new TrailerDocumentOverride(this);
		}

		private static SellenorReflection CreateRFL()
		{
			// Factory handed to the schema so the framework can create empty instances when
			// loading rows.
			return new TrailerDocumentOverride();
		}

		/// <summary>
		/// Hier die Verweise auf die von dieser Aufgabe verwendeten Objekte ablegen
		/// </summary>
		new public class MemberSchema : TenantOverride.MemberSchema
		{
			public static SellenorRFLSchemaElement BodyHtml
			{
				get; internal set;
			}
			public static SellenorRFLSchemaElement BodyText
			{
				get; internal set;
			}
			public static SellenorRFLSchemaElement RTFfromHtml
			{
				get; internal set;
			}
			public static SellenorRFLSchemaElement UserdefinedPlainText
			{
				get; internal set;
			}
			public static SellenorRFLSchemaElement Images
			{
				get; internal set;
			}
			public static SellenorRFLSchemaElement Original
			{
				get; internal set;
			}
		}
	}
}
