/*
 * Operations on a collection of database entities. They cover index checks, sorting by a schema
 * element, and applying sort, filter and selector objects. They also cover removal by a filter and
 * testing whether a field holds a given id value.
 */
#region


#endregion

namespace MelvoRa.Gemini {
    public interface ISellenorDBCollection {
        void CheckIDX( int idx );
        void Sort( SellenorRFLSchemaElement element, bool upwards, bool caseSensitive );
        void Sort( SellenorRFLSchemaElement element, bool upwards );
        void Apply( ISellenorDBSort sort );
        void Apply( ISellenorDBFilter filter );
        void Apply( SellenorDBSelector select );
        void Remove( ISellenorDBFilter filter );
        bool ContainsFieldByValue( SellenorRFLSchemaElement element, long id );
    }
}
