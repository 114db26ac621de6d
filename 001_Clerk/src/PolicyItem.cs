/*
 * Defines a stored entity with four scalar fields and two many-to-many links, one to directory
 * groups and one to directory users. A static schema is created on the first request and, unless
 * the caller asks to skip it, filled once with one element per field and link. Those elements are
 * kept in the nested MemberSchema properties, which every setter and link accessor reads. Each
 * scalar setter passes the old and new value to SetChanged before storing the new one. The link
 * members hand reading and maintenance over to Contexts, keyed by this object's ObjectID.
 */
using System.ComponentModel;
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
	// BEGIN Class Clerk.PolicyItem
	public  class PolicyItem : SellenorDBEntityClerk
	{
		// Variablen deklarieren
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrDescription;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrDisplayName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnIsEffective;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 m_lngOrder;
									
		/// <summary>
		/// Holds one schema element per stored member. Every property stays null until InitSchema
		/// has run with ignoreInitialization false, so setters and link accessors depend on that
		/// having happened first.
		/// </summary>
		public class MemberSchema: SellenorDBEntityClerk.MemberSchema
		{
            public static SellenorRFLSchemaElement Description { get; internal set; }
            public static SellenorRFLSchemaElement DisplayName { get; internal set; }
            public static SellenorRFLSchemaElement IsEffective { get; internal set; }
            public static SellenorRFLSchemaElement Order { get; internal set; }
            public static SellenorRFLSchemaElement AffectedGroups { get; internal set; }
            public static SellenorRFLSchemaElement AffectedUsers { get; internal set; }
		}
		
		/// <summary>
		/// Shared by all instances. It is null until the first static schema request, and the
		/// instance Schema property returns it as it stands.
		/// </summary>
		private static SellenorRFLSchema _schema = null;
		
		// internal method to initialize the class schema
		private static void InitSchema( bool ignoreInitialization )
		{
			// First phase: build the bare schema with class key, names and the CreateRFL factory
			// whatever the flag says, so even a request with ignoreInitialization true returns a
			// non-null schema.
			if ( _schema == null )
			{
				_schema = SellenorRFLSchema.Create(
					new SellenorRFLSchema.GeminiFactory(CreateRFL),
					"poli",
					"PolicyItem",
					"urn:schemas:group-ag:content-classes:policyitem",
					"PolicyItem",
					typeof(PolicyItem).Namespace
				);
			}
			// Example: GetRFLClassSchema(true) creates only the shell and leaves Description null.
			// A later ClassSchema call finds Complete false, adds all six elements and sets
			// Complete. Calls after that skip both blocks.
			if ( (ignoreInitialization == false) && (_schema.Complete == false) )
			{
				// Add meta informations to the class and member schema
				_schema.Parent = SellenorDBEntityClerk.GetRFLClassSchema(false);
				// The parent schema set just above is requested fully initialized. The class key
				// tag repeats the literal passed to Create, so the two are kept the same.
				_schema.Tags["classkey"] = "poli";
                        MemberSchema.Description = _schema.AddSchemaElement(typeof(string),"Description", 0);
                        MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string),"DisplayName", 0);
                        MemberSchema.IsEffective = _schema.AddSchemaElement(typeof(bool),"IsEffective", 0);
                        MemberSchema.Order = _schema.AddSchemaElement(typeof(Int64),"Order", 0);
                        // Registers the group link through the MN_Pol_Groups schema, naming its
                        // policy-side and group-side members. The tags below record the opposite
                        // reference name, link table name and reference kinds as metadata on this
                        // element.
                        MemberSchema.AffectedGroups = _schema.AddPureRelationElement("AffectedGroups", MN_Pol_Groups.GetRFLClassSchema(true) , "MN_PolicyItem", "MN_DirectoryGroup");
                        MemberSchema.AffectedGroups.Tags["oppositereferencename"] = "PolicyItems";
                        MemberSchema.AffectedGroups.Tags["mntablename"] = "MN_Pol_Groups";
                        MemberSchema.AffectedGroups.Tags["gemini::reftype"] = "multi";
                        MemberSchema.AffectedGroups.Tags["gemini::reversereftype"] = "mn";
                        MemberSchema.AffectedUsers = _schema.AddPureRelationElement("AffectedUsers", MN_Pol_Users.GetRFLClassSchema(true) , "MN_PolicyItem", "MN_DirectoryUser");
                        MemberSchema.AffectedUsers.Tags["oppositereferencename"] = "PolicyItems";
                        MemberSchema.AffectedUsers.Tags["mntablename"] = "MN_Pol_Users";
                        MemberSchema.AffectedUsers.Tags["gemini::reftype"] = "multi";
                        MemberSchema.AffectedUsers.Tags["gemini::reversereftype"] = "mn";
										
				// Mark the schema as completed
				_schema.Complete = true;
			}
		}
		
		// Properties
        public string Description
        {
            get { return m_wstrDescription;}
            set
            {
                // The old value travels with the new one, so this call must come before the
                // assignment; otherwise both arguments would be the new value. Example: changing
                // "A" to "B" reports ("A", "B").
                SetChanged(MemberSchema.Description, m_wstrDescription, value);
                m_wstrDescription = value;
            }
        }		
        public string DisplayName
        {
            get { return m_wstrDisplayName;}
            set
            {
                SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
                m_wstrDisplayName = value;
            }
        }		
        public bool IsEffective
        {
            get { return m_blnIsEffective;}
            set
            {
                SetChanged(MemberSchema.IsEffective, m_blnIsEffective, value);
                m_blnIsEffective = value;
            }
        }		
        public Int64 Order
        {
            get { return m_lngOrder;}
            set
            {
                SetChanged(MemberSchema.Order, m_lngOrder, value);
                m_lngOrder = value;
            }
        }		
        public SellenorDBCollection<DirectoryGroup> AffectedGroups
		{
		    // Asks Contexts for the DirectoryGroup instances tied to this ObjectID, naming which
		    // link member points here and which points to the group. Each get makes a fresh call.
		    get { return Contexts.GetInstancesMN<DirectoryGroup, MN_Pol_Groups>(DBContext, MN_Pol_Groups.GetRFLClassSchema(true), MN_Pol_Groups.MemberSchema.MN_PolicyItem, ObjectID, MN_Pol_Groups.MemberSchema.MN_DirectoryGroup ); }
		    // Assigning uses Set mode, in contrast to the Add and Remove methods below, which
		    // change only the given members.
		    set {Contexts.MaintainInstancesMN<DirectoryGroup>(DBContext, value, MN_Pol_Groups.GetRFLClassSchema(true), MN_Pol_Groups.MemberSchema.MN_PolicyItem, ObjectID, MN_Pol_Groups.MemberSchema.MN_DirectoryGroup, Contexts.MaintenanceMode.Set);}
		}
		public void AffectedGroupsAdd(SellenorDBCollection<DirectoryGroup> others)
		{
		    // Same arguments as the setter, with only the mode changed.
		    Contexts.MaintainInstancesMN<DirectoryGroup>(DBContext , others , MN_Pol_Groups.GetRFLClassSchema(true), MN_Pol_Groups.MemberSchema.MN_PolicyItem, ObjectID , MN_Pol_Groups.MemberSchema.MN_DirectoryGroup , Contexts.MaintenanceMode.Add );
		}
		public void AffectedGroupsRemove(SellenorDBCollection<DirectoryGroup> others)
		{
		    Contexts.MaintainInstancesMN<DirectoryGroup>(DBContext , others , MN_Pol_Groups.GetRFLClassSchema(true), MN_Pol_Groups.MemberSchema.MN_PolicyItem, ObjectID , MN_Pol_Groups.MemberSchema.MN_DirectoryGroup , Contexts.MaintenanceMode.Remove );
		}
        public SellenorDBCollection<DirectoryUser> AffectedUsers
		{
		    // Users follow the same read and Set pattern as groups, through MN_Pol_Users.
		    get { return Contexts.GetInstancesMN<DirectoryUser, MN_Pol_Users>(DBContext, MN_Pol_Users.GetRFLClassSchema(true), MN_Pol_Users.MemberSchema.MN_PolicyItem, ObjectID, MN_Pol_Users.MemberSchema.MN_DirectoryUser ); }
		    set {Contexts.MaintainInstancesMN<DirectoryUser>(DBContext, value, MN_Pol_Users.GetRFLClassSchema(true), MN_Pol_Users.MemberSchema.MN_PolicyItem, ObjectID, MN_Pol_Users.MemberSchema.MN_DirectoryUser, Contexts.MaintenanceMode.Set);}
		}
		public void AffectedUsersAdd(SellenorDBCollection<DirectoryUser> others)
		{
		    Contexts.MaintainInstancesMN<DirectoryUser>(DBContext , others , MN_Pol_Users.GetRFLClassSchema(true), MN_Pol_Users.MemberSchema.MN_PolicyItem, ObjectID , MN_Pol_Users.MemberSchema.MN_DirectoryUser , Contexts.MaintenanceMode.Add );
		}
		public void AffectedUsersRemove(SellenorDBCollection<DirectoryUser> others)
		{
		    Contexts.MaintainInstancesMN<DirectoryUser>(DBContext , others , MN_Pol_Users.GetRFLClassSchema(true), MN_Pol_Users.MemberSchema.MN_PolicyItem, ObjectID , MN_Pol_Users.MemberSchema.MN_DirectoryUser , Contexts.MaintenanceMode.Remove );
		}

		/// <summary>
		/// These defaults are also what the CreateRFL factory hands to the schema.
		/// </summary>
		public PolicyItem()
		{
			// Initialize fields
					        m_wstrDescription = "";
                        m_wstrDisplayName = "";
                        m_blnIsEffective = false;
                        m_lngOrder = 0;
		}
	
		/// <summary>
		/// Links have no field here, so nothing is copied for them; they are fetched through
		/// DBContext when read.
		/// </summary>
		public PolicyItem(PolicyItem other) : base(other)
		{
			// copy the Fields
                        m_wstrDescription = other.m_wstrDescription;
                        m_wstrDisplayName = other.m_wstrDisplayName;
                        m_blnIsEffective = other.m_blnIsEffective;
                        m_lngOrder = other.m_lngOrder;
		}

		public static SellenorRFLSchema ClassSchema 
		{ 
			get 
			{ 
				// Always asks for full initialization, so MemberSchema is filled once this
				// returns.
				return GetRFLClassSchema(false);
			} 
		}
		
		public static SellenorRFLSchema GetRFLClassSchema( Boolean ignoreInitialization )
		{
			InitSchema( ignoreInitialization );
			return _schema;
		}
		
        /// <summary>
        /// Returns the static field without initializing it, so it is null unless a static schema
        /// request ran earlier.
        /// </summary>
        public override SellenorRFLSchema Schema
		{
			get
			{
				return _schema;
			}
		}
	    
        public PolicyItem Clone()
        {
            // The cast holds because CloneRFL here always builds a PolicyItem through the copy
            // constructor.
            return (PolicyItem) CloneRFL();
        }
        
		public override SellenorReflection CloneRFL()
		{
            return new PolicyItem(this);
		}
	    
        /// <summary>
        /// Factory given to SellenorRFLSchema.Create; it yields a default-constructed instance.
        /// </summary>
        private static SellenorReflection CreateRFL() { return new PolicyItem(); }
		
		// End Clerk.PolicyItem
	}
	
}
