/*
 * Contract for a settable, nullable Guid owner identifier.
 */
using System;

namespace GALREVAN.Framework.DB
{
    public interface IOwnerEntity
    {
        Guid? OwnerId { get; set; }
    }
}
