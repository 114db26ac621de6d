/*
 * Sets up how an absence policy is imported from and exported to its Gemini entity, and hands
 * timezone preparation to its absence templates. The constructor only fills the inherited handling
 * tables and skip flags; ProcessTimezone acts on whichever template is present.
 */
using Clerk.Poco;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

namespace Clerk.Poco
{
	public class PolicyAbsence : PolicyItem
	{

		public PolicyAbsence()
		{
			IsEffective_Gemini2Poco_Ignore = true;
			// Import embeds Absentee, Deputy, VIPs and Rules of the one-time template. The
			// notification members map to null, which, in the pattern Rule.FillAutomatically
			// shows, yields a reference object instead of an embedded copy.
			ImportReferenceHandling[Clerk.PolicyAbsenceOneTime.MemberSchema.Template] = new ImportInfo() { ReferenceHandling = new ImportInfo.ReferenceHandlingType() { { Clerk.Absence.MemberSchema.Absentee, new ImportInfo() }, { Clerk.Absence.MemberSchema.Deputy, new ImportInfo() }, { Clerk.Absence.MemberSchema.VIPs, new ImportInfo() }, { Clerk.Absence.MemberSchema.DeputyNotification, null }, { Clerk.Absence.MemberSchema.SenderNotification, null }, { Clerk.Absence.MemberSchema.SenderNotificationExternal, null }, { Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro, null }, { Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal, null }, { Clerk.Absence.MemberSchema.Rules, new ImportInfo() } } };
			// Same map for the periodic template, minus the two retro notification members.
			ImportReferenceHandling[Clerk.PolicyAbsencePeriodic.MemberSchema.Template] = new ImportInfo() { ReferenceHandling = new ImportInfo.ReferenceHandlingType() { { Clerk.Absence.MemberSchema.Absentee, new ImportInfo() }, { Clerk.Absence.MemberSchema.Deputy, new ImportInfo() }, { Clerk.Absence.MemberSchema.VIPs, new ImportInfo() }, { Clerk.Absence.MemberSchema.DeputyNotification, null }, { Clerk.Absence.MemberSchema.SenderNotification, null }, { Clerk.Absence.MemberSchema.SenderNotificationExternal, null }, { Clerk.Absence.MemberSchema.Rules, new ImportInfo() } } };
			ImportReferenceHandling[Clerk.PolicyItem.MemberSchema.AffectedUsers] = new ImportInfo();
			ImportReferenceHandling[Clerk.PolicyItem.MemberSchema.AffectedGroups] = new ImportInfo();

			// With the import flag set above, IsEffective is skipped both ways; Order is skipped
			// on export only.
			IsEffective_Poco2Gemini_Ignore = true;
			Order_Poco2Gemini_Ignore = true;

			ExportReferenceHandling[Clerk.PolicyAbsenceOneTime.MemberSchema.Template] = new ExportInfo() { CreateMissing = true, DeleteUnused = true, ExportData = true };
			ExportReferenceHandling[Clerk.PolicyAbsencePeriodic.MemberSchema.Template] = new ExportInfo() { CreateMissing = true, DeleteUnused = true, ExportData = true };
			// Affected users and groups are matched by DirectoryIdentifier and created when
			// missing; DeleteUnused and ExportData are not set here, unlike for the templates.
			ExportReferenceHandling[Clerk.PolicyItem.MemberSchema.AffectedUsers] = new ExportInfo() { CreateMissing = true, Selector = new ObjectSelector() { SE = Clerk.DirectoryItem.MemberSchema.DirectoryIdentifier } };
			ExportReferenceHandling[Clerk.PolicyItem.MemberSchema.AffectedGroups] = new ExportInfo() { CreateMissing = true, Selector = new ObjectSelector() { SE = Clerk.DirectoryItem.MemberSchema.DirectoryIdentifier } };

		}


		/// <summary>
		/// Bereitet die Zeiteinträge für Export in Gemini vor
		/// </summary>
		public void ProcessTimezone()
		{
			// Either template may be null and is then skipped.
			Template_AbsenceOneTime?.ProcessTimezone();
			Template_AbsencePeriodic?.ProcessTimezone();
		}
	}
}
