/*
 * Deletes and copies actions and action sequences, choosing the work by each action's runtime
 * type. Deletion removes an action's dependent objects, such as an external-program run or a
 * recipient address list, before the action itself, and removes a sequence's actions before the
 * sequence. Copying clones a sequence and saves it, then clones each of its actions into the new
 * sequence. Recipient lists and external-program runs are copied into new objects, while location
 * and notification-template references are reassigned.
 */
using System.Collections.Generic;
using MelvoRa.Gemini;
using TC;

namespace MelvoRa.Msx.Config.BusinessLogic
{
	public static class Action
	{
		public static void DeleteActionSequence(SellenorDBContext context, ActionSequence actionSequence)
		{
			if (actionSequence != null)
			{
				// The contained actions are deleted before the sequence itself, which is then
				// passed to DeleteAction as an ActionBase.
				DeleteActions(context, actionSequence.Action);
				DeleteAction(context, actionSequence);
			}
		}

		public static void DeleteActions(SellenorDBContext context, ICollection<ActionBase> colActions)
		{
			foreach (var action in colActions)
			{
				DeleteAction(context, action);
			}
		}

		public static void DeleteAction(SellenorDBContext context,ActionBase action)
		{
			if (action == null)
				return;

			// The type checks run in order, and only the first matching type has its dependents
			// removed. An action of none of these types is just deleted as an entity.
			var actionExternalProgram = action as ActionRunExternalProgram;
			if (actionExternalProgram != null)
			{
				if (actionExternalProgram.ACRunApplication != null)
					ExternalProgram.Instance.Delete(context, actionExternalProgram.ACRunApplication);
			}
			else
			{
				var actionNotification = action as ActionNotification;
				if (actionNotification != null)
				{
					if(actionNotification.RecipientList != null)
						AddressList.DeleteAddressList(context, actionNotification.RecipientList);
				}
				else
				{
					var actionRouting = action as ActionReRoute;
					if (actionRouting != null)
					{
						if(actionRouting.RecipientList != null)
							AddressList.DeleteAddressList(context,actionRouting.RecipientList);
					}
				}
			}
			context.DeleteEntity(action);
		}

		/// <summary>
		/// The cloned sequence is saved first, then each source action is copied and linked to it.
		/// </summary>
		public static ActionSequence CopyActionSequence(SellenorDBContext context,ActionSequence actionSequenceSource)
		{
			ActionSequence objResActionSequence = actionSequenceSource.Clone();
			context.UpdateEntity(objResActionSequence);

			foreach (var action in actionSequenceSource.Action)
			{
				CopyAction(context, action, objResActionSequence);
			}
			return objResActionSequence;
		}

		/// <summary>
		/// When called from CopyActionSequence, T is inferred as ActionBase, so the runtime type
		/// checks below choose the branch, not T. Each branch clones the action and saves it, sets
		/// Sequence when one is given, fills in its references, and saves again.
		/// </summary>
		public static void CopyAction<T>(SellenorDBContext context, T action, ActionSequence actionSequence)
			where T : ActionBase, new()
		{
			var actionExternalProgram = action as ActionRunExternalProgram;
			if (actionExternalProgram != null)
			{
				var objResAction = actionExternalProgram.Clone();
				context.UpdateEntity(objResAction);

				if (actionSequence != null)
					objResAction.Sequence = actionSequence;

				if (actionExternalProgram.ACRunApplication != null)
				{
					var objEPRun = actionExternalProgram.ACRunApplication.Clone();
					context.UpdateEntity(objEPRun);

					objResAction.ACRunApplication = objEPRun;
				}
				context.UpdateEntity(objResAction);
			}
			else
			{
				var actionNotification = action as ActionNotification;
				if (actionNotification != null)
				{
					var resAction = actionNotification.Clone();
					context.UpdateEntity(resAction);

					if (actionSequence != null)
						resAction.Sequence = actionSequence;

					// The recipient list is copied into a new list, while the template below is
					// assigned by reference.
					if (actionNotification.RecipientList != null)
						resAction.RecipientList = AddressList.CopyAddressList(context,actionNotification.RecipientList);

					if (actionNotification.NotificationTemplate != null)
						resAction.NotificationTemplate = actionNotification.NotificationTemplate;

					context.UpdateEntity(resAction);
				}
				else
				{
					var actionRouting = action as ActionReRoute;
					if (actionRouting != null)
					{
						var resAction = actionRouting.Clone();
						context.UpdateEntity(resAction);

						if (actionSequence != null)
							resAction.Sequence = actionSequence;

						if (actionRouting.RecipientList != null)
							resAction.RecipientList = AddressList.CopyAddressList(context,actionRouting.RecipientList);

						context.UpdateEntity(resAction);
					}
					else
					{
						var actionCopyToLocation = action as ActionCopyToLocation;
						if (actionCopyToLocation != null)
						{
							var resAction = actionCopyToLocation.Clone();
							context.UpdateEntity(resAction);

							if (actionSequence != null)
								resAction.Sequence = actionSequence;

						    if (actionCopyToLocation.ACLocation != null)
						        resAction.ACLocation = actionCopyToLocation.ACLocation;

							context.UpdateEntity(resAction);
						}
						else
						{
							// This is the fallback for every other action type, where only the
							// clone and its Sequence are set.
							var resAction = action.Clone();
							context.UpdateEntity(resAction);

							if (actionSequence != null)
								resAction.Sequence = actionSequence;

							context.UpdateEntity(resAction);
						}
					}			
				}
			}
		}
	}
}
