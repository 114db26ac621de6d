/*
 * Holds an ordered list of strings together with a separator, built either from a sequence or by
 * splitting one string, with ';' as the default. AsString, ToString, Equals and GetHashCode all
 * reuse the separator, so equality and hashing depend on the joined text rather than on the
 * individual items.
 */
using System.Diagnostics;
using System.Linq;

namespace MelvoRa.Cymerel
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	[DebuggerDisplay("Array: {_data.Count} string(s)")]
	public class SellenorWStringArray : IEnumerable<String>
	{
		public SellenorWStringArray(IEnumerable<String> col)
			: this(col, ";")
		{
		}

		[DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
		private readonly List<String> _data = new List<String>();

		/// <summary>
		/// Null items are dropped, and a null sequence gives an empty list; Add, by contrast,
		/// accepts null.
		/// </summary>
		public SellenorWStringArray(IEnumerable<String> col, String splitchar)
		{
			SplitChar = splitchar;

			if (col == null)
				return;

			_data.AddRange(col.Where(s => null != s));
		}

		public SellenorWStringArray(String str)
			: this(str, ";")
		{
		}

		/// <summary>
		/// Keeps empty pieces, so "a;;b" gives three items with an empty middle one. Null or empty
		/// text gives no items rather than one empty item.
		/// </summary>
		public SellenorWStringArray(String str, String splitchar)
		{
			SplitChar = splitchar;

			if (String.IsNullOrEmpty(str))
				return;

			var strs = str.Split(new[] { splitchar }, StringSplitOptions.None);
			_data.AddRange(strs);
		}

		public static SellenorWStringArray Empty
		{
			get { return new SellenorWStringArray(String.Empty); }
		}

		public Int32 Count
		{
			get { return _data.Count; }
		}

		public String SplitChar { get; }

		public IEnumerator<String> GetEnumerator()
		{
			return _data.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _data.GetEnumerator();
		}

		public void Add(String str)
		{
			_data.Add(str);
		}

		/// <summary>
		/// Matches a substring of any item, ignoring case, rather than whole items; for example,
		/// "AB" matches the item "xaby".
		/// </summary>
		public Boolean Contains(String substr)
		{
			foreach (var d in _data)
			{
				if (d.IndexOf(substr, StringComparison.InvariantCultureIgnoreCase) != -1)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Compares the joined text, so a single item "a;b" and the two items "a" and "b" are equal
		/// when the separator is ';'.
		/// </summary>
		public override Boolean Equals(Object obj)
		{
			if (null == obj || typeof(SellenorWStringArray) != obj.GetType())
				return false;

			var cmp = (SellenorWStringArray)obj;
			var str = AsString();
			var strCmp = cmp.AsString();

			return str.Equals(strCmp);
		}

		public override Int32 GetHashCode()
		{
			return -1022751586 + AsString().GetHashCode();
		}

		public override String ToString()
		{
			return AsString();
		}

		public String AsString()
		{
			return AsString(SplitChar);
		}

		public String AsString(String joinChars)
		{
			return String.Join(joinChars, _data);
		}

		public String[] AsArray()
		{
			return _data.ToArray();
		}
	}
}
