using System.Diagnostics;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
namespace Clerk{
///<summary><para>This component provides functionality for managing the  Classes "PolicyAbsence", "PolicyAbsenceOneTime" and "PolicyAbsencePeriodic".</para></summary>
public class PolicyAbsence:PolicyItem {
   ///<summary>Initalizes the static RFL-Schema of this class</summary>
   private static void InitSchema(bool ignoreInitialization) {
      if (_schema==null)
        _schema=SellenorRFLSchema.Create(CreateRFL,"polabs","PolicyAbsence","urn:schemas:group-ag:content-classes:policyabsence","PolicyAbsence",typeof(PolicyAbsence).Namespace);
      if (!ignoreInitialization&&!_schema.Complete) {
         _schema.Parent=PolicyItem.GetRFLClassSchema(false);
         _schema.Tags["classkey"]="polabs";
         MemberSchema.DateFormat=_schema.AddSchemaElement(typeof(System.String),"DateFormat",0);
         MemberSchema.DateTimeFormat=_schema.AddSchemaElement(typeof(System.String),"DateTimeFormat",0);
         MemberSchema.Deputy=_schema.AddSchemaElement(typeof(System.Int64),"Deputy",0);
         MemberSchema.Deputy.Tags["gemini::enumtypename"]="PolicyPermission";
         MemberSchema.DeputyNotification=_schema.AddSchemaElement(typeof(System.Int64),"DeputyNotification",0);
         MemberSchema.DeputyNotification.Tags["gemini::enumtypename"]="PolicyPermission";
         MemberSchema.ForwardToDeputy=_schema.AddSchemaElement(typeof(System.Int64),"ForwardToDeputy",0);
         MemberSchema.ForwardToDeputy.Tags["gemini::enumtypename"]="PolicyPermission";
         MemberSchema.NotificationFrequency=_schema.AddSchemaElement(typeof(System.Int64),"NotificationFrequency",0);
         MemberSchema.NotificationFrequency.Tags["gemini::enumtypename"]="PolicyPermission";
         MemberSchema.NotifySender=_schema.AddSchemaElement(typeof(System.Int64),"NotifySender",0);
         MemberSchema.NotifySender.Tags["gemini::enumtypename"]="PolicyPermission";
         MemberSchema.Rules=_schema.AddSchemaElement(typeof(System.Int64),"Rules",0);
         MemberSchema.Rules.Tags["gemini::enumtypename"]="PolicyPermission";
         MemberSchema.SenderNotification=_schema.AddSchemaElement(typeof(System.Int64),"SenderNotification",0);
         MemberSchema.SenderNotification.Tags["gemini::enumtypename"]="PolicyPermission";
         MemberSchema.SenderNotificationExternal=_schema.AddSchemaElement(typeof(System.Int64),"SenderNotificationExternal",0);
         MemberSchema.SenderNotificationExternal.Tags["gemini::enumtypename"]="PolicyPermission";
         MemberSchema.TimeFormat=_schema.AddSchemaElement(typeof(System.String),"TimeFormat",0);
         MemberSchema.TimeframeLimit=_schema.AddSchemaElement(typeof(MelvoRa.Cymerel.SellenorDuration),"TimeframeLimit",0);
         MemberSchema.Timezone=_schema.AddSchemaElement(typeof(System.Int64),"Timezone",0);
         MemberSchema.Timezone.Tags["gemini::enumtypename"]="PolicyPermission";
         MemberSchema.AbsenceEffective=_schema.AddPureRelationElement("AbsenceEffective",Absence.GetRFLClassSchema(true),"EffectivePolicy",string.Empty);
         MemberSchema.AbsenceEffective.Tags["gemini::generated"]="true";
         MemberSchema.AbsenceEffective.Tags["gemini::reftype"]="single";
         MemberSchema.AbsenceEffective.Tags["gemini::reversereftype"]="single";
         _schema.Complete=true;
      }
   }
   ///<summary>Gets or sets the value for 'DateFormat'.</summary>
   public System.String DateFormat {
      get {
         return m_wstrDateFormat;
      }
      set {
         SetChanged(MemberSchema.DateFormat,m_wstrDateFormat,value);
         m_wstrDateFormat=value;
      }
   }
   ///<summary>Gets or sets the value for 'DateTimeFormat'.</summary>
   public System.String DateTimeFormat {
      get {
         return m_wstrDateTimeFormat;
      }
      set {
         SetChanged(MemberSchema.DateTimeFormat,m_wstrDateTimeFormat,value);
         m_wstrDateTimeFormat=value;
      }
   }
   ///<summary>Gets or sets the value for 'Deputy'.</summary>
   public System.Int64 Deputy {
      get {
         return m_enuDeputy;
      }
      set {
         SetChanged(MemberSchema.Deputy,m_enuDeputy,value);
         m_enuDeputy=value;
      }
   }
   ///<summary>Gets or sets the value for 'DeputyNotification'.</summary>
   public System.Int64 DeputyNotification {
      get {
         return m_enuDeputyNotification;
      }
      set {
         SetChanged(MemberSchema.DeputyNotification,m_enuDeputyNotification,value);
         m_enuDeputyNotification=value;
      }
   }
   ///<summary>Gets or sets the value for 'ForwardToDeputy'.</summary>
   public System.Int64 ForwardToDeputy {
      get {
         return m_enuForwardToDeputy;
      }
      set {
         SetChanged(MemberSchema.ForwardToDeputy,m_enuForwardToDeputy,value);
         m_enuForwardToDeputy=value;
      }
   }
   ///<summary>Gets or sets the value for 'NotificationFrequency'.</summary>
   public System.Int64 NotificationFrequency {
      get {
         return m_enuNotificationFrequency;
      }
      set {
         SetChanged(MemberSchema.NotificationFrequency,m_enuNotificationFrequency,value);
         m_enuNotificationFrequency=value;
      }
   }
   ///<summary>Gets or sets the value for 'NotifySender'.</summary>
   public System.Int64 NotifySender {
      get {
         return m_enuNotifySender;
      }
      set {
         SetChanged(MemberSchema.NotifySender,m_enuNotifySender,value);
         m_enuNotifySender=value;
      }
   }
   ///<summary>Gets or sets the value for 'Rules'.</summary>
   public System.Int64 Rules {
      get {
         return m_enuRules;
      }
      set {
         SetChanged(MemberSchema.Rules,m_enuRules,value);
         m_enuRules=value;
      }
   }
   ///<summary>Gets or sets the value for 'SenderNotification'.</summary>
   public System.Int64 SenderNotification {
      get {
         return m_enuSenderNotification;
      }
      set {
         SetChanged(MemberSchema.SenderNotification,m_enuSenderNotification,value);
         m_enuSenderNotification=value;
      }
   }
   ///<summary>Gets or sets the value for 'SenderNotificationExternal'.</summary>
   public System.Int64 SenderNotificationExternal {
      get {
         return m_enuSenderNotificationExternal;
      }
      set {
         SetChanged(MemberSchema.SenderNotificationExternal,m_enuSenderNotificationExternal,value);
         m_enuSenderNotificationExternal=value;
      }
   }
   ///<summary>Gets or sets the value for 'TimeFormat'.</summary>
   public System.String TimeFormat {
      get {
         return m_wstrTimeFormat;
      }
      set {
         SetChanged(MemberSchema.TimeFormat,m_wstrTimeFormat,value);
         m_wstrTimeFormat=value;
      }
   }
   ///<summary>Gets or sets the value for 'TimeframeLimit'.</summary>
   public MelvoRa.Cymerel.SellenorDuration TimeframeLimit {
      get {
         return m_durTimeframeLimit;
      }
      set {
         SetChanged(MemberSchema.TimeframeLimit,m_durTimeframeLimit,value);
         m_durTimeframeLimit=value;
      }
   }
   ///<summary>Gets or sets the value for 'Timezone'.</summary>
   public System.Int64 Timezone {
      get {
         return m_enuTimezone;
      }
      set {
         SetChanged(MemberSchema.Timezone,m_enuTimezone,value);
         m_enuTimezone=value;
      }
   }
   ///<summary>Gets or sets the value for 'AbsenceEffective'. This is a pure relation element, because the reference is managed from the other side ('Absence').</summary>
   public Clerk.Absence AbsenceEffective {
      get {
         return Contexts.GetInstanceFrom<Clerk.Absence>(DBContext,Clerk.Absence.MemberSchema.EffectivePolicy,ObjectID);
      }
      set {
         var l_objOldValue=AbsenceEffective;
         if (l_objOldValue!=value&&l_objOldValue!=null)
            l_objOldValue.EffectivePolicy=null;
         if (value!=null)
            value.EffectivePolicy=this;
      }
   }
   ///<summary>Initializes a new instance of the <see cref="PolicyAbsence"/> class.</summary>
   public PolicyAbsence():base() {
      m_wstrDateFormat="";
      m_wstrDateTimeFormat="";
      m_enuDeputy=0;
      m_enuDeputyNotification=0;
      m_enuForwardToDeputy=0;
      m_enuNotificationFrequency=0;
      m_enuNotifySender=0;
      m_enuRules=0;
      m_enuSenderNotification=0;
      m_enuSenderNotificationExternal=0;
      m_wstrTimeFormat="";
      m_durTimeframeLimit=MelvoRa.Cymerel.SellenorDuration.Zero;
      m_enuTimezone=0;
      m_wstrDateFormat="yyyy-MM-dd";
      m_wstrDateTimeFormat="yyyy-MM-dd'T'HH':'mm':'ss";
      m_wstrTimeFormat="HH':'mm':'ss";
      m_durTimeframeLimit=MelvoRa.Cymerel.SellenorDuration.Parse("730#00:00:00");
   }
   ///<summary>Initalizes a new instance of the <see cref="PolicyAbsence"/> class using another instance.</summary>
   public PolicyAbsence(PolicyAbsence other):base(other) {
      m_wstrDateFormat=other.m_wstrDateFormat;
      m_wstrDateTimeFormat=other.m_wstrDateTimeFormat;
      m_enuDeputy=other.m_enuDeputy;
      m_enuDeputyNotification=other.m_enuDeputyNotification;
      m_enuForwardToDeputy=other.m_enuForwardToDeputy;
      m_enuNotificationFrequency=other.m_enuNotificationFrequency;
      m_enuNotifySender=other.m_enuNotifySender;
      m_enuRules=other.m_enuRules;
      m_enuSenderNotification=other.m_enuSenderNotification;
      m_enuSenderNotificationExternal=other.m_enuSenderNotificationExternal;
      m_wstrTimeFormat=other.m_wstrTimeFormat;
      m_durTimeframeLimit=other.m_durTimeframeLimit;
      m_enuTimezone=other.m_enuTimezone;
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
   public new Clerk.PolicyAbsence Clone() {
      return (Clerk.PolicyAbsence)CloneRFL();
   }
   /// <summary>Returns a clone of this class.</summary>
   public override SellenorReflection CloneRFL() {
      return new PolicyAbsence(this);
   }
   /// <summary>Creates the RFL.</summary>
   private static SellenorReflection CreateRFL() {
      return new PolicyAbsence();
   }
   ///<summary>Member schema for class 'PolicyAbsence'</summary>
   public new class MemberSchema:Clerk.PolicyItem.MemberSchema {
      public static SellenorRFLSchemaElement DateFormat {
         get;
         internal set;
      }
      public static SellenorRFLSchemaElement DateTimeFormat {
         get;
         internal set;
      }
      public static SellenorRFLSchemaElement Deputy {
         get;
         internal set;
      }
      public static SellenorRFLSchemaElement DeputyNotification {
         get;
         internal set;
      }
      public static SellenorRFLSchemaElement ForwardToDeputy {
         get;
         internal set;
      }
      public static SellenorRFLSchemaElement NotificationFrequency {
         get;
         internal set;
      }
      public static SellenorRFLSchemaElement NotifySender {
         get;
         internal set;
      }
      public static SellenorRFLSchemaElement Rules {
         get;
         internal set;
      }
      public static SellenorRFLSchemaElement SenderNotification {
         get;
         internal set;
      }
      public static SellenorRFLSchemaElement SenderNotificationExternal {
         get;
         internal set;
      }
      public static SellenorRFLSchemaElement TimeFormat {
         get;
         internal set;
      }
      public static SellenorRFLSchemaElement TimeframeLimit {
         get;
         internal set;
      }
      public static SellenorRFLSchemaElement Timezone {
         get;
         internal set;
      }
      public static SellenorRFLSchemaElement AbsenceEffective {
         get;
         internal set;
      }
   }
   ///<summary>Debugging display in Visualstudio</summary>
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   private System.String m_wstrDateFormat;
   ///<summary>Debugging display in Visualstudio</summary>
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   private System.String m_wstrDateTimeFormat;
   ///<summary>Debugging display in Visualstudio</summary>
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   private System.Int64 m_enuDeputy;
   ///<summary>Debugging display in Visualstudio</summary>
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   private System.Int64 m_enuDeputyNotification;
   ///<summary>Debugging display in Visualstudio</summary>
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   private System.Int64 m_enuForwardToDeputy;
   ///<summary>Debugging display in Visualstudio</summary>
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   private System.Int64 m_enuNotificationFrequency;
   ///<summary>Debugging display in Visualstudio</summary>
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   private System.Int64 m_enuNotifySender;
   ///<summary>Debugging display in Visualstudio</summary>
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   private System.Int64 m_enuRules;
   ///<summary>Debugging display in Visualstudio</summary>
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   private System.Int64 m_enuSenderNotification;
   ///<summary>Debugging display in Visualstudio</summary>
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   private System.Int64 m_enuSenderNotificationExternal;
   ///<summary>Debugging display in Visualstudio</summary>
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   private System.String m_wstrTimeFormat;
   ///<summary>Debugging display in Visualstudio</summary>
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   private MelvoRa.Cymerel.SellenorDuration m_durTimeframeLimit;
   ///<summary>Debugging display in Visualstudio</summary>
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   private System.Int64 m_enuTimezone;
   private static MelvoRa.Gemini.SellenorRFLSchema _schema;
}
}
