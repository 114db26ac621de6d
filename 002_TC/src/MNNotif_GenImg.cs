/*
 * Links one NotifImageTxtGen to one NotificationTPL as a single row that holds just their two ids
 * and no data of its own. Each relation has two setters, one taking the object and one the raw id,
 * and both record the change against the same MemberSchema element before storing. The schema
 * lives in one static field, is created on first demand, and is completed by the first InitSchema
 * call that does not pass true. ClassSchema always asks for the completed form.
 */
using MelvoRa.Gemini;
using System;
using System.Diagnostics;

namespace TC
{
  /// <summary>
  /// Created automatically, do not modify.
  /// </summary>
  public class MNNotif_GenImg : SellenorDBEntityTCMN
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long					m_refMN_NotifImageTxtGen;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long					m_refMN_NotificationTPL;

    #region Schema
    
    /// <summary>
    /// One schema for the whole class, not one per instance.
    /// </summary>
    static SellenorRFLSchema _schema;
    
    /// <summary>
    /// The first step, creating the object, happens on the first call. The second step, adding the
    /// parent, the tags and the elements, runs only when ignoreInitialization is false and Complete
    /// is not yet set. Callers that pass true may get a schema that still lacks its elements.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
      {
        _schema = SellenorRFLSchema.CreateMN(CreateRFL, "mnnotif_genimg", "MNNotif_GenImg", "urn:schemas:group-ag:content-classes:mnnotif_genimg", "MNNotif_GenImg", typeof(MNNotif_GenImg).Namespace);
      }
      if (!ignoreInitialization && !_schema.Complete)
      {
        _schema.Parent												= SellenorDBEntityTCMN.GetRFLClassSchema(false);
        _schema.Tags["classkey"]				= "mnnotif_genimg";
        _schema.Tags["gemini::generated"]				= "true";
        
        // The element name matches the MN_NotifImageTxtGen_RefID property. The related schema is
        // requested with true, so its elements need not be in place yet.
        MemberSchema.MN_NotifImageTxtGen				= _schema.AddRelationSchemaElement(typeof(NotifImageTxtGen), "MN_NotifImageTxtGen_RefID", NotifImageTxtGen.GetRFLClassSchema(true), "NotifTemplates");
        MemberSchema.MN_NotifImageTxtGen.Tags["gemini::reversereftype"] = "multi";
        MemberSchema.MN_NotifImageTxtGen.Tags["gemini::reftype"] = "mn";
        
        MemberSchema.MN_NotificationTPL				= _schema.AddRelationSchemaElement(typeof(NotificationTPL), "MN_NotificationTPL_RefID", NotificationTPL.GetRFLClassSchema(true), "GeneratedImages");
        MemberSchema.MN_NotificationTPL.Tags["gemini::reversereftype"] = "multi";
        MemberSchema.MN_NotificationTPL.Tags["gemini::reftype"] = "mn";
        
        
        
        
        
        // Set only after both elements exist; later calls with false then skip this block.
        _schema.Complete											= true;
      }
    }
    #endregion

    #region Class Properties

    /// <summary>
    /// Related NotifImageTxtGen
    /// </summary>
    public NotifImageTxtGen MN_NotifImageTxtGen
    {
      // Resolves the stored id through Contexts on every read; nothing but the id is held.
      get { return Contexts.GetInstance<NotifImageTxtGen>(DBContext, m_refMN_NotifImageTxtGen); }
      set 
			{ 
				// GetObjectID turns the object into the id that is actually stored.
				var id = Contexts.GetObjectID(value);
        // The old id goes to SetChanged before the field changes. Reversing these steps would pass
        // the new id as the old one.
        SetChanged(MemberSchema.MN_NotifImageTxtGen, m_refMN_NotifImageTxtGen, id);
				m_refMN_NotifImageTxtGen = id;
			}
    }
		/// <summary>
		/// Writes the id without any lookup; setting 7 over 3 passes 3 and 7 to SetChanged under
		/// the MN_NotifImageTxtGen element.
		/// </summary>
		public Int64							MN_NotifImageTxtGen_RefID
		{
			get { return this.m_refMN_NotifImageTxtGen; }
			set
			{
				SetChanged(MemberSchema.MN_NotifImageTxtGen, m_refMN_NotifImageTxtGen, value);
			  this.m_refMN_NotifImageTxtGen = value;
			}
		}
    /// <summary>
    /// Related NotificationTPL
    /// </summary>
    public NotificationTPL MN_NotificationTPL
    {
      get { return Contexts.GetInstance<NotificationTPL>(DBContext, m_refMN_NotificationTPL); }
      set 
			{ 
				var id = Contexts.GetObjectID(value);
        SetChanged(MemberSchema.MN_NotificationTPL, m_refMN_NotificationTPL, id);
				m_refMN_NotificationTPL = id;
			}
    }
		public Int64							MN_NotificationTPL_RefID
		{
			get { return this.m_refMN_NotificationTPL; }
			set
			{
				SetChanged(MemberSchema.MN_NotificationTPL, m_refMN_NotificationTPL, value);
			  this.m_refMN_NotificationTPL = value;
			}
		}
    #endregion

    #region Construction, Schema, Cloning
    /// <summary>	
    /// Default Constructor
    /// </summary>
    public MNNotif_GenImg() 
    {
      // Both ids start at zero, the same as the field defaults.
      this.m_refMN_NotifImageTxtGen							= 0;
      this.m_refMN_NotificationTPL							= 0;

    }

    /// <summary>	
    /// Copy Constructor
    /// </summary>
    public MNNotif_GenImg(MNNotif_GenImg other)
      : base(other)
    {

    }

		public static 	SellenorRFLSchema 					ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}

    /// <summary>
    /// Pass false for a complete schema. Pass true only when a reference to the schema object is
    /// enough.
    /// </summary>
    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }
    
		public override SellenorRFLSchema 		Schema
    {
      // There is no InitSchema call here, so an instance sees the schema in whatever state it has
      // reached.
      get { return _schema; }
    }

    #endregion

    #region Cloning


    /// <summary>
    /// Shallow copy of the object.
    /// </summary>
    new public MNNotif_GenImg					Clone()																	           {	return (MNNotif_GenImg)CloneRFL();				}
    
    /// <summary>
    /// Used by Clone, which casts the result back to MNNotif_GenImg.
    /// </summary>
    public override SellenorReflection					CloneRFL()																         {	return new MNNotif_GenImg(this);				}

    /// <summary>
    /// The factory handed to CreateMN.
    /// </summary>
    private static SellenorReflection					CreateRFL()																	     { return new MNNotif_GenImg(); }
    #endregion

		#region Member Schema
		
		/// <summary>
		/// Hides the base MemberSchema; both elements stay null until InitSchema completes the
		/// schema.
		/// </summary>
		new public class MemberSchema : SellenorDBEntity.MemberSchema
		{
      public static SellenorRFLSchemaElement				MN_NotifImageTxtGen			{ get; internal set; }
      public static SellenorRFLSchemaElement				MN_NotificationTPL			{ get; internal set; }

		}
		#endregion

  }
}
