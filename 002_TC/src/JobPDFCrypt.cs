/*
 * Holds a persistable job record with PDF encryption settings (seven flags and an ID string) and
 * three links stored as numeric object IDs: a success ActionSequence, an error ActionSequence and
 * an owning EPPDFCrypt. One static schema is built lazily by InitSchema and shared by all
 * instances. It describes each member with a SellenorRFLSchemaElement, which the property setters
 * hand to SetChanged together with the old and new values. Those elements stay null until
 * InitSchema has run with ignoreInitialization false. Cloning goes through the copy constructor,
 * and CreateRFL is the factory registered with the schema.
 */
using System;

using MelvoRa.Gemini;


namespace TC
{
	///<summary>Version 14.0; feature PDFCrypt removed (replaced by PDFCrypt2)</summary>
	[Obsolete("Version 14.0; feature PDFCrypt removed (replaced by PDFCrypt2)", false)]
	public class JobPDFCrypt : JobBase
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnDenyAnnotation;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnDenyCopy;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnDenyPrinting;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnDenySaving;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnEncrypt;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrEncryptionId;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnSignedMailIsError;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnUseEncryptionId;

		/// <summary>
		/// Object ID of the success ActionSequence. It is 0 after the default constructor, and only
		/// the ID is kept, never the object.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refASDone;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refASError;

		/// <summary>
		/// Object ID of the owning EPPDFCrypt. Like the other two ID fields, it is resolved to an
		/// object on every read of its property.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refMyEPPDFCrypt;


#region schema cache

		/// <summary>
		/// Shared by every instance. It stays null until the first InitSchema call and is then
		/// reused for the life of the process.
		/// </summary>
		private static SellenorRFLSchema _schema = null;


