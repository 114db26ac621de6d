using System;
using System.IO;
using MelvoRa.Gemini;
#pragma warning disable 618,1573
namespace TC {
    /// <summary>
    /// Version 14.0; feature IDGARD removed
    /// </summary>
    [Obsolete("Version 14.0; feature IDGARD removed", false)]
    public class JobIDGard: JobBase
    {
        /// <summary>
        /// Nested schema holders hide the base MemberSchema so callers reach this class's elements
        /// by name. Each property stays null until InitSchema has run.
        /// </summary>
        new public class MemberSchema: JobBase.MemberSchema {
            #region Member properties
            /// <summary>
            /// Option defines to add the subject id, the identity status as well as the whole subject id structure to body
            /// </summary>
            public static SellenorRFLSchemaElement AddContentToBody { get; internal set; }

            /// <summary>
            /// If true, triggers for removal of attachments
            /// </summary>
            public static SellenorRFLSchemaElement RemoveAttachments { get; internal set; }

            /// <summary>
            /// If TRUE, change mail sender to box owner
            /// </summary>
            public static SellenorRFLSchemaElement SetSenderAsBoxOwner { get; internal set; }

            /// <summary>
            /// Subject ID (for SDI / Identify (Box) Envelopes)
            /// </summary>
            public static SellenorRFLSchemaElement SubjectID { get; internal set; }

            /// <summary>
            /// Set of Actions to process in case of failures
            /// </summary>
            public static SellenorRFLSchemaElement ASIDGFailure { get; internal set; }

            /// <summary>
            /// Set of Actions to process on success
            /// </summary>
            public static SellenorRFLSchemaElement ASIDGSuccess { get; internal set; }

            /// <summary>
            /// Defines the properties to be used for the attachment filter (where they shall be used)
            /// </summary>
            public static SellenorRFLSchemaElement AttachmentFilter { get; internal set; }

            /// <summary>
            /// IDGard End Point
            /// </summary>
            public static SellenorRFLSchemaElement EP { get; internal set; }
            #endregion Member properties

        }

        #region Private members
        /// <summary>
        /// The backing fields are hidden from the debugger, so inspect the public properties
        /// instead.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long            m_enuAddContentToBody;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool            m_blnRemoveAttachments;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool            m_blnSetSenderAsBoxOwner;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string          m_wstrSubjectID;
        /// <summary>
        /// A ref field holds only the object ID, and the typed property resolves it through
        /// DBContext on each get.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long            m_refASIDGFailure;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long            m_refASIDGSuccess;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long            m_refAttachmentFilter;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long            m_refEP;
        #endregion Private members

