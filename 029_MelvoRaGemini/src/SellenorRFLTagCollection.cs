/*
 * Stores string tags by name, comparing names case-insensitively under the invariant culture. Long
 * and bool values are read and written by converting them to and from strings with System.Convert.
 * The typed getters and setters all go through the string-valued methods, so a tag written as a
 * long or bool can be read back as text, and the reverse.
 */
using System;
using System.Collections.Generic;

namespace MelvoRa.Gemini
{
    public class SellenorRFLTagCollection : Dictionary<System.String, System.String>
    {
        public SellenorRFLTagCollection() : base(StringComparer.InvariantCultureIgnoreCase) { }

        /// <summary>
        /// The copy uses the same case-insensitive comparer as a new, empty collection.
        /// </summary>
        public SellenorRFLTagCollection(SellenorRFLTagCollection src) : base(src, StringComparer.InvariantCultureIgnoreCase) { }
        #region Static functions
        /// <summary>
        /// copies all Tags from this SellenorGeminiTagCollection into another SellenorGeminiTagCollection
        /// Optionally existing Tags are overwritten in the target collection.
        /// </summary>
        /// <param name="from">Input - Collection to copy from</param>
        /// <param name="to">Ref - Collection to copy to</param>
        /// <param name="overwriteExisting">Input - Should exiting keys be overwritten?</param>
        /// <returns>Count of tags copied</returns>
        public static int CopyTags(SellenorRFLTagCollection from, ref SellenorRFLTagCollection to, bool overwriteExisting)
        {
            // Counts only tags actually written. With overwriteExisting false, a key already in
            // to, in any letter case, is skipped. Example: from {a, B} and to {b}: false copies 1
            // tag, true copies 2.
            int count = 0;
            foreach (string key in from.Keys)
            {
                // check for overwrite
                if (overwriteExisting || !to.HasTag(key))
                {
                    string tagvalue;
                    if (from.TryGetTagValue(key, out tagvalue))
                    {
                        to.SetTag(key, tagvalue);
                        ++count;
                    }
                }
            }

            return count;
        }
        #endregion //  Static functions
        public bool HasTag(string name)
        {
            return ContainsKey(name);
        }
        public bool RemoveTag(string name)
        {
            return Remove(name);
        }
        #region TryGetTagValue
        public bool TryGetTagValue(string name, out String value)
        {
            return TryGetValue(name, out value);
        }
        public bool TryGetTagValue(string name, out long value)
        {
            string strVal;
            bool ok = TryGetTagValue(name, out strVal);
            // Stored text that is not an integer makes Convert.ToInt64 throw instead of the method
            // returning false.
            value = ok ? System.Convert.ToInt64(strVal) : 0;
            return ok;
        }

        public bool TryGetTagValue(string name, out bool value)
        {
            string strVal;
            bool ok = TryGetTagValue(name, out strVal);
            // Convert.ToBoolean accepts only "True" or "False" in any letter case and throws on
            // other text.
            if (ok) value = System.Convert.ToBoolean(strVal);
            else value = false;
            return ok;
        }
        #endregion // !TryGetTagValue
        #region GetTagValue
        public string GetTagValue(string name, string defaultValue)
        {
            string strVal;
            if (!TryGetTagValue(name, out strVal))
                return defaultValue;
            return strVal;
        }
        public long GetTagValue(string name, long defaultValue)
        {
            // The default is turned into text and parsed back, so a missing tag returns it
            // unchanged. Example: default 5 becomes "5", then 5.
            return System.Convert.ToInt64(GetTagValue(name, System.Convert.ToString(defaultValue)));
        }
        public bool GetTagValue(string name, bool defaultValue)
        {
            return System.Convert.ToBoolean(GetTagValue(name, System.Convert.ToString(defaultValue)));
        }
        #endregion // !GetTagValue
        #region SetTag
        public void SetTag(string name, string value) { this[name] = value; }
        public void SetTag(string name, long value)
        {
            string strVal = System.Convert.ToString(value);
            SetTag(name, strVal);
        }
        public void SetTag(string name, bool value)
        {
            string strVal = System.Convert.ToString(value);
            // Writes "True" or "False", which the bool readers accept.
            SetTag(name, strVal);
        }
        #endregion // !SetTag
    }
}
