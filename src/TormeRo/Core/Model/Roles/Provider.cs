using System;
using TormeRo.Core.Model.Entities;

namespace TormeRo.Core.Model.Roles
{
    /// <summary>
    /// Represents a provider.
    /// </summary>
    public class Provider : Person
    {
        public Guid? SpecialtyKey { get; set; }
    }
}
