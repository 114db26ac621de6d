/*
 * Defines a notification template subclass that adds an attachment name, a numeric type stored as
 * Int64 and tagged with the enum name ForwardType, and a one-to-many link to absences. Its schema
 * is built lazily in two stages: first the bare object, then, when initialization is requested,
 * the parent link to NotificationTpl and the three elements. The absence link uses no link table;
 * absences point back at this template through their DeputyNotification member. Every read or
 * write of that relation goes through Contexts with this object's ObjectID.
 */
namespace Clerk
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    
    using MelvoRa.Gemini;
    

    public class DeputyNotificationTpl : NotificationTpl
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.String m_wstrAttachmentName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int64 m_enuType;


        /// <summary>
        /// Hides the base class's static field, so this class's schema is kept apart from
        /// NotificationTpl's, which is linked only through Parent.
        /// </summary>
        private new static SellenorRFLSchema _schema;


        #region "All methods concerning the class schema"

        private static void InitSchema(bool ignoreInitialization)
        {
            if(_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "dpntt", "DeputyNotificationTpl", "urn:schemas:group-ag:content-classes:deputynotificationtpl", "DeputyNotificationTpl", typeof(DeputyNotificationTpl).Namespace);
            }

            // Elements are added once: only when initialization is requested and Complete has not
            // been set by an earlier call.
            if(!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = NotificationTpl.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "dpntt";


                MemberSchema.AttachmentName = _schema.AddSchemaElement(typeof(System.String), "AttachmentName", 0);
                // Type is kept as a plain Int64; the tag names ForwardType as its enum, and a new
                // template carries the constructor's default of 0L.
                MemberSchema.Type = _schema.AddSchemaElement(typeof(System.Int64), "Type", 0);
                MemberSchema.Type.Tags["gemini::enumtypename"] = "ForwardType";
                
                // Unlike an M:N relation, the fourth argument is empty because no link table is
                // used; the far side is Absence's DeputyNotification member, and the tags mark the
                // relation as generated and as many absences to one template.
                MemberSchema.Absences = _schema.AddPureRelationElement("Absences", Absence.GetRFLClassSchema(true), "DeputyNotification", string.Empty);
                MemberSchema.Absences.Tags["gemini::generated"] = "true";
                MemberSchema.Absences.Tags["gemini::reftype"] = "multi";
                MemberSchema.Absences.Tags["gemini::reversereftype"] = "single";
                _schema.Complete = true;
            }
        }

        public class MemberSchema : NotificationTpl.MemberSchema
        {
            
            public static SellenorRFLSchemaElement AttachmentName { get; internal set; }
            
            public static SellenorRFLSchemaElement Type { get; internal set; }
            
            public static SellenorRFLSchemaElement Absences { get; internal set; }
            
        }

        #endregion


        #region "All methods concerning class members"

        public System.String AttachmentName
        {
            get
            {
                return this.m_wstrAttachmentName;
            }

            set
            {
                base.SetChanged(MemberSchema.AttachmentName, this.m_wstrAttachmentName, value);
                this.m_wstrAttachmentName = value;
            }
        }        

        public System.Int64 Type
        {
            get
            {
                return this.m_enuType;
            }

            set
            {
                // The old value reaches SetChanged before the field is replaced, as in the other
                // setter.
                base.SetChanged(MemberSchema.Type, this.m_enuType, value);
                this.m_enuType = value;
            }
        }        
        

        public SellenorDBCollection<Absence> Absences
        {
            get
            {
                // Selects absences whose DeputyNotification equals this ObjectID; each read
                // queries again and nothing is cached here.
                return Contexts.GetInstances<Absence>(this.DBContext, Absence.MemberSchema.DeputyNotification, this.ObjectID);
            }

            set
            {
                // Set mode replaces the whole set of absences that
                // reference this template.
                Contexts.MaintainInstances<Absence>(this.DBContext, value, Absence.GetRFLClassSchema(true), Absence.MemberSchema.DeputyNotification, this.ObjectID, Contexts.MaintenanceMode.Set);
            }
        }
        
        public void AbsencesAdd(SellenorDBCollection<Absence> others)
        {
            // Passes the same reference member and ObjectID as the setter but in Add mode, so only
            // the given absences are handed over rather than the full set.
            Contexts.MaintainInstances<Absence>(this.DBContext, others, Absence.GetRFLClassSchema(true), Absence.MemberSchema.DeputyNotification, this.ObjectID, Contexts.MaintenanceMode.Add);
        }
        
        public void AbsencesRemove(SellenorDBCollection<Absence> others)
        {
            Contexts.MaintainInstances<Absence>(this.DBContext, others, Absence.GetRFLClassSchema(true), Absence.MemberSchema.DeputyNotification, this.ObjectID, Contexts.MaintenanceMode.Remove);
        }

        #endregion

                
        #region "Variants"

        public DeputyNotificationTpl()
        {
            this.m_wstrAttachmentName = "";
            this.m_enuType = 0L;
        }

        /// <summary>
        /// Copies the two scalar fields after the base copy; absences are not copied, since they
        /// are read through ObjectID.
        /// </summary>
        public DeputyNotificationTpl(DeputyNotificationTpl other)
        : base(other)
        {
            this.m_wstrAttachmentName = other.m_wstrAttachmentName;
            this.m_enuType = other.m_enuType;
        }

        public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Returns the field without calling InitSchema, so it is null until a static accessor has
        /// run once.
        /// </summary>
        public override SellenorRFLSchema Schema { get { return _schema; } }

        public new DeputyNotificationTpl Clone() { return (DeputyNotificationTpl)CloneRFL(); }

        public override SellenorReflection CloneRFL() { return new DeputyNotificationTpl(this); }

        private static SellenorReflection CreateRFL() { return new DeputyNotificationTpl();	}

        #endregion
    }
}
