/*
 * Persists one string attribute, Displayname, for the general settings of a dynamic view, per its
 * summary. The schema is created on first request and is completed only when ignoreInitialization
 * is false; completing it sets the parent schema, the class key and the single Displayname
 * element. The setter passes the old and new value to SetChanged before storing. The copy
 * constructor carries Displayname into clones made through CloneRFL.
 */
using System;
using System.Diagnostics;

using MelvoRa.Gemini;


namespace TC{
  /// <summary>
  /// <i>Generelle Einstellungen zur Dynamic View</i>
  /// </summary>
  public class ViewGeneralSettings:SellenorDBEntityTC{
  /* ********************************************************************
      ATTRIBUTE
     ********************************************************************
  */
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private String m_wstrDisplayname = "";


  /* ********************************************************************
      STATIC
     ********************************************************************
  */
	  private static SellenorRFLSchema _schema = null;

	  /// <summary>
	  /// Works in two stages: the schema object is created once, then filled unless the caller
	  /// passed true or the schema is already Complete.
	  /// </summary>
	  private static void InitSchema(Boolean ignoreInitialization){

      if(_schema == null){

        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "fegvs","ViewGeneralSettings",@"urn:schemas:group-ag:content-classes:viewgeneralsettings","ViewGeneralSettings",typeof(ViewGeneralSettings).Namespace);
      }

      if (!ignoreInitialization && !(_schema.Complete)) {
        _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "fegvs";
        // This is the only element, and its MemberSchema property stays null until this line runs.
        MemberSchema.Displayname = _schema.AddSchemaElement(typeof(String), "Displayname", 0L);

        _schema.Complete = true;
      }
	  }


    /// <summary>
    /// <i>Visu_Setting_i Name und Wert</i>
    /// </summary>
    public String Displayname{
      get{

        return m_wstrDisplayname;
      }

      set{

        //  Changed single valued attribute
        SetChanged(MemberSchema.Displayname, m_wstrDisplayname, value);

        // The name is assigned after SetChanged, so that call still receives the previous name as
        // the old value.
        m_wstrDisplayname = value;
      }
    }


  /* ********************************************************************
      INITIALIZATION
     ********************************************************************
  */
    public ViewGeneralSettings(){
    }


    public ViewGeneralSettings(ViewGeneralSettings other) : base(other){
			m_wstrDisplayname = other.m_wstrDisplayname;
    }


    public static new SellenorRFLSchema ClassSchema{
      get{
        return GetRFLClassSchema(false);
      }
    }


    public static SellenorRFLSchema GetRFLClassSchema(Boolean ignoreInitialization){

      InitSchema(ignoreInitialization);
      return _schema;
    }


    public override SellenorRFLSchema Schema{
      get{
        return _schema;
      }
    }


    /// <summary>
    /// Casts the result of the virtual CloneRFL back to the concrete type.
    /// </summary>
    public new ViewGeneralSettings Clone(){

      return (ViewGeneralSettings)CloneRFL();
    }


    public override SellenorReflection CloneRFL(){

      return new ViewGeneralSettings(this);
    }


    private static SellenorReflection CreateRFL(){

      return new ViewGeneralSettings();
    }


  /* ********************************************************************
      MEMBER SCHEMA
     ********************************************************************
  */
    public new class MemberSchema : SellenorDBEntityTC.MemberSchema  {
      public static SellenorRFLSchemaElement Displayname{
        get;
        internal set;
      }
    }
  }
}
