using System;

namespace TormeRo.Persistence.Data.Model.Sys
{
    /// <summary>
    /// The database row of a relationship validation rule.
    /// </summary>
    public class DbRelationshipValidationRule : DbBaseData
    {
        public Guid RelationshipTypeKey { get; set; }

        public Guid? SourceClassKey { get; set; }

        public Guid? TargetClassKey { get; set; }

        public String Description { get; set; }
    }
}
