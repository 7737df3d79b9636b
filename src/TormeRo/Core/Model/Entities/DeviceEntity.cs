/*
 * An entity for a device that names its model and operating system and is optionally linked by key
 * to a security device.
 */
using System;

namespace TormeRo.Core.Model.Entities
{
    /// <summary>
    /// Represents a device entity.
    /// </summary>
    public class DeviceEntity : Entity
    {
        public Guid? SecurityDeviceKey { get; set; }

        public String ManufacturerModelName { get; set; }

        public String OperatingSystemName { get; set; }
    }
}
