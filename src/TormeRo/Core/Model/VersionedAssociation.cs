namespace TormeRo.Core.Model
{
    /// <summary>
    /// Base of associations that are effective from, and obsolete at, a version of their source.
    /// </summary>
    public abstract class VersionedAssociation : Association
    {
        public long? EffectiveVersionSequenceId { get; set; }

        public long? ObsoleteVersionSequenceId { get; set; }
    }
}
