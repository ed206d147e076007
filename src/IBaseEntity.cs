/*
 * Adds nullable creator and last-modifier ids and their timestamps to the application id contract.
 */
using System;

namespace GALREVAN.Framework.DB
{
    public interface IBaseEntity : IApplicationEntity
    {
        Guid? CreatedByUserId { get; }
        Guid? LastModifiedByUserId { get; }
        DateTime? LastModifiedOnDate { get; }
        DateTime? CreatedOnDate { get; }
    }
}
