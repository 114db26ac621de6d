namespace MelvoRa.Gemini
{
    /// <summary>
    /// Provides extensions methods for <see cref="SellenorDBSelector"/>
    /// </summary>
    public static class SellenorDBSelectorExtensions
    {
        #region Methods

        /// <summary>
        /// Adds a <see cref="SellenorRFLSchemaElement"/> as a Sorter to the <see cref="SellenorDBSelector"/>.
        /// </summary>
        /// <param name="selector">The selector.</param>
        /// <param name="schemaElement">The schema element.</param>
        /// <returns></returns>
        public static SellenorDBSelector OrderBy(this SellenorDBSelector selector, SellenorRFLSchemaElement schemaElement)
        {
            // Appends to this selector in place and returns the same selector for chaining. Each
            // call adds one more sort node after the earlier ones.
            selector.AddNode(schemaElement.CreateSorter());

            return selector;
        }

        /// <summary>
        /// Adds the <see cref="SellenorRFLSchemaElement"/> as a descending Sorter to the <see cref="SellenorDBSelector"/>.
        /// </summary>
        /// <param name="selector">The selector.</param>
        /// <param name="schemaElement">The schema element.</param>
        /// <returns></returns>
        public static SellenorDBSelector OrderByDesc(this SellenorDBSelector selector, SellenorRFLSchemaElement schemaElement)
        {
            // Same as OrderBy, but the node sorts in descending order.
            selector.AddNode(schemaElement.CreateSorterDesc());

            return selector;
        }

        #endregion Methods
    }
}
