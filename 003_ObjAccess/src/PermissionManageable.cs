using MelvoRa.Cymerel;
using System.Diagnostics;
using System.IO;
using MelvoRa.Gemini;

namespace ObjAccess
{
    /// <summary>
    /// Record holding the Manage access value on top of what PermissionConfiguration carries; its
    /// schema chains to that parent schema.
    /// </summary>
    public class PermissionManageable : PermissionConfiguration
    {
        #region fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuManage;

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
                // Created once and kept in a static field; later calls only finish it, and the
                // class key must match the "classkey" tag below.
                _schema = SellenorRFLSchema.Create(CreateRFL, "prmman", "PermissionManageable", "urn:schemas:group-ag:content-classes:permissionmanageable", "PermissionManageable", typeof(PermissionManageable).Namespace);
            }

            // Falls das Schema nicht fertig ist, ist InitSchema auf einem tiefer liegenden Level.
            // Für dieses Schema ist also nur das Laden der Subklassen der erste Schritt zu machen.
            if (ignoreInitialization || _schema.Complete)
                return;

            // Calling with false forces the parent schema to be completed before this level is
            // registered on top of it.
            _schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "prmman";


            // Must run before any Manage setter, since the setter hands MemberSchema.Manage to
            // SetChanged and it stays null until here.
            MemberSchema.Manage = _schema.AddSchemaElement(typeof(long), nameof(Manage), 0L);
            // Shares the "Permissions" column tag with the other permission values in this
            // hierarchy.
            MemberSchema.Manage.Tags["sqlfield"] = "Permissions";
            MemberSchema.Manage.Tags["gemini::enumtypename"] = "Access";


            // Marked complete only after parent and element are set, because the early return
            // trusts this flag.
            _schema.Complete = true;


        }
        #endregion constructors


        #region properties

        //propertytyp#0 => standard
        public long Manage
        {
            get => m_enuManage;
            set
            {
                // The old value must be read before the assignment below, or change tracking would
                // see no difference.
                SetChanged(PermissionManageable.MemberSchema.Manage, m_enuManage, value);
                m_enuManage = value;
            }

        }

        #endregion properties

        #region methods

        public PermissionManageable() : base()
        {
            m_enuManage = (long)0;
        }
        //Copy
        public PermissionManageable(PermissionManageable other) : base(other)
        {

            // Assigns the field directly so that copying does not count as a change.
            m_enuManage = other.m_enuManage;
        }

        /// <summary>
        /// ReflectiveObject interface: <see cref="ReflectiveObject.ClassSchema"/>
        /// </summary>
        public static new SellenorRFLSchema ClassSchema
        {
            // Passes false, so this property both completes and returns the schema; Schema below
            // returns the static field unchanged.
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
        public new PermissionManageable Clone()
        {
            // The cast relies on CloneRFL returning a PermissionManageable through the copy
            // constructor.
            return (PermissionManageable)CloneRFL();
        }

        // ReflectiveObject interface: dieser Code kann mit dem Datenklassendesigner in das Modell geladen werden
        /// <summary>
        /// ReflectiveObject interface: Erzeuge eine Kopie diesen Objekts.
        /// </summary>
        public override SellenorReflection CloneRFL()
        {
            return new PermissionManageable(this);
        }
        #endregion Copier functions

        private static SellenorReflection CreateRFL()
        {
            return new PermissionManageable();
        }


        #endregion methods

        //persistent_datafields;
        new public class MemberSchema : PermissionConfiguration.MemberSchema
        {
            public static SellenorRFLSchemaElement Manage { get; internal set; }
        }
    }
}
