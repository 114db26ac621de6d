/*
 * Keeps seven Int64 access-right values for a tenant and registers them in one class-wide schema
 * that is built on first use and chains to AccessRightRemovable's schema. ClassSchema and
 * GetRFLClassSchema run InitSchema, which creates the schema object and, unless told to skip, adds
 * one element per value, stores each element handle in MemberSchema and marks the schema complete.
 * Each property setter passes its handle, the old value and the new value to SetChanged before
 * storing the new value. Copies are made through the copy constructor, and CreateRFL is the
 * factory handed to the schema for building fresh instances.
 */
using System;
using System.Diagnostics;

using MelvoRa.Gemini;

namespace ObjAccess
{
	///<summary>
	/// class to describe the rights on tenants
	///</summary>
	public class @AR_TNT_Tenant : AccessRightRemovable
	{
		#region Implement members
		#region TYPE is a template: TemplateUint64_Signed_Enumerable
		/// <summary>
		/// Starts at 0 in the constructor, the same default the schema registers. After that, only
		/// the Deploy setter and the copy constructor change it.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int64 m_enuDeploy;
		#endregion
		#region TYPE is a template: TemplateUint64_Signed_Enumerable
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int64 m_enuDeployConfig;
		#endregion
		#region TYPE is a template: TemplateUint64_Signed_Enumerable
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int64 m_enuImpersonate;
		#endregion
		#region TYPE is a template: TemplateUint64_Signed_Enumerable
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int64 m_enuLicenseEdit;
		#endregion
		#region TYPE is a template: TemplateUint64_Signed_Enumerable
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int64 m_enuLicenseView;
		#endregion
		#region TYPE is a template: TemplateUint64_Signed_Enumerable
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int64 m_enuProvision;
		#endregion
		#region TYPE is a template: TemplateUint64_Signed_Enumerable
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int64 m_enuRolesEdit;
		#endregion
		#endregion
		#region Implement shadow schema
		/// <summary>
		/// Shared by every instance and filled in two stages: it is created on the first InitSchema
		/// call and completed on the first call that does not skip initialization.
		/// </summary>
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			// The object is created even when initialization is skipped, so
			// GetRFLClassSchema(true) returns it, possibly without a parent or elements.
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "artnttnt", "AR_TNT_Tenant", "urn:schemas:group-ag:content-classes:ar_tnt_tenant", "AR_TNT_Tenant", System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Namespace);
			// Complete keeps the rest from running twice. Without it, each ClassSchema read would
			// reset the parent and call AddSchemaElement again for all seven names.
			if (ignoreInitialization || _schema.Complete)
				return;
			_schema.Parent = AccessRightRemovable.ClassSchema;
			_schema.Tags["classkey"] = "artnttnt";
			// Each element is an Int64 with default 0. Its handle goes into MemberSchema for the
			// setters, and it stays null until this line has run.
			MemberSchema.Deploy = _schema.AddSchemaElement(typeof(System.Int64), "Deploy", (System.Int64)0);
			// All seven elements get the same sqlfield and enumtypename tag values.
			MemberSchema.Deploy.Tags["sqlfield"] = "Rights";
			MemberSchema.Deploy.Tags["gemini::enumtypename"] = "Access";
			MemberSchema.DeployConfig = _schema.AddSchemaElement(typeof(System.Int64), "DeployConfig", (System.Int64)0);
			MemberSchema.DeployConfig.Tags["sqlfield"] = "Rights";
			MemberSchema.DeployConfig.Tags["gemini::enumtypename"] = "Access";
			MemberSchema.Impersonate = _schema.AddSchemaElement(typeof(System.Int64), "Impersonate", (System.Int64)0);
			MemberSchema.Impersonate.Tags["sqlfield"] = "Rights";
			MemberSchema.Impersonate.Tags["gemini::enumtypename"] = "Access";
			MemberSchema.LicenseEdit = _schema.AddSchemaElement(typeof(System.Int64), "LicenseEdit", (System.Int64)0);
			MemberSchema.LicenseEdit.Tags["sqlfield"] = "Rights";
			MemberSchema.LicenseEdit.Tags["gemini::enumtypename"] = "Access";
			MemberSchema.LicenseView = _schema.AddSchemaElement(typeof(System.Int64), "LicenseView", (System.Int64)0);
			MemberSchema.LicenseView.Tags["sqlfield"] = "Rights";
			MemberSchema.LicenseView.Tags["gemini::enumtypename"] = "Access";
			MemberSchema.Provision = _schema.AddSchemaElement(typeof(System.Int64), "Provision", (System.Int64)0);
			MemberSchema.Provision.Tags["sqlfield"] = "Rights";
			MemberSchema.Provision.Tags["gemini::enumtypename"] = "Access";
			MemberSchema.RolesEdit = _schema.AddSchemaElement(typeof(System.Int64), "RolesEdit", (System.Int64)0);
			MemberSchema.RolesEdit.Tags["sqlfield"] = "Rights";
			MemberSchema.RolesEdit.Tags["gemini::enumtypename"] = "Access";
			// Set only after every element is added, so a run that stops partway leaves Complete
			// false and the next non-skipping call starts over.
			_schema.Complete = true;
		}
		#endregion
		#region Implement member access
		#region CLASS is a template: Mandatory
		#region TYPE is a template: TemplateUint64_Signed_Enumerable
		public System.Int64 Deploy
		{
			get
			{
				return m_enuDeploy;
			}

			set
			{
				// SetChanged runs before the assignment so it still sees the old value. For
				// example, setting Deploy from 0 to 5 calls SetChanged(MemberSchema.Deploy, 0, 5)
				// and then stores 5, even when the two values are equal.
				SetChanged(MemberSchema.Deploy, m_enuDeploy, value);
				m_enuDeploy = value;
			}
		}
		#endregion
		#region TYPE is a template: TemplateUint64_Signed_Enumerable
		public System.Int64 DeployConfig
		{
			get
			{
				return m_enuDeployConfig;
			}

			set
			{
				// Same order as Deploy: report first, then store.
				SetChanged(MemberSchema.DeployConfig, m_enuDeployConfig, value);
				m_enuDeployConfig = value;
			}
		}
		#endregion
		#region TYPE is a template: TemplateUint64_Signed_Enumerable
		public System.Int64 Impersonate
		{
			get
			{
				return m_enuImpersonate;
			}

			set
			{
				SetChanged(MemberSchema.Impersonate, m_enuImpersonate, value);
				m_enuImpersonate = value;
			}
		}
		#endregion
		#region TYPE is a template: TemplateUint64_Signed_Enumerable
		public System.Int64 LicenseEdit
		{
			get
			{
				return m_enuLicenseEdit;
			}

			set
			{
				SetChanged(MemberSchema.LicenseEdit, m_enuLicenseEdit, value);
				m_enuLicenseEdit = value;
			}
		}
		#endregion
		#region TYPE is a template: TemplateUint64_Signed_Enumerable
		public System.Int64 LicenseView
		{
			get
			{
				return m_enuLicenseView;
			}

			set
			{
				SetChanged(MemberSchema.LicenseView, m_enuLicenseView, value);
				m_enuLicenseView = value;
			}
		}
		#endregion
		#region TYPE is a template: TemplateUint64_Signed_Enumerable
		public System.Int64 Provision
		{
			get
			{
				return m_enuProvision;
			}

			set
			{
				SetChanged(MemberSchema.Provision, m_enuProvision, value);
				m_enuProvision = value;
			}
		}
		#endregion
		#region TYPE is a template: TemplateUint64_Signed_Enumerable
		public System.Int64 RolesEdit
		{
			get
			{
				return m_enuRolesEdit;
			}

			set
			{
				SetChanged(MemberSchema.RolesEdit, m_enuRolesEdit, value);
				m_enuRolesEdit = value;
			}
		}
		#endregion
		#endregion
		#endregion
		#region Implement constructors
		public AR_TNT_Tenant()
		{
			m_enuDeploy = (System.Int64)0;
			m_enuDeployConfig = (System.Int64)0;
			m_enuImpersonate = (System.Int64)0;
			m_enuLicenseEdit = (System.Int64)0;
			m_enuLicenseView = (System.Int64)0;
			m_enuProvision = (System.Int64)0;
			m_enuRolesEdit = (System.Int64)0;
		}

		/// <summary>
		/// Base state is copied through base(other), then the seven values are copied; other must
		/// not be null, since its fields are read directly.
		/// </summary>
		public AR_TNT_Tenant(AR_TNT_Tenant other) : base(other)
		{
			m_enuDeploy = other.m_enuDeploy;
			m_enuDeployConfig = other.m_enuDeployConfig;
			m_enuImpersonate = other.m_enuImpersonate;
			m_enuLicenseEdit = other.m_enuLicenseEdit;
			m_enuLicenseView = other.m_enuLicenseView;
			m_enuProvision = other.m_enuProvision;
			m_enuRolesEdit = other.m_enuRolesEdit;
		}
		#pragma warning disable 0628
		/// <summary>
		/// Always passes false, so reading this property leaves the schema complete with parent and
		/// elements.
		/// </summary>
		public static new SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		#pragma warning restore 0628
		/// <summary>
		/// Returns the static field without running InitSchema, so it stays null until ClassSchema
		/// or GetRFLClassSchema has run once.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
				return _schema;
			}
		}
		#endregion
		#region Implement RFL support operations
		/// <summary>
		/// The cast holds because CloneRFL below constructs this exact type.
		/// </summary>
		public new @AR_TNT_Tenant Clone()
		{
			return (@AR_TNT_Tenant)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new @AR_TNT_Tenant(this);
		}
		#endregion
		#region Implement class level members
		#pragma warning disable 0628
		/// <summary>
		/// Inherits the base MemberSchema, so base element handles can also be reached through this
		/// name. The internal setters are filled in by InitSchema.
		/// </summary>
		new public class MemberSchema : AccessRightRemovable.MemberSchema
		{
			public static SellenorRFLSchemaElement Deploy { get; internal set; }
			public static SellenorRFLSchemaElement DeployConfig { get; internal set; }
			public static SellenorRFLSchemaElement Impersonate { get; internal set; }
			public static SellenorRFLSchemaElement LicenseEdit { get; internal set; }
			public static SellenorRFLSchemaElement LicenseView { get; internal set; }
			public static SellenorRFLSchemaElement Provision { get; internal set; }
			public static SellenorRFLSchemaElement RolesEdit { get; internal set; }
		}
		#pragma warning restore 0628
		#endregion
		#region Implement internal and private services
		/// <summary>
		/// The schema calls this to make new instances, each starting with all seven values at 0.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new @AR_TNT_Tenant();
		}
		#endregion
	}
}
