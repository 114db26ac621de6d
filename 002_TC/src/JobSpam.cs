/*
 * Models a spam-filtering job as a reflectable, persistable subclass of JobBase: eight scalar
 * settings, three single links to ActionSequence objects and two criteria collections. Each
 * member's metadata lives in a static schema that is built lazily the first time a
 * GetRFLClassSchema(false) call reaches InitSchema. Scalar setters hand the schema element, the
 * old value and the new value to SetChanged before storing. Links are kept as long object ids and
 * are resolved through Contexts within DBContext. The criteria collections are not stored here.
 * They are queried from the criteria side by matching their Job member to this object's ObjectID.
 */
namespace TC {
	using System.Diagnostics;
	using System.Collections.Generic;
	using MelvoRa.Gemini;

	/// <summary>
	/// found in namespace: TC
	/// </summary>
	public class JobSpam: JobBase {

//
// reflection information
//
		/// <summary>Nested class defining the members and attributes of this class.</summary>
		public new class MemberSchema: JobBase.MemberSchema {
			/// <summary>
			/// These elements are assigned only inside InitSchema when it runs with
			/// ignoreInitialization false, so they stay null until then. The property setters below
			/// pass them to SetChanged.
			/// </summary>
			public static SellenorRFLSchemaElement SCLHighVal { get; internal set; }
			public static SellenorRFLSchemaElement SCLMapping { get; internal set; }
			public static SellenorRFLSchemaElement SCLMediumVal { get; internal set; }
			public static SellenorRFLSchemaElement ThresholdAction1 { get; internal set; }
			public static SellenorRFLSchemaElement ThresholdAction2 { get; internal set; }
			public static SellenorRFLSchemaElement ThresholdAction3 { get; internal set; }
			public static SellenorRFLSchemaElement WriteExchangeSCL { get; internal set; }
			public static SellenorRFLSchemaElement WriteHeaderStars { get; internal set; }
			public static SellenorRFLSchemaElement ASSpamHigh { get; internal set; }
			public static SellenorRFLSchemaElement ASSpamLow { get; internal set; }
			public static SellenorRFLSchemaElement ASSpamMedium { get; internal set; }
			public static SellenorRFLSchemaElement CombinedCriteria { get; internal set; }
			public static SellenorRFLSchemaElement DefinitiveCriteria { get; internal set; }
		}

		/// <summary>
		/// This is one schema instance per class, shared by every JobSpam. It is created on first
		/// access and completed at most once, because Complete is set after the members are added.
		/// </summary>
		private static SellenorRFLSchema _schema;

