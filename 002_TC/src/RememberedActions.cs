/*
 * Holds one remembered-action record: a creation date, an entry type, a hashed value with an
 * IsSenderHashed flag, and recipient, sender and user identifier strings. It derives directly from
 * SellenorDBEntityTC and has no relations, only scalar elements. The static schema is created once
 * and completed once, with DBSize tags on four string columns. Every setter passes the old and new
 * value to SetChanged before storing. New instances start with InvalidDateTime and empty strings,
 * and the copy constructor copies all seven fields.
 */
namespace TC
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;

	public class  RememberedActions  : SellenorDBEntityTC
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		MelvoRa.Cymerel.SellenorDateTime 
			m_datCreationDate ;
			
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long 
			m_lngEntryType ;
			
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string 
			m_wstrHashedValue = "" ;
			
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool 
			m_blnIsSenderHashed = false;
			
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string 
			m_wstrRecipient = "" ;
			
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string 
			m_wstrSender = "" ;
			
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string 
			m_wstrUserIdentifier = "" ;
			
		static MelvoRa.Gemini.SellenorRFLSchema 
			_schema = null;
			
		/// <summary>
		/// Passing true returns the bare schema object before any elements exist. Only a call with
		/// false, and only while Complete is false, registers the seven elements.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL),
					"rema",
					"RememberedActions",
					"urn:schemas:group-ag:content-classes:rememberedactions",
					"RememberedActions",
					typeof(RememberedActions).Namespace) ;
			}

			if (ignoreInitialization) return ;

			if (_schema.Complete == false)
			{
				// The SellenorDBEntityTC schema is completed first so the common entity members come
				// before these.
				_schema.Parent  = SellenorDBEntityTC.GetRFLClassSchema(false) ;

				((Dictionary<string, string>)_schema.Tags)["classkey"]="rema";

				MemberSchema.CreationDate = _schema.AddSchemaElement(typeof(MelvoRa.Cymerel.SellenorDateTime),"CreationDate",0L) ;
				MemberSchema.EntryType = _schema.AddSchemaElement(typeof(Int64),"EntryType",0L) ;
				// DBSize tags are stored as strings: 100 for HashedValue and 350 for Recipient,
				// Sender and UserIdentifier. The setters below do not check these lengths.
				MemberSchema.HashedValue = _schema.AddSchemaElement(typeof(string),"HashedValue",0L) ;
				((Dictionary<string, string>)MemberSchema.HashedValue.Tags)["DBSize"] = "100" ;
				MemberSchema.IsSenderHashed = _schema.AddSchemaElement(typeof(bool),"IsSenderHashed",0L) ;
				MemberSchema.Recipient = _schema.AddSchemaElement(typeof(string),"Recipient",0L) ;
				((Dictionary<string, string>)MemberSchema.Recipient.Tags)["DBSize"] = "350" ;
				MemberSchema.Sender = _schema.AddSchemaElement(typeof(string),"Sender",0L) ;
				((Dictionary<string, string>)MemberSchema.Sender.Tags)["DBSize"] = "350" ;
				MemberSchema.UserIdentifier = _schema.AddSchemaElement(typeof(string),"UserIdentifier",0L) ;
				((Dictionary<string, string>)MemberSchema.UserIdentifier.Tags)["DBSize"] = "350" ;
				_schema.Complete = true ;
			}
		}

		/// <summary>
		/// SellenorDateTime goes through SetChanged like the other scalars; a new record carries
		/// InvalidDateTime until this is set.
		/// </summary>
		public MelvoRa.Cymerel.SellenorDateTime CreationDate
		{
			get { return m_datCreationDate ; }
			set
			{
				SetChanged(MemberSchema.CreationDate, m_datCreationDate, value) ;
				m_datCreationDate = value ;
			}
		}
		
		public long EntryType
		{
			get { return m_lngEntryType ; }
			set
			{
				SetChanged(MemberSchema.EntryType, m_lngEntryType, value) ;
				m_lngEntryType = value ;
			}
		}
		
		/// <summary>
		/// Stores the string as given; no hashing happens in this class.
		/// </summary>
		public string HashedValue
		{
			get { return m_wstrHashedValue ; }
			set
			{
				SetChanged(MemberSchema.HashedValue, m_wstrHashedValue, value) ;
				m_wstrHashedValue = value ;
			}
		}
		
		public bool IsSenderHashed
		{
			get { return m_blnIsSenderHashed ; }
			set
			{
				SetChanged(MemberSchema.IsSenderHashed, m_blnIsSenderHashed, value) ;
				m_blnIsSenderHashed = value ;
			}
		}
		
		public string Recipient
		{
			get { return m_wstrRecipient ; }
			set
			{
				SetChanged(MemberSchema.Recipient, m_wstrRecipient, value) ;
				m_wstrRecipient = value ;
			}
		}
		
		public string Sender
		{
			get { return m_wstrSender ; }
			set
			{
				SetChanged(MemberSchema.Sender, m_wstrSender, value) ;
				m_wstrSender = value ;
			}
		}
		
		public string UserIdentifier
		{
			get { return m_wstrUserIdentifier ; }
			set
			{
				SetChanged(MemberSchema.UserIdentifier, m_wstrUserIdentifier, value) ;
				m_wstrUserIdentifier = value ;
			}
		}
		

		public RememberedActions() 
		{
			// Starts at InvalidDateTime rather than a real date, so an unset creation date can be
			// told apart from a set one.
			m_datCreationDate = MelvoRa.Cymerel.SellenorDateTime.InvalidDateTime ;

			m_lngEntryType = 0L ;

			m_wstrHashedValue = "" ;

			m_blnIsSenderHashed = false ;

			m_wstrRecipient = "" ;

			m_wstrSender = "" ;

			m_wstrUserIdentifier = "" ;

			}
		
		/// <summary>
		/// Copies every field of this class after base(other) has run. The strings are shared
		/// references, which is harmless because strings are immutable.
		/// </summary>
		public RememberedActions( RememberedActions other ) : base( other )
		{
			m_datCreationDate = other.m_datCreationDate ;

			m_lngEntryType = other.m_lngEntryType ;

			m_wstrHashedValue = other.m_wstrHashedValue ;

			m_blnIsSenderHashed = other.m_blnIsSenderHashed ;

			m_wstrRecipient = other.m_wstrRecipient ;

			m_wstrSender = other.m_wstrSender ;

			m_wstrUserIdentifier = other.m_wstrUserIdentifier ;
		}
		
		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
		{
			get {
				return GetRFLClassSchema(false) ; }
		}

		public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization) ;
			return _schema ;
		}

		public override MelvoRa.Gemini.SellenorRFLSchema Schema
		{
			get { return _schema ; }
		}

		/// <summary>
		/// Returns the concrete type by casting the result of the virtual CloneRFL.
		/// </summary>
		public new RememberedActions Clone() 
		{
			return (RememberedActions)CloneRFL() ;
		}
		
		public override MelvoRa.Gemini.SellenorReflection CloneRFL() 
		{ 
			return new RememberedActions( this );
		}

		static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			return new RememberedActions() ;
		}

		/// <summary>
		/// These element handles stay null until InitSchema completes, and every setter of the
		/// outer class reads them.
		/// </summary>
		public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			public static MelvoRa.Gemini.SellenorRFLSchemaElement CreationDate
			    { get; internal set; }

			public static MelvoRa.Gemini.SellenorRFLSchemaElement EntryType
			    { get; internal set; }

			public static MelvoRa.Gemini.SellenorRFLSchemaElement HashedValue
			    { get; internal set; }

			public static MelvoRa.Gemini.SellenorRFLSchemaElement IsSenderHashed
			    { get; internal set; }

			public static MelvoRa.Gemini.SellenorRFLSchemaElement Recipient
			    { get; internal set; }

			public static MelvoRa.Gemini.SellenorRFLSchemaElement Sender
			    { get; internal set; }

			public static MelvoRa.Gemini.SellenorRFLSchemaElement UserIdentifier
			    { get; internal set; }

		}
		
	}
		
}
