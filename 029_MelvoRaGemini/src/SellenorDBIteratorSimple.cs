using System.Collections.Generic;

namespace MelvoRa.Gemini
{
    public abstract class SellenorDBIteratorSimple
    {
        /// <summary>
        /// Needs to be implemented by client to deal with result elements
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public abstract bool ProcessRow(IEnumerable<object> row);

        /// <summary>
        /// The default of 0 means the count is unknown unless an override supplies it.
        /// </summary>
        public virtual long RowCount => 0;

        public virtual void SetColumnNames(IEnumerable<string> columns)
        {
        }
    }
}
