/*
 * Declares one AbstractPagedRequest subclass for each trailer item kind, each adding a filter of
 * the matching type. Only the position pattern request creates its filter up front; the other four
 * leave Filter null until set.
 */
namespace MelvoRa.Msx.Frontend.Serializing
{
    public class PagedTrailerAttachmentRequest : AbstractPagedRequest
    {
        public TrailerAttachmentFilter? Filter { get; set; }
    }

    public class PagedTrailerDataSourceRequest : AbstractPagedRequest
    {
        public TrailerDataSourceFilter? Filter { get; set; }
    }

    public class PagedTrailerDocumentRequest : AbstractPagedRequest
    {
        public TrailerDocumentFilter? Filter { get; set; }
    }

    public class PagedTrailerImageRequest : AbstractPagedRequest
    {
        public TrailerImageFilter? Filter { get; set; }
    }

    public class PagedTrailerPositionPatternRequest : AbstractPagedRequest
    {
        /// <summary>
        /// Created with new(), so code reading Filter on a fresh instance needs no null check.
        /// </summary>
        public TrailerPositionPatternFilter Filter { get; set; } = new();
    }
}
