/*
 * Holds the stored settings of a connect-workflow job as an obsolete JobBase subclass: plain
 * values such as form, task and workflow names and two upload flags, plus four single references
 * kept only as Int64 object IDs. Every setter reports the old and new value to SetChanged under
 * its MemberSchema element before overwriting the field, so change tracking sees each edit.
 * Object-typed properties resolve their stored ID through Contexts and DBContext on each read.
 * CustomFieldMappings has no field and is read from KeyValueWF rows whose ConnectWFJob matches
 * this ObjectID. A lazily built static schema, filled once by InitSchema, describes every member
 * and relation.
 */
using System;
using MelvoRa.Gemini;
using System.Diagnostics;

namespace TC
{
	/// <summary>
	/// Version 24.3, not longer supported
	/// </summary>
	[Obsolete("Version 24.3, not longer supported")]
	public class JobConnectWorkflow : JobBase
	{
		#region accessible members

		/// <summary>
		/// Holds a value of the WFAction enum as an Int64, per the tag set in InitSchema; the empty
		/// constructor starts it at 0.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private System.Int64 m_enuActionType;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private System.String m_wstrAttachmentsWorkflowField;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private System.String m_wstrBodyWorkflowField;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private System.String m_wstrFormName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private System.String m_wstrTaskName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private System.Boolean m_blnUploadAttachments;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private System.Boolean m_blnUploadBody;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private System.String m_wstrWorkflowName;
		/// <summary>
		/// The four m_ref fields hold object IDs, not objects, and both constructors leave them at
		/// 0 unless set.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private System.Int64 m_refASConWFFailure;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private System.Int64 m_refASConWFSuccess;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private System.Int64 m_refAttachmentFilter;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private System.Int64 m_refEP;

		public System.Int64 ActionType
		{
			get { return m_enuActionType; }
			set
			{
				// SetChanged runs before the assignment because it needs the old value still in
				// the field; every setter below keeps this order.
				SetChanged(MemberSchema.ActionType, m_enuActionType, value);
				m_enuActionType = value;
			}
		}

		public System.String AttachmentsWorkflowField
		{
			get { return m_wstrAttachmentsWorkflowField; }
			set
			{
				SetChanged(MemberSchema.AttachmentsWorkflowField, m_wstrAttachmentsWorkflowField, value);
				m_wstrAttachmentsWorkflowField = value;
			}
		}

		public System.String BodyWorkflowField
		{
			get { return m_wstrBodyWorkflowField; }
			set
			{
				SetChanged(MemberSchema.BodyWorkflowField, m_wstrBodyWorkflowField, value);
				m_wstrBodyWorkflowField = value;
			}
		}

		public System.String FormName
		{
			get { return m_wstrFormName; }
			set
			{
				SetChanged(MemberSchema.FormName, m_wstrFormName, value);
				m_wstrFormName = value;
			}
		}

		public System.String TaskName
		{
			get { return m_wstrTaskName; }
			set
			{
				SetChanged(MemberSchema.TaskName, m_wstrTaskName, value);
				m_wstrTaskName = value;
			}
		}

		public System.Boolean UploadAttachments
		{
			get { return m_blnUploadAttachments; }
			set
			{
				SetChanged(MemberSchema.UploadAttachments, m_blnUploadAttachments, value);
				m_blnUploadAttachments = value;
			}
		}

		public System.Boolean UploadBody
		{
			get { return m_blnUploadBody; }
			set
			{
				SetChanged(MemberSchema.UploadBody, m_blnUploadBody, value);
				m_blnUploadBody = value;
			}
		}

		public System.String WorkflowName
		{
			get { return m_wstrWorkflowName; }
			set
			{
				SetChanged(MemberSchema.WorkflowName, m_wstrWorkflowName, value);
				m_wstrWorkflowName = value;
			}
		}

		public TC.ActionSequence ASConWFFailure
		{
			// Resolves the stored ID on every read, so no object is cached and a changed ID shows
			// on the next read.
			get { return Contexts.GetInstance<TC.ActionSequence>(DBContext, m_refASConWFFailure); }
			set
			{
				// Only the ID returned by Contexts.GetObjectID is kept; the passed object itself
				// is not held by this instance.
				var tempID = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.ASConWFFailure, m_refASConWFFailure, tempID);
				m_refASConWFFailure = tempID;
			}
		}

		/// <summary>this is a reference ID</summary>
		public System.Int64 ASConWFFailure_RefID
		{
			// Shares m_refASConWFFailure and the ASConWFFailure schema element with the object
			// property, so setting either form records the same change; the other _RefID
			// properties pair up the same way.
			get { return m_refASConWFFailure; }
			set
			{
				SetChanged(MemberSchema.ASConWFFailure, m_refASConWFFailure, value);
				m_refASConWFFailure = value;
			}
		}

