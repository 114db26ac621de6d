/*
 * Links one NotifImageTxtGen to one PdfCrypt2TplResultMail through a row that stores only the two
 * ids. Reads turn each id back into an object through Contexts and DBContext. Writes, by object or
 * by raw id, report the old and new id to SetChanged under the matching MemberSchema element.
 * InitSchema builds the static schema in two steps: it creates the object on first demand and
 * fills the parent, tags and elements on the first call without the ignore flag.
 */
using MelvoRa.Gemini;
using System;
using System.Diagnostics;

namespace TC
{
  /// <summary>
  /// Created automatically, do not modify.
  /// </summary>
  public class MNPdfC2Res_GenImg : SellenorDBEntityTCMN
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long					m_refMN_NotifImageTxtGen;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long					m_refMN_PdfCrypt2TplResultMail;

    #region Schema
    
    /// <summary>
    /// Static, so every instance returns this same object from Schema.
    /// </summary>
    static SellenorRFLSchema _schema;
    
    /// <summary>
    /// Creation and completion are separate. A call with true stops after creation, and Complete
    /// guards the filling so it runs once.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
      {
        _schema = SellenorRFLSchema.CreateMN(CreateRFL, "mnpdfc2res_genimg", "MNPdfC2Res_GenImg", "urn:schemas:group-ag:content-classes:mnpdfc2res_genimg", "MNPdfC2Res_GenImg", typeof(MNPdfC2Res_GenImg).Namespace);
      }
      if (!ignoreInitialization && !_schema.Complete)
      {
        _schema.Parent												= SellenorDBEntityTCMN.GetRFLClassSchema(false);
        _schema.Tags["classkey"]				= "mnpdfc2res_genimg";
        _schema.Tags["gemini::generated"]				= "true";
        
        // Same related type as in MNNotif_GenImg, but here the last argument is PdfCrypt2ResMails
        // where that class passes NotifTemplates. The two link classes pass different last
        // arguments for NotifImageTxtGen.
        MemberSchema.MN_NotifImageTxtGen				= _schema.AddRelationSchemaElement(typeof(NotifImageTxtGen), "MN_NotifImageTxtGen_RefID", NotifImageTxtGen.GetRFLClassSchema(true), "PdfCrypt2ResMails");
        MemberSchema.MN_NotifImageTxtGen.Tags["gemini::reversereftype"] = "multi";
        MemberSchema.MN_NotifImageTxtGen.Tags["gemini::reftype"] = "mn";
        
        // The element name must stay equal to the MN_PdfCrypt2TplResultMail_RefID property name as
        // written here.
        MemberSchema.MN_PdfCrypt2TplResultMail				= _schema.AddRelationSchemaElement(typeof(PdfCrypt2TplResultMail), "MN_PdfCrypt2TplResultMail_RefID", PdfCrypt2TplResultMail.GetRFLClassSchema(true), "GeneratedImages");
        MemberSchema.MN_PdfCrypt2TplResultMail.Tags["gemini::reversereftype"] = "multi";
        MemberSchema.MN_PdfCrypt2TplResultMail.Tags["gemini::reftype"] = "mn";
        
        
        
        
        
        // Marks the elements as present; it comes last so an interrupted run is retried.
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
      // Looks up the related object by the stored id each time it is read.
      get { return Contexts.GetInstance<NotifImageTxtGen>(DBContext, m_refMN_NotifImageTxtGen); }
      set 
			{ 
				var id = Contexts.GetObjectID(value);
        // SetChanged is given the previous id, so this call has to come before the field is
        // overwritten.
        SetChanged(MemberSchema.MN_NotifImageTxtGen, m_refMN_NotifImageTxtGen, id);
				m_refMN_NotifImageTxtGen = id;
			}
    }
		/// <summary>
		/// Raw id access; writing 5 over 0 passes 0 and 5 to SetChanged and then stores 5.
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
    /// Related PdfCrypt2TplResultMail
    /// </summary>
    public PdfCrypt2TplResultMail MN_PdfCrypt2TplResultMail
    {
      get { return Contexts.GetInstance<PdfCrypt2TplResultMail>(DBContext, m_refMN_PdfCrypt2TplResultMail); }
      set 
			{ 
				// After conversion this path and the _RefID setter end in the same field with the
				// same element.
				var id = Contexts.GetObjectID(value);
        SetChanged(MemberSchema.MN_PdfCrypt2TplResultMail, m_refMN_PdfCrypt2TplResultMail, id);
				m_refMN_PdfCrypt2TplResultMail = id;
			}
    }
		public Int64							MN_PdfCrypt2TplResultMail_RefID
		{
			get { return this.m_refMN_PdfCrypt2TplResultMail; }
			set
			{
				SetChanged(MemberSchema.MN_PdfCrypt2TplResultMail, m_refMN_PdfCrypt2TplResultMail, value);
			  this.m_refMN_PdfCrypt2TplResultMail = value;
			}
		}
    #endregion

    #region Construction, Schema, Cloning
    /// <summary>	
    /// Default Constructor
    /// </summary>
    public MNPdfC2Res_GenImg() 
    {
      // Explicit zero ids, equal to the field defaults.
      this.m_refMN_NotifImageTxtGen							= 0;
      this.m_refMN_PdfCrypt2TplResultMail							= 0;

    }

    /// <summary>	
    /// Copy Constructor
    /// </summary>
    public MNPdfC2Res_GenImg(MNPdfC2Res_GenImg other)
      : base(other)
    {

    }

		public static 	SellenorRFLSchema 					ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}

    /// <summary>
    /// Runs InitSchema on every call; after completion the call only checks the two conditions and
    /// returns.
    /// </summary>
    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }
    
		public override SellenorRFLSchema 		Schema
    {
      // Reads the static field directly and does not start initialization.
      get { return _schema; }
    }

    #endregion

    #region Cloning


    /// <summary>
    /// Shallow copy of the object.
    /// </summary>
    new public MNPdfC2Res_GenImg					Clone()																	           {	return (MNPdfC2Res_GenImg)CloneRFL();				}
    
    /// <summary>
    /// Clone relies on this and casts the result to MNPdfC2Res_GenImg.
    /// </summary>
    public override SellenorReflection					CloneRFL()																         {	return new MNPdfC2Res_GenImg(this);				}

    /// <summary>
    /// The factory passed to CreateMN for blank instances.
    /// </summary>
    private static SellenorReflection					CreateRFL()																	     { return new MNPdfC2Res_GenImg(); }
    #endregion

		#region Member Schema
		
		/// <summary>
		/// Hides the base MemberSchema. These properties are written only by InitSchema and are
		/// null before a full run.
		/// </summary>
		new public class MemberSchema : SellenorDBEntity.MemberSchema
		{
      public static SellenorRFLSchemaElement				MN_NotifImageTxtGen			{ get; internal set; }
      public static SellenorRFLSchemaElement				MN_PdfCrypt2TplResultMail			{ get; internal set; }

		}
		#endregion

  }
}
