/*
 * Root entity with a Guid key and an integer status. A subclass adds required Code and Name
 * columns of at most 255 characters each.
 */
using GALREVAN.Framework.Common.Constants;
using System;
using System.ComponentModel.DataAnnotations;

namespace GALREVAN.Framework.DB
{
    public class EntityBaseObject : BaseTable<EntityBaseObject>
    {
        /// <summary>
        /// Fills the inherited audit fields before any caller sets them: both user ids get the
        /// administrator constant and both dates get local DateTime.Now. ApplicationId starts as
        /// Guid.Empty.
        /// </summary>
        public EntityBaseObject()
        {
            this.ApplicationId = Guid.Empty;

            this.CreatedByUserId = UserConstants.AdministratorId;
            this.LastModifiedByUserId = UserConstants.AdministratorId;
            this.CreatedOnDate = DateTime.Now;
            this.LastModifiedOnDate = DateTime.Now;
        }

        [Key]
        public virtual Guid Id { get; set; }
        public virtual int Status { get; set; }
    }

    public class ResEntityBaseObject : EntityBaseObject
    {
        [Required]
        [MaxLength(255)]
        public virtual string Code { get; set; }

        [Required]
        [MaxLength(255)]
        public virtual string Name { get; set; }
    }
}
