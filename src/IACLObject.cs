/*
 * Obsolete contract that exposes the access-control object under the name ACL.
 */
using GALREVAN.Framework.Common.ACL;
using System;

namespace GALREVAN.Framework.DB
{
    [Obsolete("Use IACLBaseEntity interface instead.")]
    public interface IACLObject
    {
        ACLObject ACL { get; }
    }
}
