/*
 * Extends RegExHeader with one relation to a JobTrailer, stored as a long ID. Its own static
 * schema is completed with the completed RegExHeader schema as its parent, so the header and RegEx
 * elements come first and this class adds only TrailerJob. Setters report through SetChanged on
 * the TrailerJob element before storing.
 */
namespace TC
{
	using System.Collections.Generic;
	using System.Diagnostics;

	public class  RegExHeaderTrailer  : RegExHeader
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long 
			m_refTrailerJob ;
			
		static MelvoRa.Gemini.SellenorRFLSchema 
			_schema = null;
			
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL),
					"regxht",
					"RegExHeaderTrailer",
					"urn:schemas:group-ag:content-classes:regexheadertrailer",
					"RegExHeaderTrailer",
					typeof(RegExHeaderTrailer).Namespace) ;
			}

			if (ignoreInitialization) return ;

			// Completing this schema first forces RegExHeader's schema to complete, and RegEx's
			// through it.
			if (_schema.Complete == false)
			{
				_schema.Parent  = RegExHeader.GetRFLClassSchema(false) ;

				((Dictionary<string, string>)_schema.Tags)["classkey"]="regxht";

				// The reverse collection on JobTrailer is named Selectors, unlike the RegExHeaders
				// name used by the parent's relations.
				MemberSchema.TrailerJob = _schema.AddRelationSchemaElement(typeof(JobTrailer),"TrailerJob_RefID", JobTrailer.GetRFLClassSchema(true), "Selectors") ;
				((Dictionary<string, string>)MemberSchema.TrailerJob.Tags)["gemini::generated"] = "true" ;
				((Dictionary<string, string>)MemberSchema.TrailerJob.Tags)["gemini::reftype"] = "single" ;
				((Dictionary<string, string>)MemberSchema.TrailerJob.Tags)["gemini::reversereftype"] = "multi" ;
				_schema.Complete = true ;
			}
		}

		public JobTrailer TrailerJob
		{
			get
			{
				return MelvoRa.Gemini.Contexts.GetInstance<JobTrailer>(DBContext, m_refTrailerJob);
			}
			set
			{ 
				long newVal = MelvoRa.Gemini.Contexts.GetObjectID(value) ;
				SetChanged(MemberSchema.TrailerJob, m_refTrailerJob, newVal);
				m_refTrailerJob = newVal ;
			}
		}

		public long TrailerJob_RefID
		{
			get { return m_refTrailerJob ; }
			set
			{
				SetChanged(MemberSchema.TrailerJob, m_refTrailerJob, value) ;
				m_refTrailerJob = value ;
			}
		}
		

		public RegExHeaderTrailer() 
		{
			m_refTrailerJob = default(long) ;

			}
		
		/// <summary>
		/// The header fields are copied by the base constructor. The TrailerJob ID is not copied
		/// and stays zero.
		/// </summary>
		public RegExHeaderTrailer( RegExHeaderTrailer other ) : base( other )
		{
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

		public new RegExHeaderTrailer Clone() 
		{
			return (RegExHeaderTrailer)CloneRFL() ;
		}
		
		/// <summary>
		/// Because of this override, calling RegExHeader.Clone on a trailer instance produces a
		/// RegExHeaderTrailer.
		/// </summary>
		public override MelvoRa.Gemini.SellenorReflection CloneRFL() 
		{ 
			return new RegExHeaderTrailer( this );
		}

		static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			return new RegExHeaderTrailer() ;
		}

		/// <summary>
		/// Declared new so that RegExHeaderTrailer.MemberSchema exposes TrailerJob while still
		/// reaching the inherited header and RegEx elements.
		/// </summary>
		public new class MemberSchema : RegExHeader.MemberSchema
		{
			public static MelvoRa.Gemini.SellenorRFLSchemaElement TrailerJob
			    { get ; internal set ; }

		}
		
	}
		
}
