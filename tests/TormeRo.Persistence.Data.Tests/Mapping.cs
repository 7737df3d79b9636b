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
        /// Asserts that <paramref name="row"/> holds each value of <paramref name="model"/> that it has a
        /// property of the same name for, and each pair "ModelName=RowName"; "-Name" leaves a same-named
        /// property to the caller.
        /// </summary>
        public static void AssertRowHolds(object model, object row, params string[] renamed)
        {
            var pairs = model.GetType().GetProperties()
                .Where(p => row.GetType().GetProperty(p.Name) != null && !renamed.Contains("-" + p.Name))
                .Select(p => (p.Name, p.Name))
                .Concat(renamed.Where(r => r.Contains('=')).Select(r => r.Split('=')).Select(r => (r[0], r[1])));
            foreach (var (m, r) in pairs)
                Assert.True(Equal(Value(model, m), Value(row, r)), $"{m} is not held as {r}: {Value(model, m)} against {Value(row, r)}");
        }

        /// <summary>
        /// Asserts that the named properties (all where none are named) of <paramref name="expected"/>
        /// and <paramref name="actual"/> are equal.
        /// </summary>
        public static void AssertSame(object expected, object actual, params string[] names)
        {
            if (names.Length == 0)
                names = expected.GetType().GetProperties().Select(p => p.Name).ToArray();
            foreach (string name in names)
                Assert.True(Equal(Value(expected, name), Value(actual, name)), $"{name}: {Value(expected, name)} came back as {Value(actual, name)}");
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
