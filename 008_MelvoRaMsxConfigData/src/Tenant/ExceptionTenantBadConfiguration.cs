namespace MelvoRa.Msx.ConfigData.Tenant {
	/// <summary>
	/// Thrown when a context holds a tenant that is not marked as a tenant configuration.
	/// </summary>
	public class ExceptionTenantBadConfiguration : System.Exception {
		public ExceptionTenantBadConfiguration(string message) : base(message) { }
	}
}
