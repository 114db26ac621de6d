/*
 * Declares a deprecated action type with no fields of its own, kept so its schema, class key and
 * factory still exist for the reflection layer. The Obsolete attribute and a "deprecated" schema
 * tag carry the same message, so both the compiler and anything reading the schema can see the
 * status.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using System.Linq.Expressions;

namespace TC
{
    [Obsolete("Version 20.0; Not used (anymore)")]
    public class ActionReturnFailure : ActionBase {

    #region Tools
    #region Fields
        #endregion
    
        private static SellenorRFLSchema _schema;

        /// <summary>
        /// Even with no members, the second phase still links the parent schema, sets both tags and
        /// marks the schema Complete.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization) {
            if (null == _schema) {
                _schema = SellenorRFLSchema.Create(CreateRFL, "acrf", "ActionReturnFailure", @"urn:schemas:group-ag:content-classes:actionreturnfailure", "ActionReturnFailure", "TC");
            }
            if (!ignoreInitialization && !_schema.Complete) {
                _schema.Parent = ActionBase.GetRFLClassSchema(false);
    
                _schema.Tags["classkey"] = "acrf";

                // Deprecated
                _schema.Tags["deprecated"] = "Version 20.0; Not used (anymore)";

                #region Labels and Tags
                #endregion
    
                #region Rules
                #endregion
    
                _schema.Complete = true;
            }
        }
    #endregion Tools

    #region Construction
        public ActionReturnFailure() {
        }

        /// <summary>
        /// Only base state is copied, because this type declares no fields.
        /// </summary>
        public ActionReturnFailure(ActionReturnFailure other) : base(other) {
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

        public override SellenorRFLSchema Schema {
            get { return _schema; }
        }

        public ActionReturnFailure Clone() {
            return (ActionReturnFailure)CloneRFL();
        }

        /// <summary>
        /// The copy constructor is used, so the inherited state carries over into the clone.
        /// </summary>
        public override SellenorReflection CloneRFL() {
            return new ActionReturnFailure(this);
        }

        private static SellenorReflection CreateRFL() {
            return new ActionReturnFailure();
        }
    #endregion Schema and Cloning

        /// <summary>
        /// Empty, but it still derives from ActionBase.MemberSchema, so the base handles can be
        /// named through this type.
        /// </summary>
        public class MemberSchema : ActionBase.MemberSchema {
        }
    }
}
