/*
 * Exposes, read-only, the Guid of the application an entity belongs to.
 */
using System;

namespace GALREVAN.Framework.DB
{
    public interface IApplicationEntity
    {
        Guid ApplicationId { get; }
    }
}
