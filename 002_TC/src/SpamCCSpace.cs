using System;
using System.Diagnostics;

using MelvoRa.Gemini;

namespace TC
{
    /// <summary>
    /// Content class comparison criterion:: space technology Anwendungseinstellung
    /// </summary>
    [System.ObsoleteAttribute("Version 14.0; feature SPACE removed", false)]
    public class SpamCCSpace : TC.SpamComCritBase
    {
        /// <summary>No spam weighting, for true-negative messages</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngNoSpamWeight;
        /// <summary>zero scale</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngNullScale;
        /// <summary>program used</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refSpaceProg;
        /// <summary>The RFL class schema</summary>
        private static SellenorRFLSchema _schema;
        /// <summary>Initializes the RFL schema for SpamCCSpace</summary>
        /// <param name="ignoreInitialization">"ignoreInitialization==TRUE" causes that only the 'parent' schemata will be initialized but not 
        /// the element list for the schema itself.
        /// "ignoreInitialization==FALSE" initializes all schemata. Used for the standard client/server constructor SpamCCSpace(srv).
        /// May not be used for client/client SpamCCSpace(byte [],0) because may include erroneous element positions.</param>    
        private static void InitSchema(bool ignoreInitialization)
        {
            // The schema object is created once per type and then shared by every instance; later
            // calls reuse it.
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "spccspc", "SpamCCSpace", "urn:schemas:group-ag:content-classes:spamccspace", "SpamCCSpace", typeof(SpamCCSpace).Namespace);

            }

            // Elements are added only once. Without the Complete check, a second full call would
            // register the three elements again.
            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = TC.SpamComCritBase.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "spccspc";
                // The deprecation is also carried as a schema tag, so code that reads only the
                // schema can see it.
                _schema.Tags["deprecated"] = "Version 14.0; feature SPACE removed";

                // Each static MemberSchema entry is filled here. Until a full initialization has
                // run, these entries are unset when the setters pass them to SetChanged.
                MemberSchema.NoSpamWeight = _schema.AddSchemaElement(typeof(long), "NoSpamWeight", 0L);
                MemberSchema.NullScale = _schema.AddSchemaElement(typeof(long), "NullScale", 0L);
                // The reference is stored as an object ID under SpaceProg_RefID. The target schema
                // is fetched with true, so it is created but not completed here.
                MemberSchema.SpaceProg = _schema.AddRelationSchemaElement(typeof(EPSpace), "SpaceProg_RefID", EPSpace.GetRFLClassSchema(true), "SpamCCSpace");
                // These tags mark the reference as single-valued from this side, with many
                // criteria allowed to point to one program.
                MemberSchema.SpaceProg.Tags["aggregate"] = "aggregate";
                MemberSchema.SpaceProg.Tags["gemini::reftype"] = "single";
                MemberSchema.SpaceProg.Tags["gemini::reversereftype"] = "multi";

                // This must stay after every element is added, because later calls then skip the
                // whole block.
                _schema.Complete = true;
            }
        }
        /// <summary>Gets or sets - No spam weighting, for true-negative messages</summary>
        public long NoSpamWeight
        {
            get
            {
                return m_lngNoSpamWeight;
            }
            set
            {
                // SetChanged runs before the field is overwritten, so it still receives the old
                // value together with the new one.
                SetChanged(MemberSchema.NoSpamWeight, m_lngNoSpamWeight, value);
                m_lngNoSpamWeight = value;
            }
        }

        /// <summary>Gets or sets - zero scale</summary>
        public long NullScale
        {
            get
            {
                return m_lngNullScale;
            }
            set
            {
                // The change is recorded before assignment so the old value is still available.
                SetChanged(MemberSchema.NullScale, m_lngNullScale, value);
                m_lngNullScale = value;
            }
        }

        /// <summary>Gets or sets the program instance - used also to set the reference identity</summary>
        public TC.EPSpace SpaceProg
        {
            get
            {
              // The instance is loaded through the DB context on every read. Only its ID is kept
              // in the field.
              return Contexts.GetInstance<TC.EPSpace>(this.DBContext, m_refSpaceProg);
            }
            set
            {
             // The instance is reduced to its object ID; only that ID is stored.
             long objectID = Contexts.GetObjectID(value);
                // The change is recorded against the same element as SpaceProg_RefID, so both
                // setters count as a change to one member.
                SetChanged(MemberSchema.SpaceProg, m_refSpaceProg, objectID);              
                m_refSpaceProg = objectID;
            }
        }

        /// <summary>Gets or sets - identifier of the program instance - may be used for lazy initialization scenarios</summary>
        public long SpaceProg_RefID
        {
            get
            {
                return m_refSpaceProg;
            }
            set
            {
                // The ID is set without loading the instance, which suits lazy initialization. It
                // is tracked under the SpaceProg element.
                SetChanged(MemberSchema.SpaceProg, m_refSpaceProg, value);
                m_refSpaceProg = value;
            }
        }

        /// <summary>Initializes a new instance of the <see cref="SpamCCSpace" /> class</summary>
        public SpamCCSpace()
            : base()
        {

            // An ID of 0 is the initial value, before any program has been assigned.
            m_lngNoSpamWeight = 0L;
            m_lngNullScale = 0L;
            m_refSpaceProg = 0L;
        }
        /// <summary>Initializes a new instance of the <see cref="SpamCCSpace" /> class</summary>
        /// <param name="other"><see cref="SpamCCSpace"/> instance to copy from</param>
        public SpamCCSpace(SpamCCSpace other)
            : base(other)
        {

            // The two weights are copied field by field from the source instance.
            m_lngNoSpamWeight = other.m_lngNoSpamWeight;
            m_lngNullScale = other.m_lngNullScale;
        }

        /// <summary>Gets the RFL schemata class</summary> 
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                // This always asks for a fully completed schema.
                return GetRFLClassSchema(false);
            }
        }
        /// <summary>Gets the RFL schemata class</summary>   
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            // The schema is initialized on demand before it is returned.
            InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>Gets the schema for the current instance</summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                // This returns the static field directly, so it is null until InitSchema has run
                // at least once for this type.
                return _schema;
            }
        }
        /// <summary>Returns deep copy of current instance. RFL runtime type</summary>
        /// <returns>New complete copy</returns>
        public SpamCCSpace Clone()
        {
            // The cast holds because CloneRFL below builds a SpamCCSpace.
            return (SpamCCSpace)CloneRFL();
        }
        /// <summary>Returns deep copy of current instance. RFL runtime type</summary>
        /// <returns>New complete copy</returns>
        public override SellenorReflection CloneRFL()
        {
            return new SpamCCSpace(this);
        }
        /// <summary>GeminiFactory method for SpamCCSpace entities</summary>
        /// <returns>Instance of type SpamCCSpace</returns>
        private static SellenorReflection CreateRFL()
        {
            // This is the factory registered with the schema in InitSchema.
            return new SpamCCSpace();
        }

        /// <summary>Class SpamCCSpace.MemberSchema</summary>
        public class MemberSchema : TC.SpamComCritBase.MemberSchema
        {
            // static SellenorRFLSchemaElement delegates
            /// <summary>No spam weighting, for true-negative messages</summary>
            public static SellenorRFLSchemaElement NoSpamWeight { get; internal set; }
            /// <summary>zero scale</summary>
            public static SellenorRFLSchemaElement NullScale { get; internal set; }
            /// <summary>program used</summary>
            public static SellenorRFLSchemaElement SpaceProg { get; internal set; }
            public MemberSchema()
                : base()
            {
            }

        }
    }

}
