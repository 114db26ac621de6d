/*
 * Defines a stored entity of five values: two Int64 identifiers, a string location, a start date
 * and an Int64 state tagged with an enum type name. Its static schema is created on the first
 * request and completed once with one element per field. Each setter hands one of those elements,
 * with the old and new value, to SetChanged. New instances start at zero, with an empty location
 * and an invalid start date. Copying and cloning take over all five fields after the base copy.
 */
using System.Diagnostics;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using System.Transactions;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Logging;
using MelvoRa.Gemini;
namespace Clerk
{
	// BEGIN Class Clerk.RetroactiveState
	public  class RetroactiveState : SellenorDBEntityClerk
	{
		// Variablen deklarieren
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 m_lngAbsenceId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 m_lngLastSeenJournalId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrLocationId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorDateTime m_datStartDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 m_enuState;
									
		/// <summary>
		/// Null until InitSchema runs with ignoreInitialization false; the setters below need them
		/// filled.
		/// </summary>
		public class MemberSchema: SellenorDBEntityClerk.MemberSchema
		{
            public static SellenorRFLSchemaElement AbsenceId { get; internal set; }
            public static SellenorRFLSchemaElement LastSeenJournalId { get; internal set; }
            public static SellenorRFLSchemaElement LocationId { get; internal set; }
            public static SellenorRFLSchemaElement StartDate { get; internal set; }
            public static SellenorRFLSchemaElement State { get; internal set; }
		}
		
		private static SellenorRFLSchema _schema = null;
		
		// internal method to initialize the class schema
		private static void InitSchema( bool ignoreInitialization )
		{
			// Creates only the bare schema under key "reost"; no elements are added in this phase.
			if ( _schema == null )
			{
				_schema = SellenorRFLSchema.Create(
					new SellenorRFLSchema.GeminiFactory(CreateRFL),
					"reost",
					"RetroactiveState",
					"urn:schemas:group-ag:content-classes:retroactivestate",
					"RetroactiveState",
					typeof(RetroactiveState).Namespace
				);
			}
			// A request with true stops after the first phase. The first request with false adds
			// the five elements and sets Complete, so later calls add nothing.
			if ( (ignoreInitialization == false) && (_schema.Complete == false) )
			{
				// Add meta informations to the class and member schema
				_schema.Parent = SellenorDBEntityClerk.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "reost";
                        MemberSchema.AbsenceId = _schema.AddSchemaElement(typeof(Int64),"AbsenceId", 0);
                        // AbsenceId and LocationId get DBSize "20" without an enforce tag;
                        // LastSeenJournalId and StartDate get none.
                        MemberSchema.AbsenceId.Tags["DBSize"] = "20";
                        MemberSchema.LastSeenJournalId = _schema.AddSchemaElement(typeof(Int64),"LastSeenJournalId", 0);
                        MemberSchema.LocationId = _schema.AddSchemaElement(typeof(string),"LocationId", 0);
                        MemberSchema.LocationId.Tags["DBSize"] = "20";
                        MemberSchema.StartDate = _schema.AddSchemaElement(typeof(SellenorDateTime),"StartDate", 0);
                        MemberSchema.State = _schema.AddSchemaElement(typeof(Int64),"State", 0);
                        // State is stored as Int64, with only this tag naming its enum type.
                        MemberSchema.State.Tags["gemini::enumtypename"] = "RetroProcessingState";
										
				// Mark the schema as completed
				_schema.Complete = true;
			}
		}
		
		// Properties
        public Int64 AbsenceId
        {
            get { return m_lngAbsenceId;}
            set
            {
                // SetChanged must see the old value, so it runs before the field is overwritten.
                SetChanged(MemberSchema.AbsenceId, m_lngAbsenceId, value);
                m_lngAbsenceId = value;
            }
        }		
        public Int64 LastSeenJournalId
        {
            get { return m_lngLastSeenJournalId;}
            set
            {
                SetChanged(MemberSchema.LastSeenJournalId, m_lngLastSeenJournalId, value);
                m_lngLastSeenJournalId = value;
            }
        }		
        public string LocationId
        {
            get { return m_wstrLocationId;}
            set
            {
                SetChanged(MemberSchema.LocationId, m_wstrLocationId, value);
                m_wstrLocationId = value;
            }
        }		
        public SellenorDateTime StartDate
        {
            get { return m_datStartDate;}
            set
            {
                SetChanged(MemberSchema.StartDate, m_datStartDate, value);
                m_datStartDate = value;
            }
        }		
        public Int64 State
        {
            get { return m_enuState;}
            set
            {
                // Any Int64 is accepted and reported; nothing here checks it against
                // RetroProcessingState.
                SetChanged(MemberSchema.State, m_enuState, value);
                m_enuState = value;
            }
        }		

		public RetroactiveState()
		{
			// Initialize fields
					        m_lngAbsenceId = 0;
                        m_lngLastSeenJournalId = 0;
                        m_wstrLocationId = "";
                        // InvalidDateTime, not a real date, marks a start date that was never set.
                        m_datStartDate = SellenorDateTime.InvalidDateTime;
                        m_enuState = 0;
		}
	
		/// <summary>
		/// Copies all five fields after the base copy.
		/// </summary>
		public RetroactiveState(RetroactiveState other) : base(other)
		{
			// copy the Fields
                        m_lngAbsenceId = other.m_lngAbsenceId;
                        m_lngLastSeenJournalId = other.m_lngLastSeenJournalId;
                        m_wstrLocationId = other.m_wstrLocationId;
                        m_datStartDate = other.m_datStartDate;
                        m_enuState = other.m_enuState;
		}

		public static SellenorRFLSchema ClassSchema 
		{ 
			get 
			{ 
				return GetRFLClassSchema(false);
			} 
		}
		
		public static SellenorRFLSchema GetRFLClassSchema( Boolean ignoreInitialization )
		{
			InitSchema( ignoreInitialization );
			return _schema;
		}
		
        public override SellenorRFLSchema Schema
		{
			get
			{
				// Returns the static field as it stands: null unless a static schema request came
				// first.
				return _schema;
			}
		}
	    
        public RetroactiveState Clone()
        {
            // The cast holds because CloneRFL always builds a RetroactiveState.
            return (RetroactiveState) CloneRFL();
        }
        
		public override SellenorReflection CloneRFL()
		{
            return new RetroactiveState(this);
		}
	    
        private static SellenorReflection CreateRFL() { return new RetroactiveState(); }
		
		// End Clerk.RetroactiveState
	}
	
}
