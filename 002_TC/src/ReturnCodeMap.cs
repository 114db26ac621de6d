/*
 * Describes one mapping of a return code to a meaning: a comparison operator, a description, a
 * meaning enum and the return code, tied to an ExternalProgram through a single relation. The
 * static schema is created once. It is then completed under the SellenorDBEntityTC parent with
 * four scalar elements and the ExternalProgram relation, which is tagged as an aggregate. Setters
 * hand the old and new value to SetChanged before storing, and the relation is kept as a long ID
 * resolved through DBContext.
 */
namespace TC
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;

	public class  ReturnCodeMap  : SellenorDBEntityTC
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long 
			m_enuCompOp ;
			
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string 
			m_wstrDescription = "" ;
			
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long 
			m_enuMeaning ;
			
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long 
			m_lngReturnCode ;
			
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long 
			m_refExternalProgram ;
			
		static MelvoRa.Gemini.SellenorRFLSchema 
			_schema = null;
			
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL),
					"rtmp",
					"ReturnCodeMap",
					"urn:schemas:group-ag:content-classes:returncodemap",
					"ReturnCodeMap",
					typeof(ReturnCodeMap).Namespace) ;
			}

			if (ignoreInitialization) return ;

			if (_schema.Complete == false)
			{
				_schema.Parent  = SellenorDBEntityTC.GetRFLClassSchema(false) ;

				((Dictionary<string, string>)_schema.Tags)["classkey"]="rtmp";

				// CompOp and Meaning are longs tagged with the enum type names CompairType and
				// ReturnCodeMeaningType; ReturnCode is a plain Int64 with no tag.
				MemberSchema.CompOp = _schema.AddSchemaElement(typeof(Int64),"CompOp",0L) ;
				((Dictionary<string, string>)MemberSchema.CompOp.Tags)["gemini::enumtypename"] = "CompairType" ;
				MemberSchema.Description = _schema.AddSchemaElement(typeof(string),"Description",0L) ;
				MemberSchema.Meaning = _schema.AddSchemaElement(typeof(Int64),"Meaning",0L) ;
				((Dictionary<string, string>)MemberSchema.Meaning.Tags)["gemini::enumtypename"] = "ReturnCodeMeaningType" ;
				MemberSchema.ReturnCode = _schema.AddSchemaElement(typeof(Int64),"ReturnCode",0L) ;
				// The type is written as TC.ExternalProgram because inside this class the bare
				// name also matches the ExternalProgram property. The relation is tagged aggregate
				// instead of gemini::generated, with ReturnCodeMaps as the reverse collection.
				MemberSchema.ExternalProgram = _schema.AddRelationSchemaElement(typeof(ExternalProgram),"ExternalProgram_RefID", TC.ExternalProgram.GetRFLClassSchema(true), "ReturnCodeMaps") ;
				((Dictionary<string, string>)MemberSchema.ExternalProgram.Tags)["aggregate"]="aggregate" ;
				((Dictionary<string, string>)MemberSchema.ExternalProgram.Tags)["gemini::reftype"] = "single" ;
				((Dictionary<string, string>)MemberSchema.ExternalProgram.Tags)["gemini::reversereftype"] = "multi" ;
				_schema.Complete = true ;
			}
		}

		public long CompOp
		{
			get { return m_enuCompOp ; }
			set
			{
				SetChanged(MemberSchema.CompOp, m_enuCompOp, value) ;
				m_enuCompOp = value ;
			}
		}
		
		public string Description
		{
			get { return m_wstrDescription ; }
			set
			{
				SetChanged(MemberSchema.Description, m_wstrDescription, value) ;
				m_wstrDescription = value ;
			}
		}
		
		public long Meaning
		{
			get { return m_enuMeaning ; }
			set
			{
				SetChanged(MemberSchema.Meaning, m_enuMeaning, value) ;
				m_enuMeaning = value ;
			}
		}
		
		/// <summary>
		/// No comparison happens here; the code is stored as given, next to the CompOp value.
		/// </summary>
		public long ReturnCode
		{
			get { return m_lngReturnCode ; }
			set
			{
				SetChanged(MemberSchema.ReturnCode, m_lngReturnCode, value) ;
				m_lngReturnCode = value ;
			}
		}
		
		/// <summary>
		/// Reading resolves the ID against this instance's DBContext on every call. The setter
		/// converts the object to its ID first and reports that ID change.
		/// </summary>
		public ExternalProgram ExternalProgram
		{
			get
			{
				return MelvoRa.Gemini.Contexts.GetInstance<ExternalProgram>(DBContext, m_refExternalProgram);
			}
			set
			{ 
				long newVal = MelvoRa.Gemini.Contexts.GetObjectID(value) ;
				SetChanged(MemberSchema.ExternalProgram, m_refExternalProgram, newVal);
				m_refExternalProgram = newVal ;
			}
		}

		public long ExternalProgram_RefID
		{
			get { return m_refExternalProgram ; }
			set
			{
				SetChanged(MemberSchema.ExternalProgram, m_refExternalProgram, value) ;
				m_refExternalProgram = value ;
			}
		}
		

		public ReturnCodeMap() 
		{
			m_enuCompOp = 0L ;

			m_wstrDescription = "" ;

			m_enuMeaning = 0L ;

			m_lngReturnCode = 0L ;

			m_refExternalProgram = default(long) ;

			}
		
		/// <summary>
		/// Copies the four scalars. ExternalProgram_RefID is not copied, so the copy starts with ID
		/// zero.
		/// </summary>
		public ReturnCodeMap( ReturnCodeMap other ) : base( other )
		{
			m_enuCompOp = other.m_enuCompOp ;

			m_wstrDescription = other.m_wstrDescription ;

			m_enuMeaning = other.m_enuMeaning ;

			m_lngReturnCode = other.m_lngReturnCode ;
		}
		
		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
		{
			get {
				return GetRFLClassSchema(false) ; }
		}

		/// <summary>
		/// Completing this schema also requests SellenorDBEntityTC's schema with false, since
		/// InitSchema sets it as the parent.
		/// </summary>
		public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization) ;
			return _schema ;
		}

		public override MelvoRa.Gemini.SellenorRFLSchema Schema
		{
			get { return _schema ; }
		}

		public new ReturnCodeMap Clone() 
		{
			return (ReturnCodeMap)CloneRFL() ;
		}
		
		public override MelvoRa.Gemini.SellenorReflection CloneRFL() 
		{ 
			return new ReturnCodeMap( this );
		}

		static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			return new ReturnCodeMap() ;
		}

		/// <summary>
		/// Extends the entity MemberSchema. Its five elements are set once by InitSchema and read
		/// by every setter of the outer class.
		/// </summary>
		public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			public static MelvoRa.Gemini.SellenorRFLSchemaElement CompOp
			    { get; internal set; }

			public static MelvoRa.Gemini.SellenorRFLSchemaElement Description
			    { get; internal set; }

			public static MelvoRa.Gemini.SellenorRFLSchemaElement Meaning
			    { get; internal set; }

			public static MelvoRa.Gemini.SellenorRFLSchemaElement ReturnCode
			    { get; internal set; }

			public static MelvoRa.Gemini.SellenorRFLSchemaElement ExternalProgram
			    { get ; internal set ; }

		}
		
	}
		
}
