using System;

namespace TormeRo.Core.Model.Map.Builder
{
    /// <summary>
    /// Represents a model mapper which maps a business object to and from one of its database rows.
    /// </summary>
    public interface IModelMapper
    {
        /// <summary>
        /// Gets the source type for the mapper
        /// </summary>
        Type SourceType { get; }

        /// <summary>
        /// Gets the target type for the mapper
        /// </summary>
        Type TargetType { get; }

        /// <summary>
        /// Map to the source model
        /// </summary>
        object MapToSource(object o);

        /// <summary>
        /// Map to target type
        /// </summary>
        object MapToTarget(object o);
    }

    /// <summary>
    /// Represents a typed model mapper between <typeparamref name="TSource"/> and <typeparamref name="TTarget"/>.
    /// </summary>
    public interface IModelMapper<TSource, TTarget> : IModelMapper
    {
        /// <summary>
        /// Maps <paramref name="instance"/> to a <typeparamref name="TTarget"/>
        /// </summary>
        TTarget MapToTarget(TSource instance);

        /// <summary>
        /// Maps <paramref name="instance"/> to a <typeparamref name="TSource"/>
        /// </summary>
        TSource MapToSource(TTarget instance);
    }
}
