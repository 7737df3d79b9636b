/*
 * Associates a service concept key with a schedule held as one unparsed string and an external
 * key.
 */
using System;

namespace TormeRo.Core.Model.Entities
{
    /// <summary>
    /// Represents a place service.
    /// </summary>
    public class PlaceService : VersionedAssociation
    {
        public String ServiceSchedule { get; set; }

        public Guid? ServiceConceptKey { get; set; }

        public String ExternalKey { get; set; }
    }
}
