/*
 * Wraps a readable and writable location as a getter and setter pair, so schema code can read and
 * assign fields, list slots and cast values through one object. Ref.Of builds the setter by
 * turning the access expression into an assignment.
 */
using System.Linq.Expressions;
namespace LanbeVio.FileOperations.Dtr.Gaeb.V2000.ObjectPointer
{
    public class Ref<T>
    {
        private readonly Func<T> _get;
        private readonly Action<T> _set;

        public Ref(Func<T> get, Action<T> set)
        {
            _get = get;
            _set = set;
        }

        /// <summary>
        /// Only forwards to the delegates; nothing is cached, so each read evaluates the access
        /// again.
        /// </summary>
        public T? Value
        {
            get => _get();
            set => _set(value);
        }
    }

    /// <summary>
    /// Makes a Ref from an access such as () => item.qty, () => list[0] or () => (T)o: reading
    /// evaluates it, writing assigns to it (through the cast, converted back).
    /// </summary>
    public static class Ref
    {
        public static Ref<T> Of<T>(Expression<Func<T>> member)
        {
            var value = Expression.Parameter(typeof(T), "value");
            // Both the getter and the setter are compiled on every call.
            var set = Expression.Lambda<Action<T>>(Assign(member.Body, value), value).Compile();
            return new Ref<T>(member.Compile(), set);
        }

        /// <summary>
        /// Casts are removed recursively. Array-index and indexer reads become their writable
        /// forms, because Expression.Assign does not accept those nodes as targets.
        /// </summary>
        private static Expression Assign(Expression target, Expression value) => target switch
        {
            UnaryExpression { NodeType: ExpressionType.Convert or ExpressionType.ConvertChecked } cast
                => Assign(cast.Operand, Expression.Convert(value, cast.Operand.Type)),
            BinaryExpression { NodeType: ExpressionType.ArrayIndex } item
                => Expression.Assign(Expression.ArrayAccess(item.Left, item.Right), value),
            MethodCallExpression { Method.Name: "get_Item" } item
                => Expression.Assign(Expression.Property(item.Object, "Item", item.Arguments.ToArray()), value),
            _ => Expression.Assign(target, value),
        };
    }
}
