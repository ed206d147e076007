using System;

namespace GALREVAN.Framework.DB
{
    /// <summary>
    /// Audit fields shared by every entity; EF Core maps each as a column.
    /// </summary>
    public class BaseEntity : IBaseEntity
    {
        public virtual Guid ApplicationId { get; set; }
        public virtual Guid? CreatedByUserId { get; set; }
        public virtual Guid? LastModifiedByUserId { get; set; }
        public virtual DateTime? LastModifiedOnDate { get; set; }
        public virtual DateTime? CreatedOnDate { get; set; }
    }
}