		/// <summary>Initializes the class after successors' classes have been fully initialized. Called once only.</summary>
		/// <param name="ignoreInitialization">Prevents a second call from updating the schema.</param>
		private static void InitSchema(bool ignoreInitialization) {
			// The schema shell is created even when ignoreInitialization is true. Other classes
			// can therefore obtain a reference to it before its members exist. CreateRFL is passed
			// as the factory for empty instances.
			if (_schema == null) {
				_schema = SellenorRFLSchema.Create(CreateRFL, "josp", "JobSpam", "urn:schemas:group-ag:content-classes:jobspam", "JobSpam", typeof(JobSpam).Namespace);
			}
			// Members are built only on a call with ignoreInitialization false and only while the
			// schema is still incomplete. A call with true returns the bare shell. A repeated call
			// with false finds Complete set and does nothing more, which prevents the elements
			// from being added twice.
			if (!ignoreInitialization && (!_schema.Complete)) {
				// initialize this class' schema
				_schema.Parent = JobBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "josp";
				
				// build member schema
				MemberSchema.SCLHighVal = _schema.AddSchemaElement(typeof(long), "SCLHighVal", 0);
				// The scalar elements are registered with the same names as the public properties
				// and with a final argument of 0, as every scalar here is.
				MemberSchema.SCLMapping = _schema.AddSchemaElement(typeof(long), "SCLMapping", 0);
				MemberSchema.SCLMediumVal = _schema.AddSchemaElement(typeof(long), "SCLMediumVal", 0);
				MemberSchema.ThresholdAction1 = _schema.AddSchemaElement(typeof(long), "ThresholdAction1", 0);
				MemberSchema.ThresholdAction2 = _schema.AddSchemaElement(typeof(long), "ThresholdAction2", 0);
				MemberSchema.ThresholdAction3 = _schema.AddSchemaElement(typeof(long), "ThresholdAction3", 0);
				MemberSchema.WriteExchangeSCL = _schema.AddSchemaElement(typeof(bool), "WriteExchangeSCL", 0);
				MemberSchema.WriteHeaderStars = _schema.AddSchemaElement(typeof(bool), "WriteHeaderStars", 0);
				// The relation is stored in the ASSpamHigh_RefID id field and points to
				// ActionSequence, whose schema is fetched with true so only its shell is needed
				// here. "SpamHigh" is passed as the name of the opposite reference, and the tag
				// below repeats it.
				MemberSchema.ASSpamHigh = _schema.AddRelationSchemaElement(typeof(ActionSequence), "ASSpamHigh_RefID", ActionSequence.GetRFLClassSchema(true), "SpamHigh");
				MemberSchema.ASSpamHigh.Tags["aggregate"] = "aggregate";
				// ASSpamHigh, ASSpamLow and ASSpamMedium all carry the same XOR tag value,
				// "ActionSequence_group1", so they are grouped together under one key.
				MemberSchema.ASSpamHigh.Tags["XOR"] = "ActionSequence_group1";
				MemberSchema.ASSpamHigh.Tags["oppositereferencename"] = "SpamHigh";
				MemberSchema.ASSpamHigh.Tags["poco"] = "custom_impl";
				MemberSchema.ASSpamHigh.Tags["gemini::containment"] = "true";
				MemberSchema.ASSpamHigh.Tags["gemini::reftype"] = "single";
				MemberSchema.ASSpamHigh.Tags["gemini::reversereftype"] = "single";
				MemberSchema.ASSpamLow = _schema.AddRelationSchemaElement(typeof(ActionSequence), "ASSpamLow_RefID", ActionSequence.GetRFLClassSchema(true), "SpamLow");
				MemberSchema.ASSpamLow.Tags["aggregate"] = "aggregate";
				MemberSchema.ASSpamLow.Tags["XOR"] = "ActionSequence_group1";
				MemberSchema.ASSpamLow.Tags["oppositereferencename"] = "SpamLow";
				MemberSchema.ASSpamLow.Tags["poco"] = "custom_impl";
				MemberSchema.ASSpamLow.Tags["gemini::containment"] = "true";
				MemberSchema.ASSpamLow.Tags["gemini::reftype"] = "single";
				MemberSchema.ASSpamLow.Tags["gemini::reversereftype"] = "single";
				MemberSchema.ASSpamMedium = _schema.AddRelationSchemaElement(typeof(ActionSequence), "ASSpamMedium_RefID", ActionSequence.GetRFLClassSchema(true), "SpamMedium");
				MemberSchema.ASSpamMedium.Tags["aggregate"] = "aggregate";
				MemberSchema.ASSpamMedium.Tags["XOR"] = "ActionSequence_group1";
				MemberSchema.ASSpamMedium.Tags["oppositereferencename"] = "SpamMedium";
				MemberSchema.ASSpamMedium.Tags["poco"] = "custom_impl";
				MemberSchema.ASSpamMedium.Tags["gemini::containment"] = "true";
				MemberSchema.ASSpamMedium.Tags["gemini::reftype"] = "single";
				MemberSchema.ASSpamMedium.Tags["gemini::reversereftype"] = "single";
				// A pure relation has no id field in this class. The link is held by the criteria
				// objects through their "Job" member, and the tags mark it as many criteria on
				// this side and a single job on theirs. DefinitiveCriteria below follows the same
				// pattern for SpamDefCritBase.
				MemberSchema.CombinedCriteria = _schema.AddPureRelationElement("CombinedCriteria", SpamComCritBase.GetRFLClassSchema(true), "Job", string.Empty);
				MemberSchema.CombinedCriteria.Tags["gemini::reftype"] = "multi";
				MemberSchema.CombinedCriteria.Tags["gemini::reversereftype"] = "single";
				MemberSchema.DefinitiveCriteria = _schema.AddPureRelationElement("DefinitiveCriteria", SpamDefCritBase.GetRFLClassSchema(true), "Job", string.Empty);
				MemberSchema.DefinitiveCriteria.Tags["gemini::reftype"] = "multi";
				MemberSchema.DefinitiveCriteria.Tags["gemini::reversereftype"] = "single";

				// finalize this class' schema
				_schema.Complete = true;
			}
		}

//
// object attributes
//
		/// <summary>Data member variable.</summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngSCLHighVal;

