using System.Collections;
using System.Collections.Generic;

namespace MelvoRa.Gemini
{
    /// <summary>
    /// uses another base enumerator and returns all entities casted to the given type.
    /// </summary>
    /// <typeparam name="TEntity">The destination entity type</typeparam>
    public class DBEnumerator<TEntity> : IEnumerator<TEntity> where TEntity : SellenorDBEntity
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DBEnumerator&lt;TEntity&gt;"/> class.
        /// </summary>
        public DBEnumerator(IEnumerator<SellenorDBEntity> inner)
        {
            _inner = inner;
        }

        #endregion Constructors

        #region IEnumerator Members

        /// <summary>
        /// Gets the current.
        /// </summary>
        /// <value>The current.</value>
        public TEntity Current => (TEntity)_inner.Current;

        /// <summary>
        /// Dispose the encapsulated enumerator.
        /// </summary>
        public void Dispose()
        {
            // Disposing this enumerator also disposes the wrapped one, so the wrapper owns it.
            _inner.Dispose();
        }

        /// <summary>
        /// The non-generic Current returns the inner item uncast. Only the typed Current casts, and
        /// it throws if an item is not a TEntity.
        /// </summary>
        object IEnumerator.Current => _inner.Current;

        bool IEnumerator.MoveNext()
        {
            return _inner.MoveNext();
        }

        void IEnumerator.Reset()
        {
            _inner.Reset();
        }

        #endregion IEnumerator Members

        #region Fields

        private readonly IEnumerator<SellenorDBEntity> _inner;

        #endregion Fields
    }
}
