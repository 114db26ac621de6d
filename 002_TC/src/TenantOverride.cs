/*
 * Wraps one change-tracked boolean, Enabled, as a SellenorDBEntityTC entity with its own lazily
 * built reflection schema. InitSchema creates the schema on first request. When full
 * initialisation is asked for, it sets the parent, two tags and the Enabled element, and the
 * Enabled setter then hands that element to SetChanged.
 */
using System.Diagnostics;
using MelvoRa.Gemini;
using MelvoRa.Cymerel;
using TC;

namespace TC
{
    /// <summary>
    /// Reflection-enabled class for type "Tenant.Override"
    /// </summary>

    public  class TenantOverride  : SellenorDBEntityTC

    {

        #region member variables

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool                    m_blnEnabled;

        #endregion member variables

        #region Reflection definitions

        private static SellenorRFLSchema _schema;

        /// <summary>
        /// Follows the same two-step pattern as the other entities. The schema object exists after
        /// any call, while the parent, tags and Enabled element are added only on a call with
        /// ignoreInitialization false while Complete is still unset.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "teov", "TenantOverride", "urn:schemas:group-ag:content-classes:tenantoverride", "TenantOverride", typeof(TenantOverride).Namespace);
            }

            if (!ignoreInitialization && !_schema.Complete)
            {
                // The parent is requested with false, so the base schema is fully built before
                // this one is layered on it.
                _schema.Parent = TC.SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "teov";
                _schema.Tags["language"] = "lss";
                // Init reflected class schema 'Tenant.Override'
                MemberSchema.Enabled = _schema.AddSchemaElement(typeof(bool), "Enabled");

                _schema.Complete = true;
            }
        }

        #endregion Reflection definitions

        #region public methods

        #region reflected member methods

        public bool                    Enabled
        {
            get { return m_blnEnabled; }
            set
            {
                // The previous value is passed before assignment, so SetChanged sees both the old
                // and new value. MemberSchema.Enabled is null if this runs before the schema is
                // initialised.
                SetChanged(MemberSchema.Enabled, m_blnEnabled, value);
                m_blnEnabled = value;
            }
        }


        #endregion reflected member methods


        #region constructors

        public TenantOverride ()
        {
            // A new override starts disabled.
            m_blnEnabled = false;
        }

        public TenantOverride (TenantOverride other)
            : base (other)
        {
            m_blnEnabled = other.m_blnEnabled;
        }

        #endregion constructors


        #endregion public methods

        #region Synchronous Reflection Methods

        static public SellenorRFLSchema ClassSchema
        {
            // Reading this property triggers full schema initialisation on first use.
            get { return GetRFLClassSchema(false); }
        }

        static public SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        public override SellenorRFLSchema Schema
        {
            get { return _schema; }
        }

        public new TenantOverride Clone()
        {
            return (TenantOverride)CloneRFL();
        }

        /// <summary>
        /// Clone ends up here. The copy constructor copies Enabled and hands the rest of the state
        /// to the base copy constructor.
        /// </summary>
        public override SellenorReflection CloneRFL()
        {
            return new TenantOverride(this);
        }

        private static SellenorReflection CreateRFL()
        {
            return new TenantOverride();
        }

        #endregion Synchronous Reflection Methods

        #region Sub-classes

        public class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            // Enabled is defined at this class level
            public static SellenorRFLSchemaElement Enabled { get; internal set; }

        } // MemberSchema
        #endregion Sub-classes
    }
}
