namespace MelvoRa.Msx.ConfigData.WebClient
{
	/// <summary>
	/// A user for scripting, allowed to override the login IP to login remotely
	/// </summary>
	/// <remarks>
	/// This class is for use by Config2Xml class only to help us write and read
	/// an XML file containing all the configuration content
	/// </remarks>
	public class ScriptingUser
	{
		/// <summary>
		/// Used only through Config2Xml for reading and writing the XML file.
		/// </summary>
		public string LoginName { get; set; } = string.Empty;
		public string UserIdRepresenting { get; set; } = string.Empty;
		public string Password { get; set; } = string.Empty;
		public string PasswordHash { get; set; } = string.Empty;
	}
}
