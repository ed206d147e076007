/*
 * Read-only contract for entities that expose a string Name.
 */
namespace GALREVAN.Framework.DB
{
    public interface INameEntity
    {
        string Name { get; }
    }
}
