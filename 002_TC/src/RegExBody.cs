/*
 * Maps a RegExBody entity, a RegEx subtype, onto a shared reflection schema that is built lazily,
 * and records edits to its fields. The static InitSchema creates the schema object once. A later
 * call without the ignore flag completes it by linking the RegEx parent schema and registering
 * BodyType plus two single-valued relations. Setters report each edit through SetChanged against
 * those registered elements, and the MemberSchema elements stay null until completion. Relations
 * are held as long IDs and resolved to objects through DBContext on every read.
 */
namespace TC
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;

	public class  RegExBody  : RegEx
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long 
			m_enuBodyType ;
			
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long 
			m_refJobADRBody ;
			
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long 
			m_refJobSABody ;
			
		static MelvoRa.Gemini.SellenorRFLSchema 
			_schema = null;
			
		/// <summary>
		/// Works in two phases. The first call of any kind builds the schema object with CreateRFL
		/// as its factory. Completion runs only when ignoreInitialization is false and Complete is
		/// still false, so repeated calls do the work once.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL),
					"regxb",
					"RegExBody",
					"urn:schemas:group-ag:content-classes:regexbody",
					"RegExBody",
					typeof(RegExBody).Namespace) ;
			}

			if (ignoreInitialization) return ;

			if (_schema.Complete == false)
			{
				// The parent RegEx schema is requested with false, so it is completed before this
				// class adds its own elements.
				_schema.Parent  = RegEx.GetRFLClassSchema(false) ;

				((Dictionary<string, string>)_schema.Tags)["classkey"]="regxb";

				MemberSchema.BodyType = _schema.AddSchemaElement(typeof(Int64),"BodyType",0L) ;
				((Dictionary<string, string>)MemberSchema.BodyType.Tags)["gemini::enumtypename"] = "EmailBodyType" ;
				// Related schemas are fetched with true, which asks for the schema object without
				// its completion. RegExBodies names the reverse collection, and the tags mark this
				// side single and the reverse side multi.
				MemberSchema.JobADRBody = _schema.AddRelationSchemaElement(typeof(JobCWAddress),"JobADRBody_RefID", JobCWAddress.GetRFLClassSchema(true), "RegExBodies") ;
				((Dictionary<string, string>)MemberSchema.JobADRBody.Tags)["gemini::generated"] = "true" ;
				((Dictionary<string, string>)MemberSchema.JobADRBody.Tags)["gemini::reftype"] = "single" ;
				((Dictionary<string, string>)MemberSchema.JobADRBody.Tags)["gemini::reversereftype"] = "multi" ;
				MemberSchema.JobSABody = _schema.AddRelationSchemaElement(typeof(JobSimpleAction),"JobSABody_RefID", JobSimpleAction.GetRFLClassSchema(true), "RegExBodies") ;
				((Dictionary<string, string>)MemberSchema.JobSABody.Tags)["gemini::generated"] = "true" ;
				((Dictionary<string, string>)MemberSchema.JobSABody.Tags)["gemini::reftype"] = "single" ;
				((Dictionary<string, string>)MemberSchema.JobSABody.Tags)["gemini::reversereftype"] = "multi" ;
				_schema.Complete = true ;
			}
		}

		public long BodyType
		{
			get { return m_enuBodyType ; }
			set
			{
				// SetChanged receives the old value before the field is overwritten; swapping the
				// two lines would pass the new value as both.
				SetChanged(MemberSchema.BodyType, m_enuBodyType, value) ;
				m_enuBodyType = value ;
			}
		}
		
		/// <summary>
		/// Each read looks the object up again in DBContext by the stored ID, and the setter stores
		/// only the ID returned by GetObjectID.
		/// </summary>
		public JobCWAddress JobADRBody
		{
			get
			{
				return MelvoRa.Gemini.Contexts.GetInstance<JobCWAddress>(DBContext, m_refJobADRBody);
			}
			set
			{ 
				long newVal = MelvoRa.Gemini.Contexts.GetObjectID(value) ;
				SetChanged(MemberSchema.JobADRBody, m_refJobADRBody, newVal);
				m_refJobADRBody = newVal ;
			}
		}

		/// <summary>
		/// Sets the same relation as JobADRBody but by raw ID, reporting the change on the same
		/// schema element.
		/// </summary>
		public long JobADRBody_RefID
		{
			get { return m_refJobADRBody ; }
			set
			{
				SetChanged(MemberSchema.JobADRBody, m_refJobADRBody, value) ;
				m_refJobADRBody = value ;
			}
		}
		
		public JobSimpleAction JobSABody
		{
			get
			{
				return MelvoRa.Gemini.Contexts.GetInstance<JobSimpleAction>(DBContext, m_refJobSABody);
			}
			set
			{ 
				long newVal = MelvoRa.Gemini.Contexts.GetObjectID(value) ;
				SetChanged(MemberSchema.JobSABody, m_refJobSABody, newVal);
				m_refJobSABody = newVal ;
			}
		}

		public long JobSABody_RefID
		{
			get { return m_refJobSABody ; }
			set
			{
				SetChanged(MemberSchema.JobSABody, m_refJobSABody, value) ;
				m_refJobSABody = value ;
			}
		}
		

		public RegExBody() 
		{
			m_enuBodyType = 0L ;

			m_refJobADRBody = default(long) ;

			m_refJobSABody = default(long) ;

			}
		
		/// <summary>
		/// Only BodyType is copied here; both relation IDs stay at their default of zero in the
		/// copy.
		/// </summary>
		public RegExBody( RegExBody other ) : base( other )
		{
			m_enuBodyType = other.m_enuBodyType ;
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
		/// Goes through the virtual CloneRFL so that a subclass instance is copied by its own copy
		/// constructor.
		/// </summary>
		public new RegExBody Clone() 
		{
			return (RegExBody)CloneRFL() ;
		}
		
		public override MelvoRa.Gemini.SellenorReflection CloneRFL() 
		{ 
			return new RegExBody( this );
		}

		static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			return new RegExBody() ;
		}

		public class MemberSchema : RegEx.MemberSchema
		{
			public static MelvoRa.Gemini.SellenorRFLSchemaElement BodyType
			    { get; internal set; }

			public static MelvoRa.Gemini.SellenorRFLSchemaElement JobADRBody
			    { get ; internal set ; }

			public static MelvoRa.Gemini.SellenorRFLSchemaElement JobSABody
			    { get ; internal set ; }

		}
		
	}
		
}
