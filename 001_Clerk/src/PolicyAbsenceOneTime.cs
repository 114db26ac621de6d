using System.Diagnostics;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
namespace Clerk{
///<summary>As PolicyAbsence (one-time), but with retroactive fields.</summary>
public class PolicyAbsenceOneTime:PolicyAbsence {
   ///<summary>Initalizes the static RFL-Schema of this class</summary>
   private static void InitSchema(bool ignoreInitialization) {
      if (_schema==null)
        _schema=SellenorRFLSchema.Create(CreateRFL,"polabso","PolicyAbsenceOneTime","urn:schemas:group-ag:content-classes:policyabsenceonetime","PolicyAbsenceOneTime",typeof(PolicyAbsenceOneTime).Namespace);
      if (!ignoreInitialization&&!_schema.Complete) {
         _schema.Parent=PolicyAbsence.GetRFLClassSchema(false);
         _schema.Tags["classkey"]="polabso";
         MemberSchema.ForwardRetroactiveDeputy=_schema.AddSchemaElement(typeof(System.Int64),"ForwardRetroactiveDeputy",0);
         MemberSchema.ForwardRetroactiveDeputy.Tags["gemini::enumtypename"]="PolicyPermission";
         MemberSchema.NotifyRetroactiveSender=_schema.AddSchemaElement(typeof(System.Int64),"NotifyRetroactiveSender",0);
         MemberSchema.NotifyRetroactiveSender.Tags["gemini::enumtypename"]="PolicyPermission";
         MemberSchema.SenderNotificationRetro=_schema.AddSchemaElement(typeof(System.Int64),"SenderNotificationRetro",0);
         MemberSchema.SenderNotificationRetro.Tags["gemini::enumtypename"]="PolicyPermission";
         MemberSchema.SenderNotificationRetroExternal=_schema.AddSchemaElement(typeof(System.Int64),"SenderNotificationRetroExternal",0);
         MemberSchema.SenderNotificationRetroExternal.Tags["gemini::enumtypename"]="PolicyPermission";
         MemberSchema.Template=_schema.AddRelationSchemaElement(typeof(AbsenceOneTime),"Template_RefID",AbsenceOneTime.GetRFLClassSchema(true),"Policy");
         MemberSchema.Template.Tags["aggregate"]="aggregate";
         MemberSchema.Template.Tags["oppositereferencename"]="Policy";
         MemberSchema.Template.Tags["gemini::reftype"]="single";
         MemberSchema.Template.Tags["gemini::reversereftype"]="single";
         _schema.Complete=true;
      }
   }
   ///<summary>Gets or sets the value for 'ForwardRetroactiveDeputy'.</summary>
   public System.Int64 ForwardRetroactiveDeputy {
      get {
         return m_enuForwardRetroactiveDeputy;
      }
      set {
         SetChanged(MemberSchema.ForwardRetroactiveDeputy,m_enuForwardRetroactiveDeputy,value);
         m_enuForwardRetroactiveDeputy=value;
      }
   }
   ///<summary>Gets or sets the value for 'NotifyRetroactiveSender'.</summary>
   public System.Int64 NotifyRetroactiveSender {
      get {
         return m_enuNotifyRetroactiveSender;
      }
      set {
         SetChanged(MemberSchema.NotifyRetroactiveSender,m_enuNotifyRetroactiveSender,value);
         m_enuNotifyRetroactiveSender=value;
      }
   }
   ///<summary>Gets or sets the value for 'SenderNotificationRetro'.</summary>
   public System.Int64 SenderNotificationRetro {
      get {
         return m_enuSenderNotificationRetro;
      }
      set {
         SetChanged(MemberSchema.SenderNotificationRetro,m_enuSenderNotificationRetro,value);
         m_enuSenderNotificationRetro=value;
      }
   }
   ///<summary>Gets or sets the value for 'SenderNotificationRetroExternal'.</summary>
   public System.Int64 SenderNotificationRetroExternal {
      get {
         return m_enuSenderNotificationRetroExternal;
      }
      set {
         SetChanged(MemberSchema.SenderNotificationRetroExternal,m_enuSenderNotificationRetroExternal,value);
         m_enuSenderNotificationRetroExternal=value;
      }
   }
   ///<summary>Gets or sets the value for the reference 'Template' to AbsenceOneTime (type=aggregate opp.refname=Policy)</summary>
   public Clerk.AbsenceOneTime Template {
      get {
         return Contexts.GetInstance<Clerk.AbsenceOneTime>(DBContext,m_refTemplate);
      }
      set {
         var l_lngValueID=Contexts.GetObjectID(value);
         SetChanged(MemberSchema.Template,m_refTemplate,l_lngValueID);
         m_refTemplate=l_lngValueID;
      }
   }
   ///<summary>Gets or sets the reference ID for the 'Template' to 'AbsenceOneTime' (type=aggregate opp.refname=Policy)</summary>
   public System.Int64 Template_RefID {
      get {
         return m_refTemplate;
      }
      set {
         SetChanged(MemberSchema.Template,m_refTemplate,value);
         m_refTemplate=value;
      }
   }
   ///<summary>Initializes a new instance of the <see cref="PolicyAbsenceOneTime"/> class.</summary>
   public PolicyAbsenceOneTime():base() {
      m_enuForwardRetroactiveDeputy=0;
      m_enuNotifyRetroactiveSender=0;
      m_enuSenderNotificationRetro=0;
      m_enuSenderNotificationRetroExternal=0;
      m_refTemplate=0;
   }
   ///<summary>Initalizes a new instance of the <see cref="PolicyAbsenceOneTime"/> class using another instance.</summary>
   public PolicyAbsenceOneTime(PolicyAbsenceOneTime other):base(other) {
      m_enuForwardRetroactiveDeputy=other.m_enuForwardRetroactiveDeputy;
      m_enuNotifyRetroactiveSender=other.m_enuNotifyRetroactiveSender;
      m_enuSenderNotificationRetro=other.m_enuSenderNotificationRetro;
      m_enuSenderNotificationRetroExternal=other.m_enuSenderNotificationRetroExternal;
   }
   /// <summary>Gets the reflection schema for this class.</summary>
   public static SellenorRFLSchema ClassSchema {
      get {
         return GetRFLClassSchema(false);
      }
   }
   /// <summary>Gets the reflection-schema for this class or initializes the it.</summary>
   /// <param name="ignoreInitialization">if set to <c>true</c> [ignore initialization].</param>
   /// <returns>the value</returns>
   /// <autogenerated>true</autogenerated>
   /// <design>true</design>
   public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
      ///<design>depends="gemini::component::initrfl"</design>
      InitSchema(ignoreInitialization);
      return _schema;
   }
   /// <summary>Gets the reflection schema for this class.</summary>
   public override SellenorRFLSchema Schema {
      get {
         return _schema;
      }
   }
   /// <summary>Returns a typed clone of this instance.</summary>
   public new Clerk.PolicyAbsenceOneTime Clone() {
      return (Clerk.PolicyAbsenceOneTime)CloneRFL();
   }
   /// <summary>Returns a clone of this class.</summary>
   public override SellenorReflection CloneRFL() {
      return new PolicyAbsenceOneTime(this);
   }
   /// <summary>Creates the RFL.</summary>
   private static SellenorReflection CreateRFL() {
      return new PolicyAbsenceOneTime();
   }
   ///<summary>Member schema for class 'PolicyAbsenceOneTime'</summary>
   public new class MemberSchema:Clerk.PolicyAbsence.MemberSchema {
      public static SellenorRFLSchemaElement ForwardRetroactiveDeputy {
         get;
         internal set;
      }
      public static SellenorRFLSchemaElement NotifyRetroactiveSender {
         get;
         internal set;
      }
      public static SellenorRFLSchemaElement SenderNotificationRetro {
         get;
         internal set;
      }
      public static SellenorRFLSchemaElement SenderNotificationRetroExternal {
         get;
         internal set;
      }
      public static SellenorRFLSchemaElement Template {
         get;
         internal set;
      }
   }
   ///<summary>Debugging display in Visualstudio</summary>
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   private System.Int64 m_enuForwardRetroactiveDeputy;
   ///<summary>Debugging display in Visualstudio</summary>
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   private System.Int64 m_enuNotifyRetroactiveSender;
   ///<summary>Debugging display in Visualstudio</summary>
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   private System.Int64 m_enuSenderNotificationRetro;
   ///<summary>Debugging display in Visualstudio</summary>
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   private System.Int64 m_enuSenderNotificationRetroExternal;
   ///<summary>Debugging display in Visualstudio</summary>
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   private System.Int64 m_refTemplate;
   private static MelvoRa.Gemini.SellenorRFLSchema _schema;
}
}
