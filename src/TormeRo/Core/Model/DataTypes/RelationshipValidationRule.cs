/*
 * Ties a required relationship type key to optional source and target class keys, and carries
 * creation and obsoletion audit values but no update ones.
 */
using System;

namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents a relationship validation rule.
    /// </summary>
    public class RelationshipValidationRule : BaseEntityData
    {
        public Guid RelationshipTypeKey { get; set; }

        public Guid? SourceClassKey { get; set; }

        public Guid? TargetClassKey { get; set; }

        public String Description { get; set; }
    }
}
