/*
 * Contract for entities with a settable boolean IsActive flag.
 */
namespace GALREVAN.Framework.DB
{
    public interface IIsActiveEntity
    {
        bool IsActive { get; set; }
    }
}
