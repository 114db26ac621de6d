using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
    /// <summary>
    /// AddressListSpecial represents content class alsp
    /// </summary>
    public class AddressListSpecial : AddressListNamed
    {
        #region Constructors

        public AddressListSpecial() : base()
        {
            // 0 is the starting SpecialType value. No member of SpecialAddressList is given here.
            m_enuSpecialType = 0;
        }

        public AddressListSpecial(AddressListSpecial other) : base(other)
        {
			m_enuSpecialType = other.m_enuSpecialType;
        }

        #endregion
        #region Class Schema

        /// <summary>
        /// Stored as a long, not a typed enum. The enum name is known only through the schema tag
        /// set below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuSpecialType;

        /// <summary>
        /// Definition of the Schema class
        /// </summary>
        public class MemberSchema : AddressListNamed.MemberSchema
        {
            static public SellenorRFLSchemaElement SpecialType { get; internal set; }
        }

        private static SellenorRFLSchema _schema;

        /// <summary>
        /// Initialize the class schema
        /// </summary>
        /// <param name="ignoreInitialization">dont set _schema.Complete = true, just initialize or extend it, used in child classes</param>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "alsp", "AddressListSpecial", "urn:schemas:group-ag:content-classes:addresslistspecial", "AddressListSpecial", typeof(AddressListSpecial).Namespace);
            }

            if (!ignoreInitialization && !_schema.Complete)
            {
				_schema.Parent = AddressListNamed.GetRFLClassSchema(false);
				
				_schema.Tags["classkey"] = "alsp";
				
				_schema.Tags["language"] = "lss";

                MemberSchema.SpecialType = _schema.AddSchemaElement(typeof(long), "SpecialType", 0);
				// Links this long field to the SpecialAddressList enumeration by name. Nothing in
				// this class checks that an assigned value belongs to it.
				MemberSchema.SpecialType.Tags["gemini::enumtypename"] = "SpecialAddressList";

				
				_schema.Complete = true;
            }
        }
        #endregion

        #region Members Accessors

        /// <summary>
        /// Set/Get the SpecialType member which represents [label: SpecialType, datatype: enum, enumeration type: SpecialAddressList]
        /// </summary>
        public long SpecialType
        {
            get
            {
                return m_enuSpecialType;
            }
            set
            {
                // Any long value is accepted and tracked as a change, whether or not it is a
                // defined SpecialAddressList value.
                SetChanged(MemberSchema.SpecialType, m_enuSpecialType, value);
                m_enuSpecialType = value;
            }
        }
        

        #endregion
        #region Schema


        static public SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }


        static public SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }


        public override SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }

        /// <summary>
        /// provide Clone functionality that returns exactly this type
        /// </summary>
        /// <returns>new copy of class</returns>
        new public AddressListSpecial Clone()
        {
            return (AddressListSpecial)CloneRFL();
        }

        /// <summary>
        /// clone the class
        /// </summary>
        /// <returns>clone as SellenorReflection</returns>
        override public SellenorReflection CloneRFL()
        {
            return new AddressListSpecial(this);
        }

        /// <summary>
        /// Create method used to instantiate this class
        /// </summary>
        /// <returns>new class</returns>
        private static SellenorReflection CreateRFL()
        {
            return new AddressListSpecial();
        }
        #endregion
    }
}
