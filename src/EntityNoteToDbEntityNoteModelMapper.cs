/*
 * Converts entity notes between the core EntityNote model and the DbEntityNote persistence record,
 * both ways. Callers working through the untyped IModelMapper interface use the object overloads,
 * which null-check and cast before delegating to the typed overloads. The typed overloads build a
 * new object and copy the note text, author, owning entity key and version sequence ids.
 */
using System;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Core.Model;
using TormeRo.Core.Model.Entities;
using TormeRo.Core.Model.DataTypes;
using TormeRo.Persistence.Data.Model.Extensibility;

namespace TormeRo.Persistence.Data.ModelMap
{
    public sealed class EntityNoteToDbEntityNoteModelMapper : IModelMapper, IModelMapper<EntityNote, DbEntityNote>
    {
        private TormeRo.Core.Model.Map.ModelMapper m_mapper;
        public EntityNoteToDbEntityNoteModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            m_mapper = mapper;
        }
        public Type SourceType => typeof(EntityNote);
        public Type TargetType => typeof(DbEntityNote);
        /// <summary>
        /// Null is rejected here rather than mapped to null as in the typed overload. A wrong type
        /// surfaces as ArgumentException with the cast failure inside.
        /// </summary>
        public Object MapToSource(Object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbEntityNote instance;
            try
            {
                instance = (DbEntityNote)o;
            }
            catch (Exception e)
            {    
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbEntityNote)), nameof(instance), e);
            }
            return this.MapToSource(instance);
        }
        public Object MapToTarget(Object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            EntityNote instance;
            try
            {
                instance = (EntityNote)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(EntityNote)), nameof(instance), e);
            }
            return this.MapToTarget(instance);
        }

        /// <summary>
        /// The note text is assigned unconditionally, so a null text on the model becomes a null
        /// text on the record. Every other member is nullable on the model and is copied only when
        /// it holds a value. SourceEntityKey is written to SourceKey.
        /// </summary>
        public DbEntityNote MapToTarget(EntityNote instance)
        {
            if (instance == null) return null;
            var retVal = new DbEntityNote
            {   } ;
if (instance.SourceEntityKey.HasValue )
{ retVal.SourceKey = instance.SourceEntityKey.Value  ; } ;
retVal.Text = instance.Text;
if (instance.Key.HasValue )
{ retVal.Key = instance.Key.Value  ; } ;
if (instance.AuthorKey.HasValue )
{ retVal.AuthorKey = instance.AuthorKey.Value  ; } ;
if (instance.EffectiveVersionSequenceId.HasValue )
{ retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId.Value  ; } ;
if (instance.ObsoleteVersionSequenceId.HasValue )
{ retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value  ; } ;
            return retVal;
        }
            /// <summary>
            /// Only ObsoleteVersionSequenceId is checked for null before copying. Key, author,
            /// source and effective sequence are assigned directly onto the model's properties.
            /// </summary>
            public EntityNote MapToSource(DbEntityNote instance)
        {
            if (instance == null) return null;
            var retVal = new EntityNote
            {   } ;
retVal.SourceEntityKey = instance.SourceKey;
retVal.Text = instance.Text;
retVal.Key = instance.Key;
retVal.AuthorKey = instance.AuthorKey;
retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId;
if (instance.ObsoleteVersionSequenceId != null )
{ retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value  ; } ;
            return retVal;
        }
    }
}