		private static void InitSchema( bool ignoreInitialization )
		{
			// Runs once. It registers CreateRFL as the factory and fixes the class key and names,
			// whatever ignoreInitialization is.
			if( _schema == null )
			{
				 _schema = SellenorRFLSchema.Create( CreateRFL, "jocrpdf", "JobPDFCrypt", "urn:schemas:group-ag:content-classes:jobpdfcrypt", "JobPDFCrypt", typeof(JobPDFCrypt).Namespace );
			}

			// With ignoreInitialization true, the bare schema is returned without elements. The
			// Complete flag makes the element block run once: the first call with false adds all
			// eleven elements, and later calls skip it.
			if( !ignoreInitialization && !_schema.Complete )
			{
				 // The parent is fetched with false, so JobBase's own schema is fully built before
				 // this one relies on it.
				 _schema.Parent = JobBase.GetRFLClassSchema( false );

				 _schema.Tags[ "classkey" ] = "jocrpdf";
				 _schema.Tags[ "deprecated" ] = "Version 14.0; feature PDFCrypt removed (replaced by PDFCrypt2)";

				 JobPDFCrypt.MemberSchema.DenyAnnotation = _schema.AddSchemaElement( typeof(System.Boolean), "DenyAnnotation", 0 );
				 JobPDFCrypt.MemberSchema.DenyCopy = _schema.AddSchemaElement( typeof(System.Boolean), "DenyCopy", 0 );
				 JobPDFCrypt.MemberSchema.DenyPrinting = _schema.AddSchemaElement( typeof(System.Boolean), "DenyPrinting", 0 );
				 JobPDFCrypt.MemberSchema.DenySaving = _schema.AddSchemaElement( typeof(System.Boolean), "DenySaving", 0 );
				 JobPDFCrypt.MemberSchema.Encrypt = _schema.AddSchemaElement( typeof(System.Boolean), "Encrypt", 0 );
				 JobPDFCrypt.MemberSchema.EncryptionId = _schema.AddSchemaElement( typeof(System.String), "EncryptionId", 0 );
				 JobPDFCrypt.MemberSchema.SignedMailIsError = _schema.AddSchemaElement( typeof(System.Boolean), "SignedMailIsError", 0 );
				 JobPDFCrypt.MemberSchema.UseEncryptionId = _schema.AddSchemaElement( typeof(System.Boolean), "UseEncryptionId", 0 );
				 // Each relation element is named after the matching long property (ASDone_RefID).
				 // The ActionSequence schema is fetched with true, so it may not be complete yet
				 // at this point.
				 JobPDFCrypt.MemberSchema.ASDone = _schema.AddRelationSchemaElement( typeof(ActionSequence), "ASDone_RefID", ActionSequence.GetRFLClassSchema( true ), "JobPDFCryptSuccess" );
				 JobPDFCrypt.MemberSchema.ASDone.Tags[ "aggregate" ] = "aggregate";
				 // ASDone and ASError carry the same XOR tag value, so they are marked as members
				 // of one group.
				 JobPDFCrypt.MemberSchema.ASDone.Tags[ "XOR" ] = "ActionSequence_group1";
				 JobPDFCrypt.MemberSchema.ASDone.Tags[ "oppositereferencename" ] = "JobPDFCryptSuccess";
				 JobPDFCrypt.MemberSchema.ASDone.Tags[ "LNDEmbedded" ] = "true";
				 JobPDFCrypt.MemberSchema.ASDone.Tags[ "gemini::containment" ] = "true";
				 JobPDFCrypt.MemberSchema.ASDone.Tags[ "gemini::reftype" ] = "single";
				 JobPDFCrypt.MemberSchema.ASDone.Tags[ "gemini::reversereftype" ] = "single";
				 JobPDFCrypt.MemberSchema.ASError = _schema.AddRelationSchemaElement( typeof(ActionSequence), "ASError_RefID", ActionSequence.GetRFLClassSchema( true ), "JobPDFCryptError" );
				 JobPDFCrypt.MemberSchema.ASError.Tags[ "aggregate" ] = "aggregate";
				 JobPDFCrypt.MemberSchema.ASError.Tags[ "XOR" ] = "ActionSequence_group1";
				 JobPDFCrypt.MemberSchema.ASError.Tags[ "oppositereferencename" ] = "JobPDFCryptError";
				 JobPDFCrypt.MemberSchema.ASError.Tags[ "LNDEmbedded" ] = "true";
				 // This tag is set only on ASError, not on ASDone.
				 JobPDFCrypt.MemberSchema.ASError.Tags[ "poco" ] = "custom_impl";
				 JobPDFCrypt.MemberSchema.ASError.Tags[ "gemini::containment" ] = "true";
				 JobPDFCrypt.MemberSchema.ASError.Tags[ "gemini::reftype" ] = "single";
				 JobPDFCrypt.MemberSchema.ASError.Tags[ "gemini::reversereftype" ] = "single";
				 JobPDFCrypt.MemberSchema.MyEPPDFCrypt = _schema.AddRelationSchemaElement( typeof(EPPDFCrypt), "MyEPPDFCrypt_RefID", EPPDFCrypt.GetRFLClassSchema( true ), "PDFCryptJobs" );
				 JobPDFCrypt.MemberSchema.MyEPPDFCrypt.Tags[ "oppositereferencename" ] = "PDFCryptJobs";
				 JobPDFCrypt.MemberSchema.MyEPPDFCrypt.Tags[ "gemini::reftype" ] = "single";
				 // The reference type is single on this side and multi on the reverse side, so one
				 // EPPDFCrypt can be referenced by many jobs through PDFCryptJobs.
				 JobPDFCrypt.MemberSchema.MyEPPDFCrypt.Tags[ "gemini::reversereftype" ] = "multi";

				 // This is set only after every element exists, so a later call never skips a
				 // half-built schema.
				 _schema.Complete = true;
			}
		}
		
#endregion schema cache


#region mbr access

		public  Boolean  DenyAnnotation
		{
			get
			{
				return m_blnDenyAnnotation;
			}

			set
			{
				// SetChanged receives the old value, so it must run before the field is
				// overwritten. Swapping the two lines would pass the new value twice.
				SetChanged( JobPDFCrypt.MemberSchema.DenyAnnotation, m_blnDenyAnnotation, value );
				m_blnDenyAnnotation = value;
			}
		}

		public  Boolean  DenyCopy
		{
			get
			{
				return m_blnDenyCopy;
			}

			set
			{
				SetChanged( JobPDFCrypt.MemberSchema.DenyCopy, m_blnDenyCopy, value );
				m_blnDenyCopy = value;
			}
		}

		public  Boolean  DenyPrinting
		{
			get
			{
				return m_blnDenyPrinting;
			}

			set
			{
				SetChanged( JobPDFCrypt.MemberSchema.DenyPrinting, m_blnDenyPrinting, value );
				m_blnDenyPrinting = value;
			}
		}

