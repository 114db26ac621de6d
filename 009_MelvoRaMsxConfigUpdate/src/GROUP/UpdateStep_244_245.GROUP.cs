using MelvoRa.Cymerel.Util;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.ConfigUpdate.ImportServices;
using System;

namespace MelvoRa.Msx.ConfigUpdate.GROUP
{
    /// <summary>
    /// Moves 24.4 to 24.5; the template fix below is not called from DoUpdate and must be invoked
    /// separately.
    /// </summary>
    class UpdateStep_244_245 : UpdateStep
    {
        internal UpdateStep_244_245(ConfigurationInstance ciCurrentConfig, Cymerel.Util.IReport report)
            : base(ciCurrentConfig, new Version(24, 4, 0, 0), new Version(24, 5, 0, 0), report)
        {

        }

        internal override void DoUpdate(Import imp)
        {
        }

        /// <summary>
        /// Re-imports the NDR notification template for rendering NDR errors and sending report emails.
        /// </summary>
        /// <param name="imp">Config Manager import object</param>
        /// <param name="report">Report about the fix execution</param>
        internal static bool FixNdrTemplate(Import imp, IReport report)
        {
            report.Add("FixNdrTemplate - Re-import NDR notification template (ID: -147)");

            // The final true asks the import to replace the stored template -147 with the imported
            // one.
            imp.ImportSingleEntity(TC.NotificationTPL.ClassSchema, -147L, true);

            return true;
        }
    }
}
