/*
 * Gives read-only access to an entity's access-control object, which BaseACLEntity implements.
 */
using GALREVAN.Framework.Common.ACL;

namespace GALREVAN.Framework.DB
{
    public interface IACLBaseEntity
    {
        ACLObject ACLObject { get; }
    }
}
