namespace GALREVAN.Framework.DB
{
    /// <summary>
    /// Base of a table's entity class, named by the type that derives from it.
    /// </summary>
    public class BaseTable<T> : BaseEntity
    {
    }
}