		/// <summary>Getter and setter methods.</summary>
		public long SCLHighVal {
			get { return m_lngSCLHighVal; }
			// SetChanged is called before the assignment so that it still receives the previous
			// value of the field alongside the new one. Reversing the two statements would pass
			// the new value twice. Every scalar setter in this class follows the same order.
			set { SetChanged(MemberSchema.SCLHighVal, m_lngSCLHighVal, value); m_lngSCLHighVal = value; }
		}


		/// <summary>Data member variable.</summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngSCLMapping;

		/// <summary>Getter and setter methods.</summary>
		public long SCLMapping {
			get { return m_lngSCLMapping; }
			set { SetChanged(MemberSchema.SCLMapping, m_lngSCLMapping, value); m_lngSCLMapping = value; }
		}


		/// <summary>Data member variable.</summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngSCLMediumVal;

		/// <summary>Getter and setter methods.</summary>
		public long SCLMediumVal {
			get { return m_lngSCLMediumVal; }
			set { SetChanged(MemberSchema.SCLMediumVal, m_lngSCLMediumVal, value); m_lngSCLMediumVal = value; }
		}


		/// <summary>Data member variable.</summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngThresholdAction1;

		/// <summary>Getter and setter methods.</summary>
		public long ThresholdAction1 {
			get { return m_lngThresholdAction1; }
			set { SetChanged(MemberSchema.ThresholdAction1, m_lngThresholdAction1, value); m_lngThresholdAction1 = value; }
		}


		/// <summary>Data member variable.</summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngThresholdAction2;

		/// <summary>Getter and setter methods.</summary>
		public long ThresholdAction2 {
			get { return m_lngThresholdAction2; }
			set { SetChanged(MemberSchema.ThresholdAction2, m_lngThresholdAction2, value); m_lngThresholdAction2 = value; }
		}


		/// <summary>Data member variable.</summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngThresholdAction3;

		/// <summary>Getter and setter methods.</summary>
		public long ThresholdAction3 {
			get { return m_lngThresholdAction3; }
			set { SetChanged(MemberSchema.ThresholdAction3, m_lngThresholdAction3, value); m_lngThresholdAction3 = value; }
		}


		/// <summary>Data member variable.</summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnWriteExchangeSCL;

		/// <summary>Getter and setter methods.</summary>
		public bool WriteExchangeSCL {
			get { return m_blnWriteExchangeSCL; }
			set { SetChanged(MemberSchema.WriteExchangeSCL, m_blnWriteExchangeSCL, value); m_blnWriteExchangeSCL = value; }
		}


		/// <summary>Data member variable.</summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnWriteHeaderStars;

		/// <summary>Getter and setter methods.</summary>
		public bool WriteHeaderStars {
			get { return m_blnWriteHeaderStars; }
			set { SetChanged(MemberSchema.WriteHeaderStars, m_blnWriteHeaderStars, value); m_blnWriteHeaderStars = value; }
		}


		/// <summary>Data member variable.</summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refASSpamHigh; // object ref id

		/// <summary>Getter and setter methods.</summary>
		public ActionSequence ASSpamHigh {
			// Only the id is stored. Each read resolves the id m_refASSpamHigh against DBContext
			// through Contexts, so the object returned depends on that context and not on a cached
			// reference.
			get { return Contexts.GetInstance<ActionSequence>(DBContext, m_refASSpamHigh); }
			// The object is converted to its id with Contexts.GetObjectID before change reporting,
			// so SetChanged compares ids rather than objects. The same element is reported whether
			// the link is set through this property or through ASSpamHigh_RefID.
			set { long new_ref_id = Contexts.GetObjectID(value); SetChanged(MemberSchema.ASSpamHigh, m_refASSpamHigh, new_ref_id); m_refASSpamHigh = new_ref_id; }
		}

