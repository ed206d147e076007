// Stands in for the outside Common package, which can't be had here: only what src/ uses.
namespace GALREVAN.Framework.Common.ACL
{
    /// <summary>
    /// Access rights, stored by BaseACLEntity as JSON text.
    /// </summary>
    public class ACLObject
    {
    }
}
