/*
 * Static helpers for update steps that work on a loaded SellenorDBContext. One rewrites a config
 * file so every entity carries the same last-modification stamp. Three read the schema version,
 * product type and config type by delegating to CfgHelper or TenantServices. A pair tests for and
 * creates ReturnCodeMap entries of an external program.
 */
using System;
using Version = System.Version;
using System.Linq;

using MelvoRa.Msx.Application;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Gemini;
using MelvoRa.Cymerel;
using MelvoRa.Msx.ConfigData.Tenant;
using CTH = MelvoRa.Msx.ConfigUpdate.CfgHelper;

namespace MelvoRa.Msx.ConfigUpdate
{
    public static class Services
    {
        public static void UpdateModificationDateTime(string configFileName)
        {
            // bring everything up to the same UpdateTimeStamp
            SellenorDBContext ctx = ConfigServices.LoadCtxFromFile(configFileName);
            // Computed once before the loop, so every entity gets the identical value: today's
            // date plus ten hours, not the current time.
            SellenorDateTime timeUpdate = SellenorDateTime.Today + SellenorDuration.FromHours(10);
            foreach( var ent in ctx.GetAllEntities() )
            {
                SellenorDBEntity.MemberSchema.LastModDate.SetData(ent, timeUpdate);
                // Each changed entity is handed back to the context; the file is written only
                // after the loop, by SaveToFile.
                ctx.UpdateEntity(ent);
            }
            ConfigServices.SaveToFile(ctx, configFileName);
        }

        public static Version ReadSchemaVersion(SellenorDBContext ctx)
        {
            return CTH.ReadSchemaVersion(ctx);
        }
        public static TC.Root.ProductTypes ReadProductType(SellenorDBContext ctx)
        {
            return CTH.ReadProductType(ctx);
        }
        public static TC.Root.ConfigType ReadConfigType(SellenorDBContext ctx)
        {
            return TenantServices.ReadConfigType(ctx);
        }
        public static bool HasReturnCodeMap(SellenorDBContext dbContext, TC.ExternalProgram externalProgram, long returnCode, TC.Root.CompairType compairType)
        {
            // All three filter nodes go into one selector, so an entry counts only when program
            // ID, return code and comparison all match.
            SellenorDBSelector selector = new SellenorDBSelector(true);
            selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.ReturnCodeMap.MemberSchema.ExternalProgram, externalProgram.ID));
            selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.ReturnCodeMap.MemberSchema.ReturnCode, returnCode));
            selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.ReturnCodeMap.MemberSchema.CompOp, compairType));
            return dbContext.LoadEntities<TC.ReturnCodeMap>(selector).Any();
        }
        /// <summary>
        /// Doesn't look for an existing entry itself; HasReturnCodeMap tests for one with the same
        /// program, code and comparison. Both enum values are stored as long.
        /// </summary>
        public static void AddReturnCodeMap(SellenorDBContext dbContext, TC.ExternalProgram externalProgram, long returnCode, TC.Root.CompairType compairType, TC.Root.ReturnCodeMeaningType meaningType, string description)
        {
            TC.ReturnCodeMap rc;

            rc = dbContext.CreateInstanceBySchema(TC.ReturnCodeMap.ClassSchema) as TC.ReturnCodeMap;
            // A failed creation or cast gives null, which is turned into an UpdateConfigException
            // naming the program.
            if (null == rc)
                throw new UpdateConfigException(string.Format("Could not create ReturnCodeMap object for engine '{0}'!", externalProgram));

            rc.ExternalProgram = externalProgram;
            rc.ReturnCode = returnCode;
            rc.CompOp = (long)compairType;
            rc.Meaning = (long)meaningType;
            rc.Description = description;

            dbContext.UpdateEntity(rc);
        }
    }
}
