/*
 * Shared helpers for the tools. They resolve switches given in plain or encrypted form, and
 * encrypt or decrypt single strings and lists with one shared SellenorDBICrypt instance. They also
 * prompt on the console for credentials, repeating until a non-blank value is entered, with the
 * password masked as it is typed.
 */
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MelvoRa.Msx.Tools.AdminConsole
{
	internal static class Services
	{
		/// <summary>
		/// A non-empty plain value wins. Otherwise the encrypted switch is read and decrypted only
		/// if it holds something, so when both switches are empty the empty value read is returned.
		/// </summary>
		internal static string GetDecryptedParameter(CommandLine cmd, string keyUnencrypted, string keyEncryted)
		{
			string str = cmd.GetStringParameter(keyUnencrypted);

			if (string.IsNullOrEmpty(str))
			{
				str = cmd.GetStringParameter(keyEncryted);

				if (!string.IsNullOrEmpty(str))
					Enc_.Decrypt(ref str);
			}
			return str;
		}


		/// <summary>
		/// Null and empty strings come back untouched, without calling the decryptor.
		/// </summary>
		internal static string Decrypt(string str)
		{
			if (string.IsNullOrEmpty(str))
				return str;

			Enc_.Decrypt(ref str);
			return str;
		}


		/// <summary>
		/// A null list gives an empty array; each element goes through the single-string overload
		/// and keeps its order.
		/// </summary>
		internal static string[] Decrypt(IEnumerable<string> lst)
		{
			if (lst == null)
				return new string[0];

			return lst.Select(str => Decrypt(str)).ToArray();
		}


		/// <summary>
		/// A false result from Encrypt becomes an exception instead of returning the unchanged
		/// input.
		/// </summary>
		internal static string Encrypt(string str)
		{
			if (string.IsNullOrEmpty(str))
				return str;
			if (!Enc_.Encrypt(ref str))
				throw new Exception("String was NOT encrypted!");
			return str;
		}


		internal static string[] Encrypt(IEnumerable<string> lst)
		{
			if (lst == null)
				return new string[0];

			return lst.Select(str => Encrypt(str)).ToArray();
		}


		/// <summary>
		/// Only blank arguments are replaced by console input; values already supplied are kept.
		/// Returns true when both end up non-blank.
		/// </summary>
		internal static bool GetUsernameAndPassword(ref string username, ref string password)
		{
			if (string.IsNullOrWhiteSpace(username))
				username = GetConsoleUsername();

			if (string.IsNullOrWhiteSpace(password))
				password = GetConsolePassword();

			if (string.IsNullOrWhiteSpace(username) || string.IsNullOrWhiteSpace(password))
				return false;

			return true;
		}


		internal static string GetConsoleUsername(string headline = "Please specify username: ")
		{
			string username = null;

			while (true)
			{
				Console.WriteLine(headline);
				username = Console.ReadLine();
				if (!string.IsNullOrWhiteSpace(username))
					break;
				Console.Error.WriteLine("!!!ERROR: string cannot be Null or WhiteSpace");
			}
			return username;
		}


		/// <summary>
		/// ReadKey(true) keeps typed characters off the screen and '*' is printed for each one.
		/// Backspace writes back-space, a null character and back-space to blank out the last star
		/// and shorten the buffer, and does nothing when the buffer is empty.
		/// </summary>
		internal static string GetConsolePassword(string headline = "Please specify password: ")
		{
			string password = null;

			while (true)
			{
				Console.WriteLine(headline);
				StringBuilder sb = new StringBuilder();

				while (true)
				{
					ConsoleKeyInfo key = Console.ReadKey(true);
					if (key.Key == ConsoleKey.Enter)
					{
						Console.WriteLine();
						break;
					}
					else if (key.Key == ConsoleKey.Backspace)
					{
						if (sb.Length > 0)
						{
							Console.Write("\b\0\b");
							sb.Length--;
						}
					}
					else
					{
						Console.Write('*');
						sb.Append(key.KeyChar);
					}
				}
				password = sb.ToString();
				if (!string.IsNullOrWhiteSpace(password))
					break;
				Console.Error.WriteLine("!!!ERROR: string cannot be Null or WhiteSpace");
			}
			return password;
		}


		/// <summary>
		/// Created once when the Services type initialises and reused by every encrypt and decrypt
		/// call.
		/// </summary>
		private static SellenorDBICrypt Enc_ { get; } = new SellenorDBCrypt();
	}
}
