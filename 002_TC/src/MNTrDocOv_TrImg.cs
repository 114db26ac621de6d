/*
 * Links a TrailerDocumentOverride, exposed as TrDocumentOv, to a TrailerImage, exposed as TrImage,
 * through a row that keeps only their ids. Getters resolve an id to its object through Contexts
 * with DBContext. Setters take an object or a raw id and pass old and new to SetChanged before
 * storing. InitSchema creates the static schema on first demand and fills it once, on the first
 * call without the ignore flag, which also assigns the MemberSchema elements the setters report
 * against.
 */
using MelvoRa.Gemini;
using System;
using System.Diagnostics;

namespace TC
{
  /// <summary>
  /// Created automatically, do not modify.
  /// </summary>
  public class MNTrDocOv_TrImg : SellenorDBEntityTCMN
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long					m_refTrDocumentOv;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long					m_refTrImage;

    #region Schema
    
    /// <summary>
    /// One static schema for the class, shared by all instances.
    /// </summary>
    static SellenorRFLSchema _schema;
    
    /// <summary>
    /// A call with true only makes sure the object exists. The parent, tags and elements are added
    /// by the first call with false, and Complete stops them from being added again.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
      {
        // As in the other classes here, the first CreateMN argument and the classkey tag below
        // carry the same string, and here it differs from the class name.
        _schema = SellenorRFLSchema.CreateMN(CreateRFL, "docimgtrov", "MNTrDocOv_TrImg", "urn:schemas:group-ag:content-classes:mntrdocov_trimg", "MNTrDocOv_TrImg", typeof(MNTrDocOv_TrImg).Namespace);
      }
      if (!ignoreInitialization && !_schema.Complete)
      {
        _schema.Parent												= SellenorDBEntityTCMN.GetRFLClassSchema(false);
        _schema.Tags["classkey"]				= "docimgtrov";
        _schema.Tags["gemini::generated"]				= "true";
        
        // The element name matches the TrDocumentOv_RefID property. The related schema is asked
        // for with true, so only its object is needed here.
        MemberSchema.TrDocumentOv				= _schema.AddRelationSchemaElement(typeof(TrailerDocumentOverride), "TrDocumentOv_RefID", TrailerDocumentOverride.GetRFLClassSchema(true), "Images");
        MemberSchema.TrDocumentOv.Tags["gemini::reversereftype"] = "multi";
        MemberSchema.TrDocumentOv.Tags["gemini::reftype"] = "mn";
        
        MemberSchema.TrImage				= _schema.AddRelationSchemaElement(typeof(TrailerImage), "TrImage_RefID", TrailerImage.GetRFLClassSchema(true), "TrailerOverrides");
        MemberSchema.TrImage.Tags["gemini::reversereftype"] = "multi";
        MemberSchema.TrImage.Tags["gemini::reftype"] = "mn";
        
        
        
        
        
        // Set last, after both elements are assigned.
        _schema.Complete											= true;
      }
    }
    #endregion

    #region Class Properties

    /// <summary>
    /// Related TrailerDocumentOverride
    /// </summary>
    public TrailerDocumentOverride TrDocumentOv
    {
      // Looks up the object for the stored id on every read.
      get { return Contexts.GetInstance<TrailerDocumentOverride>(DBContext, m_refTrDocumentOv); }
      set 
			{ 
				var id = Contexts.GetObjectID(value);
        // SetChanged needs the previous id, so it runs before the field is replaced.
        SetChanged(MemberSchema.TrDocumentOv, m_refTrDocumentOv, id);
				m_refTrDocumentOv = id;
			}
    }
		/// <summary>
		/// Writes the id with no lookup; 8 over 0 passes 0 and 8 to SetChanged.
		/// </summary>
		public Int64							TrDocumentOv_RefID
		{
			get { return this.m_refTrDocumentOv; }
			set
			{
				SetChanged(MemberSchema.TrDocumentOv, m_refTrDocumentOv, value);
			  this.m_refTrDocumentOv = value;
			}
		}
    /// <summary>
    /// Related TrailerImage
    /// </summary>
    public TrailerImage TrImage
    {
      get { return Contexts.GetInstance<TrailerImage>(DBContext, m_refTrImage); }
      set 
			{ 
				// The object is reduced to its id, so TrImage and TrImage_RefID share one field
				// and one element.
				var id = Contexts.GetObjectID(value);
        SetChanged(MemberSchema.TrImage, m_refTrImage, id);
				m_refTrImage = id;
			}
    }
		public Int64							TrImage_RefID
		{
			get { return this.m_refTrImage; }
			set
			{
				SetChanged(MemberSchema.TrImage, m_refTrImage, value);
			  this.m_refTrImage = value;
			}
		}
    #endregion

    #region Construction, Schema, Cloning
    /// <summary>	
    /// Default Constructor
    /// </summary>
    public MNTrDocOv_TrImg() 
    {
      // Both ids start at zero, matching the field defaults.
      this.m_refTrDocumentOv							= 0;
      this.m_refTrImage							= 0;

    }

    /// <summary>	
    /// Copy Constructor
    /// </summary>
    public MNTrDocOv_TrImg(MNTrDocOv_TrImg other)
      : base(other)
    {

    }

		public static 	SellenorRFLSchema 					ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}

    /// <summary>
    /// Pass false for the completed schema and true when only the object is needed.
    /// </summary>
    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }
    
		public override SellenorRFLSchema 		Schema
    {
      // Returns the static field without starting initialization.
      get { return _schema; }
    }

    #endregion

    #region Cloning


    /// <summary>
    /// Shallow copy of the object.
    /// </summary>
    new public MNTrDocOv_TrImg					Clone()																	           {	return (MNTrDocOv_TrImg)CloneRFL();				}
    
    /// <summary>
    /// Clone casts this result back to MNTrDocOv_TrImg.
    /// </summary>
    public override SellenorReflection					CloneRFL()																         {	return new MNTrDocOv_TrImg(this);				}

    /// <summary>
    /// The factory handed to CreateMN.
    /// </summary>
    private static SellenorReflection					CreateRFL()																	     { return new MNTrDocOv_TrImg(); }
    #endregion

		#region Member Schema
		
		/// <summary>
		/// Hides the base MemberSchema; both elements stay null until InitSchema completes the
		/// schema.
		/// </summary>
		new public class MemberSchema : SellenorDBEntity.MemberSchema
		{
      public static SellenorRFLSchemaElement				TrDocumentOv			{ get; internal set; }
      public static SellenorRFLSchemaElement				TrImage			{ get; internal set; }

		}
		#endregion

  }
}
