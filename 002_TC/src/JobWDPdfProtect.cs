/*
 * DO NOT CHANGE THIS FILE !!!
 * It has been generated automatically
 */
namespace TC
{
	using MelvoRa.Gemini;

	public class JobWDPdfProtect : JobBase
	{
		/// <summary>
		/// Shared by all instances and built lazily by InitSchema. It stays null until the first
		/// static schema request, so the instance Schema property returns null before that.
		/// </summary>
		private static SellenorRFLSchema _schema = null;

		/// <summary>
		/// Runs in two steps. The first call of any kind creates the schema object; only a call
		/// with ignoreInitialization false that finds Complete unset fills in parent, tags and
		/// members. Passing true therefore hands out the bare object, which is how this class asks
		/// for the schemas of related classes without filling in its own members first.
		/// </summary>
		private static void InitSchema( bool ignoreInitialization )
		{
			if ( _schema == null )
			{
				_schema = SellenorRFLSchema.Create(
					new SellenorRFLSchema.GeminiFactory( CreateRFL ),
					"jowdpdfp",
					"JobWDPdfProtect",
					"urn:schemas:group-ag:content-classes:jobwdpdfprotect",
					"JobWDPdfProtect",
					typeof( JobWDPdfProtect ).Namespace );
			}

			// Complete is set only at the very end. Once member setup has finished, later calls
			// with false return here and the elements are not added a second time.
			if ( ignoreInitialization || _schema.Complete )
			{
				return;
			}

			// Basisklasse entsprechend zuweisen.
			_schema.Parent = JobBase.GetRFLClassSchema( false );
			
			// Tags
			_schema.Tags[ "classkey" ] = "jowdpdfp";
			// The class key tag repeats the short key given to Create above, so both must be kept
			// the same.
			_schema.Tags[ "language" ] = "lss";
			
			// alle zu behandelnden Member des Schemas erzeugen
			MemberSchema.AnnotationFilter = _schema.AddSchemaElement( typeof( System.Int64 ),"AnnotationFilter", default( long ));
			// Each scalar option is registered with its CLR type and name. The returned element is
			// kept in MemberSchema so the property setters below can pass it to SetChanged.
			MemberSchema.IgnoreEncryptedPdf = _schema.AddSchemaElement( typeof( bool ),"IgnoreEncryptedPdf", default( long ));
			MemberSchema.IgnoreSignedPdf = _schema.AddSchemaElement( typeof( bool ),"IgnoreSignedPdf", default( long ));
			MemberSchema.ProtectAllForSuccess = _schema.AddSchemaElement( typeof( bool ),"ProtectAllForSuccess", default( long ));
			MemberSchema.RemoveAllAnnotations = _schema.AddSchemaElement( typeof( bool ),"RemoveAllAnnotations", default( long ));
			MemberSchema.SearchInArchives = _schema.AddSchemaElement( typeof( bool ),"SearchInArchives", default( long ));
			MemberSchema.URIWhiteList = _schema.AddSchemaElement( typeof( System.String ),"URIWhiteList", default( long ));
			// The multiline edit hint is attached only to the whitelist string, the one free-text
			// option of this job.
			MemberSchema.URIWhiteList.Tags[ "EditHint" ] = "MULTILINE";
			
			// Relationen
			MemberSchema.ASPDFLoadError = _schema.AddRelationSchemaElement( typeof( TC.ActionSequence ),"ASPDFLoadError_RefID",
			TC.ActionSequence.GetRFLClassSchema( true ),
			"WDPDFPLoadError"
			);
			// Relation elements are registered under the name of the matching _RefID property,
			// since each relation is stored as an ID field. The last argument names the reference
			// on the other side and is repeated in the oppositereferencename tag.
			MemberSchema.ASPDFLoadError.Tags[ "aggregate" ] = "aggregate";
			MemberSchema.ASPDFLoadError.Tags[ "oppositereferencename" ] = "WDPDFPLoadError";
			MemberSchema.ASPDFLoadError.Tags[ "LNDEmbedded" ] = "true";
			MemberSchema.ASPDFLoadError.Tags[ "poco" ] = "custom_impl";
			MemberSchema.ASPDFLoadError.Tags[ "gemini::reftype" ] = "single";
			MemberSchema.ASPDFLoadError.Tags[ "gemini::reversereftype" ] = "single";
			// Unlike ASPDFLoadError, the archive and attachment relations carry the containment
			// tag instead of the aggregate and poco tags.
			MemberSchema.ArchiveSlama = _schema.AddRelationSchemaElement( typeof( TC.FPSlamaWDPDFPArch ),"ArchiveSlama_RefID",
			TC.FPSlamaWDPDFPArch.GetRFLClassSchema( true ),
			"WDPDFPArch"
			);
			MemberSchema.ArchiveSlama.Tags[ "oppositereferencename" ] = "WDPDFPArch";
			MemberSchema.ArchiveSlama.Tags[ "LNDEmbedded" ] = "true";
			MemberSchema.ArchiveSlama.Tags[ "gemini::containment" ] = "true";
			MemberSchema.ArchiveSlama.Tags[ "gemini::reftype" ] = "single";
			MemberSchema.ArchiveSlama.Tags[ "gemini::reversereftype" ] = "single";
			MemberSchema.AttachmentFilter = _schema.AddRelationSchemaElement( typeof( TC.FPSlamaAttaWDPDFP ),"AttachmentFilter_RefID",
			TC.FPSlamaAttaWDPDFP.GetRFLClassSchema( true ),
			"JobPdfClean"
			);
			MemberSchema.AttachmentFilter.Tags[ "oppositereferencename" ] = "JobPdfClean";
			MemberSchema.AttachmentFilter.Tags[ "LNDEmbedded" ] = "true";
			MemberSchema.AttachmentFilter.Tags[ "gemini::containment" ] = "true";
			MemberSchema.AttachmentFilter.Tags[ "gemini::reftype" ] = "single";
			MemberSchema.AttachmentFilter.Tags[ "gemini::reversereftype" ] = "single";
			// Engine is the only relation tagged multi on the reverse side, and the only one not
			// marked LNDEmbedded.
			MemberSchema.Engine = _schema.AddRelationSchemaElement( typeof( TC.EPPdfAnalyzer ),"Engine_RefID",
			TC.EPPdfAnalyzer.GetRFLClassSchema( true ),
			"CleanJobs"
			);
			MemberSchema.Engine.Tags[ "oppositereferencename" ] = "CleanJobs";
			MemberSchema.Engine.Tags[ "gemini::reftype" ] = "single";
			MemberSchema.Engine.Tags[ "gemini::reversereftype" ] = "multi";
					
			// Marking the schema complete is the last step, so a schema seen as complete has all
			// of its members registered.
			_schema.Complete = true;
		}
		
