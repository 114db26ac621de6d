namespace TC
{
    using System.Diagnostics;
    using MelvoRa.Gemini;

    /// <summary>
    /// Implementation of <see cref="SellenorDBEntity"/> for ToolConfiguration.
    /// </summary>
    public class SellenorDBEntityTC : SellenorDBEntity
    {
        #region Fields

        /// <summary>
        /// Shared by every SellenorDBEntityTC instance. Subclasses keep their own schema fields.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static SellenorRFLSchema MyRFLSchema;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Base constructor for <see cref="SellenorDBEntityTC"/>. TC Tool delegates don't call this constructor.
        /// </summary>
        protected SellenorDBEntityTC()
        {
        }

        /// <summary>
        /// Constructor taking another instance as parameter.
        /// </summary>
        /// <param name="other">Instance to create a copy.</param>
        protected SellenorDBEntityTC(SellenorDBEntityTC other)
            : base(other)
        {
        }

        static SellenorDBEntityTC()
        {
            // The static constructor ensures the schema exists before any instance's Schema is
            // read.
            InitSchema();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Retrieves SellenorRFLSchema class instance for SellenorDBEntityTC.
        /// </summary>
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// Retrieves SellenorRFLSchema class instance for SellenorDBEntityTC.
        /// </summary>
        /// <param name="ignoreInitialization">Flag (ignored).</param>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            // The ignoreInitialization argument has no effect here, because initialization is
            // always complete.
            InitSchema();
            return MyRFLSchema;
        }

        /// <inheritdoc />
        public override SellenorRFLSchema Schema
        {
            get
            {
                return MyRFLSchema;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The schema is built at most once and marked Complete in a single step. This type has no
        /// partial-initialization mode.
        /// </summary>
        private static void InitSchema()
        {
            if (MyRFLSchema != null)
            {
                return;
            }

            // CreateRFL is not passed as the factory here, so the schema has no creator of its
            // own.
            MyRFLSchema = SellenorRFLSchema.Create(null, "tcent", "SellenorDBEntityTC", "urn:schemas:group-ag:content-classes:toolconfiguration", "SellenorDBEntityTC", typeof(SellenorDBEntityTC).Namespace);
            MyRFLSchema.IsFrameworkClass = true; // That way we can create what we have to
            MyRFLSchema.Parent = SellenorDBEntity.GetRFLClassSchema(false);
            MyRFLSchema.Tags["classkey"] = "tcent";
            MyRFLSchema.Complete = true;
        }

        /// <inheritdoc />
        public override SellenorReflection CloneRFL()
        {
            return new SellenorDBEntityTC(this);
        }

        private static SellenorReflection CreateRFL()
        {
            return new SellenorDBEntityTC();
        }

        /// <summary>
        /// Implements the SellenorRFLSchemaElement for SellenorDBEntityTC.
        /// </summary>
        public new class MemberSchema : SellenorDBEntity.MemberSchema
        {
        }

        #endregion
    }
}