		public TC.ActionSequence ASConWFSuccess
		{
			get { return Contexts.GetInstance<TC.ActionSequence>(DBContext, m_refASConWFSuccess); }
			set
			{
				var tempID = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.ASConWFSuccess, m_refASConWFSuccess, tempID);
				m_refASConWFSuccess = tempID;
			}
		}

		/// <summary>this is a reference ID</summary>
		public System.Int64 ASConWFSuccess_RefID
		{
			get { return m_refASConWFSuccess; }
			set
			{
				SetChanged(MemberSchema.ASConWFSuccess, m_refASConWFSuccess, value);
				m_refASConWFSuccess = value;
			}
		}

		public TC.FPSlamaAttaWF AttachmentFilter
		{
			get { return Contexts.GetInstance<TC.FPSlamaAttaWF>(DBContext, m_refAttachmentFilter); }
			set
			{
				var tempID = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.AttachmentFilter, m_refAttachmentFilter, tempID);
				m_refAttachmentFilter = tempID;
			}
		}

		/// <summary>this is a reference ID</summary>
		public System.Int64 AttachmentFilter_RefID
		{
			get { return m_refAttachmentFilter; }
			set
			{
				SetChanged(MemberSchema.AttachmentFilter, m_refAttachmentFilter, value);
				m_refAttachmentFilter = value;
			}
		}

		public MelvoRa.Gemini.SellenorDBCollection<TC.KeyValueWF> CustomFieldMappings
		{
			// No field backs this list: each read queries KeyValueWF instances whose ConnectWFJob
			// member equals this ObjectID, so the result depends on this.ObjectID.
			get { return Contexts.GetInstances<TC.KeyValueWF>(DBContext, KeyValueWF.MemberSchema.ConnectWFJob, this.ObjectID); }
			// Passes MaintenanceMode.Set, where the Add and Remove methods below make the same
			// call with Add and Remove.
			set { Contexts.MaintainInstances<TC.KeyValueWF>(DBContext, value, KeyValueWF.GetRFLClassSchema(true), KeyValueWF.MemberSchema.ConnectWFJob, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set); }
		}

		/// <summary>
		/// Adds new instances to a list.
		/// </summary>
		public void CustomFieldMappingsAdd(MelvoRa.Gemini.SellenorDBCollection<TC.KeyValueWF> others)
		{
			Contexts.MaintainInstances<TC.KeyValueWF>(DBContext, others, KeyValueWF.GetRFLClassSchema(true), KeyValueWF.MemberSchema.ConnectWFJob, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
		}

		/// <summary>
		/// Removes existing instances from a list.
		/// </summary>
		public void CustomFieldMappingsRemove(MelvoRa.Gemini.SellenorDBCollection<TC.KeyValueWF> others)
		{
			Contexts.MaintainInstances<TC.KeyValueWF>(DBContext, others, KeyValueWF.GetRFLClassSchema(true), KeyValueWF.MemberSchema.ConnectWFJob, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
		}

		public TC.EPWorkflow EP
		{
			get { return Contexts.GetInstance<TC.EPWorkflow>(DBContext, m_refEP); }
			set
			{
				var tempID = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.EP, m_refEP, tempID);
				m_refEP = tempID;
			}
		}

		/// <summary>this is a reference ID</summary>
		public System.Int64 EP_RefID
		{
			get { return m_refEP; }
			set
			{
				SetChanged(MemberSchema.EP, m_refEP, value);
				m_refEP = value;
			}
		}


		#endregion

		#region members needed for management

		/// <summary>
		/// Empty constructor.
		/// </summary>
		public JobConnectWorkflow()
		{
			// Strings start as empty rather than null, flags as false and all reference IDs as 0.
			m_enuActionType = 0L;
			m_wstrAttachmentsWorkflowField = "";
			m_wstrBodyWorkflowField = "";
			m_wstrFormName = "";
			m_wstrTaskName = "";
			m_blnUploadAttachments = false;
			m_blnUploadBody = false;
			m_wstrWorkflowName = "";
			m_refASConWFFailure = 0L;
			m_refASConWFSuccess = 0L;
			m_refAttachmentFilter = 0L;
			m_refEP = 0L;
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="other"></param>
		public JobConnectWorkflow(global::TC.JobConnectWorkflow other) : base(other)
		{
			// Only the eight value fields are copied and the base constructor handles the JobBase
			// part; the four reference IDs are not assigned here, so in the copy they keep the C#
			// default of 0.
			m_enuActionType = other.m_enuActionType;
			m_wstrAttachmentsWorkflowField = other.m_wstrAttachmentsWorkflowField;
			m_wstrBodyWorkflowField = other.m_wstrBodyWorkflowField;
			m_wstrFormName = other.m_wstrFormName;
			m_wstrTaskName = other.m_wstrTaskName;
			m_blnUploadAttachments = other.m_blnUploadAttachments;
			m_blnUploadBody = other.m_blnUploadBody;
			m_wstrWorkflowName = other.m_wstrWorkflowName;
		}

		/// <summary>
		/// Provide the schema object.
		/// </summary>
		public static new SellenorRFLSchema ClassSchema
		{
			get
			{
				// Passes false so reading ClassSchema yields a schema whose members have been
				// registered.
				return GetRFLClassSchema(false);
			}
		}

		/// <summary>
		/// Provide the schema object (a method is needed to be backward compatible).
		/// </summary>
		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			// With true only the creation of _schema is ensured; with false the members are also
			// registered, once.
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Provide the schema object.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			// Returns the shared static field as is, without calling InitSchema.
			get { return _schema; }
		}

		public new JobConnectWorkflow Clone()
		{
			// Here CloneRFL builds a new JobConnectWorkflow through the copy constructor, so the
			// as cast yields that copy, with its reference IDs at 0.
			return this.CloneRFL() as global::TC.JobConnectWorkflow;
		}

		public override SellenorReflection CloneRFL()
		{
			return new global::TC.JobConnectWorkflow(this);
		}

		/// <summary>
		/// Handed to SellenorRFLSchema.Create as a factory, so the schema can make empty instances
		/// of this class.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new global::TC.JobConnectWorkflow();
		}

		/// <summary>
		/// Schema information of this class.
		/// </summary>
		public new class MemberSchema : JobBase.MemberSchema
		{
			/// <summary>
			/// Each element stays null until InitSchema runs with ignoreInitialization false; the
			/// setters above pass these elements to SetChanged.
			/// </summary>
			public static SellenorRFLSchemaElement ActionType { get; internal set; }
			public static SellenorRFLSchemaElement AttachmentsWorkflowField { get; internal set; }
			public static SellenorRFLSchemaElement BodyWorkflowField { get; internal set; }
			public static SellenorRFLSchemaElement FormName { get; internal set; }
			public static SellenorRFLSchemaElement TaskName { get; internal set; }
			public static SellenorRFLSchemaElement UploadAttachments { get; internal set; }
			public static SellenorRFLSchemaElement UploadBody { get; internal set; }
			public static SellenorRFLSchemaElement WorkflowName { get; internal set; }
			public static SellenorRFLSchemaElement ASConWFFailure { get; internal set; }
			public static SellenorRFLSchemaElement ASConWFSuccess { get; internal set; }
			public static SellenorRFLSchemaElement AttachmentFilter { get; internal set; }
			public static SellenorRFLSchemaElement CustomFieldMappings { get; internal set; }
			public static SellenorRFLSchemaElement EP { get; internal set; }
		}

		#endregion

		#region generated code; never change it

		/// <summary>
		/// One schema shared by all instances, created on first request and never reset.
		/// </summary>
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			// Creation is kept apart from completion so other classes can obtain this schema
			// object with ignoreInitialization true without registering its members.
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "joconwf", "JobConnectWorkflow", "urn:schemas:group-ag:content-classes:jobconnectworkflow", "JobConnectWorkflow", typeof(global::TC.JobConnectWorkflow).Namespace);
			}

			// The member block runs until Complete is set at its end; if a registration throws,
			// Complete stays false and the next call with false runs the block again.
			if ((!ignoreInitialization) && (!_schema.Complete))
			{
				// Requests the JobBase schema with false, so that schema is completed too, and
				// makes it the parent of this one.
				_schema.Parent = JobBase.GetRFLClassSchema(false);

				_schema.Tags["classkey"] = "joconwf";
				_schema.Tags["language"] = "lss";
				_schema.Tags["deprecated"] = "Version 24.3, not longer supported";

#pragma warning disable 612, 618
				// Obsolete-usage warnings are silenced around the registrations; ActionType is
				// stored as Int64 but tagged with the enum type name WFAction.
				MemberSchema.ActionType = _schema.AddSchemaElement(typeof(System.Int64), "ActionType", 0);
				MemberSchema.ActionType.Tags["gemini::enumtypename"] = "WFAction";
				MemberSchema.AttachmentsWorkflowField = _schema.AddSchemaElement(typeof(System.String), "AttachmentsWorkflowField", 0);
				MemberSchema.BodyWorkflowField = _schema.AddSchemaElement(typeof(System.String), "BodyWorkflowField", 0);
				MemberSchema.FormName = _schema.AddSchemaElement(typeof(System.String), "FormName", 0);
				MemberSchema.TaskName = _schema.AddSchemaElement(typeof(System.String), "TaskName", 0);
				MemberSchema.UploadAttachments = _schema.AddSchemaElement(typeof(System.Boolean), "UploadAttachments", 0);
				MemberSchema.UploadBody = _schema.AddSchemaElement(typeof(System.Boolean), "UploadBody", 0);
				MemberSchema.WorkflowName = _schema.AddSchemaElement(typeof(System.String), "WorkflowName", 0);
				// Relations register under the _RefID name that matches the Int64 field, and name
				// the member on the other class that points back, here JobConWFFailure.
				MemberSchema.ASConWFFailure = _schema.AddRelationSchemaElement(typeof(global::TC.ActionSequence), "ASConWFFailure_RefID", global::TC.ActionSequence.GetRFLClassSchema(true), "JobConWFFailure");
				MemberSchema.ASConWFFailure.Tags["LNDEmbedded"] = "true";
				MemberSchema.ASConWFFailure.Tags["aggregate"] = "aggregate";
				// Both action sequences carry the same XOR group tag, ActionSequence_group1, and
				// both are tagged as single references in each direction.
				MemberSchema.ASConWFFailure.Tags["XOR"] = "ActionSequence_group1";
				MemberSchema.ASConWFFailure.Tags["oppositereferencename"] = "JobConWFFailure";
				MemberSchema.ASConWFFailure.Tags["poco"] = "custom_impl";
				MemberSchema.ASConWFFailure.Tags["gemini::containment"] = "true";
				MemberSchema.ASConWFFailure.Tags["gemini::reftype"] = "single";
				MemberSchema.ASConWFFailure.Tags["gemini::reversereftype"] = "single";
				MemberSchema.ASConWFSuccess = _schema.AddRelationSchemaElement(typeof(global::TC.ActionSequence), "ASConWFSuccess_RefID", global::TC.ActionSequence.GetRFLClassSchema(true), "JobConWFSuccess");
				MemberSchema.ASConWFSuccess.Tags["aggregate"] = "aggregate";
				MemberSchema.ASConWFSuccess.Tags["XOR"] = "ActionSequence_group1";
				MemberSchema.ASConWFSuccess.Tags["oppositereferencename"] = "JobConWFSuccess";
				MemberSchema.ASConWFSuccess.Tags["LNDEmbedded"] = "true";
				MemberSchema.ASConWFSuccess.Tags["poco"] = "custom_impl";
				MemberSchema.ASConWFSuccess.Tags["gemini::containment"] = "true";
				MemberSchema.ASConWFSuccess.Tags["gemini::reftype"] = "single";
				MemberSchema.ASConWFSuccess.Tags["gemini::reversereftype"] = "single";
				MemberSchema.AttachmentFilter = _schema.AddRelationSchemaElement(typeof(global::TC.FPSlamaAttaWF), "AttachmentFilter_RefID", global::TC.FPSlamaAttaWF.GetRFLClassSchema(true), "ConnectWFJob");
				MemberSchema.AttachmentFilter.Tags["oppositereferencename"] = "ConnectWFJob";
				MemberSchema.AttachmentFilter.Tags["LNDEmbedded"] = "true";
				MemberSchema.AttachmentFilter.Tags["gemini::containment"] = "true";
				MemberSchema.AttachmentFilter.Tags["gemini::reftype"] = "single";
				MemberSchema.AttachmentFilter.Tags["gemini::reversereftype"] = "single";
				// CustomFieldMappings has no field, so it is added as a pure relation keyed by
				// KeyValueWF's ConnectWFJob and tagged multi on this side, single on the reverse
				// side.
				MemberSchema.CustomFieldMappings = _schema.AddPureRelationElement("CustomFieldMappings", global::TC.KeyValueWF.GetRFLClassSchema(true), "ConnectWFJob", string.Empty);
				MemberSchema.CustomFieldMappings.Tags["oppositereferencename"] = "ConnectWFJob";
				MemberSchema.CustomFieldMappings.Tags["LNDEmbedded"] = "true";
				MemberSchema.CustomFieldMappings.Tags["gemini::containment"] = "true";
				MemberSchema.CustomFieldMappings.Tags["gemini::reftype"] = "multi";
				MemberSchema.CustomFieldMappings.Tags["gemini::reversereftype"] = "single";
				// EP is the one relation here without containment, aggregate or embedding tags,
				// and its reverse side is tagged multi under Jobs.
				MemberSchema.EP = _schema.AddRelationSchemaElement(typeof(global::TC.EPWorkflow), "EP_RefID", global::TC.EPWorkflow.GetRFLClassSchema(true), "Jobs");
				MemberSchema.EP.Tags["gemini::reftype"] = "single";
				MemberSchema.EP.Tags["gemini::reversereftype"] = "multi";
#pragma warning restore 612, 618

				// Set last so that later calls skip the whole member block.
				_schema.Complete = true;
			}
		}



		#endregion



	}
}
