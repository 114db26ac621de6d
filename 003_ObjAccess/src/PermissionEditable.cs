using MelvoRa.Cymerel;
using System.Diagnostics;
using System.IO;
using MelvoRa.Gemini;

namespace ObjAccess
{
    /// <summary>
    /// Record holding the Edit access value on top of the View value inherited from
    /// PermissionViewable; the schema built below chains to the parent schema so both values are
    /// tracked.
    /// </summary>
    public class PermissionEditable : PermissionViewable
    {
        #region fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuEdit;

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
                // Created once per process and kept in a static field; the class key here must
                // match the "classkey" tag set further down.
                _schema = SellenorRFLSchema.Create(CreateRFL, "prmedt", "PermissionEditable", "urn:schemas:group-ag:content-classes:permissioneditable", "PermissionEditable", typeof(PermissionEditable).Namespace);
            }

            // Falls das Schema nicht fertig ist, ist InitSchema auf einem tiefer liegenden Level.
            // Für dieses Schema ist also nur das Laden der Subklassen der erste Schritt zu machen.
            if (ignoreInitialization || _schema.Complete)
                return;

            // Asking for the parent schema with false makes the parent finish its own schema
            // first, so the chain is complete before this level adds its element.
            _schema.Parent = PermissionViewable.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "prmedt";


            // The element must exist before any Edit setter runs, because SetChanged is handed
            // MemberSchema.Edit; until InitSchema completes that property is null.
            MemberSchema.Edit = _schema.AddSchemaElement(typeof(long), nameof(Edit), 0L);
            // Every permission value in this hierarchy is tagged with the same "Permissions"
            // column, so the column name alone does not tell the values apart.
            MemberSchema.Edit.Tags["sqlfield"] = "Permissions";
            MemberSchema.Edit.Tags["gemini::enumtypename"] = "Access";


            // Set last, so that a call that returns early on Complete only ever sees a schema with
            // its parent and element in place.
            _schema.Complete = true;


        }
        #endregion constructors


        #region properties

        //propertytyp#0 => standard
        public long Edit
        {
            get => m_enuEdit;
            set
            {
                // SetChanged receives the old value before the field is overwritten; swapping the
                // two lines would report the new value as the old one.
                SetChanged(PermissionEditable.MemberSchema.Edit, m_enuEdit, value);
                m_enuEdit = value;
            }

        }

        #endregion properties

        #region methods

        public PermissionEditable() : base()
        {
            m_enuEdit = (long)0;
        }
        //Copy
        public PermissionEditable(PermissionEditable other) : base(other)
        {

            // Copies the raw field and skips the setter, so a copy does not register a change.
            m_enuEdit = other.m_enuEdit;
        }

        /// <summary>
        /// ReflectiveObject interface: <see cref="ReflectiveObject.ClassSchema"/>
        /// </summary>
        public static new SellenorRFLSchema ClassSchema
        {
            // Passes false so that reading the schema also completes it, unlike the Schema
            // property below.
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
        public new PermissionEditable Clone()
        {
            // The cast holds because CloneRFL on this class always returns a PermissionEditable; a
            // subclass overriding CloneRFL must return its own type or a subtype.
            return (PermissionEditable)CloneRFL();
        }

        // ReflectiveObject interface: dieser Code kann mit dem Datenklassendesigner in das Modell geladen werden
        /// <summary>
        /// ReflectiveObject interface: Erzeuge eine Kopie diesen Objekts.
        /// </summary>
        public override SellenorReflection CloneRFL()
        {
            return new PermissionEditable(this);
        }
        #endregion Copier functions

        private static SellenorReflection CreateRFL()
        {
            return new PermissionEditable();
        }


        #endregion methods

        //persistent_datafields;
        new public class MemberSchema : PermissionViewable.MemberSchema
        {
            public static SellenorRFLSchemaElement Edit { get; internal set; }
        }
    }
}
