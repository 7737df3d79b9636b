using System;

namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents an assigning authority.
    /// </summary>
    public class AssigningAuthority : BaseEntityAssociation
    {
        public Guid? AssigningApplicationKey { get; set; }

        public int Reliability { get; set; }
    }
}
