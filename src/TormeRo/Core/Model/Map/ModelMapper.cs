using TormeRo.Core.Model.Map.Builder;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeRo.Core.Model.Map
{
    /// <summary>
    /// Creates every model mapper of this assembly and hands out the one registered for a pair of types.
    /// </summary>
    public sealed class ModelMapper
    {
        private readonly Dictionary<(Type, Type), IModelMapper> m_mappers = new Dictionary<(Type, Type), IModelMapper>();

        /// <summary>
        /// Creates one instance of each mapper class, passing this ModelMapper, and registers it
        /// under its source and target type.
        /// </summary>
        public ModelMapper()
        {
            // Classes are taken in order of their full names, so where two report the same pair
            // the same one is kept on every run.
            var mapperTypes = typeof(ModelMapper).Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && typeof(IModelMapper).IsAssignableFrom(t))
                .OrderBy(t => t.FullName, StringComparer.Ordinal);
            foreach (var type in mapperTypes)
            {
                IModelMapper mapper = (IModelMapper)Activator.CreateInstance(type, this);
                m_mappers.TryAdd((mapper.SourceType, mapper.TargetType), mapper);
            }
        }

        /// <summary>
        /// Gets the mapper registered for <paramref name="sourceType"/> and <paramref name="targetType"/>,
        /// or null where there is none.
        /// </summary>
        public IModelMapper GetModelMapper(Type sourceType, Type targetType)
        {
            IModelMapper mapper;
            return m_mappers.TryGetValue((sourceType, targetType), out mapper) ? mapper : null;
        }
    }
}
