/*
 * Declares a deprecated subtype of ActionRunExternalProgram with no members of its own. It gives
 * that class's EPRun reference its own class key and schema. The Obsolete attribute and a
 * "deprecated" schema tag carry the same message, and new hides the base's static schema
 * accessors, Clone and MemberSchema.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using System.Linq.Expressions;

namespace TC
{
    [Obsolete("Version 20.0; Not used (anymore)")]
    public class ActionRunScheduledTask : ActionRunExternalProgram {

    #region Tools
    #region Fields
        #endregion
    
        private static SellenorRFLSchema _schema;

        private static void InitSchema(bool ignoreInitialization) {
            if (null == _schema) {
                _schema = SellenorRFLSchema.Create(CreateRFL, "acrst", "ActionRunScheduledTask", @"urn:schemas:group-ag:content-classes:actionrunscheduledtask", "ActionRunScheduledTask", "TC");
            }
            // The parent is ActionRunExternalProgram's completed schema, so the EPRun relation is
            // inherited rather than registered again.
            if (!ignoreInitialization && !_schema.Complete) {
                _schema.Parent = ActionRunExternalProgram.GetRFLClassSchema(false);
    
                _schema.Tags["classkey"] = "acrst";

                // Deprecated
                _schema.Tags["deprecated"] = "Version 20.0; Not used (anymore)";

                #region Labels and Tags
                #endregion
    
                #region Rules
                #endregion
    
                // Marked Complete even though no elements were added, so later calls skip this
                // block.
                _schema.Complete = true;
            }
        }
    #endregion Tools

    #region Construction
        public ActionRunScheduledTask() {
        }

        /// <summary>
        /// Only base(other) runs, because this type adds no fields.
        /// </summary>
        public ActionRunScheduledTask(ActionRunScheduledTask other) : base(other) {
        }
    #endregion Construction

    #region Schema and Cloning
        public static new SellenorRFLSchema ClassSchema {
            get { return GetRFLClassSchema(false); }
        }

        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Because this is an override, code that holds the object as a base type gets this schema.
        /// </summary>
        public override SellenorRFLSchema Schema {
            get { return _schema; }
        }

        /// <summary>
        /// The cast holds because CloneRFL here builds an ActionRunScheduledTask.
        /// </summary>
        public new ActionRunScheduledTask Clone() {
            return (ActionRunScheduledTask)CloneRFL();
        }

        public override SellenorReflection CloneRFL() {
            return new ActionRunScheduledTask(this);
        }

        private static SellenorReflection CreateRFL() {
            return new ActionRunScheduledTask();
        }
    #endregion Schema and Cloning

        /// <summary>
        /// Empty, but it keeps ACRunApplication reachable through this type's name.
        /// </summary>
        public new class MemberSchema : ActionRunExternalProgram.MemberSchema {
        }
    }
}
