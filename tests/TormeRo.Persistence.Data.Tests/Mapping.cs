using System.Reflection;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;

namespace TormeRo.Persistence.Data.Tests
{
    /// <summary>
    /// Finds mappers the way the library joins them, and fills and compares the objects they map.
    /// </summary>
    internal static class Mapping
    {
        public static readonly ModelMapper Mapper = new ModelMapper();

        private static int s_next;

        /// <summary>
        /// The mapper that ModelMapper hands out for <typeparamref name="TSource"/> and <typeparamref name="TTarget"/>.
        /// </summary>
        public static IModelMapper<TSource, TTarget> Find<TSource, TTarget>()
        {
            IModelMapper mapper = Mapper.GetModelMapper(typeof(TSource), typeof(TTarget));
            Assert.NotNull(mapper);
            return Assert.IsAssignableFrom<IModelMapper<TSource, TTarget>>(mapper);
        }

        /// <summary>
        /// Sets every writable property of <paramref name="o"/> to a value that no other property gets.
        /// </summary>
        public static T Populate<T>(T o)
        {
            foreach (PropertyInfo p in o.GetType().GetProperties().Where(p => p.CanWrite))
            {
                int n = Interlocked.Increment(ref s_next);
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                object v =
                    t == typeof(Guid) ? new Guid(n, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10) :
                    t == typeof(string) ? "text " + n :
                    t == typeof(int) ? n :
                    t == typeof(long) ? (long)n :
                    t == typeof(decimal) ? n + 0.5m :
                    t == typeof(double) ? n + 0.25 :
                    t == typeof(bool) ? true :
                    t == typeof(DateTime) ? new DateTime(2020, 1, 1, 8, 30, 0).AddDays(n) :
                    t == typeof(DateTimeOffset) ? new DateTimeOffset(new DateTime(2020, 1, 1, 8, 30, 0).AddDays(n)) :
                    t == typeof(byte[]) ? new byte[] { (byte)n, 7 } :
                    t == typeof(Type) ? typeof(Mapping) :
                    t.IsEnum ? Enum.ToObject(t, n % 3 + 1) :
                    throw new NotSupportedException(t.Name);
                p.SetValue(o, v);
            }
            return o;
        }

        /// <summary>
        /// Maps <paramref name="model"/> to its <typeparamref name="TTarget"/> row and back through
        /// <paramref name="mapper"/> as an IModelMapper&lt;TSource, TTarget&gt;, asserts that the row holds
        /// each value of the model that it has a property of the same name for, and each pair
        /// "ModelName=RowName", and that all of those come back. "~Name" is held in another form: it is
        /// checked on the way back only.
        /// </summary>
        public static TTarget AssertRoundTrip<TSource, TTarget>(IModelMapper mapper, TSource model, params string[] renamed)
        {
            var typed = Assert.IsAssignableFrom<IModelMapper<TSource, TTarget>>(mapper);
            TTarget row = typed.MapToTarget(model);
            var pairs = typeof(TSource).GetProperties()
                .Where(p => typeof(TTarget).GetProperty(p.Name) != null && !renamed.Contains("~" + p.Name))
                .Select(p => (Model: p.Name, Row: p.Name))
                .Concat(renamed.Where(r => r.Contains('=')).Select(r => r.Split('=')).Select(r => (Model: r[0], Row: r[1])))
                .ToList();
            foreach (var (m, r) in pairs)
                Assert.True(Equal(Value(model, m), Value(row, r)), $"{m} is not held as {r}: {Value(model, m)} against {Value(row, r)}");

            TSource back = typed.MapToSource(row);
            foreach (string name in pairs.Select(p => p.Model).Concat(renamed.Where(r => r.StartsWith('~')).Select(r => r.Substring(1))))
                Assert.True(Equal(Value(model, name), Value(back, name)), $"{name}: {Value(model, name)} came back as {Value(back, name)}");
            return row;
        }

        private static object Value(object o, string name)
        {
            PropertyInfo p = o.GetType().GetProperty(name);
            Assert.True(p != null, $"{o.GetType().Name} has no {name}");
            object v = p.GetValue(o);
            // Enums are stored as their int value on the rows.
            return v is Enum ? Convert.ToInt32(v) : v;
        }

        private static bool Equal(object a, object b) =>
            a is byte[] x && b is byte[] y ? x.SequenceEqual(y) : Equals(a, b);
    }
}
