/*
 * Same shape as IMetadataContent, but the content is held as an untyped object.
 */
namespace GALREVAN.Framework.DB
{
    public interface IMetadataObject
    {
        object MetadataContent { get; set; }
        string MetaContentType { get; set; }
    }
}
