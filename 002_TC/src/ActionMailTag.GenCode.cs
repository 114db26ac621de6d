/*
 * Holds a mail-tag action's two string fields, TagName and TagValue, and lazily builds the schema
 * that describes them. InitSchema creates the schema once with CreateRFL as factory. On a full
 * call it sets ActionBase's schema as parent, adds the classkey and language tags and registers
 * both string elements in MemberSchema. The setters rely on those elements, and Clone copies
 * through CloneRFL and the copy constructor.
 */
using System;


using MelvoRa.Gemini;

namespace TC
{
	[Serializable]
	public partial class ActionMailTag : ActionBase
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] 
		private string m_wstrTagName;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] 
		private string m_wstrTagValue;


        private static SellenorRFLSchema _schema;

        /// <summary>
        /// This static method initializes the static schema. Be careful using  ignoreInitialization it prevent the
        /// regular initialization.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "acmt", "ActionMailTag", "urn:schemas:group-ag:content-classes:actionmailtag", "ActionMailTag", typeof(ActionMailTag).Namespace);
            }
            
            // Skipped when ignoreInitialization is true or the schema is already Complete;
            // Complete is set last, so an earlier partial call does not stop a later full one.
            if( (false == ignoreInitialization) && (false == _schema.Complete ))
            {
                _schema.Parent = ActionBase.GetRFLClassSchema( false );


                _schema.Tags["classkey"] = "acmt";

                _schema.Tags["language"] = "lss";

                MemberSchema.TagName = _schema.AddSchemaElement(typeof(string), "TagName", 0);

                MemberSchema.TagValue = _schema.AddSchemaElement(typeof(string), "TagValue", 0);
                
                _schema.Complete = true;
            }
        }

		#region MemberSchema

        public new class MemberSchema : ActionBase.MemberSchema
		{
		    public static SellenorRFLSchemaElement TagName { get; internal set; }

		    public static SellenorRFLSchemaElement TagValue { get; internal set; }
		}
		#endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Both strings start empty rather than null.
        /// </summary>
        public ActionMailTag()
        {
            m_wstrTagName = "";
            m_wstrTagValue = "";
        }

        public ActionMailTag(ActionMailTag other)
            : base(other)
        {
            // ELEMENTS
            m_wstrTagName = other.m_wstrTagName;
            m_wstrTagValue = other.m_wstrTagValue;
        }
        #endregion


        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }
        
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema( ignoreInitialization );
            return _schema;
        }

        /// <summary>
        /// Does not initialize: returns null until ClassSchema or GetRFLClassSchema has run.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get { return _schema; }
        }

        #region Copy

        /// <summary>
        /// Hides the base Clone to return the typed result; the cast holds because CloneRFL here
        /// builds an ActionMailTag.
        /// </summary>
        public new ActionMailTag Clone()
        {
            return (ActionMailTag)CloneRFL();
        }

        public override SellenorReflection CloneRFL()
        {
            return new ActionMailTag(this);
        }

        private static SellenorReflection CreateRFL()
        {
            return new ActionMailTag();
        }
        #endregion


        #region Members

        #endregion
	}
}
