/*
 * Read-only contract for an optional integer Order, which may be null.
 */
namespace GALREVAN.Framework.DB
{
    public interface IOrderEntity
    {
        int? Order { get; }
    }
}
