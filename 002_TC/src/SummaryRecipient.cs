/*
 * Defines a database entity derived from SellenorDBEntityTC with two text columns, RecipientId and
 * RequestLink, and a reference to a LocItem stored as a long ID. Its static schema is created on
 * first request. It is completed only through ClassSchema or GetRFLClassSchema(false), which adds
 * the parent schema, the class key tag and one element per member to the nested MemberSchema
 * class. The setters pass those elements, with the old and new values, to SetChanged before
 * storing, and the Item property resolves its ID through the DBContext on each read.
 */
using MelvoRa.Gemini;

namespace TC
{
   public class SummaryRecipient:SellenorDBEntityTC
   {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private string m_wstrRecipientId = "";
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private string m_wstrRequestLink = "";
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private long m_refItem = 0;



      private static SellenorRFLSchema _schema = null;
      /// <summary>
      /// Follows the same two-stage rule. With true, only the bare schema is created; with false,
      /// the parent and elements are added once, after which Complete stops any repeat.
      /// </summary>
      private static void InitSchema (bool ignoreInitialization)
      {
         if (_schema == null)
            _schema = SellenorRFLSchema.Create(CreateRFL, "suda", "SummaryRecipient", "urn:schemas:group-ag:content-classes:summaryrecipient", "SummaryRecipient", typeof(SummaryRecipient).Namespace);
         if ( ! ignoreInitialization  &&  ! _schema.Complete)
         {
            _schema.Parent          = SellenorDBEntityTC.GetRFLClassSchema(ignoreInitialization);
            _schema.Tags["classkey"]= "suda";
            MemberSchema.RecipientId= _schema.AddSchemaElement(typeof(string),       "RecipientId",        0  );
            MemberSchema.RequestLink= _schema.AddSchemaElement(typeof(string),       "RequestLink",        0  );
            // Fetches the LocItem schema with true, so this call adds no element to it. Recipients
            // is the name given for the other side. Besides the single and multi reference kinds,
            // this element also carries a gemini::generated tag.
            MemberSchema.Item       = _schema.AddRelationSchemaElement(typeof(LocItem), "Item_RefID", LocItem.GetRFLClassSchema(true), "Recipients"); MemberSchema.Item.Tags["gemini::generated"]
                                                                                                                                                                                                 = "true"; MemberSchema.Item.Tags["gemini::reftype"]
                                                                                                                                                                                                                                                                                    = "single"; MemberSchema.Item.Tags["gemini::reversereftype"]
                                                                                                                                                                                                                                                                                                                                                                                        = "multi";
            _schema.Complete                = true;
         }
      }


      /// <summary>
      /// The SQL column 'RECIPIENTID'; SINGLE_TEXT; default: ""
      /// </summary>
      public string RecipientId
      {
         get { return this.m_wstrRecipientId; }
         // Reads the old value for SetChanged before the assignment, as every setter here does.
         set { this.SetChanged(MemberSchema.RecipientId, this.m_wstrRecipientId, value); this.m_wstrRecipientId = value; }
      }

      /// <summary>
      /// The SQL column 'REQUESTLINK'; SINGLE_TEXT; default: ""
      /// </summary>
      public string RequestLink
      {
         get { return this.m_wstrRequestLink; }
         set { this.SetChanged(MemberSchema.RequestLink, this.m_wstrRequestLink, value); this.m_wstrRequestLink = value; }
      }

      /// <summary>
      /// All recipients (summaries.
      /// </summary>
      public LocItem Item
      {
         get { return Contexts.GetInstance<LocItem>(this.DBContext, this.m_refItem); }
         // Stores the ID from Contexts.GetObjectID rather than the object itself, so Item and
         // Item_RefID work on the same field.
         set { long lngExpectedOldValue = Contexts.GetObjectID(value); this.SetChanged(MemberSchema.Item, this.m_refItem, lngExpectedOldValue); this.m_refItem = lngExpectedOldValue; }
      }
      /// <summary>
      /// The SQL column 'Item_REFID'
      /// </summary>
      public long Item_RefID
      {
         get { return this.m_refItem; }
         set { this.SetChanged(MemberSchema.Item, this.m_refItem, value); this.m_refItem = value; }
      }
      public class MemberSchema:SellenorDBEntityTC.MemberSchema
      {
         public static SellenorRFLSchemaElement RecipientId{get; internal set;}
         public static SellenorRFLSchemaElement RequestLink{get; internal set;}
         public static SellenorRFLSchemaElement Item      {get; internal set;} // All recipients (summaries.
      }
      public SummaryRecipient()
      {
      }
      /// <summary>
      /// Copies only the two text fields after the base copy; m_refItem keeps its initial 0.
      /// </summary>
      public SummaryRecipient(SummaryRecipient other)
      :
         base(other)
      {
         this.m_wstrRecipientId= other.m_wstrRecipientId;
         this.m_wstrRequestLink= other.m_wstrRequestLink;
      }
      public static SellenorRFLSchema ClassSchema
      {
         get { return GetRFLClassSchema(false); }
      }
      public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
      {
         InitSchema(ignoreInitialization);
         return _schema;
      }
      /// <summary>
      /// Returns the static field without calling InitSchema.
      /// </summary>
      public override SellenorRFLSchema Schema
      {
         get { return _schema; }
      }
      public new SummaryRecipient Clone()
      {
         return (SummaryRecipient)this.CloneRFL();
      }
      public override SellenorReflection CloneRFL()
      {
         return new SummaryRecipient(this);
      }
      private static SellenorReflection CreateRFL()
      {
         return new SummaryRecipient();
      }
   }
}
