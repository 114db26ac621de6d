using MelvoRa.Gemini;
using System.Diagnostics;

namespace TC
{
	///<summary>
	///	Class for a single pattern data of a fingerprint.
	///</summary>
	public class FingerPrintData : SellenorDBEntityTC
	{
		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private byte[] m_binData;
		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private long m_lngFirstPos;
		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private long m_lngLastPos;
		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private long m_lngPriority;
		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private long m_refFingerprint;

		// init class schema
		static SellenorRFLSchema _schema;

		private static void InitSchema( bool ignoreInitialization )
		{
			if ( _schema == null ) 
			{
				_schema = SellenorRFLSchema.Create( new SellenorRFLSchema.GeminiFactory( CreateRFL ), "fprd", "FingerPrintData", "urn:schemas:group-ag:content-classes:fingerprintdata", "FingerPrintData", typeof( FingerPrintData ).Namespace );
			}
			if ( !ignoreInitialization && !_schema.Complete )
			{				
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema( false );
				_schema.Tags[ "classkey" ] = "fprd";
				_schema.Tags[ "oclcheckclass" ] = 
"if( (GetFirstPos() == 0) || (GetLastPos()==0) ||\n" +
"        (\n" +
"           ( GetFirstPos() > GetLastPos())\n" +
"        && ( \n" +
"              (GetFirstPos() > 0 && GetLastPos() > 0)\n" +
"            ||(GetFirstPos() < 0 && GetLastPos() < 0)\n" +
"           )\n" +
"        ) )\n" +
"    {\n" +
"        super::ValidatePrintHeader( os, res );\n" +
"        os << \" - Illegal Positions FirstPos=\" << GetFirstPos() << \" LastPos=\" << GetLastPos() << grpendl;\n" +
"    }";
				MemberSchema.Data = _schema.AddSchemaElement( typeof( byte[] ), "Data", 0L );
				
				MemberSchema.FirstPos = _schema.AddSchemaElement( typeof( long ), "FirstPos", 0L );
				
				MemberSchema.LastPos = _schema.AddSchemaElement( typeof( long ), "LastPos", 0L );
				
				MemberSchema.Priority = _schema.AddSchemaElement( typeof( long ), "Priority", 0L );
				
				MemberSchema.Fingerprint = _schema.AddRelationSchemaElement( typeof( FingerPrint ), "Fingerprint_RefID", FingerPrint.GetRFLClassSchema( true ), "Patterns" );
				MemberSchema.Fingerprint.Tags[ "gemini::reftype" ] = "single";
				MemberSchema.Fingerprint.Tags[ "gemini::reversereftype" ] = "multi";
				_schema.Complete = true;
	 		}
		}

		#region accessor
		/// <summary>
		/// Getter/Setter for the Data attribute.
		/// </summary>
		/// <remarks>
		/// Use this property to access the Data attribute
		/// (instance variable m_binData, corresponding to the member element schema object FingerPrintData::MemberSchema.Data).
		/// </remarks>
		/// <MetaDataID><ExternalIdentificator>NN:FingerPrintData.Data</ExternalIdentificator></MetaDataID>
		public byte[] Data
		{
			get { return m_binData; }
			set
			{
				SetChanged( MemberSchema.Data, m_binData, value );
				m_binData = value;
			}
		}

		/// <summary>
		/// Getter/Setter for the FirstPos attribute.
		/// </summary>
		/// <remarks>
		/// Use this property to access the FirstPos attribute
		/// (instance variable m_lngFirstPos, corresponding to the member element schema object FingerPrintData::MemberSchema.FirstPos).
		/// </remarks>
		/// <MetaDataID><ExternalIdentificator>00d389bd-9a93-42cd-bf38-f57f760100e8</ExternalIdentificator></MetaDataID>
		public long FirstPos
		{
			get { return m_lngFirstPos; }
			set
			{
				SetChanged( MemberSchema.FirstPos, m_lngFirstPos, value );
				m_lngFirstPos = value;
			}
		}

