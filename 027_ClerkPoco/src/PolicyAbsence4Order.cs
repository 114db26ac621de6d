/*
 * Absence policy that turns off every Poco-to-Gemini flag, then re-enables Order.
 */
namespace Clerk.Poco
{
	public class PolicyAbsence4Order : PolicyAbsence
	{

		public PolicyAbsence4Order()
		{
			DeactivateAllPoco2Gemini();
			Order_Poco2Gemini_Ignore = false;
		}

	}
}
