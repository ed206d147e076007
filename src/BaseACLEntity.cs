/*
 * Keeps an entity's access-control object in memory and exposes it as a JSON string. The mapping
 * layer stores that string in the object's place.
 */
using GALREVAN.Framework.Common.ACL;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json;

namespace GALREVAN.Framework.DB
{
    public class BaseACLEntity : BaseEntity, IACLBaseEntity
    {
        /// <summary>
        /// NotMapped keeps this object out of the mapping, so it is saved and loaded only through
        /// the ACL string.
        /// </summary>
        [NotMapped]
        public virtual ACLObject ACLObject { get; set; }

        public virtual string ACL
        {
            get
            {
                if (this.ACLObject != null)
                {
                    return JsonSerializer.Serialize(this.ACLObject);
                }
                return string.Empty;
            }
            set
            {
                // Blank or whitespace input becomes null, so a null object survives the round trip
                // through the empty string the getter returns.
                if (string.IsNullOrWhiteSpace(value))
                {
                    this.ACLObject = null;
                    return;
                }
                this.ACLObject = JsonSerializer.Deserialize<ACLObject>(value);
            }
        }
    }
}
