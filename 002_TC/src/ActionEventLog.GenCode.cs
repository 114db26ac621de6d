/*
 * Holds an event-log action's three fields and builds the static SellenorRFLSchema that describes
 * them, with CreateRFL as the factory. InitSchema creates the schema object once. On a full call
 * it links ActionBase's schema as parent, adds tags and registers one element per field, storing
 * each element in the nested MemberSchema class. The property setters pass those elements to
 * SetChanged, so ClassSchema or GetRFLClassSchema(false) must have run before a setter is used.
 * Clone copies through CloneRFL and the copy constructor.
 */
using System;


using MelvoRa.Gemini;

namespace TC
{
	[Serializable]
	public partial class ActionEventLog : ActionBase
	{
		/// <summary>
		/// Backing fields are hidden from the debugger so only the public properties show; the
		/// m_enu field keeps an enum value as a plain long.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] 
		private long m_enuEventLevel;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] 
		private long m_lngEventNumber;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] 
		private string m_wstrEventText;


        /// <summary>
        /// Static, so every instance shares it and it is not part of the serialized state; it stays
        /// null until InitSchema first runs.
        /// </summary>
        private static SellenorRFLSchema _schema;

        /// <summary>
        /// This static method initializes the static schema. Be careful using  ignoreInitialization it prevent the
        /// regular initialization.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "acel", "ActionEventLog", "urn:schemas:group-ag:content-classes:actioneventlog", "ActionEventLog", typeof(ActionEventLog).Namespace);
            }
            
            // A call with ignoreInitialization true leaves Complete false, so the next full call
            // still fills the schema; Complete is set only at the end, so later calls skip this
            // block.
            if( (false == ignoreInitialization) && (false == _schema.Complete ))
            {
                _schema.Parent = ActionBase.GetRFLClassSchema( false );


                _schema.Tags["classkey"] = "acel";

                MemberSchema.EventLevel = _schema.AddSchemaElement(typeof(long), "EventLevel", 0);
                
                MemberSchema.EventLevel.Tags["gemini::enumtypename"] = "EventlogActionLevel";

                MemberSchema.EventNumber = _schema.AddSchemaElement(typeof(long), "EventNumber", 0);

                MemberSchema.EventText = _schema.AddSchemaElement(typeof(string), "EventText", 0);

                MemberSchema.EventText.Tags["EditHint"] = "MULTILINE";


                _schema.Complete = true;
            }
        }

		#region MemberSchema

        public new class MemberSchema : ActionBase.MemberSchema
		{
		    public static SellenorRFLSchemaElement EventLevel { get; internal set; }

		    public static SellenorRFLSchemaElement EventNumber { get; internal set; }

		    public static SellenorRFLSchemaElement EventText { get; internal set; }
		}
		#endregion

        #region CONSTRUCTORS

        public ActionEventLog()
        {
            m_enuEventLevel = 0;
            m_lngEventNumber = 0;
            m_wstrEventText = "";
        }

        public ActionEventLog(ActionEventLog other)
            : base(other)
        {
            // ELEMENTS
            m_enuEventLevel = other.m_enuEventLevel;
            m_lngEventNumber = other.m_lngEventNumber;
            m_wstrEventText = other.m_wstrEventText;
        }
        #endregion


        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }
        
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema( ignoreInitialization );
            return _schema;
        }

        /// <summary>
        /// Reads the static field without initializing it, so it is null if no class-level schema
        /// call has happened yet.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get { return _schema; }
        }

        #region Copy

        public new ActionEventLog Clone()
        {
            return (ActionEventLog)CloneRFL();
        }

        public override SellenorReflection CloneRFL()
        {
            return new ActionEventLog(this);
        }

        private static SellenorReflection CreateRFL()
        {
            return new ActionEventLog();
        }
        #endregion


        #region Members

        #endregion
	}
}