		/// <summary>Short form access method.</summary>
		public long ASSpamHigh_RefID {
			get { return m_refASSpamHigh; }
			// This property writes the raw id without resolving any object. It reports under the
			// same ASSpamHigh element as the object-valued property, and both forms share the one
			// field.
			set { SetChanged(MemberSchema.ASSpamHigh, m_refASSpamHigh, value); m_refASSpamHigh = value; }
		}


		/// <summary>Data member variable.</summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refASSpamLow; // object ref id

		/// <summary>Getter and setter methods.</summary>
		public ActionSequence ASSpamLow {
			// ASSpamLow reads and writes through m_refASSpamLow in the same way as ASSpamHigh.
			get { return Contexts.GetInstance<ActionSequence>(DBContext, m_refASSpamLow); }
			set { long new_ref_id = Contexts.GetObjectID(value); SetChanged(MemberSchema.ASSpamLow, m_refASSpamLow, new_ref_id); m_refASSpamLow = new_ref_id; }
		}

		/// <summary>Short form access method.</summary>
		public long ASSpamLow_RefID {
			get { return m_refASSpamLow; }
			set { SetChanged(MemberSchema.ASSpamLow, m_refASSpamLow, value); m_refASSpamLow = value; }
		}


		/// <summary>Data member variable.</summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refASSpamMedium; // object ref id

		/// <summary>Getter and setter methods.</summary>
		public ActionSequence ASSpamMedium {
			// ASSpamMedium reads and writes through m_refASSpamMedium in the same way as
			// ASSpamHigh.
			get { return Contexts.GetInstance<ActionSequence>(DBContext, m_refASSpamMedium); }
			set { long new_ref_id = Contexts.GetObjectID(value); SetChanged(MemberSchema.ASSpamMedium, m_refASSpamMedium, new_ref_id); m_refASSpamMedium = new_ref_id; }
		}

		/// <summary>Short form access method.</summary>
		public long ASSpamMedium_RefID {
			get { return m_refASSpamMedium; }
			set { SetChanged(MemberSchema.ASSpamMedium, m_refASSpamMedium, value); m_refASSpamMedium = value; }
		}


		/// <summary>Getter and setter methods.</summary>
		public SellenorDBCollection<SpamComCritBase> CombinedCriteria {
			// Each read builds the collection with a query in DBContext for SpamComCritBase
			// objects whose Job member equals this ObjectID. Nothing is cached in this class.
			get { return Contexts.GetInstances<SpamComCritBase>(DBContext, SpamComCritBase.MemberSchema.Job, ObjectID); }
			// Assigning a collection uses MaintenanceMode.Set, so the given collection is used as
			// the full set of criteria linked through Job to this ObjectID. This differs from the
			// Add and Remove methods below.
			set { Contexts.MaintainInstances<SpamComCritBase>(DBContext, value, SpamComCritBase.GetRFLClassSchema(true), SpamComCritBase.MemberSchema.Job, ObjectID, Contexts.MaintenanceMode.Set); }
		}

		/// <summary>Use to add multiple references. References managed by 'Other' will be added to this.</summary>
		public void CombinedCriteriaAdd(SellenorDBCollection<SpamComCritBase> others) {
			// MaintenanceMode.Add links the criteria in others to this job through their Job
			// member, with the same schema and member as the setter.
			Contexts.MaintainInstances<SpamComCritBase>(DBContext, others, SpamComCritBase.GetRFLClassSchema(true), SpamComCritBase.MemberSchema.Job, ObjectID, Contexts.MaintenanceMode.Add);	
		}
		/// <summary>Use to remove multiple references. References in 'Other' will be removed from instance's managed references.</summary>
		public void CombinedCriteriaRemove(SellenorDBCollection<SpamComCritBase> others) {
			// MaintenanceMode.Remove applies the same call in reverse, unlinking the criteria in
			// others from this job.
			Contexts.MaintainInstances<SpamComCritBase>(DBContext, others, SpamComCritBase.GetRFLClassSchema(true), SpamComCritBase.MemberSchema.Job, ObjectID, Contexts.MaintenanceMode.Remove);	
		}

