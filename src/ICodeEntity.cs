/*
 * Read-only contract for entities that expose a string Code.
 */
namespace GALREVAN.Framework.DB
{
    public interface ICodeEntity
    {
        string Code { get; }
    }
}
