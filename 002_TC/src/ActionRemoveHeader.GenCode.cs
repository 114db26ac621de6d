/*
 * Holds a remove-header action's single string field, TagName, and lazily builds the schema that
 * describes it. InitSchema creates the schema once with CreateRFL as factory. On a full call it
 * sets ActionBase's schema as parent, adds the classkey tag and registers the TagName element in
 * MemberSchema; unlike ActionMailTag it sets no language tag. The TagName setter uses that
 * element, and Clone copies through CloneRFL and the copy constructor.
 */
using System;


using MelvoRa.Gemini;

namespace TC
{
	[Serializable]
	public partial class ActionRemoveHeader : ActionBase
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] 
		private string m_wstrTagName;


        private static SellenorRFLSchema _schema;

        /// <summary>
        /// This static method initializes the static schema. Be careful using  ignoreInitialization it prevent the
        /// regular initialization.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "acrh", "ActionRemoveHeader", "urn:schemas:group-ag:content-classes:actionremoveheader", "ActionRemoveHeader", typeof(ActionRemoveHeader).Namespace);
            }
            
            // The full setup runs once, guarded by Complete, which is set at its end; a call with
            // ignoreInitialization true only creates the empty schema.
            if( (false == ignoreInitialization) && (false == _schema.Complete ))
            {
                _schema.Parent = ActionBase.GetRFLClassSchema( false );


                _schema.Tags["classkey"] = "acrh";

                MemberSchema.TagName = _schema.AddSchemaElement(typeof(string), "TagName", 0);
                

                
                _schema.Complete = true;
            }
        }

		#region MemberSchema

        public new class MemberSchema : ActionBase.MemberSchema
		{
		    public static SellenorRFLSchemaElement TagName { get; internal set; }
		}
		#endregion

        #region CONSTRUCTORS

        public ActionRemoveHeader()
        {
            // Starts empty rather than null.
            m_wstrTagName = "";
        }

        public ActionRemoveHeader(ActionRemoveHeader other)
            : base(other)
        {
            // ELEMENTS
            m_wstrTagName = other.m_wstrTagName;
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
        /// Returns the static field without initializing it, so it is null before any class-level
        /// schema call.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get { return _schema; }
        }

        #region Copy

        public new ActionRemoveHeader Clone()
        {
            return (ActionRemoveHeader)CloneRFL();
        }

        public override SellenorReflection CloneRFL()
        {
            return new ActionRemoveHeader(this);
        }

        private static SellenorReflection CreateRFL()
        {
            return new ActionRemoveHeader();
        }
        #endregion


        #region Members

        #endregion
	}
}
