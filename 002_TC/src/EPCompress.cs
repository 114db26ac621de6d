/*
 * Defines a schema-backed ExternalProgram subtype that adds no fields, properties or relations.
 * Its static schema only sets the parent to the fully populated ExternalProgram schema and adds a
 * class key tag, so instances differ from the base only by type and schema.
 */
using MelvoRa.Gemini;

namespace TC
{
    public class EPCompress : ExternalProgram
    {
        #region RFL Class Schema static methods
        static SellenorRFLSchema _schema = null;

        static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null) _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), @"epcompr", @"EPCompress", @"urn:schemas:group-ag:content-classes:epcompress", @"EPCompress", typeof(EPCompress).Namespace);
            // Complete is set right after the class key tag, so a second call with false does
            // nothing.
            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = ExternalProgram.GetRFLClassSchema(false);

                _schema.Tags["classkey"] = "epcompr";
                
                _schema.Complete = true;
            }
        }
        #endregion
        #region RFL Class Property assessors
        #endregion
        #region RFL Class Constructors
        public EPCompress()
            : base()
        {
         }

        public EPCompress(EPCompress other)
            : base(other)
        {
         }
        #endregion
        #region RFL Class - Generic Reflection 
        new public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }
        new public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        override public SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }

        new public EPCompress Clone()
        {
            return (EPCompress)CloneRFL();
        }
        /// <summary>
        /// Returns a new EPCompress built by the copy constructor, which copies only what the
        /// ExternalProgram copy constructor copies.
        /// </summary>
        override public SellenorReflection CloneRFL()
        {
            return new EPCompress(this);
        }
        static SellenorReflection CreateRFL()
        {
            return new EPCompress();
        }
        #endregion
        #region RFL Class - MemberSchema
        /// <summary>
        /// Empty, so every element handle here comes from ExternalProgram.MemberSchema.
        /// </summary>
        new public class MemberSchema : ExternalProgram.MemberSchema
        {
        }
        #endregion
    }
}