		/// <summary>
		/// Getter/Setter for the LastPos attribute.
		/// </summary>
		/// <remarks>
		/// Use this property to access the LastPos attribute
		/// (instance variable m_lngLastPos, corresponding to the member element schema object FingerPrintData::MemberSchema.LastPos).
		/// </remarks>
		/// <MetaDataID><ExternalIdentificator>3d160ba8-bcba-4d53-8a2b-f5e7c16c0782</ExternalIdentificator></MetaDataID>
		public long LastPos
		{
			get { return m_lngLastPos; }
			set
			{
				SetChanged( MemberSchema.LastPos, m_lngLastPos, value );
				m_lngLastPos = value;
			}
		}

		/// <summary>
		/// Getter/Setter for the Priority attribute.
		/// </summary>
		/// <remarks>
		/// Use this property to access the Priority attribute
		/// (instance variable m_lngPriority, corresponding to the member element schema object FingerPrintData::MemberSchema.Priority).
		/// </remarks>
		/// <MetaDataID><ExternalIdentificator>9c77fa63-afb7-4309-a5ab-09862802233b</ExternalIdentificator></MetaDataID>
		public long Priority
		{
			get { return m_lngPriority; }
			set
			{
				SetChanged( MemberSchema.Priority, m_lngPriority, value );
				m_lngPriority = value;
			}
		}

		/// <summary>
		/// Getter/Setter for the Fingerprint relation.
		/// </summary>
		/// <remarks>
		/// Use this property to access the Fingerprint relation equivalent attribute
		/// (instance variable m_refFingerprint, corresponding to the member element schema object FingerPrintData::MemberSchema.Fingerprint).
		/// </remarks>
		/// <MetaDataID><ExternalIdentificator>NN:FingerPrintData.Fingerprint</ExternalIdentificator></MetaDataID>
		public FingerPrint Fingerprint
		{
			get { return Contexts.GetInstance<FingerPrint>( DBContext, m_refFingerprint ); }
			set
			{
				long objID = Contexts.GetObjectID( value );
				SetChanged( MemberSchema.Fingerprint, m_refFingerprint, objID );
				m_refFingerprint = objID; }
		}

		/// <summary>
		/// Getter/Setter for the object ID of the Fingerprint relation.
		/// </summary>
		/// <remarks>
		/// Use this property to access the Fingerprint relation equivalent attribute
		/// (instance variable m_refFingerprint, corresponding to the member element schema object FingerPrintData::MemberSchema.Fingerprint).
		/// </remarks>
		/// <MetaDataID><ExternalIdentificator>11f85dad-7eaf-4991-accd-6afafff0c546</ExternalIdentificator></MetaDataID>
		public long Fingerprint_RefID
		{
			get { return m_refFingerprint; }
			set
			{
				SetChanged( MemberSchema.Fingerprint, m_refFingerprint, value );
				m_refFingerprint = value; }
		}
	 	#endregion

		/// <summary>
		/// GENERATED RFL CLASS CODE - DO NOT EDIT
		/// <p> Generated by class FingerPrintData::GENROOT from FingerPrintData::MemberSchema.xsl </p>
		/// </summary>
		/// 
		/// Class for a single pattern data of a fingerprint.
		///<summary>
		///	Default constructor.
		///</summary>
		public FingerPrintData() : base()
		{
			m_binData = default( byte[] );
			m_lngFirstPos = 0L;
			m_lngLastPos = 0L;
			m_lngPriority = 0L;
			m_refFingerprint = 0L;
		}

		/// <summary>
		/// GENERATED RFL CLASS CODE - DO NOT EDIT
		/// <p> Generated by class FingerPrintData::GENROOT from FingerPrintData::MemberSchema.xsl </p>
		/// </summary>
		/// 
		/// Class for a single pattern data of a fingerprint.
		///<summary>
		///	Copy constructor.
		///</summary>
		/// <param name="other">Copy constructor object.</param>
		/// returns new instance of this class type
		public FingerPrintData( FingerPrintData other ) : base(other)
		{
			m_binData = other.m_binData;
			m_lngFirstPos = other.m_lngFirstPos;
			m_lngLastPos = other.m_lngLastPos;
			m_lngPriority = other.m_lngPriority;
			return;
		}

