/*
 * Declares the RPQuery entity, which adds two long counters, MailsIN and MailsOUT, to what it
 * inherits from RPQItem, and describes both counters in a lazily built reflection schema shared by
 * all instances. Setters hand the schema element, the old value and the new value to SetChanged
 * before they store the value. Class metadata comes through ClassSchema or GetRFLClassSchema,
 * which run InitSchema. Clone and CloneRFL copy an instance through the copy constructor.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using MelvoRa.Gemini;

namespace DBSchema
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "MemberCanBeInternal")]
    public class RPQuery : RPQItem
    {
        #region Member data
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngMailsIN = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngMailsOUT = 0;
        #endregion

        #region Initialization
        /// <summary>
        /// Shared by every RPQuery and filled by InitSchema. It stays null until ClassSchema or
        /// GetRFLClassSchema runs for the first time.
        /// </summary>
        private static MelvoRa.Gemini.SellenorRFLSchema _schema = null;
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "rpqu", "RPQuery", "urn:schemas:group-ag:content-classes:rpquery",
                                                              "RPQuery", typeof (RPQuery).Namespace);
            }

            // Creating the schema object and filling it are two separate steps. With
            // ignoreInitialization true, only the empty schema is created, and it can be created
            // and returned without its parent or elements. Complete blocks a second fill, so
            // elements are not added twice.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // Passing false fills the RPQItem schema completely before this schema is linked
                // to it.
                _schema.Parent = RPQItem.GetRFLClassSchema(false);
                // Repeats the key passed to Create on the line above; keep the two in step.
                _schema.Tags["classkey"] = "rpqu";
                #region Initialize RFL schema
                // Assigns the static MemberSchema handle that the MailsIN setter passes to
                // SetChanged. The handle stays null until a fill with false has run.
                MemberSchema.MailsIN = _schema.AddSchemaElement(typeof(long), "MailsIN", 0L);
                MemberSchema.MailsOUT = _schema.AddSchemaElement(typeof(long), "MailsOUT", 0L);

                #endregion

                _schema.Complete = true;
            }
        }
		#endregion
		#region Schema strict member accessor

		public class MemberSchema : RPQItem.MemberSchema
		{
			public static SellenorRFLSchemaElement MailsIN { get; internal set; }
			public static SellenorRFLSchemaElement MailsOUT { get; internal set; }
		}

        #endregion

        #region Accessor methods

        public long MailsIN
        {
            get { return m_lngMailsIN; }
            set
            {
                // SetChanged gets the old value, so this call has to come before the field is
                // overwritten.
                SetChanged(MemberSchema.MailsIN, m_lngMailsIN, value);
                m_lngMailsIN = value;
            }
        }
        public long MailsOUT
        {
            get { return m_lngMailsOUT; }
            set
            {
                SetChanged(MemberSchema.MailsOUT, m_lngMailsOUT, value);
                m_lngMailsOUT = value;
            }
        }
        #endregion

        #region Copy-Constructor and -Methods
        /// <summary>Standard constructor</summary>
        public RPQuery()
        {
        }
        /// <summary>Copy-Constructor</summary>
        public RPQuery (RPQuery other) : base(other)
        {
            // The base copy constructor copies the inherited state; only the two counters are
            // copied here.
            m_lngMailsIN = other.m_lngMailsIN;
            m_lngMailsOUT = other.m_lngMailsOUT;
        }

        #region Reflection class schema access
        public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
        public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        #endregion
        #region Reflection overrides

        /// <summary>
        /// Returns the shared field as it stands and does not run InitSchema. It is filled only
        /// after ClassSchema or GetRFLClassSchema has been called.
        /// </summary>
        public override MelvoRa.Gemini.SellenorRFLSchema Schema
        {
            get { return _schema; }
        }

        public new RPQuery Clone()
        {
            // Goes through the virtual CloneRFL, and the cast relies on that override returning an
            // RPQuery.
            return (RPQuery)CloneRFL();
        }
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            return new RPQuery(this);
        }

        private static MelvoRa.Gemini.SellenorReflection CreateRFL()
        {
            return new RPQuery();
        }
        #endregion
        #endregion

    }
}