		/// <summary>
		/// Holds one schema element per member and inherits the base MemberSchema, so base members
		/// are reachable through the same name. Each property is null until InitSchema has run with
		/// false, and the setters of this class pass them to SetChanged.
		/// </summary>
		public class MemberSchema : JobBase.MemberSchema
		{
			public static SellenorRFLSchemaElement AnnotationFilter { get; internal set; }
			public static SellenorRFLSchemaElement IgnoreEncryptedPdf { get; internal set; }
			public static SellenorRFLSchemaElement IgnoreSignedPdf { get; internal set; }
			public static SellenorRFLSchemaElement ProtectAllForSuccess { get; internal set; }
			public static SellenorRFLSchemaElement RemoveAllAnnotations { get; internal set; }
			public static SellenorRFLSchemaElement SearchInArchives { get; internal set; }
			public static SellenorRFLSchemaElement URIWhiteList { get; internal set; }
			public static SellenorRFLSchemaElement ASPDFLoadError { get; internal set; }
			public static SellenorRFLSchemaElement ArchiveSlama { get; internal set; }
			public static SellenorRFLSchemaElement AttachmentFilter { get; internal set; }
			public static SellenorRFLSchemaElement Engine { get; internal set; }
		
		}

		/// <summary>
		/// Hidden from the debugger display so that only the public properties show the values.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private long m_lngAnnotationFilter;
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private bool m_blnIgnoreEncryptedPdf;
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private bool m_blnIgnoreSignedPdf;
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private bool m_blnProtectAllForSuccess;
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private bool m_blnRemoveAllAnnotations;
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private bool m_blnSearchInArchives;
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private string m_wstrURIWhiteList;
		/// <summary>
		/// Relations are stored only as object IDs; 0 is what the constructors leave when no object
		/// is linked.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private long m_refASPDFLoadError;
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private long m_refArchiveSlama;
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private long m_refAttachmentFilter;
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private long m_refEngine;