		/// <summary>Getter and setter methods.</summary>
		public SellenorDBCollection<SpamDefCritBase> DefinitiveCriteria {
			// This works the same way as CombinedCriteria, but it queries SpamDefCritBase objects
			// through their own Job member.
			get { return Contexts.GetInstances<SpamDefCritBase>(DBContext, SpamDefCritBase.MemberSchema.Job, ObjectID); }
			set { Contexts.MaintainInstances<SpamDefCritBase>(DBContext, value, SpamDefCritBase.GetRFLClassSchema(true), SpamDefCritBase.MemberSchema.Job, ObjectID, Contexts.MaintenanceMode.Set); }
		}

		/// <summary>Use to add multiple references. References managed by 'Other' will be added to this.</summary>
		public void DefinitiveCriteriaAdd(SellenorDBCollection<SpamDefCritBase> others) {
			Contexts.MaintainInstances<SpamDefCritBase>(DBContext, others, SpamDefCritBase.GetRFLClassSchema(true), SpamDefCritBase.MemberSchema.Job, ObjectID, Contexts.MaintenanceMode.Add);	
		}
		/// <summary>Use to remove multiple references. References in 'Other' will be removed from instance's managed references.</summary>
		public void DefinitiveCriteriaRemove(SellenorDBCollection<SpamDefCritBase> others) {
			Contexts.MaintainInstances<SpamDefCritBase>(DBContext, others, SpamDefCritBase.GetRFLClassSchema(true), SpamDefCritBase.MemberSchema.Job, ObjectID, Contexts.MaintenanceMode.Remove);	
		}

		/// <summary>
		/// Every field is first reset to zero or false, and then five of them are overwritten with
		/// defaults. A new job starts with SCLHighVal 7, SCLMapping 3, SCLMediumVal 5 and both
		/// write flags true. The three ThresholdAction values and the three link ids stay 0. These
		/// direct field writes bypass SetChanged.
		/// </summary>
		public JobSpam(): base() {
			m_lngSCLHighVal = 0;
			m_lngSCLMapping = 0;
			m_lngSCLMediumVal = 0;
			m_lngThresholdAction1 = 0;
			m_lngThresholdAction2 = 0;
			m_lngThresholdAction3 = 0;
			m_blnWriteExchangeSCL = false;
			m_blnWriteHeaderStars = false;
			m_refASSpamHigh = 0;
			m_refASSpamLow = 0;
			m_refASSpamMedium = 0;
			m_lngSCLHighVal = 7;
			m_lngSCLMapping = 3;
			m_lngSCLMediumVal = 5;
			m_blnWriteExchangeSCL = true;
			m_blnWriteHeaderStars = true;
		}
		/// <summary>Initializes a new instance of the JobSpam class with this instance.</summary>
		public JobSpam(JobSpam other): base(other) {
			// After base(other) has run, the eight scalar fields are copied directly from the
			// source's private fields, so no SetChanged calls are made.
			m_lngSCLHighVal = other.m_lngSCLHighVal;
			m_lngSCLMapping = other.m_lngSCLMapping;
			m_lngSCLMediumVal = other.m_lngSCLMediumVal;
			m_lngThresholdAction1 = other.m_lngThresholdAction1;
			m_lngThresholdAction2 = other.m_lngThresholdAction2;
			m_lngThresholdAction3 = other.m_lngThresholdAction3;
			m_blnWriteExchangeSCL = other.m_blnWriteExchangeSCL;
			m_blnWriteHeaderStars = other.m_blnWriteHeaderStars;
		}

		/// <summary>Returns this class' reflection information.</summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		/// <summary>
		/// This method forwards ignoreInitialization to InitSchema and then returns the shared
		/// schema. ClassSchema calls it with false, which guarantees a complete schema. Passing
		/// true may return a shell whose MemberSchema elements are still null.
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) { InitSchema(ignoreInitialization); return _schema; }
		/// <summary>Returns this instance's reflection information.</summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }

		/// <summary>Generic type safe clone method.</summary>
		public new JobSpam Clone() { return (JobSpam)CloneRFL(); }
		/// <summary>Returns a clone of this instance.</summary>
		public override SellenorReflection CloneRFL() { return new JobSpam(this); }

		/// <summary>Creates an empty instance of this class.</summary>
		private static SellenorReflection CreateRFL() { return new JobSpam(); }
	}
}
