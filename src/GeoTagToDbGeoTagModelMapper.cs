using TormeRo.Core.Model.DataTypes;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.DataType;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Model mapper for <see cref="GeoTag"/> to <see cref="DbGeoTag"/>
    /// </summary>
    public sealed class GeoTagToDbGeoTagModelMapper : IModelMapper, IModelMapper<GeoTag, DbGeoTag>
    {
        // Mapper
        private Core.Model.Map.ModelMapper m_mapper;

        /// <summary>
        /// Geo tag model mapper
        /// </summary>
        public GeoTagToDbGeoTagModelMapper(Core.Model.Map.ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Source type
        /// </summary>
        public Type SourceType
        {
            get
            {
                return typeof(GeoTag);
            }
        }

        /// <summary>
        /// Target type
        /// </summary>
        public Type TargetType
        {
            get
            {
                return typeof(DbGeoTag);
            }
        }
        /// <summary>
        /// Map <paramref name="o"/>  to source instance
        /// </summary>
        public object MapToSource(object o)
        {
            // A null argument throws here, but the typed overloads return null for it.
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbGeoTag instance = null;
            try
            {
                instance = (DbGeoTag)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(DbGeoTag)}", nameof(instance), e);
            }
            return this.MapToSource(instance);
        }
        /// <summary>
        /// Map <paramref name="o"/> to target
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            GeoTag instance = null;
            try
            {
                instance = (GeoTag)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(GeoTag)}", nameof(instance), e);
            }
            return this.MapToTarget(instance);
        }

        /// <summary>
        /// Maps the geo tag entity to database entity
        /// </summary>
        public DbGeoTag MapToTarget(GeoTag instance)
        {
            if (instance == null) return null;
            // Lat and Lng are copied separately, each only when set. A tag with one coordinate
            // still yields a row, with the other left at the initial value of a new DbGeoTag.
            var retVal = new DbGeoTag();

            if (instance.Key.HasValue) { retVal.Key = instance.Key.Value; }
            if (instance.Lat.HasValue) { retVal.Lat = instance.Lat.Value; }
            if (instance.Lng.HasValue) { retVal.Lng = instance.Lng.Value; }

            return retVal;
        }

        /// <summary>
        /// Maps the db geo tag to a geo tag
        /// </summary>
        public GeoTag MapToSource(DbGeoTag instance)
        {
            if (instance == null)
                return null;

            GeoTag retVal = new GeoTag();

            retVal.Key = instance.Key;
            // Coordinates are copied without conversion or range checks, so whatever values the
            // row holds are returned as they are.
            retVal.Lat = instance.Lat;
            retVal.Lng = instance.Lng;

            return retVal;
        }
    }
}
