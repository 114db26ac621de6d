/*
 * Defines a deprecated subtype of ActionRunExternalProgram that adds a Modules string, tagged to
 * be edited as multiline text. Its schema sits under ActionRunExternalProgram's, so building it
 * completes that schema and, through it, ActionBase's. The static members, Clone and MemberSchema
 * are declared with new to hide the base versions.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using System.Diagnostics;
using System.Linq.Expressions;

namespace TC
{
    [Obsolete("Version 20.0; Not fully implmented, not and never used")]
    public class ActionRunPowerShell : ActionRunExternalProgram {

    #region Tools
    #region Fields
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrModules;
        #endregion
    
        private static SellenorRFLSchema _schema;

        private static void InitSchema(bool ignoreInitialization) {
            if (null == _schema) {
                _schema = SellenorRFLSchema.Create(CreateRFL, "acrps", "ActionRunPowerShell", @"urn:schemas:group-ag:content-classes:actionrunpowershell", "ActionRunPowerShell", "TC");
            }
            if (!ignoreInitialization && !_schema.Complete) {
                // Chaining through ActionRunExternalProgram completes that schema and, in turn,
                // ActionBase's before this one is filled in.
                _schema.Parent = ActionRunExternalProgram.GetRFLClassSchema(false);
    
                _schema.Tags["classkey"] = "acrps";

                // Deprecated
                _schema.Tags["deprecated"] = "Version 20.0; Not fully implmented, not and never used";

                #region Labels and Tags
                MemberSchema.Modules = _schema.AddSchemaElement(typeof(string), "Modules");
                // The tag applies only to Modules, and no rules are added for it.
                MemberSchema.Modules.Tags["EditHint"] = "MULTILINE";
                #endregion
    
                #region Rules
                #endregion
    
                _schema.Complete = true;
            }
        }
    #endregion Tools

    #region Properties
        public string Modules {
            get { return m_wstrModules; }
            set {
                // SetChanged sees the old value because the field is assigned afterwards.
                SetChanged(MemberSchema.Modules, m_wstrModules, value);
                m_wstrModules = value;
            }
        }
    #endregion Properties

    #region Construction
        public ActionRunPowerShell() {
            // Modules starts empty rather than null.
            m_wstrModules = "";
        }

        public ActionRunPowerShell(ActionRunPowerShell other) : base(other) {
            m_wstrModules = other.m_wstrModules;
        }
    #endregion Construction

    #region Schema and Cloning
        /// <summary>
        /// new hides the base static, so ActionRunExternalProgram.ClassSchema still returns that
        /// class's own schema.
        /// </summary>
        public static new SellenorRFLSchema ClassSchema {
            get { return GetRFLClassSchema(false); }
        }

        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Because this is an override, an instance held as ActionRunExternalProgram still reports
        /// this schema.
        /// </summary>
        public override SellenorRFLSchema Schema {
            get { return _schema; }
        }

        /// <summary>
        /// Hides the base Clone with a typed version, and CloneRFL keeps the result an
        /// ActionRunPowerShell.
        /// </summary>
        public new ActionRunPowerShell Clone() {
            return (ActionRunPowerShell)CloneRFL();
        }

        public override SellenorReflection CloneRFL() {
            return new ActionRunPowerShell(this);
        }

        private static SellenorReflection CreateRFL() {
            return new ActionRunPowerShell();
        }
    #endregion Schema and Cloning

        /// <summary>
        /// Derives from ActionRunExternalProgram.MemberSchema, so ACRunApplication can be reached
        /// alongside Modules.
        /// </summary>
        public new class MemberSchema : ActionRunExternalProgram.MemberSchema {
            public static SellenorRFLSchemaElement Modules { get; internal set; }
        }
    }
}
