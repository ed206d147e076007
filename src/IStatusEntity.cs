/*
 * Read-only integer Status, matching the Status property that EntityBaseObject declares.
 */
namespace GALREVAN.Framework.DB
{
    public interface IStatusEntity
    {
        int Status { get; }
    }
}
