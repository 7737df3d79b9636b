namespace TormeRo.Persistence.Data.Model
{
    /// <summary>
    /// Base of association rows that are effective from, and obsolete at, a version sequence of their source.
    /// </summary>
    public abstract class DbVersionedAssociation : DbAssociation
    {
        public long EffectiveVersionSequenceId { get; set; }

        public long? ObsoleteVersionSequenceId { get; set; }
    }
}
