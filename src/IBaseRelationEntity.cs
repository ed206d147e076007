/*
 * Links a record to another object through that object's Guid and a type string.
 */
using System;

namespace GALREVAN.Framework.DB
{
    public interface IBaseRelationEntity
    {
        Guid ObjectId { get; set; }
        string ObjectType { get; set; }
    }
}
