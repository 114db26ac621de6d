/*
 * Configures how action records are imported and exported, and rebuilds an action's recipient list
 * on export. The constructor fills the ImportReferenceHandling and ExportReferenceHandling tables,
 * keyed by member schema entries from several action subclasses, so one base class covers every
 * action type. On export, RecipientList_Poco2Gemini_CustomExport makes sure an ActionNotification
 * or ActionReRoute has an AddressList. It then hands that list to ResetRecipientListToExtended,
 * which resets it through Services. For three recipient types, that method then replaces the
 * list's children with a single special address list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MelvoRa.Gemini;
using Newtonsoft.Json;

namespace TC.Poco
{
    public partial class ActionBase : SellenorDBEntityTC
    {
        /// <summary>
        /// Starts false and is set to true in the constructor.
        /// </summary>
        protected bool RecipientList_Poco2Gemini_AsCustom { get; set; } = false;

        /// <summary>
        /// Each key may map to null, to an empty ImportInfo/ExportInfo, or to one with nested
        /// settings. These are stored as distinct entries, so replacing one kind with another
        /// changes the table.
        /// </summary>
        public ActionBase() : base()
        {
            // Action
            ImportReferenceHandling[TC.ActionSequence.MemberSchema.Action] = new MelvoRa.Gemini.Poco.ImportInfo();
            
            // Sequence
            ImportReferenceHandling[TC.ActionBase.MemberSchema.Sequence] = null;

            ImportReferenceHandling[TC.ActionCopyToLocation.MemberSchema.ACLocation] = null;

            // The nested ReferenceHandling entry covers AddressListBase.ChildrenList, so these
            // settings reach one level below the recipient list itself.
            ImportReferenceHandling[TC.ActionNotification.MemberSchema.RecipientList] = new MelvoRa.Gemini.Poco.ImportInfo()
            {
                ReferenceHandling = new MelvoRa.Gemini.Poco.ImportInfo.ReferenceHandlingType
                {
                    [TC.AddressListBase.MemberSchema.ChildrenList] = null,
                }
            };

            ImportReferenceHandling[TC.ActionReRoute.MemberSchema.RecipientList] = new MelvoRa.Gemini.Poco.ImportInfo()
            {
                ReferenceHandling = new MelvoRa.Gemini.Poco.ImportInfo.ReferenceHandlingType
                {
                    [TC.AddressListBase.MemberSchema.ChildrenList] = null,
                }
            };

            ImportReferenceHandling[TC.ActionCopyToLocation.MemberSchema.ACLocation] = null;
            
            ImportReferenceHandling[TC.ActionNotification.MemberSchema.NotificationTemplate] = null;
            
            ImportReferenceHandling[TC.ActionNotification.MemberSchema.SMSNotificationTemplate] = null;
            
            ImportReferenceHandling[TC.ActionRunExternalProgram.MemberSchema.ACRunApplication] = new MelvoRa.Gemini.Poco.ImportInfo();

            // Action
            ExportReferenceHandling[TC.ActionSequence.MemberSchema.Action] = new MelvoRa.Gemini.Poco.ExportInfo()
            {
                CreateMissing = true,
                DeleteUnused = true,
                ExportData = true
            };
            
            // Sequence
            ExportReferenceHandling[TC.ActionBase.MemberSchema.Sequence] = null;

            ExportReferenceHandling[TC.ActionCopyToLocation.MemberSchema.ACLocation] = null;

            // Set between the export entries. The constructor finishes before any other member can
            // read it, so its place among these assignments does not matter.
            RecipientList_Poco2Gemini_AsCustom = true;

            //RecipientItems and RecipientALs will be exported as part of RecipientList
            ExportReferenceHandling[TC.ActionNotification.MemberSchema.RecipientList] = new MelvoRa.Gemini.Poco.ExportInfo()
            {
                CreateMissing = true,
                DeleteUnused = true,
                ExportData = true
            };

            // ActionReRoute gets the same three export flags as ActionNotification, so both
            // recipient lists are treated alike.
            ExportReferenceHandling[TC.ActionReRoute.MemberSchema.RecipientList] = new MelvoRa.Gemini.Poco.ExportInfo()
            {
                CreateMissing = true,
                DeleteUnused = true,
                ExportData = true
            };

            ExportReferenceHandling[TC.ActionNotification.MemberSchema.NotificationTemplate] = null;
            
            ExportReferenceHandling[TC.ActionNotification.MemberSchema.SMSNotificationTemplate] = null;
            
            ExportReferenceHandling[TC.ActionRunExternalProgram.MemberSchema.ACRunApplication] = new MelvoRa.Gemini.Poco.ExportInfo()
            {
                CreateMissing = true,
                DeleteUnused = true,
                ExportData = true
            };
        }
        
        /// <summary>
        /// Places no condition on creation: the message is always null and the result always true.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            msg = null;
            return true;
        }
        
        // RecipientList

        void ResetRecipientListToExtended(MelvoRa.Gemini.SellenorDBContext ctx, long recipientsType, AddressList recipientList, SellenorRFLSchemaElement se, IEnumerable<AddressListPatternItem> addressItems, IEnumerable<AddressListBase.ReferenceObject> addressLists)
        {
            // The change-log node for the given schema element is bound to the recipient list
            // before the Services call, which receives it as an argument.
            var cd = ChangeLogData.GetSingleChild(se);
            cd.SetEntity(recipientList);
            
            // This runs for every recipientsType. The switch below can then overwrite
            // ChildrenList, so its result for the three special types does not last.
            Services.ResetAddressListToExtended(ctx, "RecipientList", cd, recipientList, null, addressItems, addressLists);

            // Only Administrator, MailSender and MailRecipients are handled here. Any other value,
            // such as Others, keeps whatever ChildrenList the Services call left. Example:
            // Administrator gives ChildrenList = [the AddressListSpecial whose SpecialType is
            // Administrators].
            switch (recipientsType)
            {
                case (long)Root.NotificationRecipient.Administrator:
                    var selAdministrators = new SellenorDBSelector(true);
                    selAdministrators.AddNode(SellenorDBFilter.F(AddressListSpecial.MemberSchema.SpecialType, Root.SpecialAddressList.Administrators));
                    // A new collection is assigned rather than added to, so earlier children are
                    // dropped.
                    recipientList.ChildrenList = new SellenorDBCollection<TC.AddressListBase> { ctx.GetSingle<AddressListSpecial>(selAdministrators) };
                    break;

                case (long)Root.NotificationRecipient.MailSender:
                    var selMailSender = new SellenorDBSelector(true);
                    selMailSender.AddNode(SellenorDBFilter.F(AddressListSpecial.MemberSchema.SpecialType, Root.SpecialAddressList.MailSender));
                    recipientList.ChildrenList = new SellenorDBCollection<TC.AddressListBase> { ctx.GetSingle<AddressListSpecial>(selMailSender) };
                    break;

                case (long)Root.NotificationRecipient.MailRecipients:
                    var selMailRecipients = new SellenorDBSelector(true);
                    selMailRecipients.AddNode(SellenorDBFilter.F(AddressListSpecial.MemberSchema.SpecialType, Root.SpecialAddressList.MailRecipients));
                    recipientList.ChildrenList = new SellenorDBCollection<TC.AddressListBase> { ctx.GetSingle<AddressListSpecial>(selMailRecipients) };
                    break;
            }
        }

        protected virtual void RecipientList_Poco2Gemini_CustomExportReference(MelvoRa.Gemini.SellenorDBContext ctx, AddressListBase.ReferenceObject recipientList_Ref, TC.ActionBase ent, SellenorRFLSchemaElement eCSLAMARec, bool creating)
        {
            // Throws whenever it is called, unless a derived class overrides it.
            throw new NotImplementedException("RecipientList_Poco2Gemini_CustomExportReference");
        }

        protected virtual void RecipientList_Poco2Gemini_CustomExport(MelvoRa.Gemini.SellenorDBContext ctx, AddressListBase recipientList, TC.ActionBase ent, SellenorRFLSchemaElement se, bool creating, MelvoRa.Gemini.Poco.ExportInfo info)
        {
            // Only ActionNotification and ActionReRoute are handled. For any other type the method
            // returns without changes.
            if (ent is ActionNotification actionNotification)
            {
                if (actionNotification.RecipientList == null)
                {
                    // A missing list is created, registered with the context and assigned before
                    // the reset, so ResetRecipientListToExtended always gets a non-null list.
                    var newRecipientList = Services.CreateEntity<AddressList>(ctx);
                    ctx.UpdateEntity(newRecipientList);
                    actionNotification.RecipientList = newRecipientList;
                }

                // RecipientsType is cast to long to match the switch cases. The pattern items and
                // address lists come from this object's RecipientItems and RecipientALs, not from
                // ent.
                ResetRecipientListToExtended(ctx, (long)actionNotification.RecipientsType, actionNotification.RecipientList, ActionNotification.MemberSchema.RecipientList, RecipientItems, RecipientALs);
                return;
            }

            if (ent is ActionReRoute actionReRoute)
            {
                if (actionReRoute.RecipientList == null)
                {
                    var newRecipientList = Services.CreateEntity<AddressList>(ctx);
                    ctx.UpdateEntity(newRecipientList);
                    actionReRoute.RecipientList = newRecipientList;
                }

                // Always passes Others, which matches no switch case. A re-route list therefore
                // keeps the children set by the Services reset.
                ResetRecipientListToExtended(ctx, (long)Root.NotificationRecipient.Others, actionReRoute.RecipientList, ActionReRoute.MemberSchema.RecipientList, RecipientItems, RecipientALs);
                return;
            }
        }
    }
}
