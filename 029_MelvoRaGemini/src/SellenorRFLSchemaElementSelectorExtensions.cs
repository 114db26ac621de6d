namespace MelvoRa.Gemini
{
    /// <summary>
    /// Short forms of <see cref="SellenorDBFilter.F(SellenorRFLSchemaElement, object, SellenorDBFilter.Compare)"/>
    /// and <see cref="SellenorDBSort.S(SellenorRFLSchemaElement, bool)"/> called on the schema element.
    /// </summary>
    public static class SellenorRFLSchemaElementSelectorExtensions
    {
        public static SellenorDBFilter.SellenorDBFilterNode F(this SellenorRFLSchemaElement schemaElement, object varData, SellenorDBFilter.Compare enuComp = SellenorDBFilter.Compare.EQ)
        {
            return SellenorDBFilter.F(schemaElement, varData, enuComp);
        }

        public static SellenorDBSort.SellenorDBSortNode S(this SellenorRFLSchemaElement schemaElement, bool upwards = true)
        {
            return SellenorDBSort.S(schemaElement, upwards);
        }
    }
}
