/*
 * Read-only contract for entities that expose an image URL string.
 */
namespace GALREVAN.Framework.DB
{
    public interface IImageEntity
    {
        string ImageUrl { get; }
    }
}
