/*
 * Wraps a string as a key that converts implicitly from string. Through the nested comparer, keys
 * compare ordinally and case-insensitively, and the nested Dictionary has that comparer built in,
 * so "ABC" and "abc" reach the same entry. SellenorKey itself does not override Equals, so outside
 * that comparer two keys compare by reference.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace MelvoRa.Gemini
{
    [DebuggerDisplay("{Value}")]
    public class SellenorKey
    {
        private SellenorKey(string value)
        {
            Value = value;
        }
        public string Value { get; private set; }

        public static implicit operator SellenorKey(string value)
        {
            return new SellenorKey(value);
        }

        public static explicit operator string(SellenorKey key)
        {
            return key.Value;
        }

        public class EqualityComparer : IEqualityComparer<SellenorKey>
        {
            public static EqualityComparer Instance = new EqualityComparer();

            public bool Equals(SellenorKey x, SellenorKey y)
            {
                // A null Value is handled by StringComparer, but a null SellenorKey throws here.
                return StringComparer.OrdinalIgnoreCase.Equals(x.Value, y.Value);
            }

            /// <summary>
            /// The hash ignores case in the same way as Equals, so keys that compare equal always
            /// land in the same bucket.
            /// </summary>
            public int GetHashCode(SellenorKey obj)
            {
                return StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Value);
            }
        }

        public class Dictionary<T> : Dictionary<SellenorKey, T>
        {
            /// <summary>
            /// Every SellenorKey dictionary gets the case-insensitive comparer built in.
            /// </summary>
            public Dictionary() : base(EqualityComparer.Instance) { }
        }
    }
}
