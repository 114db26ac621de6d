namespace MelvoRa.Gemini
{
    /// <summary>
    /// Provides various extensions for <see cref="SellenorDBContext"/>.
    /// </summary>
    public static class SellenorDbContextExtensions
    {
        #region Methods

        /// <summary>
        /// Gets the single instance of entities of the specified type in the given context. An exception is thrown if multiple instances of entity are found.
        /// Those instances must be selected using the specified selector.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entities.</typeparam>
        /// <param name="context">The context.</param>
        /// <param name="selector">Optional. The selector. If <c>null</c> the <see cref="SellenorDBSelector.EmptyDBSelector"/> is used.</param>
        /// <returns>An instance of entity</returns>
        public static TEntity GetSingle<TEntity>(this SellenorDBContext context, SellenorDBSelector selector = null)
            where TEntity : SellenorDBEntity, new()
        {
            // Throws GeminiException when no entity or more than one entity matches. A null
            // selector becomes EmptyDBSelector inside TryGetSingleInstance.
            return Contexts.GetSingleInstance<TEntity>(context, selector);
        }

        #endregion Methods
    }
}
