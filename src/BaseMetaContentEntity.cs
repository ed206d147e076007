/*
 * Base entity that stores metadata content as a string, together with a content-type string.
 */
namespace GALREVAN.Framework.DB
{
    public class BaseMetaContentEntity : BaseEntity, IMetadataContent
    {
        public virtual string MetadataContent { get; set; }
        public virtual string MetaContentType { get; set; }
    }
}
