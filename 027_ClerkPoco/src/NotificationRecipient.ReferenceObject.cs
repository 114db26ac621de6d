/*
 * Builds the reference form of a notification recipient: the base reference fill runs first, then
 * the entity's display name is copied across.
 */
using Clerk.Poco;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace Clerk.Poco 
{
   public partial class NotificationRecipient
   {
	  public class ReferenceObject : SellenorDBEntityClerk.ReferenceObject
	  {
		 protected override void FillAutomatically(SellenorDBEntity e)
		 {
			Clerk.NotificationRecipient entity = (Clerk.NotificationRecipient)e;
			base.FillAutomatically(entity);
			DisplayName = entity.DisplayName;
		 }
	  }
   }
}
