/*
 * Settable string metadata and content-type pair, implemented by BaseMetaContentEntity.
 */
namespace GALREVAN.Framework.DB
{
    public interface IMetadataContent
    {
        string MetadataContent { get; set; }
        string MetaContentType { get; set; }
    }
}
