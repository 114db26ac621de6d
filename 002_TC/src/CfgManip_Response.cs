/*
 * Defines a stored result entity that carries a report text and a success flag, plus two child
 * collections of failed and successful entities. InitSchema, reached through GetRFLClassSchema,
 * creates and completes the static schema lazily. It adds two value elements and two contained
 * one-to-many relations whose back-reference on the child is named Response. The scalar properties
 * keep their values in private fields and report each change through SetChanged. The collections
 * are read and written through the DB context by matching each child's Response element to this
 * ObjectID.
 */
using System.Diagnostics;

namespace TC
{
	#region Class Definition

	public class CfgManip_Response
		: SellenorDBEntityTC
	{
		#region Schema Information

		private static MelvoRa.Gemini.SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL), "cmrs", "CfgManip_Response", "urn:schemas:group-ag:content-classes:cfgmanip_response", "CfgManip_Response", typeof(CfgManip_Response).Namespace);
			}

			// Skipped when ignoreInitialization is true or Complete is already set, so members are
			// added only once. The parent is fetched with false so that it is completed first.
			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "cmrs";
				_schema.Tags["ignore_language"] = "vb";
				// Value elements typed string and bool, matching the fields m_wstrReport and
				// m_blnSuccessful.
				MemberSchema.Report = _schema.AddSchemaElement(typeof(string), "Report", 0);
				MemberSchema.Successful = _schema.AddSchemaElement(typeof(bool), "Successful", 0);
				// Child schemas are fetched with true, which only creates their objects here and
				// does not run their member setup.
				MemberSchema.FailedEntities = _schema.AddPureRelationElement("FailedEntities", SerFailedEntity.GetRFLClassSchema(true), "Response", string.Empty);
				MemberSchema.FailedEntities.Tags["oppositereferencename"] = "Response";
				MemberSchema.FailedEntities.Tags["gemini::containment"] = "true";
				MemberSchema.FailedEntities.Tags["gemini::reftype"] = "multi";
				MemberSchema.FailedEntities.Tags["gemini::reversereftype"] = "single";
				MemberSchema.SuccessfulEntities = _schema.AddPureRelationElement("SuccessfulEntities", SerSuccessfulEntity.GetRFLClassSchema(true), "Response", string.Empty);
				MemberSchema.SuccessfulEntities.Tags["oppositereferencename"] = "Response";
				MemberSchema.SuccessfulEntities.Tags["gemini::containment"] = "true";
				MemberSchema.SuccessfulEntities.Tags["gemini::reftype"] = "multi";
				MemberSchema.SuccessfulEntities.Tags["gemini::reversereftype"] = "single";
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// Element handles passed to SetChanged by the property setters. They are null until
		/// InitSchema has completed the schema.
		/// </summary>
		public new class MemberSchema
			: SellenorDBEntityTC.MemberSchema
		{
#pragma warning disable CS0109
			public static new MelvoRa.Gemini.SellenorRFLSchemaElement Report
			{
				get; internal set;
			}

			public static new MelvoRa.Gemini.SellenorRFLSchemaElement Successful
			{
				get; internal set;
			}

			public static new MelvoRa.Gemini.SellenorRFLSchemaElement FailedEntities
			{
				get; internal set;
			}

			public static new MelvoRa.Gemini.SellenorRFLSchemaElement SuccessfulEntities
			{
				get; internal set;
			}
#pragma warning restore CS0109
		}

		#endregion
		#region Member Variables

		/// <summary>
		/// Hidden from the debugger's variable windows so that only the properties show.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrReport;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnSuccessful;

		#endregion
		#region Properties

		public new string Report
		{
			get	{ return m_wstrReport; }
			// SetChanged runs before the assignment so it sees the old value still in the field
			// together with the new one. The element it receives is null if the schema has not
			// been completed yet.
			set	{ SetChanged(MemberSchema.Report, m_wstrReport, value); m_wstrReport = value; }
		}

		public new bool Successful
		{
			get	{ return m_blnSuccessful; }
			set	{ SetChanged(MemberSchema.Successful, m_blnSuccessful, value); m_blnSuccessful = value; }
		}

		public new MelvoRa.Gemini.SellenorDBCollection<SerFailedEntity> FailedEntities
		{
			// Returns the SerFailedEntity instances in the context whose Response element equals
			// this ObjectID.
			get	{ return MelvoRa.Gemini.Contexts.GetInstances<SerFailedEntity>(this.DBContext, SerFailedEntity.MemberSchema.Response, this.ObjectID); }
			set	{ MelvoRa.Gemini.Contexts.MaintainInstances<SerFailedEntity>(this.DBContext, value, SerFailedEntity.GetRFLClassSchema(true), SerFailedEntity.MemberSchema.Response, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set); }
		}

		/// <summary>
		/// FailedEntitiesAdd, FailedEntitiesRemove and the FailedEntities setter make one
		/// MaintainInstances call each and differ only in MaintenanceMode.
		/// </summary>
		public void FailedEntitiesAdd(MelvoRa.Gemini.SellenorDBCollection<SerFailedEntity> others)
		{
			MelvoRa.Gemini.Contexts.MaintainInstances<SerFailedEntity>(this.DBContext, others, SerFailedEntity.GetRFLClassSchema(true), SerFailedEntity.MemberSchema.Response, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
		}

		public void FailedEntitiesRemove(MelvoRa.Gemini.SellenorDBCollection<SerFailedEntity> others)
		{
			MelvoRa.Gemini.Contexts.MaintainInstances<SerFailedEntity>(this.DBContext, others, SerFailedEntity.GetRFLClassSchema(true), SerFailedEntity.MemberSchema.Response, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
		}

		public new MelvoRa.Gemini.SellenorDBCollection<SerSuccessfulEntity> SuccessfulEntities
		{
			// Same lookup as FailedEntities, over SerSuccessfulEntity instances.
			get	{ return MelvoRa.Gemini.Contexts.GetInstances<SerSuccessfulEntity>(this.DBContext, SerSuccessfulEntity.MemberSchema.Response, this.ObjectID); }
			set	{ MelvoRa.Gemini.Contexts.MaintainInstances<SerSuccessfulEntity>(this.DBContext, value, SerSuccessfulEntity.GetRFLClassSchema(true), SerSuccessfulEntity.MemberSchema.Response, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set); }
		}

		/// <summary>
		/// Like FailedEntitiesAdd and FailedEntitiesRemove, these differ from the setter only in
		/// the MaintenanceMode passed.
		/// </summary>
		public void SuccessfulEntitiesAdd(MelvoRa.Gemini.SellenorDBCollection<SerSuccessfulEntity> others)
		{
			MelvoRa.Gemini.Contexts.MaintainInstances<SerSuccessfulEntity>(this.DBContext, others, SerSuccessfulEntity.GetRFLClassSchema(true), SerSuccessfulEntity.MemberSchema.Response, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
		}

		public void SuccessfulEntitiesRemove(MelvoRa.Gemini.SellenorDBCollection<SerSuccessfulEntity> others)
		{
			MelvoRa.Gemini.Contexts.MaintainInstances<SerSuccessfulEntity>(this.DBContext, others, SerSuccessfulEntity.GetRFLClassSchema(true), SerSuccessfulEntity.MemberSchema.Response, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
		}

		#endregion
		#region Constructors

		/// <summary>
		/// A fresh response has an empty report rather than null, and Successful false.
		/// </summary>
		public CfgManip_Response()
		{
			m_wstrReport = "";
			m_blnSuccessful = false;
		}

		/// <summary>
		/// Copies the two fields after the base copy. Failed and successful children are not
		/// copied, since the collections are looked up through ObjectID.
		/// </summary>
		public CfgManip_Response(CfgManip_Response other)
			: base(other)
		{
			m_wstrReport = other.m_wstrReport;
			m_blnSuccessful = other.m_blnSuccessful;
		}

		#endregion
		#region RFL Overrides

		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
		{
			get	{ return CfgManip_Response.GetRFLClassSchema(false); }
		}

		public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			CfgManip_Response.InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Returns the static field as is; it is null until a schema call has run.
		/// </summary>
		public override MelvoRa.Gemini.SellenorRFLSchema Schema
		{
			get	{ return _schema; }
		}

		public new CfgManip_Response Clone()
		{
			return (CfgManip_Response) this.CloneRFL();
		}

		/// <summary>
		/// Goes through the copy constructor so the cast in Clone holds.
		/// </summary>
		public override MelvoRa.Gemini.SellenorReflection CloneRFL()
		{
			return new CfgManip_Response(this);
		}

		/// <summary>
		/// Passed as the factory delegate when InitSchema creates the schema.
		/// </summary>
		private static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			return new CfgManip_Response();
		}

		#endregion
	}

	#endregion
}
