/*
 * Defines a stored entity of twelve fields: two Int64 identifiers, several strings, a string array
 * of recipients, a send date, an ignored flag and an Int64 type tagged with an enum type name. A
 * static schema is built on the first request. Unless the caller asks to skip it, the schema is
 * then completed once with one element per field plus size tags. Those elements fill the
 * MemberSchema properties, which every setter passes to SetChanged together with the old and new
 * value. New instances start with empty strings, zeros, an empty recipient array and an invalid
 * date. The copy constructor takes over every field after the base copy, and Clone runs through
 * it.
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
	// BEGIN Class Clerk.ProcessingHistory
	public  class ProcessingHistory : SellenorDBEntityClerk
	{
		// Variablen deklarieren
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 m_lngAbsenceId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrAbsentee;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrBodyText;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrFamilyName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrIdentifier;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnIgnored;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrMessageId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorWStringArray m_warrRecipients;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorDateTime m_datSendDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrSubject;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 m_lngTemplateId;
        /// <summary>
        /// Held as Int64 although the schema tags it with the enum type name NotificationType. The
        /// property exposes the raw number.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 m_enuType;
									
		/// <summary>
		/// Every element stays null until InitSchema runs with ignoreInitialization false, and each
		/// setter below reads one of them.
		/// </summary>
		public class MemberSchema: SellenorDBEntityClerk.MemberSchema
		{
            public static SellenorRFLSchemaElement AbsenceId { get; internal set; }
            public static SellenorRFLSchemaElement Absentee { get; internal set; }
            public static SellenorRFLSchemaElement BodyText { get; internal set; }
            public static SellenorRFLSchemaElement FamilyName { get; internal set; }
            public static SellenorRFLSchemaElement Identifier { get; internal set; }
            public static SellenorRFLSchemaElement Ignored { get; internal set; }
            public static SellenorRFLSchemaElement MessageId { get; internal set; }
            public static SellenorRFLSchemaElement Recipients { get; internal set; }
            public static SellenorRFLSchemaElement SendDate { get; internal set; }
            public static SellenorRFLSchemaElement Subject { get; internal set; }
            public static SellenorRFLSchemaElement TemplateId { get; internal set; }
            public static SellenorRFLSchemaElement Type { get; internal set; }
		}
		
		private static SellenorRFLSchema _schema = null;
		
		// internal method to initialize the class schema
		private static void InitSchema( bool ignoreInitialization )
		{
			// First phase: create the bare schema under key "prch" with the CreateRFL factory,
			// whatever the flag says.
			if ( _schema == null )
			{
				_schema = SellenorRFLSchema.Create(
					new SellenorRFLSchema.GeminiFactory(CreateRFL),
					"prch",
					"ProcessingHistory",
					"urn:schemas:group-ag:content-classes:processinghistory",
					"ProcessingHistory",
					typeof(ProcessingHistory).Namespace
				);
			}
			// Example: a request with true leaves Subject null. The next request with false adds
			// all twelve elements and sets Complete, after which this block is skipped.
			if ( (ignoreInitialization == false) && (_schema.Complete == false) )
			{
				// Add meta informations to the class and member schema
				_schema.Parent = SellenorDBEntityClerk.GetRFLClassSchema(false);
				// Repeats the key passed to Create; the parent is set before any element is added.
				_schema.Tags["classkey"] = "prch";
                        MemberSchema.AbsenceId = _schema.AddSchemaElement(typeof(Int64),"AbsenceId", 0);
                        MemberSchema.Absentee = _schema.AddSchemaElement(typeof(string),"Absentee", 0);
                        // Absentee, FamilyName, Identifier, MessageId, Recipients, Subject and
                        // TemplateId carry DBSize plus DBSizeEnforce "true". AbsenceId, Ignored,
                        // SendDate and Type carry no size tag.
                        MemberSchema.Absentee.Tags["DBSize"] = "255";
                        MemberSchema.Absentee.Tags["DBSizeEnforce"] = "true";
                        MemberSchema.BodyText = _schema.AddSchemaElement(typeof(string),"BodyText", 0);
                        // BodyText is the one sized string without the enforce tag.
                        MemberSchema.BodyText.Tags["DBSize"] = "1024";
                        MemberSchema.FamilyName = _schema.AddSchemaElement(typeof(string),"FamilyName", 0);
                        MemberSchema.FamilyName.Tags["DBSize"] = "40";
                        MemberSchema.FamilyName.Tags["DBSizeEnforce"] = "true";
                        MemberSchema.Identifier = _schema.AddSchemaElement(typeof(string),"Identifier", 0);
                        MemberSchema.Identifier.Tags["DBSize"] = "100";
                        MemberSchema.Identifier.Tags["DBSizeEnforce"] = "true";
                        MemberSchema.Ignored = _schema.AddSchemaElement(typeof(bool),"Ignored", 0);
                        MemberSchema.MessageId = _schema.AddSchemaElement(typeof(string),"MessageId", 0);
                        MemberSchema.MessageId.Tags["DBSize"] = "1000";
                        MemberSchema.MessageId.Tags["DBSizeEnforce"] = "true";
                        // The string array carries a single DBSize of 1024, the same form of tag
                        // as the plain strings.
                        MemberSchema.Recipients = _schema.AddSchemaElement(typeof(SellenorWStringArray),"Recipients", 0);
                        MemberSchema.Recipients.Tags["DBSize"] = "1024";
                        MemberSchema.Recipients.Tags["DBSizeEnforce"] = "true";
                        MemberSchema.SendDate = _schema.AddSchemaElement(typeof(SellenorDateTime),"SendDate", 0);
                        MemberSchema.Subject = _schema.AddSchemaElement(typeof(string),"Subject", 0);
                        MemberSchema.Subject.Tags["DBSize"] = "255";
                        MemberSchema.Subject.Tags["DBSizeEnforce"] = "true";
                        MemberSchema.TemplateId = _schema.AddSchemaElement(typeof(Int64),"TemplateId", 0);
                        MemberSchema.TemplateId.Tags["DBSize"] = "100";
                        MemberSchema.TemplateId.Tags["DBSizeEnforce"] = "true";
                        MemberSchema.Type = _schema.AddSchemaElement(typeof(Int64),"Type", 0);
                        // Type stays an Int64 element; the enum type is named only through this
                        // tag.
                        MemberSchema.Type.Tags["gemini::enumtypename"] = "NotificationType";
										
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
                // Old value first, then the assignment; reversing the two would report the new
                // value twice. Example: 5 changed to 7 reports (5, 7).
                SetChanged(MemberSchema.AbsenceId, m_lngAbsenceId, value);
                m_lngAbsenceId = value;
            }
        }		
        public string Absentee
        {
            get { return m_wstrAbsentee;}
            set
            {
                SetChanged(MemberSchema.Absentee, m_wstrAbsentee, value);
                m_wstrAbsentee = value;
            }
        }		
        public string BodyText
        {
            get { return m_wstrBodyText;}
            set
            {
                SetChanged(MemberSchema.BodyText, m_wstrBodyText, value);
                m_wstrBodyText = value;
            }
        }		
        public string FamilyName
        {
            get { return m_wstrFamilyName;}
            set
            {
                SetChanged(MemberSchema.FamilyName, m_wstrFamilyName, value);
                m_wstrFamilyName = value;
            }
        }		
        public string Identifier
        {
            get { return m_wstrIdentifier;}
            set
            {
                SetChanged(MemberSchema.Identifier, m_wstrIdentifier, value);
                m_wstrIdentifier = value;
            }
        }		
        public bool Ignored
        {
            get { return m_blnIgnored;}
            set
            {
                SetChanged(MemberSchema.Ignored, m_blnIgnored, value);
                m_blnIgnored = value;
            }
        }		
        public string MessageId
        {
            get { return m_wstrMessageId;}
            set
            {
                SetChanged(MemberSchema.MessageId, m_wstrMessageId, value);
                m_wstrMessageId = value;
            }
        }		
        public SellenorWStringArray Recipients
        {
            get { return m_warrRecipients;}
            set
            {
                // The field then holds whatever value was passed in, including one SetChanged has
                // just seen.
                SetChanged(MemberSchema.Recipients, m_warrRecipients, value);
                m_warrRecipients = value;
            }
        }		
        public SellenorDateTime SendDate
        {
            get { return m_datSendDate;}
            set
            {
                // A date that was never set arrives here as InvalidDateTime for the old value.
                SetChanged(MemberSchema.SendDate, m_datSendDate, value);
                m_datSendDate = value;
            }
        }		
        public string Subject
        {
            get { return m_wstrSubject;}
            set
            {
                SetChanged(MemberSchema.Subject, m_wstrSubject, value);
                m_wstrSubject = value;
            }
        }		
        public Int64 TemplateId
        {
            get { return m_lngTemplateId;}
            set
            {
                SetChanged(MemberSchema.TemplateId, m_lngTemplateId, value);
                m_lngTemplateId = value;
            }
        }		
        public Int64 Type
        {
            get { return m_enuType;}
            set
            {
                // Any Int64 is stored; nothing here checks it against NotificationType.
                SetChanged(MemberSchema.Type, m_enuType, value);
                m_enuType = value;
            }
        }		

		public ProcessingHistory()
		{
			// Initialize fields
					        m_lngAbsenceId = 0;
                        m_wstrAbsentee = "";
                        m_wstrBodyText = "";
                        m_wstrFamilyName = "";
                        m_wstrIdentifier = "";
                        m_blnIgnored = false;
                        m_wstrMessageId = "";
                        // An empty array and InvalidDateTime take the place of null for the two
                        // non-string members.
                        m_warrRecipients = SellenorWStringArray.Empty;
                        m_datSendDate = SellenorDateTime.InvalidDateTime;
                        m_wstrSubject = "";
                        m_lngTemplateId = 0;
                        m_enuType = 0;
		}
	
		/// <summary>
		/// All twelve fields are assigned directly after the base copy.
		/// </summary>
		public ProcessingHistory(ProcessingHistory other) : base(other)
		{
			// copy the Fields
                        m_lngAbsenceId = other.m_lngAbsenceId;
                        m_wstrAbsentee = other.m_wstrAbsentee;
                        m_wstrBodyText = other.m_wstrBodyText;
                        m_wstrFamilyName = other.m_wstrFamilyName;
                        m_wstrIdentifier = other.m_wstrIdentifier;
                        m_blnIgnored = other.m_blnIgnored;
                        m_wstrMessageId = other.m_wstrMessageId;
                        m_warrRecipients = other.m_warrRecipients;
                        m_datSendDate = other.m_datSendDate;
                        m_wstrSubject = other.m_wstrSubject;
                        m_lngTemplateId = other.m_lngTemplateId;
                        m_enuType = other.m_enuType;
		}

		public static SellenorRFLSchema ClassSchema 
		{ 
			get 
			{ 
				// Always requests full initialization, so MemberSchema is filled on return.
				return GetRFLClassSchema(false);
			} 
		}
		
		public static SellenorRFLSchema GetRFLClassSchema( Boolean ignoreInitialization )
		{
			InitSchema( ignoreInitialization );
			return _schema;
		}
		
        /// <summary>
        /// Not initialized here: null unless a static schema request ran earlier.
        /// </summary>
        public override SellenorRFLSchema Schema
		{
			get
			{
				return _schema;
			}
		}
	    
        public ProcessingHistory Clone()
        {
            // The cast holds because CloneRFL always builds this type.
            return (ProcessingHistory) CloneRFL();
        }
        
		public override SellenorReflection CloneRFL()
		{
            return new ProcessingHistory(this);
		}
	    
        /// <summary>
        /// Factory given to SellenorRFLSchema.Create for default instances.
        /// </summary>
        private static SellenorReflection CreateRFL() { return new ProcessingHistory(); }
		
		// End Clerk.ProcessingHistory
	}
	
}
