/*
 * Migrates a configuration from 20.0 to 20.1. Single or master configurations import three
 * AdminNotificationTPL templates, IDs -146 to -148, from the reference configuration. Single or
 * server configurations have the built-in download parameter of the UpdateInfo entity -15
 * overwritten.
 */
using System;
using Version = System.Version;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Msx.Application;
using MelvoRa.Msx.Config.BusinessLogic;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.ConfigUpdate.ImportServices;

namespace MelvoRa.Msx.ConfigUpdate.GROUP
{
    internal class UpdateStep_200_201 : UpdateStep
    {
        internal UpdateStep_200_201(ConfigurationInstance ciCurrentConfig, IReport Report)
            : base(ciCurrentConfig, new Version(20, 0, 0, 0), new Version(20, 1, 0, 0), Report)
        {
        }

        internal override void DoUpdate(Import imp)
        {
            if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType())
                this.ImportSmtpServiceAdminNotificationTemplates(imp);

            if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsServerConfigType())
                this.SetAviraDownloadUrl(imp);
        }

        private void SetAviraDownloadUrl(Import imp)
        {
            // Only the DownloadParameterBuiltIn member is overwritten, and the same ID, -15, is
            // given for both ID arguments.
            imp.OverwriteSchemaElementData<TC.UpdateInfo>(TC.UpdateInfo.MemberSchema.DownloadParameterBuiltIn,
                -15, -15);
        }

        // Import der Templates für Portalzugriff-Benachrichtigung
        private void ImportSmtpServiceAdminNotificationTemplates(Import imp)
        {
            // The OR binding makes the selector match any one of the three IDs, so a single import
            // call brings in all three templates.
            var selector = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
            selector.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID,
                -146));
            selector.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID,
                -147));
            selector.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID,
                -148));
            imp.ImportEntitiesBySelector(TC.AdminNotificationTPL.ClassSchema, selector);
        }
    }
}
