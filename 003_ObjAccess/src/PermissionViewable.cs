using MelvoRa.Cymerel;
using System.Diagnostics;
using System.IO;
using MelvoRa.Gemini;

namespace ObjAccess
{
    /// <summary>
    /// Base of this hierarchy's View value; PermissionEditable and PermissionQuarantine build their
    /// schemas on top of this one.
    /// </summary>
    public class PermissionViewable : Permission
    {
        #region fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuView;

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
                // Created once per process; subclasses reach it through GetRFLClassSchema(false)
                // while they complete their own schemas.
                _schema = SellenorRFLSchema.Create(CreateRFL, "prmvw", "PermissionViewable", "urn:schemas:group-ag:content-classes:permissionviewable", "PermissionViewable", typeof(PermissionViewable).Namespace);
            }

            // Falls das Schema nicht fertig ist, ist InitSchema auf einem tiefer liegenden Level.
            // Für dieses Schema ist also nur das Laden der Subklassen der erste Schritt zu machen.
            if (ignoreInitialization || _schema.Complete)
                return;

            // Completes the Permission schema before View is added, so the parent chain is
            // complete.
            _schema.Parent = Permission.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "prmvw";


            // Must exist before any View setter runs, since the setter passes this element to
            // SetChanged.
            MemberSchema.View = _schema.AddSchemaElement(typeof(long), nameof(View), 0L);
            // Shares the "Permissions" column tag with all the derived permission values.
            MemberSchema.View.Tags["sqlfield"] = "Permissions";
            MemberSchema.View.Tags["gemini::enumtypename"] = "Access";


            // Complete is set last because callers that return early trust it to mean the element
            // exists.
            _schema.Complete = true;


        }
        #endregion constructors


        #region properties

        //propertytyp#0 => standard
        public long View
        {
            get => m_enuView;
            set
            {
                // The old value is passed before it is overwritten; swapping the lines would break
                // change tracking.
                SetChanged(PermissionViewable.MemberSchema.View, m_enuView, value);
                m_enuView = value;
            }

        }

        #endregion properties

        #region methods

        public PermissionViewable() : base()
        {
            m_enuView = (long)0;
        }
        //Copy
        public PermissionViewable(PermissionViewable other) : base(other)
        {

            // Copies the field directly so that a copy starts without recorded changes.
            m_enuView = other.m_enuView;
        }

        /// <summary>
        /// ReflectiveObject interface: <see cref="ReflectiveObject.ClassSchema"/>
        /// </summary>
        public static new SellenorRFLSchema ClassSchema
        {
            // Passes false, so this property always returns a completed schema.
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
        public new PermissionViewable Clone()
        {
            // The cast is valid as long as CloneRFL returns a PermissionViewable.
            return (PermissionViewable)CloneRFL();
        }

        // ReflectiveObject interface: dieser Code kann mit dem Datenklassendesigner in das Modell geladen werden
        /// <summary>
        /// ReflectiveObject interface: Erzeuge eine Kopie diesen Objekts.
        /// </summary>
        public override SellenorReflection CloneRFL()
        {
            return new PermissionViewable(this);
        }
        #endregion Copier functions

        private static SellenorReflection CreateRFL()
        {
            return new PermissionViewable();
        }


        #endregion methods

        //persistent_datafields;
        new public class MemberSchema : Permission.MemberSchema
        {
            public static SellenorRFLSchemaElement View { get; internal set; }
        }
    }
}
