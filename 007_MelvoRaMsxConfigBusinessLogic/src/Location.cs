/*
 * Business logic for locations behind one lazily created shared instance. Create and Clone give
 * new entities a default or Copy of name and store them, and the overloads replace that name when
 * a non-empty one is passed. Deletion removes copy-to-location actions, a bridge's configuration,
 * the access list and the review options before the base delete.
 */
using System;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Config.BusinessLogic
{
    public class Location : BusinessLogicBase<TC.LocationBase>
    {
        private static readonly object InstanceFactoryLock = new object();
        private static Location _instance;
        private Location()
        { }

        public static Location Instance
        {
            get
            {
                lock (InstanceFactoryLock)
                {
                    if (_instance == null)
                    {
                        _instance = new Location();
                    }
                }
                return _instance;
            }
        }

        public override TC.LocationBase Create(SellenorDBContext context)
        {
            TC.LocationBase newLocation;

            newLocation = base.Create(context);
            newLocation.DisplayName = "New LocationBase";
            context.UpdateEntity(newLocation);
            return newLocation;
        }
    
        public override TC.LocationBase Clone(SellenorDBContext context, TC.LocationBase entitySrc)
        {
            TC.LocationBase newLocation;

            newLocation = base.Clone(context, entitySrc);
            // For example, cloning Inbox gives the name Copy of Inbox; the overload with
            // displayName may replace it afterwards.
            newLocation.DisplayName = "Copy of " + entitySrc.DisplayName;

            context.UpdateEntity(newLocation);
            return newLocation;
        }

        /// <summary>
        /// A null entity is ignored. Each action in ACCopyToLocation is deleted first. For bridge
        /// locations, the mail export data is deleted before the bridge configuration that holds
        /// it; any location with LocType Bridge is treated as a FileSystemLocation.
        /// </summary>
        public override void Delete(SellenorDBContext context, TC.LocationBase entity)
        {
            if (entity != null)
            {
                // delete evtually connected copy-rules
                foreach(TC.ActionBase action in entity.ACCopyToLocation)
                {
                    Action.DeleteAction(context, action);
                }

                // check for export-bridges and delete them, too
                if (entity.LocType == (long)TC.Root.LocationType.Bridge)
                {
                    TC.FileSystemLocation fs;

                    fs = entity as TC.FileSystemLocation;
                    if (fs.BridgeConfiguration != null)
                    {
                        if (fs.BridgeConfiguration.MailExportData != null)
                        {

                            context.DeleteEntity(fs.BridgeConfiguration.MailExportData);
                        }
                        context.DeleteEntity(fs.BridgeConfiguration);
                    }
                }

                // delete SLAMA "define access"
                AccessRights.DeleteAdmissionList(context, entity.Access);

                // review options
                DeleteReviewOptions(context, entity);

                // delete Location (base)
                base.Delete(context, entity);
            }
        }

        public TC.LocationBase Create(SellenorDBContext context, string displayName)
        {
            TC.LocationBase newLocation;

            // Create always stores the default-named entity first. A null or empty displayName
            // keeps New LocationBase; any other value is written and stored a second time.
            newLocation = Create(context);
            if (!string.IsNullOrEmpty(displayName))
            {
                newLocation.DisplayName = displayName;
                context.UpdateEntity(newLocation);
            }

            return newLocation;
        }

        public TC.LocationBase Clone(SellenorDBContext context, TC.LocationBase entitySrc, string displayName)
        {
            TC.LocationBase newLocation;

            // As with Create, a null or empty displayName keeps the Copy of name.
            newLocation = Clone(context, entitySrc);
            if (!string.IsNullOrEmpty(displayName))
            {
                newLocation.DisplayName = displayName;
                context.UpdateEntity(newLocation);
            }

            return newLocation;
        }

        /// <summary>
        /// Reviewers are deleted before the review options that reference them; a location without
        /// review options is left unchanged here.
        /// </summary>
        private void DeleteReviewOptions(SellenorDBContext context, TC.LocationBase location)
        {
            if (location != null)
            {
                if (location.ReviewOptions != null)
                {
                    if (location.ReviewOptions.Reviewers != null)
                    {
                        // first delete reviewers
                        context.DeleteEntity(location.ReviewOptions.Reviewers);
                    }

                    // now delete review options
                    context.DeleteEntity(location.ReviewOptions);
                }
            }
        }

        /// <summary>
        /// Deletes the summary's address list, whitelist summary and blacklist summary when
        /// present, then the summary itself; a null summary does nothing.
        /// </summary>
        private void DeleteLocationSummary(SellenorDBContext context, TC.LocationSummary locSummary)
        {
            if (locSummary != null)
            {
                if (locSummary.AddressList != null)
                {
                    // delete address list
                    AddressList.DeleteAddressList(context, locSummary.AddressList);
                }
                if (locSummary.WhitelistSummary != null)
                {
                    // delete whitelist
                    context.DeleteEntity(locSummary.WhitelistSummary);
                }
                if (locSummary.BlacklistSummary != null)
                {
                    // delete blacklist
                    context.DeleteEntity(locSummary.BlacklistSummary);
                }
                context.DeleteEntity(locSummary);
            }
        }
    }
}