        #region Schema
        /// <summary>
        /// This is created once per process and shared by all instances, so schema edits affect
        /// every JobIDGard.
        /// </summary>
        private static SellenorRFLSchema _schema;
        /// <summary>
        /// Creation and population are separate steps, so a caller passing true gets the bare
        /// schema object without elements. Related classes can then reference each other's schema
        /// during startup without recursing forever.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization) {
            // The null check makes creation run once. Nothing here locks, so concurrent first
            // calls can each reach Create.
            if(_schema == null) {
                // CreateRFL is passed as the factory so the schema can build empty instances
                // without reflection.
                _schema = SellenorRFLSchema.Create(CreateRFL, "joidg", "JobIDGard", "urn:schemas:group-ag:content-classes:jobidgard", "JobIDGard", typeof(JobIDGard).Namespace);
            }
            // Complete is set only after every element is added, so a second call with false is a
            // no-op.
            if(!(ignoreInitialization || _schema.Complete)) {
                // The parent schema must be fully initialised first so inherited JobBase elements
                // are present before the elements below are added.
                _schema.Parent = JobBase.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = @"joidg";
                _schema.Tags["deprecated"] = @"Version 14.0; feature IDGARD removed";
                _schema.Tags["ignore_language"] = @"vb";
                // The enum is persisted as long, and the tag records which enum type the stored
                // number belongs to.
                MemberSchema.AddContentToBody = _schema.AddSchemaElement(typeof(long), "AddContentToBody");
                MemberSchema.AddContentToBody.Tags["gemini::enumtypename"] = @"AppendType";
                MemberSchema.RemoveAttachments = _schema.AddSchemaElement(typeof(bool), "RemoveAttachments");
                MemberSchema.SetSenderAsBoxOwner = _schema.AddSchemaElement(typeof(bool), "SetSenderAsBoxOwner");
                MemberSchema.SubjectID = _schema.AddSchemaElement(typeof(string), "SubjectID");
                // Relation elements name the _RefID column and the reverse reference name on
                // ActionSequence. The last argument must match the oppositereferencename tag set
                // below.
                MemberSchema.ASIDGFailure = _schema.AddRelationSchemaElement(typeof(ActionSequence), "ASIDGFailure_RefID", ActionSequence.GetRFLClassSchema(true), "JobIDGardFailure");
                MemberSchema.ASIDGFailure.Tags["aggregate"] = @"aggregate";
                // Failure and success share this XOR group, and other members of the group live in
                // other classes' schemas.
                MemberSchema.ASIDGFailure.Tags["XOR"] = @"ActionSequence_group1";
                MemberSchema.ASIDGFailure.Tags["oppositereferencename"] = @"JobIDGardFailure";
                MemberSchema.ASIDGFailure.Tags["LNDEmbedded"] = @"true";
                // Containment marks the sequence as owned and embedded by this job rather than
                // shared.
                MemberSchema.ASIDGFailure.Tags["gemini::containment"] = @"true";
                MemberSchema.ASIDGFailure.Tags["gemini::reftype"] = @"single";
                MemberSchema.ASIDGFailure.Tags["gemini::reversereftype"] = @"single";
                MemberSchema.ASIDGSuccess = _schema.AddRelationSchemaElement(typeof(ActionSequence), "ASIDGSuccess_RefID", ActionSequence.GetRFLClassSchema(true), "JobIDGardSuccess");
                MemberSchema.ASIDGSuccess.Tags["aggregate"] = @"aggregate";
                MemberSchema.ASIDGSuccess.Tags["XOR"] = @"ActionSequence_group1";
                MemberSchema.ASIDGSuccess.Tags["oppositereferencename"] = @"JobIDGardSuccess";
                MemberSchema.ASIDGSuccess.Tags["LNDEmbedded"] = @"true";
                MemberSchema.ASIDGSuccess.Tags["gemini::containment"] = @"true";
                MemberSchema.ASIDGSuccess.Tags["gemini::reftype"] = @"single";
                MemberSchema.ASIDGSuccess.Tags["gemini::reversereftype"] = @"single";
                MemberSchema.AttachmentFilter = _schema.AddRelationSchemaElement(typeof(FPSlamaAttaIDG), "AttachmentFilter_RefID", FPSlamaAttaIDG.GetRFLClassSchema(true), "IDGJob");
                MemberSchema.AttachmentFilter.Tags["oppositereferencename"] = @"IDGJob";
                MemberSchema.AttachmentFilter.Tags["LNDEmbedded"] = @"true";
                MemberSchema.AttachmentFilter.Tags["gemini::containment"] = @"true";
                MemberSchema.AttachmentFilter.Tags["gemini::reftype"] = @"single";
                MemberSchema.AttachmentFilter.Tags["gemini::reversereftype"] = @"single";
                // Unlike the contained relations above, EP is a plain reference: one end point may
                // serve many jobs (reversereftype multi).
                MemberSchema.EP = _schema.AddRelationSchemaElement(typeof(EPIDGard), "EP_RefID", EPIDGard.GetRFLClassSchema(true), "Jobs");
                MemberSchema.EP.Tags["gemini::reftype"] = @"single";
                MemberSchema.EP.Tags["gemini::reversereftype"] = @"multi";
                // Setting this last means any exception above leaves the schema incomplete, so the
                // next call adds elements again.
                _schema.Complete = true;
            }
        }
        #endregion Schema

        #region Property access
        /// <summary>
        /// Option defines to add the subject id, the identity status as well as the whole subject id structure to body
        /// </summary>
        public long AddContentToBody { get { return m_enuAddContentToBody; }
            // SetChanged receives the old value before the field is overwritten. Reversing these
            // two statements would report no change.
            set { SetChanged(MemberSchema.AddContentToBody, m_enuAddContentToBody, value); m_enuAddContentToBody = value; }
        }

        /// <summary>
        /// If true, triggers for removal of attachments
        /// </summary>
        public bool RemoveAttachments { get { return m_blnRemoveAttachments; }
            set { SetChanged(MemberSchema.RemoveAttachments, m_blnRemoveAttachments, value); m_blnRemoveAttachments = value; }
        }

        /// <summary>
        /// If TRUE, change mail sender to box owner
        /// </summary>
        public bool SetSenderAsBoxOwner { get { return m_blnSetSenderAsBoxOwner; }
            set { SetChanged(MemberSchema.SetSenderAsBoxOwner, m_blnSetSenderAsBoxOwner, value); m_blnSetSenderAsBoxOwner = value; }
        }

        /// <summary>
        /// Subject ID (for SDI / Identify (Box) Envelopes)
        /// </summary>
        public string SubjectID { get { return m_wstrSubjectID; }
            set { SetChanged(MemberSchema.SubjectID, m_wstrSubjectID, value); m_wstrSubjectID = value; }
        }

        /// <summary>
        /// Set of Actions to process in case of failures
        /// </summary>
        public ActionSequence ASIDGFailure { get { return MelvoRa.Gemini.Contexts.GetInstance<ActionSequence>(DBContext, m_refASIDGFailure); }
            // The object is reduced to its ID, and the same member schema is used as
            // ASIDGFailure_RefID, so both setters record one change target.
            set { long id = Contexts.GetObjectID(value); SetChanged(MemberSchema.ASIDGFailure, m_refASIDGFailure, id); m_refASIDGFailure = id; }
        }

        /// <summary>
        /// Set of Actions to process in case of failures
        /// </summary>
        public long ASIDGFailure_RefID { get { return m_refASIDGFailure; }
            // Setting the raw ID skips any lookup, so an ID that matches no ActionSequence is
            // stored as given.
            set { SetChanged(MemberSchema.ASIDGFailure, m_refASIDGFailure, value); m_refASIDGFailure = value; }
        }

