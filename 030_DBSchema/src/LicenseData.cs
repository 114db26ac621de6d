/*
 * Defines a database entity holding three binary license blobs (main, additional and OEM), each
 * stored as a byte array that starts null. It uses the same two-stage lazy schema setup as the
 * other entities. The first InitSchema call creates the schema with its factory. A call with
 * ignoreInitialization false then links SellenorDBEntity's schema as parent, adds the three
 * elements and marks the schema Complete. Setters report changes through SetChanged with those
 * elements before storing the new array.
 */
namespace DBSchema
{
   using System;
   using System.Diagnostics;

   using MelvoRa.Cymerel;
   using MelvoRa.Gemini;
   
   /// <summary>
   /// Represents class LicenseData
   /// </summary>
   public class LicenseData: SellenorDBEntity
   {
      #region Members

      /// <summary>
      /// Arrays are held by reference and the getter returns this same array, so changing its
      /// contents bypasses the setter and its SetChanged call.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private byte[]                        m_binAdditionalLicense;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private byte[]                        m_binMainLicense;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private byte[]                        m_binOEMLicense;

      #endregion

      #region MemberSchema

      /// <summary>
      /// Schema for member of a class
      /// </summary>
      public new class MemberSchema: SellenorDBEntity.MemberSchema
      {
        /// <summary>
        /// AdditionalLicense
        /// </summary>
        public static SellenorRFLSchemaElement AdditionalLicense  { get; internal set; }
        /// <summary>
        /// MainLicense
        /// </summary>
        public static SellenorRFLSchemaElement MainLicense  { get; internal set; }
        /// <summary>
        /// OEMLicense
        /// </summary>
        public static SellenorRFLSchemaElement OEMLicense  { get; internal set; }
      
      }
      #endregion
      #region static class Type casting

      /// <summary>
      /// A single schema is shared by all instances, and it stays null until the first InitSchema
      /// call.
      /// </summary>
      private static SellenorRFLSchema _schema = null;
      
      /// <summary>
      /// Initialize the schema for class LicenseData
      /// </summary>
      static private void InitSchema(bool ignoreInitialization)
      {
         if (null == _schema)
         {
            _schema = SellenorRFLSchema.Create(CreateRFL, "licd", "LicenseData", "urn:schemas:group-ag:content-classes:licensedata", "LicenseData", typeof(LicenseData).Namespace);
         }
         #region Schema Initialization
         // Skipped when ignoreInitialization is true or the schema is already complete, so
         // elements are added at most once per schema object.
         if (!ignoreInitialization && !_schema.Complete)
         {
            _schema.Parent = SellenorDBEntity.GetRFLClassSchema(false);
            // Only the classkey tag is set here; unlike the billing and user entities, no dbbased
            // tag is added.
            _schema.Tags["classkey"] = "licd";
            
            // All three members are registered as byte[] and carry no DBSize or other tags.
            MemberSchema.AdditionalLicense = _schema.AddSchemaElement(typeof(byte[]), "AdditionalLicense");
            MemberSchema.MainLicense = _schema.AddSchemaElement(typeof(byte[]), "MainLicense");
            MemberSchema.OEMLicense = _schema.AddSchemaElement(typeof(byte[]), "OEMLicense");
            
            _schema.Complete = true;
         }
         #endregion
      }
      #endregion
      #region Member Properties

      /// <summary>
      /// member variable for property AdditionalLicense
      /// </summary>
      public byte[] AdditionalLicense
      {
         get
         {
            return m_binAdditionalLicense;
         }
         set
         {
            // SetChanged sees the array still stored in the field, because the assignment comes
            // after it.
            SetChanged(MemberSchema.AdditionalLicense, m_binAdditionalLicense, value);
            m_binAdditionalLicense = value;
         }
      }

      /// <summary>
      /// member variable for property MainLicense
      /// </summary>
      public byte[] MainLicense
      {
         get
         {
            return m_binMainLicense;
         }
         set
         {
            SetChanged(MemberSchema.MainLicense, m_binMainLicense, value);
            m_binMainLicense = value;
         }
      }

      /// <summary>
      /// member variable for property OEMLicense
      /// </summary>
      public byte[] OEMLicense
      {
         get
         {
            return m_binOEMLicense;
         }
         set
         {
            SetChanged(MemberSchema.OEMLicense, m_binOEMLicense, value);
            m_binOEMLicense = value;
         }
      }
      #endregion
      #region Constructors

      /// <summary>
      /// Construct a new instance. 
      /// </summary>
      public LicenseData()
      {
         #region Initialization
         
         // A new instance starts with null rather than an empty array, so readers must handle a
         // license that is not present.
         m_binAdditionalLicense = null;
         m_binMainLicense = null;
         m_binOEMLicense = null;
         #endregion
      }

      /// <summary>
      /// Copy Constructor
      /// </summary>
      public LicenseData(LicenseData other): base(other)
      {
         #region Copy Construction
         
         // Only the references are copied, so the clone and the original share the same arrays,
         // and writing into one array's contents shows through the other.
         m_binAdditionalLicense = other.m_binAdditionalLicense;
         m_binMainLicense = other.m_binMainLicense;
         m_binOEMLicense = other.m_binOEMLicense;
         #endregion
      }
      #endregion

      #region Framework

      /// <summary>
      /// Retrieve the class schema
      /// </summary>
      public static new SellenorRFLSchema ClassSchema
      {
         get
         {
            return GetRFLClassSchema(false);
         }
      }

      /// <summary>
      /// Retrieve the class schema
      /// </summary>
      public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
      {
         // After the first complete initialisation, this only returns the cached schema.
         InitSchema(ignoreInitialization);
         return _schema;
      }

      /// <summary>
      /// RFL Schema
      /// </summary>
      public override SellenorRFLSchema Schema { get { return _schema; } }
      
      /// <summary>
      /// Perform a type safe clone operation
      /// </summary>
      public LicenseData Clone()
      {
         // Virtual dispatch picks the most derived CloneRFL; in this class it returns a
         // LicenseData built by the copy constructor.
         return (LicenseData)CloneRFL();
      }

      /// <summary>
      /// Overwritten from base
      /// </summary>
      public override SellenorReflection CloneRFL()
      {
         return new LicenseData(this);
      }

      /// <summary>
      /// Create a new object
      /// </summary>
      static private SellenorReflection CreateRFL()
      {
         // Factory given to SellenorRFLSchema.Create; all three arrays of the new instance are
         // null.
         return new LicenseData();
      }
 
      #endregion
   }
}