		/// <summary>
		/// GENERATED RFL CLASS CODE - DO NOT EDIT
		/// <p> Generated by class FingerPrintData::GENROOT from FingerPrintData::MemberSchema.xsl </p>
		/// </summary>
		///
		/// Class for a single pattern data of a fingerprint.
		/// <summary>
		///	Returns the class schema for this class.
		/// </summary>
		/// <value>The class schema object</value>
		public static SellenorRFLSchema ClassSchema
		{
			get
			{
				return GetRFLClassSchema( false );
			}
		}

		/// <summary>
		/// GENERATED RFL CLASS CODE - DO NOT EDIT
		/// <p> Generated by class FingerPrintData::GENROOT from FingerPrintData::MemberSchema.xsl </p>
		/// </summary>
		///
		/// Class for a single pattern data of a fingerprint.
		/// <summary>
		///	Returns the class schema object for this class instance.
		/// </summary>
		/// <param name="ignoreInitialization">If <c>true</c> the initialization of the schema will be ignored.</param>
		/// <returns>The class schema object.</returns>
		public static SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
		{
			InitSchema( ignoreInitialization );
			return _schema;
		}

		/// <summary>
		/// GENERATED RFL CLASS CODE - DO NOT EDIT
		/// <p> Generated by class FingerPrintData::GENROOT from FingerPrintData::MemberSchema.xsl </p>
		/// </summary>
		///
		/// Class for a single pattern data of a fingerprint.
		/// <summary>
		///	Returns the class schema object of this instance.
		/// </summary>
		/// <returns>The class schema object</returns>
		public override SellenorRFLSchema Schema
		{
			get
			{
				return _schema;
			}
		}

		/// <summary>
		/// GENERATED RFL CLASS CODE - DO NOT EDIT
		/// <p> Generated by class FingerPrintData::GENROOT from FingerPrintData::MemberSchema.xsl </p>
		/// </summary>
		///
		/// Class for a single pattern data of a fingerprint.
		/// <summary>
		///	Clones this instance.
		/// </summary>
		/// <returns>Clone object.</returns>
		public new FingerPrintData Clone()
		{
			return (FingerPrintData)CloneRFL();
		}

		/// <summary>
		/// GENERATED RFL CLASS CODE - DO NOT EDIT
		/// <p> Generated by class FingerPrintData::GENROOT from FingerPrintData::MemberSchema.xsl </p>
		/// </summary>
		///
		/// Class for a single pattern data of a fingerprint.
		/// <summary>Factory method for RFL clone mechanism.</summary>
		/// <returns>A new instance of this type.</returns>
		public override SellenorReflection CloneRFL()
		{
			return new FingerPrintData(this);
		}

		/// <summary>
		/// GENERATED RFL CLASS CODE - DO NOT EDIT
		/// <p> Generated by class FingerPrintData::GENROOT from FingerPrintData::MemberSchema.xsl </p>
		/// </summary>
		///
		/// Class for a single pattern data of a fingerprint.
		/// <summary>
		///	Factory method for RFL meta data mechanism.
		/// </summary>
		/// <returns>A new instance of this type.</returns>
		private static SellenorReflection CreateRFL()
		{
			return new FingerPrintData();
		}

