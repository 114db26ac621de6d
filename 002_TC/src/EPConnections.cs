/*
 * Defines an obsolete ExternalProgram subtype that stores a folder name and links to many
 * JobConnections records through their EP member. The Obsolete attribute's false argument makes
 * uses a compiler warning rather than an error. The schema holds the same text in a deprecated
 * tag. The schema is built on the first GetRFLClassSchema(false) call and must exist before
 * FolderName is set, because the setter passes its element to SetChanged.
 */
using System;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
    [Obsolete("Version 24.3, not longer supported", false)]
    public class EPConnections : ExternalProgram
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.String m_wstrFolderName;
        #region RFL Class Schema static methods
        static SellenorRFLSchema _schema = null;

        static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null) _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), @"epibmcon", @"EPConnections", @"urn:schemas:group-ag:content-classes:epconnections", @"EPConnections", typeof(EPConnections).Namespace);
            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = ExternalProgram.GetRFLClassSchema(false);

                _schema.Tags["classkey"] = "epibmcon";
                // Of the classes here, only this schema sets a language tag.
                _schema.Tags["language"] = "lss";
                _schema.Tags["deprecated"] = "Version 24.3, not longer supported";
                // FolderName is the only value element this class adds; Jobs below is a relation.
                MemberSchema.FolderName = _schema.AddSchemaElement(typeof(System.String), @"FolderName", 0);

                MemberSchema.Jobs = _schema.AddPureRelationElement(@"Jobs", JobConnections.GetRFLClassSchema(true), @"EP", string.Empty);
                MemberSchema.Jobs.Tags["gemini::reftype"] = "multi";
                MemberSchema.Jobs.Tags["gemini::reversereftype"] = "single";
                
                _schema.Complete = true;
            }
        }
        #endregion
        #region RFL Class Property assessors
        public System.String FolderName
        {
            get
            {
                return m_wstrFolderName;
            }
            set
            {
                // The old value goes to SetChanged before the field is replaced; the copy
                // constructor assigns the field directly and records no change.
                SetChanged(MemberSchema.FolderName, m_wstrFolderName, value);
                m_wstrFolderName = value;
            }
        }
        public SellenorDBCollection<JobConnections> Jobs
        {
            get
            {
                // Reads, on each access, the JobConnections records in DBContext whose EP member
                // matches this ObjectID.
                return Contexts.GetInstances<JobConnections>(DBContext, JobConnections.MemberSchema.EP, ObjectID);
            }
            set
            {
                // Set mode here; JobsAdd and JobsRemove pass Add and Remove with otherwise
                // identical arguments.
                Contexts.MaintainInstances<JobConnections>(DBContext, value, JobConnections.GetRFLClassSchema(true), JobConnections.MemberSchema.EP, ObjectID, Contexts.MaintenanceMode.Set);
            }
        }
        public void JobsAdd(SellenorDBCollection<JobConnections> others)
        {
            Contexts.MaintainInstances<JobConnections>(DBContext, others, JobConnections.GetRFLClassSchema(true), JobConnections.MemberSchema.EP, ObjectID, Contexts.MaintenanceMode.Add);
        }
        public void JobsRemove(SellenorDBCollection<JobConnections> others)
        {
            Contexts.MaintainInstances<JobConnections>(DBContext, others, JobConnections.GetRFLClassSchema(true), JobConnections.MemberSchema.EP, ObjectID, Contexts.MaintenanceMode.Remove);
        }
        #endregion
        #region RFL Class Constructors
        public EPConnections()
            : base()
        {
            // FolderName starts as an empty string rather than null.
            m_wstrFolderName = "";
         }

        public EPConnections(EPConnections other)
            : base(other)
        {
            m_wstrFolderName = other.m_wstrFolderName;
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
        /// <summary>
        /// Returns the field without initializing it, so it depends on an earlier InitSchema call.
        /// </summary>
        override public SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }

        /// <summary>
        /// The cast holds because CloneRFL here returns a new EPConnections built by the copy
        /// constructor.
        /// </summary>
        new public EPConnections Clone()
        {
            return (EPConnections)CloneRFL();
        }
        override public SellenorReflection CloneRFL()
        {
            return new EPConnections(this);
        }
        static SellenorReflection CreateRFL()
        {
            return new EPConnections();
        }
        #endregion
        #region RFL Class - MemberSchema
        new public class MemberSchema : ExternalProgram.MemberSchema
        {
            public static SellenorRFLSchemaElement FolderName
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement Jobs
            {
                get;
                internal set;
            }
        }
        #endregion
    }
}
