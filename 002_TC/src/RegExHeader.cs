/*
 * Maps a RegExHeader entity, a RegEx subtype holding an extraction mode, a header name and a
 * NameIsRegex flag, onto a shared reflection schema that is completed lazily. InitSchema creates
 * the schema once and later completes it under the RegEx parent with five elements: three scalars
 * and two single-valued relations. Setters pass the old and new values to SetChanged against those
 * elements before storing. Relation properties keep long IDs that are resolved through DBContext
 * when read. RegExHeaderTrailer derives from this class and builds its own schema on top of this
 * one.
 */
namespace TC
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;

	public class  RegExHeader  : RegEx
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long 
			m_enuExtraction ;
			
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string 
			m_wstrHeaderName = "" ;
			
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool 
			m_blnNameIsRegex = false;
			
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long 
			m_refJobADRHeader ;
			
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long 
			m_refJobSAHeader ;
			
		static MelvoRa.Gemini.SellenorRFLSchema 
			_schema = null;
			
		/// <summary>
		/// With ignoreInitialization true the method returns right after the schema object exists,
		/// which lets other classes take this schema as a relation target without completing it.
		/// The Complete flag limits the completion block to a single run.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL),
					"regxh",
					"RegExHeader",
					"urn:schemas:group-ag:content-classes:regexheader",
					"RegExHeader",
					typeof(RegExHeader).Namespace) ;
			}

			if (ignoreInitialization) return ;

			if (_schema.Complete == false)
			{
				_schema.Parent  = RegEx.GetRFLClassSchema(false) ;

				((Dictionary<string, string>)_schema.Tags)["classkey"]="regxh";

				// Extraction is stored as an Int64 and tagged with the HeaderExtraction enum type
				// name; the third argument 0L is passed for every element here.
				MemberSchema.Extraction = _schema.AddSchemaElement(typeof(Int64),"Extraction",0L) ;
				((Dictionary<string, string>)MemberSchema.Extraction.Tags)["gemini::enumtypename"] = "HeaderExtraction" ;
				MemberSchema.HeaderName = _schema.AddSchemaElement(typeof(string),"HeaderName",0L) ;
				MemberSchema.NameIsRegex = _schema.AddSchemaElement(typeof(bool),"NameIsRegex",0L) ;
				// Both relations name RegExHeaders as the reverse collection, one on JobCWAddress
				// and one on JobSimpleAction.
				MemberSchema.JobADRHeader = _schema.AddRelationSchemaElement(typeof(JobCWAddress),"JobADRHeader_RefID", JobCWAddress.GetRFLClassSchema(true), "RegExHeaders") ;
				((Dictionary<string, string>)MemberSchema.JobADRHeader.Tags)["gemini::generated"] = "true" ;
				((Dictionary<string, string>)MemberSchema.JobADRHeader.Tags)["gemini::reftype"] = "single" ;
				((Dictionary<string, string>)MemberSchema.JobADRHeader.Tags)["gemini::reversereftype"] = "multi" ;
				MemberSchema.JobSAHeader = _schema.AddRelationSchemaElement(typeof(JobSimpleAction),"JobSAHeader_RefID", JobSimpleAction.GetRFLClassSchema(true), "RegExHeaders") ;
				((Dictionary<string, string>)MemberSchema.JobSAHeader.Tags)["gemini::generated"] = "true" ;
				((Dictionary<string, string>)MemberSchema.JobSAHeader.Tags)["gemini::reftype"] = "single" ;
				((Dictionary<string, string>)MemberSchema.JobSAHeader.Tags)["gemini::reversereftype"] = "multi" ;
				_schema.Complete = true ;
			}
		}

		public long Extraction
		{
			get { return m_enuExtraction ; }
			set
			{
				SetChanged(MemberSchema.Extraction, m_enuExtraction, value) ;
				m_enuExtraction = value ;
			}
		}
		
		public string HeaderName
		{
			get { return m_wstrHeaderName ; }
			set
			{
				// The value is passed through unchecked, so a null replaces the empty string the
				// field starts with.
				SetChanged(MemberSchema.HeaderName, m_wstrHeaderName, value) ;
				m_wstrHeaderName = value ;
			}
		}
		
		public bool NameIsRegex
		{
			get { return m_blnNameIsRegex ; }
			set
			{
				SetChanged(MemberSchema.NameIsRegex, m_blnNameIsRegex, value) ;
				m_blnNameIsRegex = value ;
			}
		}
		
		/// <summary>
		/// Reading resolves the stored ID through DBContext each time. Writing converts the object
		/// with GetObjectID, and the ID it returns becomes the stored value.
		/// </summary>
		public JobCWAddress JobADRHeader
		{
			get
			{
				return MelvoRa.Gemini.Contexts.GetInstance<JobCWAddress>(DBContext, m_refJobADRHeader);
			}
			set
			{ 
				long newVal = MelvoRa.Gemini.Contexts.GetObjectID(value) ;
				SetChanged(MemberSchema.JobADRHeader, m_refJobADRHeader, newVal);
				m_refJobADRHeader = newVal ;
			}
		}

		/// <summary>
		/// Writes the relation by ID alone and reports it under the same element as JobADRHeader,
		/// so change tracking sees both setters the same way.
		/// </summary>
		public long JobADRHeader_RefID
		{
			get { return m_refJobADRHeader ; }
			set
			{
				SetChanged(MemberSchema.JobADRHeader, m_refJobADRHeader, value) ;
				m_refJobADRHeader = value ;
			}
		}
		
		public JobSimpleAction JobSAHeader
		{
			get
			{
				return MelvoRa.Gemini.Contexts.GetInstance<JobSimpleAction>(DBContext, m_refJobSAHeader);
			}
			set
			{ 
				long newVal = MelvoRa.Gemini.Contexts.GetObjectID(value) ;
				SetChanged(MemberSchema.JobSAHeader, m_refJobSAHeader, newVal);
				m_refJobSAHeader = newVal ;
			}
		}

		public long JobSAHeader_RefID
		{
			get { return m_refJobSAHeader ; }
			set
			{
				SetChanged(MemberSchema.JobSAHeader, m_refJobSAHeader, value) ;
				m_refJobSAHeader = value ;
			}
		}
		

		public RegExHeader() 
		{
			m_enuExtraction = 0L ;

			m_wstrHeaderName = "" ;

			m_blnNameIsRegex = false ;

			m_refJobADRHeader = default(long) ;

			m_refJobSAHeader = default(long) ;

			}
		
		/// <summary>
		/// Copies the three scalars; both relation IDs are left at zero in the copy.
		/// </summary>
		public RegExHeader( RegExHeader other ) : base( other )
		{
			m_enuExtraction = other.m_enuExtraction ;

			m_wstrHeaderName = other.m_wstrHeaderName ;

			m_blnNameIsRegex = other.m_blnNameIsRegex ;
		}
		
		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
		{
			get {
				return GetRFLClassSchema(false) ; }
		}

		public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization) ;
			return _schema ;
		}

		public override MelvoRa.Gemini.SellenorRFLSchema Schema
		{
			get { return _schema ; }
		}

		/// <summary>
		/// Hides the base Clone to return the derived type. The cast holds because CloneRFL builds
		/// an instance of the runtime type.
		/// </summary>
		public new RegExHeader Clone() 
		{
			return (RegExHeader)CloneRFL() ;
		}
		
		public override MelvoRa.Gemini.SellenorReflection CloneRFL() 
		{ 
			return new RegExHeader( this );
		}

		static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			return new RegExHeader() ;
		}

		public class MemberSchema : RegEx.MemberSchema
		{
			public static MelvoRa.Gemini.SellenorRFLSchemaElement Extraction
			    { get; internal set; }

			public static MelvoRa.Gemini.SellenorRFLSchemaElement HeaderName
			    { get; internal set; }

			public static MelvoRa.Gemini.SellenorRFLSchemaElement NameIsRegex
			    { get; internal set; }

			public static MelvoRa.Gemini.SellenorRFLSchemaElement JobADRHeader
			    { get ; internal set ; }

			public static MelvoRa.Gemini.SellenorRFLSchemaElement JobSAHeader
			    { get ; internal set ; }

		}
		
	}
		
}
