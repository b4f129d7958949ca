namespace LanbeVio.FileOperations.Dtr.Gaeb.V2000.ObjectPointer
{
    /// <summary>
    /// Wraps a getter and setter so a value is read and written through one reference.
    /// </summary>
    public class Ref<T>
    {
        private readonly Func<T> _get;
        private readonly Action<T> _set;

        public Ref(Func<T> get, Action<T> set)
        {
            _get = get;
            _set = set;
        }

        public T? Value
        {
            get => _get();
            set => _set(value);
        }
    }

    /// <summary>
    /// Makes a Ref from a member access such as () => item.qty: reading gets the member, writing
    /// assigns it.
    /// </summary>
    public static class Ref
    {
        public static Ref<T> Of<T>(System.Linq.Expressions.Expression<Func<T>> member)
        {
            var value = System.Linq.Expressions.Expression.Parameter(typeof(T), "value");
            var set = System.Linq.Expressions.Expression.Lambda<Action<T>>(
                System.Linq.Expressions.Expression.Assign(member.Body, value), value).Compile();
            return new Ref<T>(member.Compile(), set);
        }
    }
}
