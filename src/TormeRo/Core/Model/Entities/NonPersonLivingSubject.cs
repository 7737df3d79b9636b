using System;

namespace TormeRo.Core.Model.Entities
{
    /// <summary>
    /// Represents a non person living subject.
    /// </summary>
    public class NonPersonLivingSubject : Entity
    {
        public Guid? StrainKey { get; set; }
    }
}
