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
}
