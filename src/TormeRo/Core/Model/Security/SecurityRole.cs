using System;

namespace TormeRo.Core.Model.Security
{
    /// <summary>
    /// Represents a security role.
    /// </summary>
    public class SecurityRole : NonVersionedEntityData
    {
        public String Name { get; set; }

        public String Description { get; set; }
    }
}
