/*
 * Builds the reflection schema that describes Tenant's stored members, in two phases. The schema
 * object is created on the first call; its members are added only when a caller asks for full
 * initialization and the schema is not yet marked Complete. Scalar members are added first, then
 * relation members that point at the schemas of the related classes. Complete is set last, so the
 * filling block runs once per process. Each element is also stored in a static MemberSchema
 * property, and the property setters in Tenant.cs pass those elements to SetChanged.
 */
using System;

using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace TNT
{
	#region Tenant

	public partial class Tenant
	{

		#region Schema Initialization
		
		/// <summary>
		/// With ignoreInitialization true, the schema object is only created, and members may still
		/// be missing. With false, the members are filled as well unless Complete is already set.
		/// The object is the same either way, so a reference taken early gains its members once a
		/// later call passes false.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			// The schema object is created at most once, and CreateRFL is handed over as the
			// factory for new Tenant instances. The last argument is typeof(Tenant).Namespace, so
			// renaming the namespace changes the value the schema receives.
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "tnt", "Tenant", "urn:schemas:group-ag:content-classes:tenant", "Tenant", typeof(Tenant).Namespace);
			}

			// Both conditions must hold. A caller passing true never fills members, and once
			// Complete is true no call adds them again, so elements are not added twice.
			if ((! ignoreInitialization) && (! _schema.Complete))
			{
				// The parent schema is fully initialized with false, so the members inherited from
				// SellenorDBEntityTenant are in place before these are added.
				_schema.Parent = SellenorDBEntityTenant.GetRFLClassSchema(false);
				// The classkey tag repeats the "tnt" value given to Create above; the two should
				// be changed together.
				_schema.Tags["classkey"] = "tnt";

				// Each AddSchemaElement call returns the new element, which is kept in
				// MemberSchema first so that the tag lines after it can refer to it. Members
				// tagged sqlfield "ExtendedData" share that tag value; the others in this list
				// carry no sqlfield tag.
				MemberSchema.ActivateUserLicencing = _schema.AddSchemaElement(typeof(Boolean), "ActivateUserLicencing", 0);
				MemberSchema.ActivateUserLicencing.Tags["sqlfield"] = "ExtendedData";
				MemberSchema.Administrators = _schema.AddSchemaElement(typeof(SellenorWStringArray), "Administrators", 0);
				MemberSchema.Administrators.Tags["sqlfield"] = "ExtendedData";
				MemberSchema.Administrators.Tags["EditHint"] = "MULTILINE";
				// AllAccessPassword is the only member here with the DBEncrypt tag.
				MemberSchema.AllAccessPassword = _schema.AddSchemaElement(typeof(String), "AllAccessPassword", 0);
				MemberSchema.AllAccessPassword.Tags["sqlfield"] = "ExtendedData";
				MemberSchema.AllAccessPassword.Tags["DBEncrypt"] = "true";
				MemberSchema.AppliedMasterConfigDate = _schema.AddSchemaElement(typeof(SellenorDateTime), "AppliedMasterConfigDate", 0);
				MemberSchema.AppliedMasterConfigDate.Tags["sqlfield"] = "ExtendedData";
				// Unlike Administrators, AssignedDomains and LoginDomains carry only the MULTILINE
				// edit hint and no sqlfield tag.
				MemberSchema.AssignedDomains = _schema.AddSchemaElement(typeof(SellenorWStringArray), "AssignedDomains", 0);
				MemberSchema.AssignedDomains.Tags["EditHint"] = "MULTILINE";
				MemberSchema.Comment = _schema.AddSchemaElement(typeof(String), "Comment", 0);
				MemberSchema.Comment.Tags["sqlfield"] = "ExtendedData";
				MemberSchema.Comment.Tags["EditHint"] = "MULTILINE";
				// CreationDate, DisplayName, ExpiringDate and Identifier are added with no tags at
				// all.
				MemberSchema.CreationDate = _schema.AddSchemaElement(typeof(SellenorDateTime), "CreationDate", 0);
				MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(String), "DisplayName", 0);
				MemberSchema.ExpiringDate = _schema.AddSchemaElement(typeof(SellenorDateTime), "ExpiringDate", 0);
				MemberSchema.Identifier = _schema.AddSchemaElement(typeof(String), "Identifier", 0);
				MemberSchema.IsVersionLicensed = _schema.AddSchemaElement(typeof(Boolean), "IsVersionLicensed", 0);
				MemberSchema.IsVersionLicensed.Tags["sqlfield"] = "ExtendedData";
				MemberSchema.LockedConfigBy = _schema.AddSchemaElement(typeof(String), "LockedConfigBy", 0);
				MemberSchema.LockedConfigBy.Tags["sqlfield"] = "ExtendedData";
				MemberSchema.LoginDomains = _schema.AddSchemaElement(typeof(SellenorWStringArray), "LoginDomains", 0);
				MemberSchema.LoginDomains.Tags["EditHint"] = "MULTILINE";
				MemberSchema.NotificationReplyTo = _schema.AddSchemaElement(typeof(String), "NotificationReplyTo", 0);
				MemberSchema.NotificationReplyTo.Tags["sqlfield"] = "ExtendedData";
				MemberSchema.NotificationSender = _schema.AddSchemaElement(typeof(String), "NotificationSender", 0);
				MemberSchema.NotificationSender.Tags["sqlfield"] = "ExtendedData";
				MemberSchema.ProcHistMaxCount = _schema.AddSchemaElement(typeof(Int64), "ProcHistMaxCount", 0);
				MemberSchema.ProcHistMaxCount.Tags["sqlfield"] = "ExtendedData";
				MemberSchema.ProcHistMaxHours = _schema.AddSchemaElement(typeof(Int64), "ProcHistMaxHours", 0);
				MemberSchema.ProcHistMaxHours.Tags["sqlfield"] = "ExtendedData";
				// State is registered as Int64 to match the Int64 property and field. The
				// TenantState type name is attached only as a tag.
				MemberSchema.State = _schema.AddSchemaElement(typeof(Int64), "State", 0);
				MemberSchema.State.Tags["gemini::enumtypename"] = "TenantState";
				MemberSchema.UniqueLogName = _schema.AddSchemaElement(typeof(String), "UniqueLogName", 0);
				// UniqueLogName is the only member with a size tag: 100, with DBSizeEnforce set to
				// "true".
				MemberSchema.UniqueLogName.Tags["DBSize"] = "100";
				MemberSchema.UniqueLogName.Tags["DBSizeEnforce"] = "true";
				MemberSchema.UseAssignedDomainsForLogin = _schema.AddSchemaElement(typeof(Boolean), "UseAssignedDomainsForLogin", 0);
				MemberSchema.UseAssignedDomainsForLogin.Tags["sqlfield"] = "ExtendedData";
				MemberSchema.UseRelay = _schema.AddSchemaElement(typeof(Boolean), "UseRelay", 0);
				MemberSchema.UseRelay.Tags["sqlfield"] = "ExtendedData";

				// For each single-reference member, the field name ends in "_RefID", matching the
				// _RefID property in Tenant.cs. The last argument names the member on the related
				// class, and the oppositereferencename tag repeats it. Reverse type "multi" here
				// means several tenants may point to one MasterConfig.
				MemberSchema.AppliedMasterConfig = _schema.AddRelationSchemaElement(typeof(TNT.MasterConfig), "AppliedMasterConfig_RefID", TNT.MasterConfig.GetRFLClassSchema(true), "AppliedTenants");
				MemberSchema.AppliedMasterConfig.Tags["oppositereferencename"] = "AppliedTenants";
				MemberSchema.AppliedMasterConfig.Tags["gemini::reftype"] = "single";
				MemberSchema.AppliedMasterConfig.Tags["gemini::reversereftype"] = "multi";
				// ConfigLimits, Database, the three Directory connections, Relay and
				// UserRequestSettings are tagged containment "true" with single references in both
				// directions, so each pairs one object with one tenant.
				MemberSchema.ConfigLimits = _schema.AddRelationSchemaElement(typeof(TNT.ConfigLimits), "ConfigLimits_RefID", TNT.ConfigLimits.GetRFLClassSchema(true), "Tenant");
				MemberSchema.ConfigLimits.Tags["oppositereferencename"] = "Tenant";
				MemberSchema.ConfigLimits.Tags["gemini::containment"] = "true";
				MemberSchema.ConfigLimits.Tags["gemini::reftype"] = "single";
				MemberSchema.ConfigLimits.Tags["gemini::reversereftype"] = "single";
				MemberSchema.Database = _schema.AddRelationSchemaElement(typeof(TNT.DatabaseConnectionTenant), "Database_RefID", TNT.DatabaseConnectionTenant.GetRFLClassSchema(true), "Tenant");
				MemberSchema.Database.Tags["oppositereferencename"] = "Tenant";
				MemberSchema.Database.Tags["gemini::containment"] = "true";
				MemberSchema.Database.Tags["gemini::reftype"] = "single";
				MemberSchema.Database.Tags["gemini::reversereftype"] = "single";
				// DedicatedServer has no containment tag, and its reverse side
				// "TenantsDedicatedTo" is multi, so several tenants may share one server.
				MemberSchema.DedicatedServer = _schema.AddRelationSchemaElement(typeof(TNT.Server), "DedicatedServer_RefID", TNT.Server.GetRFLClassSchema(true), "TenantsDedicatedTo");
				MemberSchema.DedicatedServer.Tags["oppositereferencename"] = "TenantsDedicatedTo";
				MemberSchema.DedicatedServer.Tags["gemini::reftype"] = "single";
				MemberSchema.DedicatedServer.Tags["gemini::reversereftype"] = "multi";
				MemberSchema.DirectoryAD = _schema.AddRelationSchemaElement(typeof(TNT.DirectoryConnectionAD), "DirectoryAD_RefID", TNT.DirectoryConnectionAD.GetRFLClassSchema(true), "Tenant");
				MemberSchema.DirectoryAD.Tags["oppositereferencename"] = "Tenant";
				MemberSchema.DirectoryAD.Tags["gemini::containment"] = "true";
				MemberSchema.DirectoryAD.Tags["gemini::reftype"] = "single";
				MemberSchema.DirectoryAD.Tags["gemini::reversereftype"] = "single";
				MemberSchema.DirectoryAzure = _schema.AddRelationSchemaElement(typeof(TNT.DirectoryConnectionAzure), "DirectoryAzure_RefID", TNT.DirectoryConnectionAzure.GetRFLClassSchema(true), "Tenant");
				MemberSchema.DirectoryAzure.Tags["oppositereferencename"] = "Tenant";
				MemberSchema.DirectoryAzure.Tags["gemini::containment"] = "true";
				MemberSchema.DirectoryAzure.Tags["gemini::reftype"] = "single";
				MemberSchema.DirectoryAzure.Tags["gemini::reversereftype"] = "single";
				MemberSchema.DirectoryLDIF = _schema.AddRelationSchemaElement(typeof(TNT.DirectoryConnectionLDIF), "DirectoryLDIF_RefID", TNT.DirectoryConnectionLDIF.GetRFLClassSchema(true), "Tenant");
				MemberSchema.DirectoryLDIF.Tags["oppositereferencename"] = "Tenant";
				MemberSchema.DirectoryLDIF.Tags["gemini::containment"] = "true";
				MemberSchema.DirectoryLDIF.Tags["gemini::reftype"] = "single";
				MemberSchema.DirectoryLDIF.Tags["gemini::reversereftype"] = "single";
				// A pure relation adds no _RefID field to Tenant, because the reference is held by
				// KMSTenant in its RealTenant member. Unlike ServerStates, it has no
				// oppositereferencename or containment tag.
				MemberSchema.KeymanagerTenants = _schema.AddPureRelationElement("KeymanagerTenants", TNT.KMSTenant.GetRFLClassSchema(true), "RealTenant", string.Empty);
				MemberSchema.KeymanagerTenants.Tags["gemini::reftype"] = "multi";
				MemberSchema.KeymanagerTenants.Tags["gemini::reversereftype"] = "single";
				// MasterConfig is separate from AppliedMasterConfig although both point to
				// MasterConfig. Their opposite members ("Tenants" and "AppliedTenants") and fields
				// differ, so the two can hold different objects.
				MemberSchema.MasterConfig = _schema.AddRelationSchemaElement(typeof(TNT.MasterConfig), "MasterConfig_RefID", TNT.MasterConfig.GetRFLClassSchema(true), "Tenants");
				MemberSchema.MasterConfig.Tags["oppositereferencename"] = "Tenants";
				MemberSchema.MasterConfig.Tags["gemini::reftype"] = "single";
				MemberSchema.MasterConfig.Tags["gemini::reversereftype"] = "multi";
				MemberSchema.Relay = _schema.AddRelationSchemaElement(typeof(TNT.SmtpConnection), "Relay_RefID", TNT.SmtpConnection.GetRFLClassSchema(true), "Tenant");
				MemberSchema.Relay.Tags["oppositereferencename"] = "Tenant";
				MemberSchema.Relay.Tags["gemini::containment"] = "true";
				MemberSchema.Relay.Tags["gemini::reftype"] = "single";
				MemberSchema.Relay.Tags["gemini::reversereftype"] = "single";
				// ServerStates is a pure relation like KeymanagerTenants, held by
				// ServerDeploymentState.Tenant. It is also tagged as contained and carries the
				// poco "custom_impl" tag.
				MemberSchema.ServerStates = _schema.AddPureRelationElement("ServerStates", TNT.ServerDeploymentState.GetRFLClassSchema(true), "Tenant", string.Empty);
				MemberSchema.ServerStates.Tags["oppositereferencename"] = "Tenant";
				MemberSchema.ServerStates.Tags["poco"] = "custom_impl";
				MemberSchema.ServerStates.Tags["gemini::containment"] = "true";
				MemberSchema.ServerStates.Tags["gemini::reftype"] = "multi";
				MemberSchema.ServerStates.Tags["gemini::reversereftype"] = "single";
				MemberSchema.UserRequestSettings = _schema.AddRelationSchemaElement(typeof(TNT.UserRequestSettings), "UserRequestSettings_RefID", TNT.UserRequestSettings.GetRFLClassSchema(true), "Tenant");
				MemberSchema.UserRequestSettings.Tags["oppositereferencename"] = "Tenant";
				MemberSchema.UserRequestSettings.Tags["gemini::containment"] = "true";
				MemberSchema.UserRequestSettings.Tags["gemini::reftype"] = "single";
				MemberSchema.UserRequestSettings.Tags["gemini::reversereftype"] = "single";

				// Complete is set only after every element has been added. If any call above
				// throws, Complete stays false and the next full call runs this block again on the
				// same schema object.
				_schema.Complete = true;
			}
		}
		#endregion
	}

	#endregion

}
