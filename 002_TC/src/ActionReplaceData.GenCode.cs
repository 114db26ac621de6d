/*
 * Defines an action type marked obsolete that adds no fields of its own, only a schema whose
 * parent is ActionBase's. InitSchema creates the schema once with CreateRFL as factory. On a full
 * call it sets the parent and the classkey, language and deprecated tags, so the schema carries
 * the same deprecation note as the Obsolete attribute. The constructors and Clone let the schema
 * framework still create and copy instances.
 */
using System;


using MelvoRa.Gemini;

namespace TC
{
	[Serializable]
	[Obsolete("Version 20.0; Not used (anymore)", false)]
	public partial class ActionReplaceData : ActionBase
	{

        private static SellenorRFLSchema _schema;

        /// <summary>
        /// This static method initializes the static schema. Be careful using  ignoreInitialization it prevent the
        /// regular initialization.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "acrd", "ActionReplaceData", "urn:schemas:group-ag:content-classes:actionreplacedata", "ActionReplaceData", typeof(ActionReplaceData).Namespace);
            }
            
            // With no elements to add, the full block only links the parent and sets tags before
            // marking the schema Complete.
            if( (false == ignoreInitialization) && (false == _schema.Complete ))
            {
                _schema.Parent = ActionBase.GetRFLClassSchema( false );


                _schema.Tags["classkey"] = "acrd";

                _schema.Tags["language"] = "lss";

                _schema.Tags["deprecated"] = "Version 20.0; Not used (anymore)";
                
                _schema.Complete = true;
            }
        }

		#region MemberSchema

        /// <summary>
        /// Empty, so it exposes only what ActionBase.MemberSchema holds.
        /// </summary>
        public new class MemberSchema : ActionBase.MemberSchema
		{
		}
		#endregion

        #region CONSTRUCTORS

        public ActionReplaceData()
        {
        }

        public ActionReplaceData(ActionReplaceData other)
            : base(other)
        {
            // ELEMENTS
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
        /// Null until a class-level schema call has run, since it reads the field without
        /// initializing.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get { return _schema; }
        }

        #region Copy

        public new ActionReplaceData Clone()
        {
            return (ActionReplaceData)CloneRFL();
        }

        public override SellenorReflection CloneRFL()
        {
            return new ActionReplaceData(this);
        }

        private static SellenorReflection CreateRFL()
        {
            return new ActionReplaceData();
        }
        #endregion


        #region Members

        #endregion
	}
}
