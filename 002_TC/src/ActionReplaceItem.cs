/*
 * Defines an action that carries two strings, NewContent and ReplacementName, and registers both
 * with a class-wide SellenorRFLSchema whose parent is ActionBase's schema. Each setter reports the
 * old and new value through SetChanged before storing. Cloning goes through the copy constructor,
 * which lets ActionBase copy the inherited state first. Both strings start empty rather than null.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using System.Diagnostics;
using System.Linq.Expressions;

namespace TC
{
    public class ActionReplaceItem : ActionBase {

    #region Tools
    #region Fields
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrNewContent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrReplacementName;
        #endregion
    
        private static SellenorRFLSchema _schema;

        /// <summary>
        /// The schema object is created once. It is filled in only on a call with
        /// ignoreInitialization false while Complete is unset, and that call also completes
        /// ActionBase's schema first.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization) {
            if (null == _schema) {
                _schema = SellenorRFLSchema.Create(CreateRFL, "acri", "ActionReplaceItem", @"urn:schemas:group-ag:content-classes:actionreplaceitem", "ActionReplaceItem", "TC");
            }
            if (!ignoreInitialization && !_schema.Complete) {
                _schema.Parent = ActionBase.GetRFLClassSchema(false);
    
                _schema.Tags["classkey"] = "acri";

                #region Labels and Tags
                MemberSchema.NewContent = _schema.AddSchemaElement(typeof(string), "NewContent");
                // Only NewContent gets this tag, and ReplacementName is registered without tags.
                MemberSchema.NewContent.Tags["LanguageHint"] = "EXPORT";
                MemberSchema.ReplacementName = _schema.AddSchemaElement(typeof(string), "ReplacementName");
                #endregion
    
                #region Rules
                #endregion
    
                _schema.Complete = true;
            }
        }
    #endregion Tools

    #region Properties
        public string NewContent {
            get { return m_wstrNewContent; }
            set {
                // The old value has to be read before the assignment, otherwise SetChanged would
                // see the new value on both sides.
                SetChanged(MemberSchema.NewContent, m_wstrNewContent, value);
                m_wstrNewContent = value;
            }
        }

        public string ReplacementName {
            get { return m_wstrReplacementName; }
            set {
                SetChanged(MemberSchema.ReplacementName, m_wstrReplacementName, value);
                m_wstrReplacementName = value;
            }
        }
    #endregion Properties

    #region Construction
        public ActionReplaceItem() {
            m_wstrNewContent = "";
            m_wstrReplacementName = "";
        }

        /// <summary>
        /// base(other) copies the inherited state before both strings are taken from other. Strings
        /// are immutable, so sharing the references does not tie the two instances together.
        /// </summary>
        public ActionReplaceItem(ActionReplaceItem other) : base(other) {
            m_wstrNewContent = other.m_wstrNewContent;
            m_wstrReplacementName = other.m_wstrReplacementName;
        }
    #endregion Construction

    #region Schema and Cloning
        public static SellenorRFLSchema ClassSchema {
            get { return GetRFLClassSchema(false); }
        }

        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Returns the static field without running InitSchema, so it reflects whatever state the
        /// last GetRFLClassSchema call left behind.
        /// </summary>
        public override SellenorRFLSchema Schema {
            get { return _schema; }
        }

        public ActionReplaceItem Clone() {
            return (ActionReplaceItem)CloneRFL();
        }

        public override SellenorReflection CloneRFL() {
            return new ActionReplaceItem(this);
        }

        /// <summary>
        /// Factory handed to SellenorRFLSchema.Create for building fresh instances.
        /// </summary>
        private static SellenorReflection CreateRFL() {
            return new ActionReplaceItem();
        }
    #endregion Schema and Cloning

        /// <summary>
        /// Handles stay null until InitSchema runs with ignoreInitialization false.
        /// </summary>
        public class MemberSchema : ActionBase.MemberSchema {
            public static SellenorRFLSchemaElement NewContent { get; internal set; }
            public static SellenorRFLSchemaElement ReplacementName { get; internal set; }
        }
    }
}
