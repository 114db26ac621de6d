namespace MelvoRa.Mail.Msx.Remoting
{
	/// <summary>
	/// Email-Client.
	/// Client-Objekt um eine E-Mail zu versenden.
	/// </summary>
	public class Email : Internal.Email
	{
		/// <summary>
		/// Erstellt eine Kopie des Email-Objektes auf Basis von von System.Reflection.PropertyInfo.
		/// </summary>
		internal Internal.Email	Internal
		{
			get
			{
				var inst	= new Internal.Email();
				// Properties come from Internal.Email, so only members declared there are copied.
				// Values are assigned as they stand, so reference-typed values end up shared with
				// this object.
				foreach (var p in inst.GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
					p.SetValue(inst, p.GetValue(this, null), null);
				return	inst;
			}
		}
	}
}
