/*
 * Links a PdfCrypt2Image to a PdfCrypt2Tpl through a row that holds only the two ids. Each id can
 * be set from an object, converted by Contexts.GetObjectID, or set as a raw number. Both paths
 * pass the old and new id to SetChanged before storing. The schema is a static field that
 * InitSchema creates on first need and completes once, on the first call that does not pass true,
 * and the setters use the MemberSchema elements that this completion assigns.
 */
using MelvoRa.Gemini;
using System;
using System.Diagnostics;

namespace TC
{
  /// <summary>
  /// Created automatically, do not modify.
  /// </summary>
  public class MNPdfC2Tpl_Img : SellenorDBEntityTCMN
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long					m_refMN_PdfCrypt2Image;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long					m_refMN_PdfCrypt2Tpl;

    #region Schema
    
    /// <summary>
    /// Held once for the class and returned unchanged by Schema, ClassSchema and GetRFLClassSchema.
    /// </summary>
    static SellenorRFLSchema _schema;
    
    /// <summary>
    /// With true the method stops after making sure the schema object exists. With false it also
    /// adds the parent, the tags and the two relation elements, unless Complete is already set.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
      {
        _schema = SellenorRFLSchema.CreateMN(CreateRFL, "mnpdfc2tpl_img", "MNPdfC2Tpl_Img", "urn:schemas:group-ag:content-classes:mnpdfc2tpl_img", "MNPdfC2Tpl_Img", typeof(MNPdfC2Tpl_Img).Namespace);
      }
      if (!ignoreInitialization && !_schema.Complete)
      {
        _schema.Parent												= SellenorDBEntityTCMN.GetRFLClassSchema(false);
        _schema.Tags["classkey"]				= "mnpdfc2tpl_img";
        _schema.Tags["gemini::generated"]				= "true";
        
        // The string names this element after the MN_PdfCrypt2Image_RefID property. The related
        // class is asked with true, so only its schema object is needed.
        MemberSchema.MN_PdfCrypt2Image				= _schema.AddRelationSchemaElement(typeof(PdfCrypt2Image), "MN_PdfCrypt2Image_RefID", PdfCrypt2Image.GetRFLClassSchema(true), "Templates");
        MemberSchema.MN_PdfCrypt2Image.Tags["gemini::reversereftype"] = "multi";
        MemberSchema.MN_PdfCrypt2Image.Tags["gemini::reftype"] = "mn";
        
        MemberSchema.MN_PdfCrypt2Tpl				= _schema.AddRelationSchemaElement(typeof(PdfCrypt2Tpl), "MN_PdfCrypt2Tpl_RefID", PdfCrypt2Tpl.GetRFLClassSchema(true), "Images");
        MemberSchema.MN_PdfCrypt2Tpl.Tags["gemini::reversereftype"] = "multi";
        MemberSchema.MN_PdfCrypt2Tpl.Tags["gemini::reftype"] = "mn";
        
        
        
        
        
        // Comes after both elements, so Complete is true only once they exist.
        _schema.Complete											= true;
      }
    }
    #endregion

    #region Class Properties

    /// <summary>
    /// Related PdfCrypt2Image
    /// </summary>
    public PdfCrypt2Image MN_PdfCrypt2Image
    {
      // The stored id is resolved through DBContext on each get; no object reference is kept.
      get { return Contexts.GetInstance<PdfCrypt2Image>(DBContext, m_refMN_PdfCrypt2Image); }
      set 
			{ 
				var id = Contexts.GetObjectID(value);
        // Reports the old id before overwriting it. Reversing the order would hand SetChanged the
        // new id twice.
        SetChanged(MemberSchema.MN_PdfCrypt2Image, m_refMN_PdfCrypt2Image, id);
				m_refMN_PdfCrypt2Image = id;
			}
    }
		/// <summary>
		/// Bypasses the object lookup; storing 12 over 9 passes 9 and 12 to SetChanged.
		/// </summary>
		public Int64							MN_PdfCrypt2Image_RefID
		{
			get { return this.m_refMN_PdfCrypt2Image; }
			set
			{
				SetChanged(MemberSchema.MN_PdfCrypt2Image, m_refMN_PdfCrypt2Image, value);
			  this.m_refMN_PdfCrypt2Image = value;
			}
		}
    /// <summary>
    /// Related PdfCrypt2Tpl
    /// </summary>
    public PdfCrypt2Tpl MN_PdfCrypt2Tpl
    {
      get { return Contexts.GetInstance<PdfCrypt2Tpl>(DBContext, m_refMN_PdfCrypt2Tpl); }
      set 
			{ 
				var id = Contexts.GetObjectID(value);
        // Same element as the raw-id setter below, so either way of setting MN_PdfCrypt2Tpl is
        // recorded alike.
        SetChanged(MemberSchema.MN_PdfCrypt2Tpl, m_refMN_PdfCrypt2Tpl, id);
				m_refMN_PdfCrypt2Tpl = id;
			}
    }
		public Int64							MN_PdfCrypt2Tpl_RefID
		{
			get { return this.m_refMN_PdfCrypt2Tpl; }
			set
			{
				SetChanged(MemberSchema.MN_PdfCrypt2Tpl, m_refMN_PdfCrypt2Tpl, value);
			  this.m_refMN_PdfCrypt2Tpl = value;
			}
		}
    #endregion

    #region Construction, Schema, Cloning
    /// <summary>	
    /// Default Constructor
    /// </summary>
    public MNPdfC2Tpl_Img() 
    {
      // Both ids start at zero, as the fields would by default.
      this.m_refMN_PdfCrypt2Image							= 0;
      this.m_refMN_PdfCrypt2Tpl							= 0;

    }

    /// <summary>	
    /// Copy Constructor
    /// </summary>
    public MNPdfC2Tpl_Img(MNPdfC2Tpl_Img other)
      : base(other)
    {

    }

		public static 	SellenorRFLSchema 					ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}

    /// <summary>
    /// Passing true returns the schema object even before it has its elements.
    /// </summary>
    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }
    
		public override SellenorRFLSchema 		Schema
    {
      // No InitSchema call, so this reports the static field in its current state.
      get { return _schema; }
    }

    #endregion

    #region Cloning


    /// <summary>
    /// Shallow copy of the object.
    /// </summary>
    new public MNPdfC2Tpl_Img					Clone()																	           {	return (MNPdfC2Tpl_Img)CloneRFL();				}
    
    /// <summary>
    /// Clone casts this result back to MNPdfC2Tpl_Img.
    /// </summary>
    public override SellenorReflection					CloneRFL()																         {	return new MNPdfC2Tpl_Img(this);				}

    /// <summary>
    /// Factory passed to CreateMN.
    /// </summary>
    private static SellenorReflection					CreateRFL()																	     { return new MNPdfC2Tpl_Img(); }
    #endregion

		#region Member Schema
		
		/// <summary>
		/// Hides the base MemberSchema; both elements are null until InitSchema completes.
		/// </summary>
		new public class MemberSchema : SellenorDBEntity.MemberSchema
		{
      public static SellenorRFLSchemaElement				MN_PdfCrypt2Image			{ get; internal set; }
      public static SellenorRFLSchemaElement				MN_PdfCrypt2Tpl			{ get; internal set; }

		}
		#endregion

  }
}
