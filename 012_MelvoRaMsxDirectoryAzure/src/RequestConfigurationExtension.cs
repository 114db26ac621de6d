/*
 * Configures a Graph users query to request a total count, apply the given filter and return at
 * most 512 users per page.
 */
using static Microsoft.Graph.Users.UsersRequestBuilder;

namespace MelvoRa.Msx.Directory.Azure
{
    public static class RequestConfigurationExtension
    {
		public static void FillForUserRequest(this global::Microsoft.Kiota.Abstractions.RequestConfiguration<UsersRequestBuilderGetQueryParameters> requestConfiguration, string filter)
		{
			requestConfiguration.QueryParameters.Count = true;
			requestConfiguration.QueryParameters.Filter = filter;
			requestConfiguration.QueryParameters.Top = 512;
		}
	}
}