	/// <summary>
	/// GENERATED RFL CLASS CODE - DO NOT EDIT
	/// <p> Generated by class FingerPrintData::GENROOT from FingerPrintData::MemberSchema.xsl </p>
	/// </summary>
	/// 
	/// Class for a single pattern data of a fingerprint.
	///<summary>
	///	Schema member class for class and attribute description.
	///</summary>
	/// <MetaDataID><ExternalIdentificator>a1ad38e9-2cd5-46c8-a3fd-dc5cdae63c61</ExternalIdentificator></MetaDataID>
	new public class MemberSchema : SellenorDBEntityTC.MemberSchema
	{
		/// <summary>
		/// GENERATED RFL CLASS CODE - DO NOT EDIT
		/// <p> Generated by class FingerPrintData::GENROOT from FingerPrintData::MemberSchema.xsl </p>
		/// </summary>
		///
		/// Class for a single pattern data of a fingerprint.
		/// <p/>
		/// The schema element <c> TC::FingerPrintData.Data</c>.
		///<summary>
		///	Returns the SellenorRFLSchemaElement instance for the Data element.
		///</summary>
		///<value>
		///	The SellenorRFLSchemaElement instance of the type <c>SellenorRFLSchemaElement</c>.
		///</value>
		/// <MetaDataID><ExternalIdentificator>b8a9f793-fee8-4f02-85c1-a0f0b5b1cd93</ExternalIdentificator></MetaDataID>
		public static SellenorRFLSchemaElement Data { get; internal set; }

		/// <summary>
		/// GENERATED RFL CLASS CODE - DO NOT EDIT
		/// <p> Generated by class FingerPrintData::GENROOT from FingerPrintData::MemberSchema.xsl </p>
		/// </summary>
		///
		/// Class for a single pattern data of a fingerprint.
		/// <p/>
		/// The schema element <c> TC::FingerPrintData.FirstPos</c>.
		///<summary>
		///	Returns the SellenorRFLSchemaElement instance for the FirstPos element.
		///</summary>
		///<value>
		///	The SellenorRFLSchemaElement instance of the type <c>SellenorRFLSchemaElement</c>.
		///</value>
		/// <MetaDataID><ExternalIdentificator>9326d902-8ce3-4f0f-a060-5bd8eb144e4f</ExternalIdentificator></MetaDataID>
		public static SellenorRFLSchemaElement FirstPos { get; internal set; }

		/// <summary>
		/// GENERATED RFL CLASS CODE - DO NOT EDIT
		/// <p> Generated by class FingerPrintData::GENROOT from FingerPrintData::MemberSchema.xsl </p>
		/// </summary>
		///
		/// Class for a single pattern data of a fingerprint.
		/// <p/>
		/// The schema element <c> TC::FingerPrintData.LastPos</c>.
		///<summary>
		///	Returns the SellenorRFLSchemaElement instance for the LastPos element.
		///</summary>
		///<value>
		///	The SellenorRFLSchemaElement instance of the type <c>SellenorRFLSchemaElement</c>.
		///</value>
		/// <MetaDataID><ExternalIdentificator>666f4de9-5678-4e55-b058-ca3b9f041d52</ExternalIdentificator></MetaDataID>
		public static SellenorRFLSchemaElement LastPos { get; internal set; }

		/// <summary>
		/// GENERATED RFL CLASS CODE - DO NOT EDIT
		/// <p> Generated by class FingerPrintData::GENROOT from FingerPrintData::MemberSchema.xsl </p>
		/// </summary>
		///
		/// Class for a single pattern data of a fingerprint.
		/// <p/>
		/// The schema element <c> TC::FingerPrintData.Priority</c>.
		///<summary>
		///	Returns the SellenorRFLSchemaElement instance for the Priority element.
		///</summary>
		///<value>
		///	The SellenorRFLSchemaElement instance of the type <c>SellenorRFLSchemaElement</c>.
		///</value>
		/// <MetaDataID><ExternalIdentificator>6b77a865-b329-4190-a39e-55504238e0bb</ExternalIdentificator></MetaDataID>
		public static SellenorRFLSchemaElement Priority { get; internal set; }

		/// <summary>
		/// GENERATED RFL CLASS CODE - DO NOT EDIT
		/// <p> Generated by class FingerPrintData::GENROOT from FingerPrintData::MemberSchema.xsl </p>
		/// </summary>
		///
		/// Class for a single pattern data of a fingerprint.
		/// <p/>
		/// The schema element <c> TC::FingerPrintData.Fingerprint</c>.
		///<summary>
		///	Returns the SellenorRFLSchemaElement instance for the Fingerprint element.
		///</summary>
		///<value>
		///	The SellenorRFLSchemaElement instance of the type <c>SellenorRFLSchemaElement</c>.
		///</value>
		/// <MetaDataID><ExternalIdentificator>abe2860f-a921-44a4-9af1-27e7080d8f6e</ExternalIdentificator></MetaDataID>
		public static SellenorRFLSchemaElement Fingerprint { get; internal set; }
	}
	}

}
