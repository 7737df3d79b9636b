/*
 * An entity naming a piece of software, its version and its vendor, optionally linked by key to a
 * security application.
 */
using System;

namespace TormeRo.Core.Model.Entities
{
    /// <summary>
    /// Represents an application entity.
    /// </summary>
    public class ApplicationEntity : Entity
    {
        public Guid? SecurityApplicationKey { get; set; }

        public String SoftwareName { get; set; }

        public String VersionName { get; set; }

        public String VendorName { get; set; }
    }
}
