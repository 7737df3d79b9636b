using System;

namespace TormeRo.Persistence.Data.Model.Entities
{
    /// <summary>
    /// The database row of a device entity.
    /// </summary>
    public class DbDeviceEntity : DbSubTable
    {
        public Guid? SecurityDeviceKey { get; set; }

        public String ManufacturerModelName { get; set; }

        public String OperatingSystemName { get; set; }
    }
}
