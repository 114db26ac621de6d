/*
 * Wraps an internal send result so client code can read the sender, recipients, report and file
 * name as strings run through ConvertFromCharset with UTF-8. The private constructor copies the
 * internal result's properties by reflection, and Convert is the only way to create wrappers, one
 * per array element.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace MelvoRa.Mail.Msx.Remoting
{
	/// <summary>
	/// Email-Client.
	/// Client-Objekt um den Versand einer E-Mail zu tracken.
	/// </summary>
	public class EmailResult
	{
		private readonly Internal.EmailResult	_result;

		private EmailResult(Internal.EmailResult res)
		{
			_result = new Internal.EmailResult();
			foreach (var p in res.GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
				p.SetValue(_result, p.GetValue(res, null), null);
		}

		public string Sender
		{
			get { return _result.Email.Sender.ConvertFromCharset(Encoding.UTF8); }
		}

		public List<string> Recipients
		{
			get
			{
				// Builds a new list on every call, so changing the returned list leaves the stored
				// result untouched.
				var lst = new List<string>();
				foreach (var eml in _result.Email.Recipients)
					lst.Add(eml.ConvertFromCharset(Encoding.UTF8));
				return lst;
			}
		}

		/// <summary>
		/// Gibt den Text des Ergebnisberichtes zurück.
		/// </summary>
		public string Report
		{
			get { return _result.Report.ConvertFromCharset(Encoding.UTF8); }
		}

		public string Filename
		{
			get { return _result.Email.Filename.ConvertFromCharset(Encoding.UTF8); }
		}

		internal static EmailResult[] Convert(Internal.EmailResult[] col)
		{
			// The output keeps the input's length and order; an empty array gives an empty array.
			var ret = new EmailResult[col.Length];
			for (var i = 0; i < col.Length; i++)
				ret[i] = new EmailResult(col[i]);
			return ret;
		}
	}
}
