/*
 * Copies four fields of a TNT.AppliedMasterConfig entity into public fields that Newtonsoft.Json
 * can serialize, and writes them back to an entity of that type. FillAutomatically is the inbound
 * path and ExportToGeminiObject the outbound one. Each field has one ignore flag per direction,
 * all false by default. A subclass can set a whole direction at once with the Deactivate methods,
 * then clear single flags again. JSON drops null fields and export skips null fields, so a
 * property absent from incoming JSON leaves the entity's stored value untouched.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace TNT.Poco {
    public  class AppliedMasterConfig : SellenorDBEntityTenant
    {

        #region  Properties 
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? ApplicationDate;


        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string MasterConfig;


        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AppliedToTenant;


        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AppliedToTenantIdentifier;

        #endregion
        #region ExportToGeminiObject

        /// <summary>
        /// Read only by FillAutomatically: a true flag keeps this object's current value for that
        /// field when an entity is imported.
        /// </summary>
        [JsonIgnore] protected bool ApplicationDate_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore] protected bool MasterConfig_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore] protected bool AppliedToTenant_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore] protected bool AppliedToTenantIdentifier_Gemini2Poco_Ignore { get; set; } = false;

        // Deactivate all assignments from Gemini to Poco.
        // This function should be used in subclasses in the constructor.
        // This behavior can be overriden in ExportToGeminiObject for each attribute individually.
        protected void DeactivateAllGemini2Poco()
        {
            ApplicationDate_Gemini2Poco_Ignore = true;
            MasterConfig_Gemini2Poco_Ignore = true;
            AppliedToTenant_Gemini2Poco_Ignore = true;
            AppliedToTenantIdentifier_Gemini2Poco_Ignore = true;
        }

        #endregion
        #region ExportToGeminiObject

        /// <summary>
        /// Read only by ExportToGeminiObject: a true flag leaves the entity's field unchanged on
        /// export, whatever this object holds.
        /// </summary>
        [JsonIgnore] protected bool ApplicationDate_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore] protected bool MasterConfig_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore] protected bool AppliedToTenant_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore] protected bool AppliedToTenantIdentifier_Poco2Gemini_Ignore { get; set; } = false;

        // Deactivate all assignments from Poco to Gemini.
        // This function should be used in subclasses in the constructor.
        // This behavior can be overriden in ExportToGeminiObject for each attribute individually.
        protected void DeactivateAllPoco2Gemini()
        {
            ApplicationDate_Poco2Gemini_Ignore = true;
            MasterConfig_Poco2Gemini_Ignore = true;
            AppliedToTenant_Poco2Gemini_Ignore = true;
            AppliedToTenantIdentifier_Poco2Gemini_Ignore = true;
        }

        #endregion
        #region Import Gemini 2 Poco

        /// <summary>
        /// Dates pass through ConvertSellenorDateTime in both directions, so the entity and transfer
        /// formats stay in step.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // The cast throws InvalidCastException for any other entity type, so callers must pass
            // the matching entity.
            var p = (TNT.AppliedMasterConfig)e;
            base.FillAutomatically(p, noid);
            if (!ApplicationDate_Gemini2Poco_Ignore) ApplicationDate = PocoEntity.ConvertSellenorDateTime(p.ApplicationDate);
            // Unlike export, import assigns without a null check: a null MasterConfig in the
            // entity replaces a value held here.
            if (!MasterConfig_Gemini2Poco_Ignore) MasterConfig = p.MasterConfig;
            if (!AppliedToTenant_Gemini2Poco_Ignore) AppliedToTenant = p.AppliedToTenant;
            if (!AppliedToTenantIdentifier_Gemini2Poco_Ignore) AppliedToTenantIdentifier = p.AppliedToTenantIdentifier;


        }

        #endregion

        #region Import Poco 2 Gemini

        /// <summary>
        /// Both hooks are empty because this type passes none of its own fields to the data
        /// protector.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {

        }


        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {

        }

        /// <summary>
        /// A field is written only if its flag is false and it holds a value. For example, a null
        /// ApplicationDate leaves e.ApplicationDate as stored, while a set date is converted and
        /// assigned.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            var e = (TNT.AppliedMasterConfig)entity;
            base.ExportToGeminiObject(e);
            if (!ApplicationDate_Poco2Gemini_Ignore && ApplicationDate is { } ) { e.ApplicationDate = PocoEntity.ConvertSellenorDateTime(ApplicationDate.Value); }
            if (!MasterConfig_Poco2Gemini_Ignore && MasterConfig is { }) { e.MasterConfig = MasterConfig; }
            if (!AppliedToTenant_Poco2Gemini_Ignore && AppliedToTenant is { }) { e.AppliedToTenant = AppliedToTenant; }
            if (!AppliedToTenantIdentifier_Poco2Gemini_Ignore && AppliedToTenantIdentifier is { }) { e.AppliedToTenantIdentifier = AppliedToTenantIdentifier; }

        }

        /// <summary>
        /// Adds nothing beyond the base call, since this type declares no reference fields of its
        /// own.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            var e = (TNT.AppliedMasterConfig)entity;
            base.ExportReferencedObjects(ctx, e);

        }
        #endregion

        /// <summary>
        /// Reference form of the entity; its fill only checks the entity type by casting and leaves
        /// the rest to the base reference object.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTenant.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                var p = (TNT.AppliedMasterConfig)e;


                base.FillAutomatically(p);


            }
        }
    }
}
