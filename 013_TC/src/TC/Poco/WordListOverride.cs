using MelvoRa.Gemini;

namespace TC.Poco
{
    public class WordListOverride : TenantOverride
    {
        private readonly bool _isTransient;

        /// <summary>
        /// A transient override does not track a last-modified date.
        /// </summary>
        public WordListOverride(bool isTransient = false)
        {
            _isTransient = isTransient;
        }

        public void Import(WordList wordList)
        {
            if (_isTransient) this.IgnoreMissingLastModDate = true;
            else this.LastModDate = wordList.LastModDateOverride;
            // Only an explicit false stops the copy here, and the date handling above has already
            // been applied by then.
            if (wordList.OverrideEnabled == false) return;
            this.Patterns = wordList.Patterns;
            Weight = wordList.Weight;
            this.UseICURegEx = wordList.UseICURegEx;
        }
    }
}
