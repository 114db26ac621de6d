/*
 * Defines an ExternalProgram subtype with no fields of its own; it adds only a relation to many
 * JobCWCreditCard records through their EP member. The schema is built on the first
 * GetRFLClassSchema(false) call and chained to the ExternalProgram schema. The Jobs property reads
 * or maintains the linked records through Contexts on each access.
 */
using MelvoRa.Gemini;

namespace TC
{
    public class EPCreditCard : ExternalProgram
    {
        #region RFL Class Schema static methods
        static SellenorRFLSchema _schema = null;

        static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null) _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), @"epcc", @"EPCreditCard", @"urn:schemas:group-ag:content-classes:epcreditcard", @"EPCreditCard", typeof(EPCreditCard).Namespace);
            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = ExternalProgram.GetRFLClassSchema(false);

                _schema.Tags["classkey"] = "epcc";

                // The JobCWCreditCard schema is requested with true, so only its schema object is
                // created here, not its elements.
                MemberSchema.Jobs = _schema.AddPureRelationElement(@"Jobs", JobCWCreditCard.GetRFLClassSchema(true), @"EP", string.Empty);
                // Among the relations in these classes, only this one carries an
                // oppositereferencename tag, set to EPCreditCard.
                MemberSchema.Jobs.Tags["oppositereferencename"] = "EPCreditCard";
                MemberSchema.Jobs.Tags["gemini::reftype"] = "multi";
                MemberSchema.Jobs.Tags["gemini::reversereftype"] = "single";
                
                _schema.Complete = true;
            }
        }
        #endregion
        #region RFL Class Property assessors
        public SellenorDBCollection<JobCWCreditCard> Jobs
        {
            get
            {
                // Each read asks Contexts for the JobCWCreditCard records in DBContext whose EP
                // matches this ObjectID.
                return Contexts.GetInstances<JobCWCreditCard>(DBContext, JobCWCreditCard.MemberSchema.EP, ObjectID);
            }
            set
            {
                // MaintainInstances in Set mode; JobsAdd and JobsRemove below differ only by
                // passing Add or Remove.
                Contexts.MaintainInstances<JobCWCreditCard>(DBContext, value, JobCWCreditCard.GetRFLClassSchema(true), JobCWCreditCard.MemberSchema.EP, ObjectID, Contexts.MaintenanceMode.Set);
            }
        }
        public void JobsAdd(SellenorDBCollection<JobCWCreditCard> others)
        {
            Contexts.MaintainInstances<JobCWCreditCard>(DBContext, others, JobCWCreditCard.GetRFLClassSchema(true), JobCWCreditCard.MemberSchema.EP, ObjectID, Contexts.MaintenanceMode.Add);
        }
        public void JobsRemove(SellenorDBCollection<JobCWCreditCard> others)
        {
            Contexts.MaintainInstances<JobCWCreditCard>(DBContext, others, JobCWCreditCard.GetRFLClassSchema(true), JobCWCreditCard.MemberSchema.EP, ObjectID, Contexts.MaintenanceMode.Remove);
        }
        #endregion
        #region RFL Class Constructors
        /// <summary>
        /// Nothing to initialize beyond the base constructor, since the class adds no fields.
        /// </summary>
        public EPCreditCard()
            : base()
        {
         }

        public EPCreditCard(EPCreditCard other)
            : base(other)
        {
         }
        #endregion
        #region RFL Class - Generic Reflection 
        new public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }
        new public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        override public SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }

        new public EPCreditCard Clone()
        {
            return (EPCreditCard)CloneRFL();
        }
        /// <summary>
        /// Returns a new EPCreditCard built from this one; with no fields of its own, everything
        /// copied comes from the base copy constructor.
        /// </summary>
        override public SellenorReflection CloneRFL()
        {
            return new EPCreditCard(this);
        }
        static SellenorReflection CreateRFL()
        {
            return new EPCreditCard();
        }
        #endregion
        #region RFL Class - MemberSchema
        /// <summary>
        /// Only Jobs is added here; the base handles are inherited from
        /// ExternalProgram.MemberSchema.
        /// </summary>
        new public class MemberSchema : ExternalProgram.MemberSchema
        {
            public static SellenorRFLSchemaElement Jobs
            {
                get;
                internal set;
            }
        }
        #endregion
    }
}
