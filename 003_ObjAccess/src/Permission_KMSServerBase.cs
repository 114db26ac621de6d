using MelvoRa.Cymerel;
using System.Diagnostics;
using System.IO;
using MelvoRa.Gemini;

namespace ObjAccess
{
    /// <summary>
    /// Permission record for configuring server connectors, built on PermissionConfiguration; the
    /// member name is kept unchanged as it also becomes the schema element name through nameof.
    /// </summary>
    public class Permission_KMSServerBase : PermissionConfiguration
    {
        #region fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuGLOBAL_CONFIGURE_CONNECTORS;

        private static SellenorRFLSchema _schema;

        #endregion fields

        #region constructors

        /// <summary>
        /// Erzeugt eine Instanz der Schemadefinition. Nicht vom Sourcecode-Editor berühren.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            /* Die Schemadefinition ist nicht wiedereintrittsfähig und
             * bereits beim ersten Aufruf von ReflectiveObject.ClassSchema, so daß
             * noch keine align-Information verteilt werden kann.
             */
            if (_schema == null)
            {
                // Created once per process; the class key passed here must match the "classkey"
                // tag set below.
                _schema = SellenorRFLSchema.Create(CreateRFL, "prmkmssrvbase", "Permission_KMSServerBase", "urn:schemas:group-ag:content-classes:permission_kmsserverbase", "Permission_KMSServerBase", typeof(Permission_KMSServerBase).Namespace);
            }

            // Falls das Schema nicht fertig ist, ist InitSchema auf einem tiefer liegenden Level.
            // Für dieses Schema ist also nur das Laden der Subklassen der erste Schritt zu machen.
            if (ignoreInitialization || _schema.Complete)
                return;

            // Completes the PermissionConfiguration schema before this level adds its element.
            _schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "prmkmssrvbase";


            // nameof ties the element name to the property; renaming the property also changes the
            // name of the registered element.
            MemberSchema.GLOBAL_CONFIGURE_CONNECTORS = _schema.AddSchemaElement(typeof(long), nameof(GLOBAL_CONFIGURE_CONNECTORS), 0L);
            // Uses the same "Permissions" column tag and "Access" enum type name as the other
            // permission values.
            MemberSchema.GLOBAL_CONFIGURE_CONNECTORS.Tags["sqlfield"] = "Permissions";
            MemberSchema.GLOBAL_CONFIGURE_CONNECTORS.Tags["gemini::enumtypename"] = "Access";


            // Set after parent and element, since the early return on Complete assumes both exist.
            _schema.Complete = true;


        }
        #endregion constructors


        #region properties

        //propertytyp#0 => standard
        public long GLOBAL_CONFIGURE_CONNECTORS
        {
            get => m_enuGLOBAL_CONFIGURE_CONNECTORS;
            set
            {
                // SetChanged has to see the old value, so the field is written only afterwards.
                SetChanged(Permission_KMSServerBase.MemberSchema.GLOBAL_CONFIGURE_CONNECTORS, m_enuGLOBAL_CONFIGURE_CONNECTORS, value);
                m_enuGLOBAL_CONFIGURE_CONNECTORS = value;
            }

        }

        #endregion properties

        #region methods

        public Permission_KMSServerBase() : base()
        {
            // Starts at 0, matching the default registered with the schema element.
            m_enuGLOBAL_CONFIGURE_CONNECTORS = (long)0;
        }
        //Copy
        public Permission_KMSServerBase(Permission_KMSServerBase other) : base(other)
        {

            // Copies the field directly without registering a change.
            m_enuGLOBAL_CONFIGURE_CONNECTORS = other.m_enuGLOBAL_CONFIGURE_CONNECTORS;
        }

        /// <summary>
        /// ReflectiveObject interface: <see cref="ReflectiveObject.ClassSchema"/>
        /// </summary>
        public static new SellenorRFLSchema ClassSchema
        {
            // Passes false, so reading the schema also completes it; the instance Schema property
            // returns the static field as it stands.
            get => GetRFLClassSchema(false);
        }
        /// <summary>
        /// ReflectiveObject interface: <see cref="ReflectiveObject.GetRFLClassSchema"/>
        /// </summary>
        /// <param name="ignoreInitialization">wird intern verwendet und soll auf false gesetzt werden</param>
        /// <returns></returns>
        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);

            return _schema;
        }

        // ReflectiveObject interface: dieser Code kann mit dem Datenklassendesigner in das Modell geladen werden
        public override SellenorRFLSchema Schema
        {
            get
            { return _schema; }
        }

        #region Copier functions
        // ReflectiveObject interface: dieser Code kann mit dem Datenklassendesigner in das Modell geladen werden
        /// <summary>
        /// Clone interface: Erzeuge eine Kopie diesen Objekts.
        /// </summary>
        public new Permission_KMSServerBase Clone()
        {
            // The cast holds while CloneRFL returns a Permission_KMSServerBase built by the copy
            // constructor.
            return (Permission_KMSServerBase)CloneRFL();
        }

        // ReflectiveObject interface: dieser Code kann mit dem Datenklassendesigner in das Modell geladen werden
        /// <summary>
        /// ReflectiveObject interface: Erzeuge eine Kopie diesen Objekts.
        /// </summary>
        public override SellenorReflection CloneRFL()
        {
            return new Permission_KMSServerBase(this);
        }
        #endregion Copier functions

        private static SellenorReflection CreateRFL()
        {
            return new Permission_KMSServerBase();
        }


        #endregion methods

        //persistent_datafields;
        new public class MemberSchema : PermissionConfiguration.MemberSchema
        {
            public static SellenorRFLSchemaElement GLOBAL_CONFIGURE_CONNECTORS { get; internal set; }
        }
    }
}
