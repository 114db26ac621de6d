/*
 * Transfers the five fields of a TNT.DeployedServer entity, a deployment date plus four strings,
 * to and from a JSON-serializable object. Import runs through FillAutomatically and export through
 * ExportToGeminiObject. Two sets of ignore flags, one per direction, decide for each field whether
 * it is copied, and the Deactivate methods set a whole set at once. A null here is neither
 * serialized to JSON nor exported, so export can fill entity fields but never clear them.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace TNT.Poco {
    public  class DeployedServer : SellenorDBEntityTenant
    {
        #region  Properties 
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? DeploymentDate;


        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Tenant;


        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TenantIdentifier;


        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ServerName;


        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Result;

        #endregion

        #region ExportToGeminiObject

        /// <summary>
        /// Checked by FillAutomatically before each assignment; true keeps this object's current
        /// value for that field.
        /// </summary>
        [JsonIgnore] protected bool DeploymentDate_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore] protected bool Tenant_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore] protected bool TenantIdentifier_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore] protected bool ServerName_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore] protected bool Result_Gemini2Poco_Ignore { get; set; } = false;

        // Deactivate all assignments from Gemini to Poco.
        // This function should be used in subclasses in the constructor.
        // This behavior can be overriden in ExportToGeminiObject for each attribute individually.
        protected void DeactivateAllGemini2Poco()
        {
            DeploymentDate_Gemini2Poco_Ignore = true;
            Tenant_Gemini2Poco_Ignore = true;
            TenantIdentifier_Gemini2Poco_Ignore = true;
            ServerName_Gemini2Poco_Ignore = true;
            Result_Gemini2Poco_Ignore = true;
        }

        #endregion


        #region ExportToGeminiObject

        /// <summary>
        /// Checked by ExportToGeminiObject; true keeps the entity's stored value for that field.
        /// </summary>
        [JsonIgnore] protected bool DeploymentDate_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore] protected bool Tenant_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore] protected bool TenantIdentifier_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore] protected bool ServerName_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore] protected bool Result_Poco2Gemini_Ignore { get; set; } = false;

        // Deactivate all assignments from Poco to Gemini.
        // This function should be used in subclasses in the constructor.
        // This behavior can be overriden in ExportToGeminiObject for each attribute individually.
        protected void DeactivateAllPoco2Gemini()
        {
            DeploymentDate_Poco2Gemini_Ignore = true;
            Tenant_Poco2Gemini_Ignore = true;
            TenantIdentifier_Poco2Gemini_Ignore = true;
            ServerName_Poco2Gemini_Ignore = true;
            Result_Poco2Gemini_Ignore = true;
        }

        #endregion


        #region Import Gemini 2 Poco

        /// <summary>
        /// The date is converted with ConvertSellenorDateTime; the other fields are copied as they are.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // Throws InvalidCastException for any other entity type; the base fill then runs
            // before the five own fields are copied.
            var p = (TNT.DeployedServer)e;
            base.FillAutomatically(p, noid);
            if (!DeploymentDate_Gemini2Poco_Ignore) DeploymentDate = PocoEntity.ConvertSellenorDateTime(p.DeploymentDate);
            if (!Tenant_Gemini2Poco_Ignore) Tenant = p.Tenant;
            if (!TenantIdentifier_Gemini2Poco_Ignore) TenantIdentifier = p.TenantIdentifier;
            if (!ServerName_Gemini2Poco_Ignore) ServerName = p.ServerName;
            // Strings such as Result are taken even when null, so a null in the entity clears the
            // value held here.
            if (!Result_Gemini2Poco_Ignore) Result = p.Result;


        }

        #endregion

        #region Import Poco 2 Gemini

        /// <summary>
        /// Both hooks do nothing because no field of this type is handed to the data protector.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {

        }


        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {

        }

        /// <summary>
        /// Same cast rule as on the import side. Base export runs first, then each own field whose
        /// flag is false and which holds a value.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            var e = (TNT.DeployedServer)entity;
            base.ExportToGeminiObject(e);
            // Example: a null DeploymentDate leaves e.DeploymentDate alone; a set date is
            // unwrapped with .Value and passed through ConvertSellenorDateTime before it is
            // stored.
            if (!DeploymentDate_Poco2Gemini_Ignore && DeploymentDate is { } ) { e.DeploymentDate = PocoEntity.ConvertSellenorDateTime(DeploymentDate.Value); }
            if (!Tenant_Poco2Gemini_Ignore && Tenant is { }) { e.Tenant = Tenant; }
            if (!TenantIdentifier_Poco2Gemini_Ignore && TenantIdentifier is { }) { e.TenantIdentifier = TenantIdentifier; }
            if (!ServerName_Poco2Gemini_Ignore && ServerName is { }) { e.ServerName = ServerName; }
            if (!Result_Poco2Gemini_Ignore && Result is { }) { e.Result = Result; }

        }

        /// <summary>
        /// Only the base step runs, since none of the five fields refers to another entity.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            var e = (TNT.DeployedServer)entity;
            base.ExportReferencedObjects(ctx, e);

        }
        #endregion

        /// <summary>
        /// Reference form of this entity; its fill casts to check the type and defers to the base.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTenant.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                var p = (TNT.DeployedServer)e;


                base.FillAutomatically(p);


            }
        }
    }
}
