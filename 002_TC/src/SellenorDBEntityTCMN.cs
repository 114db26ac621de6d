namespace TC
{
    using MelvoRa.Gemini;

    /// <summary>
    /// Implementation of <see cref="SellenorDBEntityMN"/> for ToolConfiguration.
    /// </summary>
    public class SellenorDBEntityTCMN : SellenorDBEntityMN
    {
        #region Constructors and Destructors

        /// <summary>
        /// Base constructor for <see cref="SellenorDBEntityTCMN"/>. TC Tool delegates don't call this constructor.
        /// </summary>
        protected SellenorDBEntityTCMN()
        {
        }

        /// <summary>
        /// Constructor taking another instance as parameter.
        /// </summary>
        /// <param name="other">Instance to create a copy.</param>
        protected SellenorDBEntityTCMN(SellenorDBEntityTCMN other)
            : base(other)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Retrieves SellenorRFLSchema class instance for SellenorDBEntityTCMN.
        /// </summary>
        /// <param name="ignoreInitialization">Flag (ignored).</param>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            // The MN variant shares the SellenorDBEntityTC schema and has none of its own.
            return SellenorDBEntityTC.GetRFLClassSchema(ignoreInitialization);
        }
        #endregion
    }
}
