using System.Diagnostics;
using MelvoRa.Gemini;
using System.ComponentModel;

namespace TC
{
    /// <summary>
    /// AddressListNamed represents content class alna
    /// </summary>
    public class AddressListNamed : AddressListBase
    {
        #region Constructors

        public AddressListNamed() : base()
        {
            // Both text fields start as empty strings, not null.
            m_wstrComment = "";
            m_wstrDisplayName = "";
        }

        public AddressListNamed(AddressListNamed other) : base(other)
        {
            m_wstrComment = other.m_wstrComment;
            m_wstrDisplayName = other.m_wstrDisplayName;
        }

        #endregion
        #region Class Schema

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrComment;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrDisplayName;

        /// <summary>
        /// Definition of the Schema class
        /// </summary>
        public class MemberSchema : AddressListBase.MemberSchema
        {
            static public SellenorRFLSchemaElement Comment { get; internal set; }
            static public SellenorRFLSchemaElement DisplayName { get; internal set; }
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
                _schema = SellenorRFLSchema.Create(CreateRFL, "alna", "AddressListNamed", "urn:schemas:group-ag:content-classes:addresslistnamed", "AddressListNamed", typeof(AddressListNamed).Namespace);
            }

            if (!ignoreInitialization && !_schema.Complete)
            {
				// Passing false completes the AddressListBase schema first, so Patterns and the
				// list links are inherited from a finished parent.
				_schema.Parent = AddressListBase.GetRFLClassSchema(false);
				
				_schema.Tags["classkey"] = "alna";
				
				_schema.Tags["language"] = "lss";

                MemberSchema.Comment = _schema.AddSchemaElement(typeof(string), "Comment", 0);
				MemberSchema.Comment.Tags["EditHint"] = "MULTILINE";
				// EXPORT is set on both Comment and DisplayName. Patterns in the base class has no
				// LanguageHint.
				MemberSchema.Comment.Tags["LanguageHint"] = "EXPORT";

                MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName", 0);
				MemberSchema.DisplayName.Tags["LanguageHint"] = "EXPORT";

				
				_schema.Complete = true;
            }
        }
        #endregion

        #region Members Accessors

        /// <summary>
        /// Set/Get the Comment member which represents [label: Comment, datatype: string]
        /// </summary>
        public string Comment
        {
            get
            {
                return m_wstrComment;
            }
            set
            {
                // The old value is passed before the field is overwritten, so change tracking can
                // compare the two.
                SetChanged(MemberSchema.Comment, m_wstrComment, value);
                m_wstrComment = value;
            }
        }

        /// <summary>
        /// Set/Get the DisplayName member which represents [label: DisplayName, datatype: string]
        /// </summary>
        public string DisplayName
        {
            get
            {
                return m_wstrDisplayName;
            }
            set
            {
                SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
                m_wstrDisplayName = value;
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
        new public AddressListNamed Clone()
        {
            return (AddressListNamed)CloneRFL();
        }

        /// <summary>
        /// clone the class
        /// </summary>
        /// <returns>clone as SellenorReflection</returns>
        override public SellenorReflection CloneRFL()
        {
            return new AddressListNamed(this);
        }

        /// <summary>
        /// Create method used to instantiate this class
        /// </summary>
        /// <returns>new class</returns>
        private static SellenorReflection CreateRFL()
        {
            return new AddressListNamed();
        }
        #endregion
    }
}
