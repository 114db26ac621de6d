/*
 * Defines a timezone record with six stored values: a display name, standard and daylight names, a
 * daylight-saving flag, and standard and daylight offsets. Each value lives in a private field,
 * and its property setter reports the change through SetChanged before storing the new value. A
 * single static schema is built lazily by InitSchema, which runs whenever GetRFLClassSchema or
 * ClassSchema is called; it links the schema to its parent, registers one element per property in
 * MemberSchema, and marks the schema complete. Copies are made through CloneRFL, which uses the
 * copy constructor.
 */
namespace TC
{
    using System.Diagnostics;
    using MelvoRa.Cymerel;
    using MelvoRa.Gemini;

    public partial class Timezone :
        SellenorDBEntityTC
    {
        /// <summary>
        /// If ignoreInitialization is true, only the schema object is created, and parent linking
        /// and element registration are skipped; once Complete is set, every later call skips that
        /// block.
        /// </summary>
        static private void InitSchema(
            bool                ignoreInitialization)
        {
            if (_schema == null)
            {
                // CreateRFL is handed over as the factory, so the schema can create blank Timezone
                // instances by itself.
                _schema = SellenorRFLSchema.Create(
                CreateRFL, "tiz", "Timezone",
                "urn:schemas:group-ag:content-classes:timezone",
                        "Timezone", typeof(Timezone).Namespace);
            }

            if (!ignoreInitialization  &&
                !(_schema.Complete))
            {
                // The base class schema is requested with false, the same flag this class uses to
                // ask for full initialisation.
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "tiz";

                // The setters pass these stored elements to SetChanged, so until this block has
                // run they pass null instead.
                MemberSchema.DaylightName =  _schema.AddSchemaElement(
                    typeof(string), "DaylightName", 0);

                MemberSchema.DisplayName =  _schema.AddSchemaElement(
                    typeof(string), "DisplayName", 0);

                MemberSchema.IsDaylightSaving =  _schema.AddSchemaElement(
                    typeof(bool), "IsDaylightSaving", 0);

                MemberSchema.OffsetDaylight =  _schema.AddSchemaElement(
                    typeof(SellenorDuration), "OffsetDaylight", 0);

                MemberSchema.OffsetStandard =  _schema.AddSchemaElement(
                    typeof(SellenorDuration), "OffsetStandard", 0);

                MemberSchema.StandardName =  _schema.AddSchemaElement(
                    typeof(string), "StandardName", 0);
                // Complete is set only after all six elements are registered, so a finished schema
                // always has every MemberSchema entry filled.
                _schema.Complete = true;
            }
            return;
        } // InitSchema

        public string                   DaylightName
        {
            get { return m_wstrDaylightName; }
            set
            {
                // SetChanged gets the old and new values before the field is overwritten, since
                // after the assignment the old value is no longer available.
                SetChanged(MemberSchema.DaylightName,m_wstrDaylightName,value);
                m_wstrDaylightName = value;
            }
        }// DaylightName

        public string                   DisplayName
        {
            get { return m_wstrDisplayName; }
            set
            {
                SetChanged(MemberSchema.DisplayName,m_wstrDisplayName,value);
                m_wstrDisplayName = value;
            }
        }// DisplayName

        public bool                     IsDaylightSaving
        {
            get { return m_blnIsDaylightSaving; }
            set
            {
                // The flag goes through the same report-then-store order as the string properties.
                SetChanged(MemberSchema.IsDaylightSaving,m_blnIsDaylightSaving,value);
                m_blnIsDaylightSaving = value;
            }
        }// IsDaylightSaving

        public SellenorDuration              OffsetDaylight
        {
            get { return m_durOffsetDaylight; }
            set
            {
                // The offset setters follow the same order, passing the current duration as the
                // old value.
                SetChanged(MemberSchema.OffsetDaylight,m_durOffsetDaylight,value);
                m_durOffsetDaylight = value;
            }
        }// OffsetDaylight

        public SellenorDuration              OffsetStandard
        {
            get { return m_durOffsetStandard; }
            set
            {
                SetChanged(MemberSchema.OffsetStandard,m_durOffsetStandard,value);
                m_durOffsetStandard = value;
            }
        }// OffsetStandard

        public string                   StandardName
        {
            get { return m_wstrStandardName; }
            set
            {
                SetChanged(MemberSchema.StandardName,m_wstrStandardName,value);
                m_wstrStandardName = value;
            }
        }// StandardName

        /// <summary>
        /// Strings start empty rather than null and both offsets start at SellenorDuration.Zero, so a
        /// fresh record never exposes null names.
        /// </summary>
        public Timezone() :
            base()
        {
            m_wstrDaylightName = "";

            m_wstrDisplayName = "";

            m_blnIsDaylightSaving = false;

            m_durOffsetDaylight = SellenorDuration.Zero;

            m_durOffsetStandard = SellenorDuration.Zero;

            m_wstrStandardName = "";
        } // Timezone::Timezone

        /// <summary>
        /// Values are copied by direct field assignment and do not go through the setters, so
        /// SetChanged is not called for these six fields.
        /// </summary>
        public Timezone(
            Timezone        other)
            : base(other)
        {
            m_wstrDaylightName = other.m_wstrDaylightName;

            m_wstrDisplayName = other.m_wstrDisplayName;

            m_blnIsDaylightSaving = other.m_blnIsDaylightSaving;

            m_durOffsetDaylight = other.m_durOffsetDaylight;

            m_durOffsetStandard = other.m_durOffsetStandard;

            m_wstrStandardName = other.m_wstrStandardName;
        } // Timezone::Timezone

        /// <summary>
        /// Reading ClassSchema runs InitSchema with false, so it always returns a fully registered
        /// schema.
        /// </summary>
        public static SellenorRFLSchema     ClassSchema
        {
            get { return GetRFLClassSchema(false); }
        }

        static public SellenorRFLSchema      GetRFLClassSchema(
            bool                        ignoreInitialization)
        {
            SellenorRFLSchema   result;

            InitSchema(ignoreInitialization);
            result = _schema;
            return (result);
        } // GetRFLClassSchema

        /// <summary>
        /// Returns the static field without calling InitSchema, so it is null until some schema
        /// request has run; constructing an instance does not build the schema.
        /// </summary>
        public override           SellenorRFLSchema      Schema
        {
            get { return _schema; }
        } // Schema

        public Timezone Clone()
        {
            // CloneRFL on this class returns a new Timezone from the copy constructor, so the cast
            // succeeds.
            return (Timezone)(Timezone)CloneRFL();
        } // Clone

        public override SellenorReflection CloneRFL()
        {
            return new Timezone(this);
        } // CloneRFL

        /// <summary>
        /// The schema uses this factory to make blank instances, which start with empty names and
        /// zero offsets.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new Timezone();
        } // CreateRFL()

#region class members
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private   string                   m_wstrDaylightName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private   string                   m_wstrDisplayName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private   bool                     m_blnIsDaylightSaving;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private   SellenorDuration              m_durOffsetDaylight;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private   SellenorDuration              m_durOffsetStandard;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private   string                   m_wstrStandardName;

        static private   SellenorRFLSchema                     _schema;

        /// <summary>
        /// The new keyword hides the base MemberSchema, while the base class's elements can still
        /// be reached through inheritance.
        /// </summary>
        new public class   MemberSchema
            :
            SellenorDBEntityTC.MemberSchema
        {
            /// <summary>
            /// The setters are internal and are assigned only in InitSchema, and every property
            /// returns null before that runs.
            /// </summary>
            public static SellenorRFLSchemaElement DaylightName {get;internal set;}
            public static SellenorRFLSchemaElement DisplayName {get;internal set;}
            public static SellenorRFLSchemaElement IsDaylightSaving {get;internal set;}
            public static SellenorRFLSchemaElement OffsetDaylight {get;internal set;}
            public static SellenorRFLSchemaElement OffsetStandard {get;internal set;}
            public static SellenorRFLSchemaElement StandardName {get;internal set;}
        } // class MemberSchema

#endregion class members
    } // Timezone
} // TC
