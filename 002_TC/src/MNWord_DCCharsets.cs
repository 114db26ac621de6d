using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
  /// <summary>
  /// Generated code for content class MNWord_DCCharsets<br/>
  /// Overview of all aliases:<br/>
  /// <ul><li>formal name (used in a file marked up with MNWord_DCCharsets): CharsetCrit; schemaname CharsetCrit; used directly as property name in this class. It defines a reference to an object of class SpamDCCharset</li>
  /// <li>formal name (used in a file marked up with MNWord_DCCharsets): Charsetlist; schemaname Charsetlist; used directly as property name in this class. It defines a reference to an object of class WordList</li>
  /// <li>formal name CharsetCrit; property name CharsetCrit_RefID; This is the RefID of the referenced SpamDCCharset object</li>
  /// <li>formal name Charsetlist; property name Charsetlist_RefID; This is the RefID of the referenced WordList object</li></ul>
  /// </summary>
  public class MNWord_DCCharsets : SellenorDBEntityTCMN 
  {
    #region Fields
        /// <summary>
        /// Holds the RefID of the linked SpamDCCharset; 0 means none is linked.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        long m_refCharsetCrit;
        /// <summary>
        /// Holds the RefID of the linked WordList; 0 means none is linked.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        long m_refCharsetlist;
    #endregion Fields

    #region Initialization
    /// <summary>
    /// Shared by all instances. It stays null until InitSchema first runs.
    /// </summary>
    static private SellenorRFLSchema _schema;

    /// <summary>
    /// Initializes the class once, including parent classes, additional references and tags
    /// </summary>
    /// <param name="ignoreInitialization">if <c>true</c> only the class definition is retrieved again from the application basis</param>
    static void InitSchema(Boolean ignoreInitialization)
    {
      // The schema object is created on the first call whatever the flag is, so a call with true
      // still returns a non-null schema.
      if (_schema == null)
        _schema = SellenorRFLSchema.CreateMN(new SellenorRFLSchema.GeminiFactory(CreateRFL), 
                                        "wordsdcch", "MNWord_DCCharsets",
                                        "urn:schemas:group-ag:content-classes:mnword_dccharsets",
                                        "MNWord_DCCharsets", typeof(MNWord_DCCharsets).Namespace);

      // add all tags, references, and properties that only can be added at runtime and not at generation
      if ((!ignoreInitialization) && (!_schema.Complete))
      {
        // The parent schema is taken with false, so the base class is completed first.
        _schema.Parent = SellenorDBEntityTCMN.GetRFLClassSchema(false);

        _schema.Tags["classkey"] = "wordsdcch";
        
        _schema.Tags["gemini::generated"] = "true";

        

        // create references
          MemberSchema.CharsetCrit = _schema.AddRelationSchemaElement(typeof(SpamDCCharset), "CharsetCrit_RefID", SpamDCCharset.GetRFLClassSchema(true), "CharsetLists");
            // Both ends are marked as many, which makes this class a link table between
            // SpamDCCharset and WordList.
            MemberSchema.CharsetCrit.Tags["gemini::reversereftype"] = "multi";
            MemberSchema.CharsetCrit.Tags["gemini::reftype"] = "mn";
      
          // "CharsetCrits" names the reverse collection on WordList.
          MemberSchema.Charsetlist = _schema.AddRelationSchemaElement(typeof(WordList), "Charsetlist_RefID", WordList.GetRFLClassSchema(true), "CharsetCrits");
            MemberSchema.Charsetlist.Tags["gemini::reversereftype"] = "multi";
            MemberSchema.Charsetlist.Tags["gemini::reftype"] = "mn";
      

        // Set only after both relations are added. If an earlier step throws, a later call with
        // false repeats the block.
        _schema.Complete = true;


      }
    } //InitSchema
    #endregion Initialization
    #region Properties

        /// <summary>
        /// Get or sets the referenced object of type SpamDCCharset<br/> according to the ID CharsetCrit_RefID
        /// </summary>
        public SpamDCCharset CharsetCrit
        {
          // The object is resolved through DBContext on every read.
          get { return (SpamDCCharset)(Contexts.GetInstance<SpamDCCharset>(DBContext, m_refCharsetCrit)); }
          // SetChanged has to see the old ID, so it runs before the assignment.
          set { long objID = Contexts.GetObjectID(value); SetChanged(MNWord_DCCharsets.MemberSchema.CharsetCrit, m_refCharsetCrit, objID); m_refCharsetCrit = objID; }
        }


        /// <summary>
        /// Get or sets the spelling ID in CharsetCrit directive MNWord_DCCharsets verbatim.<br/>Normally, do not use this property directly. Use the<br/> referenced object property CharsetCrit instead
        /// </summary>
        public long CharsetCrit_RefID
        {
          get { return m_refCharsetCrit;  }
          // Writes the ID directly, but records the change under the same element as CharsetCrit.
          set { SetChanged(MNWord_DCCharsets.MemberSchema.CharsetCrit, m_refCharsetCrit, value); m_refCharsetCrit = value; }
        }

    #region RFL
    /// <summary>
    /// The elements are null until InitSchema has run with false.
    /// </summary>
    public class MemberSchema : SellenorDBEntity.MemberSchema
    {
        static public SellenorRFLSchemaElement CharsetCrit { get; internal set; }
        static public SellenorRFLSchemaElement Charsetlist { get; internal set; }
    } //MemberSchema
    #endregion RFL

        /// <summary>
        /// Get or sets the referenced object of type WordList<br/> according to the ID Charsetlist_RefID
        /// </summary>
        public WordList Charsetlist
        {
          get { return (WordList)(Contexts.GetInstance<WordList>(DBContext, m_refCharsetlist)); }
          // SetChanged must run before the field is assigned, so that it still sees the previous
          // ID.
          set { long objID = Contexts.GetObjectID(value); SetChanged(MNWord_DCCharsets.MemberSchema.Charsetlist, m_refCharsetlist, objID); m_refCharsetlist = objID; }
        }


        /// <summary>
        /// Get or sets the spelling ID in Charsetlist directive MNWord_DCCharsets verbatim.<br/>Normally, do not use this property directly. Use the<br/> referenced object property Charsetlist instead
        /// </summary>
        public long Charsetlist_RefID
        {
          get { return m_refCharsetlist;  }
          // The change is recorded under the same element as Charsetlist.
          set { SetChanged(MNWord_DCCharsets.MemberSchema.Charsetlist, m_refCharsetlist, value); m_refCharsetlist = value; }
        }

    #endregion Properties
    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="MNWord_DCCharsets">MNWord_DCCharsets</see> class
    /// </summary>
    public MNWord_DCCharsets()
      : base()
    {
      // An ID of 0 marks the reference as unset.
      m_refCharsetCrit = 0;
      m_refCharsetlist = 0;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MNWord_DCCharsets">MNWord_DCCharsets</see> class
    /// </summary>
    /// <param name="other">The MNWord_DCCharsets to be cloned</param>
    public MNWord_DCCharsets(MNWord_DCCharsets other)
      : base(other)
    { }
    #endregion Construction

    #region Schema

    /// <summary>
    /// Gets instance class schema currently present in the application basis
    /// </summary>
    public static SellenorRFLSchema ClassSchema { get { return (GetRFLClassSchema(false)); } }


    /// <summary>
    /// Gets the class schema of MNWord_DCCharsets which is present in the application basis.<br/>This schema is used to create and compare any class instance
    /// </summary>
    /// <param name="ignoreInitialization">If true, the schema currently present in the application basis is not modified. Otherwise it is updated.</param>
    /// <returns>the class schema of MNWord_DCCharsets</returns>
    public static SellenorRFLSchema GetRFLClassSchema(Boolean ignoreInitialization)
    {
      // Calling with false completes the schema before it is returned.
      InitSchema(ignoreInitialization);
      return (_schema);
    } //GetRFLClassSchema


    /// <summary>
    /// Gets reflection schema for this object instance<br/>The returned class schema of MNWord_DCCharsets is equal to the result of GetRFLClassSchema(false)
    /// </summary>
    public override SellenorRFLSchema Schema { get { return (_schema); } }
    #endregion Schema

    #region CTOR
    public MNWord_DCCharsets Clone()
    {
      // The cast holds because CloneRFL always builds an MNWord_DCCharsets.
      return ((MNWord_DCCharsets) CloneRFL());
    } //Clone


    /// <summary>
    /// Gets a reflection proxy instance
    /// </summary>
    /// <returns>A reflection proxy instance</returns>
    public override SellenorReflection CloneRFL()
    {
      return new MNWord_DCCharsets(this);
    } //CloneRFL
    /// <summary>
    /// Creates an instance of this class without any additional initialization
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
      // Used as the schema factory, so it must not depend on any other initialization.
      return new MNWord_DCCharsets(); //Reflection
    }
    #endregion CTOR
  } //class MNWord_DCCharsets
} //namespace TC