		public long AnnotationFilter
		{
			get
			{
				return m_lngAnnotationFilter;
			}
			set
			{
				// SetChanged receives the old field value before the assignment on the next line.
				// Swapping the two lines would pass the new value as both old and new.
				SetChanged( MemberSchema.AnnotationFilter, m_lngAnnotationFilter, value );

				m_lngAnnotationFilter = value;
			}
		}
		
		public bool IgnoreEncryptedPdf
		{
			get
			{
				return m_blnIgnoreEncryptedPdf;
			}
			set
			{
				SetChanged( MemberSchema.IgnoreEncryptedPdf, m_blnIgnoreEncryptedPdf, value );

				m_blnIgnoreEncryptedPdf = value;
			}
		}
		
		public bool IgnoreSignedPdf
		{
			get
			{
				return m_blnIgnoreSignedPdf;
			}
			set
			{
				SetChanged( MemberSchema.IgnoreSignedPdf, m_blnIgnoreSignedPdf, value );

				m_blnIgnoreSignedPdf = value;
			}
		}
		
		public bool ProtectAllForSuccess
		{
			get
			{
				return m_blnProtectAllForSuccess;
			}
			set
			{
				SetChanged( MemberSchema.ProtectAllForSuccess, m_blnProtectAllForSuccess, value );

				m_blnProtectAllForSuccess = value;
			}
		}
		
		public bool RemoveAllAnnotations
		{
			get
			{
				return m_blnRemoveAllAnnotations;
			}
			set
			{
				SetChanged( MemberSchema.RemoveAllAnnotations, m_blnRemoveAllAnnotations, value );

				m_blnRemoveAllAnnotations = value;
			}
		}
		
		public bool SearchInArchives
		{
			get
			{
				return m_blnSearchInArchives;
			}
			set
			{
				SetChanged( MemberSchema.SearchInArchives, m_blnSearchInArchives, value );

				m_blnSearchInArchives = value;
			}
		}
		
		public string URIWhiteList
		{
			get
			{
				return m_wstrURIWhiteList;
			}
			set
			{
				SetChanged( MemberSchema.URIWhiteList, m_wstrURIWhiteList, value );

				m_wstrURIWhiteList = value;
			}
		}
		
		public global::TC.ActionSequence ASPDFLoadError
		{
			get
			{
				// Each read resolves the stored ID through Contexts in this object's DBContext, so
				// this class caches no related object.
				return Contexts.GetInstance< global::TC.ActionSequence >( DBContext, m_refASPDFLoadError );
			}
			set
			{
				// The object is first turned into its ID, and that ID is what gets compared and
				// stored. The _RefID property below writes the same field under the same schema
				// element.
				long lngRefID = Contexts.GetObjectID( value );

				SetChanged( MemberSchema.ASPDFLoadError, m_refASPDFLoadError, lngRefID );

				m_refASPDFLoadError = lngRefID;
			}
		}
		
		/// <summary>
		/// Writes the raw ID without looking up the object, sharing the field and the change
		/// element with ASPDFLoadError.
		/// </summary>
		public long ASPDFLoadError_RefID
		{
			get
			{
				return m_refASPDFLoadError;
			}
			set
			{
				SetChanged( MemberSchema.ASPDFLoadError, m_refASPDFLoadError, value );

				m_refASPDFLoadError = value;
			}
		}
		
		public global::TC.FPSlamaWDPDFPArch ArchiveSlama
		{
			get
			{
				return Contexts.GetInstance< global::TC.FPSlamaWDPDFPArch >( DBContext, m_refArchiveSlama );
			}
			set
			{
				long lngRefID = Contexts.GetObjectID( value );

				SetChanged( MemberSchema.ArchiveSlama, m_refArchiveSlama, lngRefID );

				m_refArchiveSlama = lngRefID;
			}
		}
		
		public long ArchiveSlama_RefID
		{
			get
			{
				return m_refArchiveSlama;
			}
			set
			{
				SetChanged( MemberSchema.ArchiveSlama, m_refArchiveSlama, value );

				m_refArchiveSlama = value;
			}
		}
		
