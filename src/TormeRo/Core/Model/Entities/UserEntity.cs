using System;

namespace TormeRo.Core.Model.Entities
{
    /// <summary>
    /// Represents an user entity.
    /// </summary>
    public class UserEntity : Person
    {
        public Guid? SecurityUserKey { get; set; }
    }
}
