using System;
using System.Collections.Generic;

namespace MelvoRa.Gemini.Poco
{
	/// <summary>
	/// Wraps a SellenorDBCryptPassword as an IDataProtector. Any value that fails to encrypt or decrypt
	/// comes back as a fixed marker instead of an exception.
	/// </summary>
	public class SellenorDbCryptPasswordDataProtector : IDataProtector
	{
		private readonly SellenorDBCryptPassword _cryptPassword;

		/// <summary>
		/// Returned in place of a value whose encryption or decryption failed, so callers cannot
		/// tell a failure from the stored text "&lt;UNDEFINED&gt;".
		/// </summary>
		private const string UndefinedValue = "<UNDEFINED>";
		
		/// <summary>
		/// Initializes a new instance of the <see cref="SellenorDbCryptPasswordDataProtector"/> class.
		/// </summary>
		/// <param name="password">Password used to encrypt/decrypt the data.</param>
		public SellenorDbCryptPasswordDataProtector(byte[] password)
		{
			_cryptPassword = new SellenorDBCryptPassword(password);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SellenorDbCryptPasswordDataProtector"/> class.
		/// </summary>
		/// <param name="password">Password used to encrypt/decrypt the data.</param>
		public SellenorDbCryptPasswordDataProtector(string password)
		{
			_cryptPassword = new SellenorDBCryptPassword(password);
		}

		public string Protect(string data)
		{
			// Encrypt works in place through ref, so the input is copied into a local and the
			// caller's string is left untouched.
			var ret = data;
			var valid = _cryptPassword.Encrypt(ref ret);
			return valid ? ret : UndefinedValue;
		}

		public List<string> Protect(List<string> data)
		{
			// The result list keeps the input order and length, with one output entry per input
			// entry. A failed entry becomes the marker rather than being dropped.
			var ret = new List<string>(data.Count);

			foreach (var entry in data)
			{
				var newEntry = entry;
				var valid = _cryptPassword.Encrypt(ref newEntry);

				ret.Add(valid ? newEntry : UndefinedValue);
			}

			return ret;
		}

		public string Unprotect(string data)
		{
			var ret = data;
			var valid = _cryptPassword.Decrypt(ref ret);
			return valid ? ret : UndefinedValue;
		}

		public List<string> Unprotect(List<string> data)
		{
			var ret = new List<string>(data.Count);

			foreach (var entry in data)
			{
				var newEntry = entry;
				var valid = _cryptPassword.Decrypt(ref newEntry);

				ret.Add(valid ? newEntry : UndefinedValue);
			}

			return ret;
		}
	}
}