        /// <summary>
        /// Set of Actions to process on success
        /// </summary>
        public ActionSequence ASIDGSuccess { get { return MelvoRa.Gemini.Contexts.GetInstance<ActionSequence>(DBContext, m_refASIDGSuccess); }
            set { long id = Contexts.GetObjectID(value); SetChanged(MemberSchema.ASIDGSuccess, m_refASIDGSuccess, id); m_refASIDGSuccess = id; }
        }

        /// <summary>
        /// Set of Actions to process on success
        /// </summary>
        public long ASIDGSuccess_RefID { get { return m_refASIDGSuccess; }
            set { SetChanged(MemberSchema.ASIDGSuccess, m_refASIDGSuccess, value); m_refASIDGSuccess = value; }
        }

        /// <summary>
        /// Defines the properties to be used for the attachment filter (where they shall be used)
        /// </summary>
        public FPSlamaAttaIDG AttachmentFilter { get { return MelvoRa.Gemini.Contexts.GetInstance<FPSlamaAttaIDG>(DBContext, m_refAttachmentFilter); }
            set { long id = Contexts.GetObjectID(value); SetChanged(MemberSchema.AttachmentFilter, m_refAttachmentFilter, id); m_refAttachmentFilter = id; }
        }

        /// <summary>
        /// Defines the properties to be used for the attachment filter (where they shall be used)
        /// </summary>
        public long AttachmentFilter_RefID { get { return m_refAttachmentFilter; }
            set { SetChanged(MemberSchema.AttachmentFilter, m_refAttachmentFilter, value); m_refAttachmentFilter = value; }
        }

        /// <summary>
        /// IDGard End Point
        /// </summary>
        public EPIDGard EP { get { return MelvoRa.Gemini.Contexts.GetInstance<EPIDGard>(DBContext, m_refEP); }
            // EP and EP_RefID write the same field, and the last writer wins.
            set { long id = Contexts.GetObjectID(value); SetChanged(MemberSchema.EP, m_refEP, id); m_refEP = id; }
        }

        /// <summary>
        /// IDGard End Point
        /// </summary>
        public long EP_RefID { get { return m_refEP; }
            set { SetChanged(MemberSchema.EP, m_refEP, value); m_refEP = value; }
        }

        /// <summary>
        /// Creates a new, empty JobIDGard object, using default values.
        /// </summary>
        public JobIDGard() {
            // Every field is first set to its type default, and the schema defaults follow after
            // the comment below.
            m_enuAddContentToBody = default(long);
            m_blnRemoveAttachments = default(bool);
            m_blnSetSenderAsBoxOwner = default(bool);
            // SubjectID starts as an empty string rather than null.
            m_wstrSubjectID = "";
            m_refASIDGFailure = default(long);
            m_refASIDGSuccess = default(long);
            m_refAttachmentFilter = default(long);
            m_refEP = default(long);
            // Some defaults require to run code; therefore, do not change order or condense lines!
            m_enuAddContentToBody = 2L;
            m_blnRemoveAttachments = true;
        }

        /// <summary>
        /// Clone constructor. Use method Clone to create a copy or CloneRFL
        /// if a <see cref="MelvoRa.Gemini.SellenorReflection"/> is required
        /// </summary>
        public JobIDGard(JobIDGard other): base(other) {
            m_enuAddContentToBody = other.m_enuAddContentToBody;
            m_blnRemoveAttachments = other.m_blnRemoveAttachments;
            m_blnSetSenderAsBoxOwner = other.m_blnSetSenderAsBoxOwner;
            m_wstrSubjectID = other.m_wstrSubjectID;
        }

        /// <summary>
        /// Get the R.F.L. schema this class is based on.
        /// </summary>
        public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

        /// <summary>
        /// Get the R.F.L. schema this class is based on.
        /// The DEPRECATED parameter ignoreInitialization is ignored.
        /// </summary>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
            // The argument is forwarded, so passing true can return a schema whose elements are
            // not yet registered.
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Get the R.F.L. schema this class is based on.
        /// </summary>
        public override SellenorRFLSchema Schema { get { return _schema; } }
        
        /// <summary>
        /// Clones itself and creates a new JobIDGard object
        /// </summary>
        public JobIDGard Clone() {
            // The cast always succeeds because CloneRFL here constructs a JobIDGard.
            return (JobIDGard)CloneRFL();
        }

        /// <summary>
        /// Clones itself and creates a new JobIDGard object.
        /// This implements the interface  <see cref="MelvoRa.Gemini.SellenorReflection.CloneRFL"/>
        /// </summary>
        public override SellenorReflection CloneRFL() {
            return new JobIDGard(this);
        }

        /// <summary>
        /// This is the factory handed to SellenorRFLSchema.Create, and it must return a
        /// default-constructed instance.
        /// </summary>
        private static SellenorReflection CreateRFL() {
            return new JobIDGard();
        }

        #endregion Property access


    }
}