		public  Boolean  DenySaving
		{
			get
			{
				return m_blnDenySaving;
			}

			set
			{
				SetChanged( JobPDFCrypt.MemberSchema.DenySaving, m_blnDenySaving, value );
				m_blnDenySaving = value;
			}
		}

		public  Boolean  Encrypt
		{
			get
			{
				return m_blnEncrypt;
			}

			set
			{
				SetChanged( JobPDFCrypt.MemberSchema.Encrypt, m_blnEncrypt, value );
				m_blnEncrypt = value;
			}
		}

		public  String  EncryptionId
		{
			get
			{
				return m_wstrEncryptionId;
			}

			set
			{
				// The same pattern applies to the string. The constructor starts it as "", and
				// null is passed through unchanged.
				SetChanged( JobPDFCrypt.MemberSchema.EncryptionId, m_wstrEncryptionId, value );
				m_wstrEncryptionId = value;
			}
		}

		public  Boolean  SignedMailIsError
		{
			get
			{
				return m_blnSignedMailIsError;
			}

			set
			{
				SetChanged( JobPDFCrypt.MemberSchema.SignedMailIsError, m_blnSignedMailIsError, value );
				m_blnSignedMailIsError = value;
			}
		}

		public  Boolean  UseEncryptionId
		{
			get
			{
				return m_blnUseEncryptionId;
			}

			set
			{
				SetChanged( JobPDFCrypt.MemberSchema.UseEncryptionId, m_blnUseEncryptionId, value );
				m_blnUseEncryptionId = value;
			}
		}

		public  ActionSequence  ASDone
		{
			get
			{
				// Every read looks the object up in this instance's DBContext by the stored ID.
				// Changing the ID through ASDone_RefID therefore changes what this returns.
				return Contexts.GetInstance<ActionSequence>( this.DBContext, m_refASDone );
			}

			set
			{
				// Only the object ID is stored. Both this setter and ASDone_RefID report under the
				// same ASDone element, so either path records the same member change.
				var refValue = Contexts.GetObjectID( value );
				SetChanged( JobPDFCrypt.MemberSchema.ASDone, m_refASDone, refValue );
				m_refASDone = refValue;
			}
		}
			
		/// <summary>
		/// Raw ID access that skips the Contexts lookup. It is useful when only the key is known.
		/// </summary>
		public  long  ASDone_RefID
		{
			get
			{
				return m_refASDone;
			}

			set
			{
				SetChanged( JobPDFCrypt.MemberSchema.ASDone, m_refASDone, value );
				m_refASDone = value;
			}
		}

		public  ActionSequence  ASError
		{
			get
			{
				// Resolved per read from m_refASError, like ASDone.
				return Contexts.GetInstance<ActionSequence>( this.DBContext, m_refASError );
			}

			set
			{
				var refValue = Contexts.GetObjectID( value );
				SetChanged( JobPDFCrypt.MemberSchema.ASError, m_refASError, refValue );
				m_refASError = refValue;
			}
		}
			
		public  long  ASError_RefID
		{
			get
			{
				return m_refASError;
			}

			set
			{
				SetChanged( JobPDFCrypt.MemberSchema.ASError, m_refASError, value );
				m_refASError = value;
			}
		}

		public  EPPDFCrypt  MyEPPDFCrypt
		{
			get
			{
				// Resolved per read from m_refMyEPPDFCrypt in the current DBContext.
				return Contexts.GetInstance<EPPDFCrypt>( this.DBContext, m_refMyEPPDFCrypt );
			}

			set
			{
				var refValue = Contexts.GetObjectID( value );
				SetChanged( JobPDFCrypt.MemberSchema.MyEPPDFCrypt, m_refMyEPPDFCrypt, refValue );
				m_refMyEPPDFCrypt = refValue;
			}
		}
			
		/// <summary>
		/// Writes through here and through MyEPPDFCrypt both update the one field
		/// m_refMyEPPDFCrypt.
		/// </summary>
		public  long  MyEPPDFCrypt_RefID
		{
			get
			{
				return m_refMyEPPDFCrypt;
			}

			set
			{
				SetChanged( JobPDFCrypt.MemberSchema.MyEPPDFCrypt, m_refMyEPPDFCrypt, value );
				m_refMyEPPDFCrypt = value;
			}
		}
		

#endregion mbr access


#region init