		public global::TC.FPSlamaAttaWDPDFP AttachmentFilter
		{
			get
			{
				return Contexts.GetInstance< global::TC.FPSlamaAttaWDPDFP >( DBContext, m_refAttachmentFilter );
			}
			set
			{
				long lngRefID = Contexts.GetObjectID( value );

				SetChanged( MemberSchema.AttachmentFilter, m_refAttachmentFilter, lngRefID );

				m_refAttachmentFilter = lngRefID;
			}
		}
		
		public long AttachmentFilter_RefID
		{
			get
			{
				return m_refAttachmentFilter;
			}
			set
			{
				SetChanged( MemberSchema.AttachmentFilter, m_refAttachmentFilter, value );

				m_refAttachmentFilter = value;
			}
		}
		
		public global::TC.EPPdfAnalyzer Engine
		{
			get
			{
				return Contexts.GetInstance< global::TC.EPPdfAnalyzer >( DBContext, m_refEngine );
			}
			set
			{
				long lngRefID = Contexts.GetObjectID( value );

				SetChanged( MemberSchema.Engine, m_refEngine, lngRefID );

				m_refEngine = lngRefID;
			}
		}
		
		public long Engine_RefID
		{
			get
			{
				return m_refEngine;
			}
			set
			{
				SetChanged( MemberSchema.Engine, m_refEngine, value );

				m_refEngine = value;
			}
		}
		
		/// <summary>
		/// Fields are assigned directly, not through the setters, so building a default instance
		/// goes through no SetChanged call.
		/// </summary>
		public JobWDPdfProtect()
		{
			m_lngAnnotationFilter = 0;
			m_blnIgnoreEncryptedPdf = false;
			m_blnIgnoreSignedPdf = false;
			m_blnProtectAllForSuccess = false;
			m_blnRemoveAllAnnotations = false;
			m_blnSearchInArchives = false;
			m_wstrURIWhiteList = "";
			m_refASPDFLoadError = 0;
			m_refArchiveSlama = 0;
			m_refAttachmentFilter = 0;
			m_refEngine = 0;
			
			// Tags
			m_blnIgnoreEncryptedPdf = true;
			// Together with the line above, these override the zero defaults set first. A new job
			// therefore starts with IgnoreEncryptedPdf, IgnoreSignedPdf and ProtectAllForSuccess
			// true, and every other option false, 0 or empty.
			m_blnIgnoreSignedPdf = true;
			m_blnProtectAllForSuccess = true;
		}

		/// <summary>
		/// Copies the seven option fields but none of the four relation IDs, so a copy starts with
		/// all references at 0 until they are set.
		/// </summary>
		public JobWDPdfProtect( JobWDPdfProtect other )
			: base( other )
		{
			m_lngAnnotationFilter = other.m_lngAnnotationFilter;
			m_blnIgnoreEncryptedPdf = other.m_blnIgnoreEncryptedPdf;
			m_blnIgnoreSignedPdf = other.m_blnIgnoreSignedPdf;
			m_blnProtectAllForSuccess = other.m_blnProtectAllForSuccess;
			m_blnRemoveAllAnnotations = other.m_blnRemoveAllAnnotations;
			m_blnSearchInArchives = other.m_blnSearchInArchives;
			m_wstrURIWhiteList = other.m_wstrURIWhiteList;
		}
		
		/// <summary>
		/// Unlike Schema, this always goes through initialization with false, so the returned
		/// schema has its members filled in.
		/// </summary>
		public static SellenorRFLSchema ClassSchema
		{
			get
			{
				return GetRFLClassSchema( false );
			}
		}

		/// <summary>
		/// Hides the base static method of the same name; each class in the hierarchy keeps its own
		/// _schema.
		/// </summary>
		public static new SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
		{
			InitSchema( ignoreInitialization );
			return _schema;

		}

		/// <summary>
		/// Returns the static field as is, without triggering InitSchema.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
				return _schema;
			}
		}
		
		/// <summary>
		/// Typed wrapper hiding the base Clone. The cast holds because CloneRFL here returns a
		/// JobWDPdfProtect built by the copy constructor.
		/// </summary>
		public new JobWDPdfProtect Clone()
		{
			return (JobWDPdfProtect) CloneRFL();
		}
		
		public override SellenorReflection CloneRFL()
		{
			return new JobWDPdfProtect( this );
		}
		
		/// <summary>
		/// CreateRFL is the factory handed to SellenorRFLSchema.Create. It makes blank instances with
		/// the constructor defaults.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new JobWDPdfProtect();
		}
		
	}
}
