/*
 * Read-only contract for entities that expose a string Description.
 */
namespace GALREVAN.Framework.DB
{
    public interface IDescriptionEntity
    {
        string Description { get; }
    }
}