		/// <summary>
		/// Every flag starts false, EncryptionId starts as "" and all three IDs start at 0.
		/// </summary>
		public JobPDFCrypt() : base()
		{
			 m_blnDenyAnnotation = false;
			 m_blnDenyCopy = false;
			 m_blnDenyPrinting = false;
			 m_blnDenySaving = false;
			 m_blnEncrypt = false;
			 m_wstrEncryptionId = "";
			 m_blnSignedMailIsError = false;
			 m_blnUseEncryptionId = false;
			 m_refASDone = 0L;
			 m_refASError = 0L;
			 m_refMyEPPDFCrypt = 0L;
		}

		/// <summary>
		/// Only the eight setting fields are copied. The three relation IDs keep their field
		/// default of 0, so a clone starts without ASDone, ASError or MyEPPDFCrypt links.
		/// </summary>
		public JobPDFCrypt( JobPDFCrypt other ) : base(other)
		{
			 m_blnDenyAnnotation = other.m_blnDenyAnnotation;
			 m_blnDenyCopy = other.m_blnDenyCopy;
			 m_blnDenyPrinting = other.m_blnDenyPrinting;
			 m_blnDenySaving = other.m_blnDenySaving;
			 m_blnEncrypt = other.m_blnEncrypt;
			 m_wstrEncryptionId = other.m_wstrEncryptionId;
			 m_blnSignedMailIsError = other.m_blnSignedMailIsError;
			 m_blnUseEncryptionId = other.m_blnUseEncryptionId;
		}

#endregion init


#region RFL
		
		public static SellenorRFLSchema ClassSchema
		{
			get
			{
				// Passing false forces the full element set to be built before the schema is
				// returned.
				return GetRFLClassSchema( false );
			}
		}

		public static SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
		{
			InitSchema( ignoreInitialization );			
			return _schema;
		}

		/// <summary>
		/// Returns the cached field without calling InitSchema, so it shows whatever state the
		/// schema has reached.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
				return _schema;
			}
		}
		
		/// <summary>
		/// Clones the specified reflection instance.
		/// </summary>
		/// This methods clones <b>this</b> instance only, other instances refered to by this 
		/// cannot be cloned by this method.
		public JobPDFCrypt Clone()
		{
			// The cast holds because CloneRFL below always builds a JobPDFCrypt.
			return (JobPDFCrypt)CloneRFL();
		}

		/// <summary>
		/// Clones the specified reflection instance.
		/// </summary>
		/// This methods clones <b>this</b> instance only, other instances refered to by this 
		/// cannot be cloned by this method.
		public override SellenorReflection CloneRFL()
		{
			// Goes through the copy constructor, so it carries over the same copied fields and the
			// same 0 relation IDs.
			return new JobPDFCrypt( this );
		}

		// Create proc needed to pass factory proc to database
		private static SellenorReflection CreateRFL()
		{
			// This factory is handed to SellenorRFLSchema.Create and builds instances with all default
			// values.
			return new JobPDFCrypt();
		}

#endregion RFL

#region member schema

		/// <summary>
		/// This hides JobBase.MemberSchema but inherits from it, so JobPDFCrypt.MemberSchema
		/// reaches the base elements as well as these eleven.
		/// </summary>
		new public class MemberSchema : JobBase.MemberSchema
		{
			 public static SellenorRFLSchemaElement DenyAnnotation
			 {
			 	// The setter is internal, and InitSchema assigns it. Reading it before that gives
			 	// null.
			 	get; internal set;
			 }

			 public static SellenorRFLSchemaElement DenyCopy
			 {
			 	get; internal set;
			 }

			 public static SellenorRFLSchemaElement DenyPrinting
			 {
			 	get; internal set;
			 }

			 public static SellenorRFLSchemaElement DenySaving
			 {
			 	get; internal set;
			 }

			 public static SellenorRFLSchemaElement Encrypt
			 {
			 	get; internal set;
			 }

			 public static SellenorRFLSchemaElement EncryptionId
			 {
			 	get; internal set;
			 }

			 public static SellenorRFLSchemaElement SignedMailIsError
			 {
			 	get; internal set;
			 }

			 public static SellenorRFLSchemaElement UseEncryptionId
			 {
			 	get; internal set;
			 }

			 public static SellenorRFLSchemaElement ASDone
			 {
			 	get; internal set;
			 }

			 public static SellenorRFLSchemaElement ASError
			 {
			 	get; internal set;
			 }

			 public static SellenorRFLSchemaElement MyEPPDFCrypt
			 {
			 	get; internal set;
			 }

		}
#endregion member schema
	}
}
