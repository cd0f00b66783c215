/*
 * Holds a managed value of any type inside a Java.Lang.Object.
 */
namespace ValraDor
{
    public class JavaObjectWrapper<T> : Java.Lang.Object
    {
        public T Obj { get; set; }
    }
}
