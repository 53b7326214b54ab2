/*
 * Holds a struct inside a class, so every holder of the same wrapper sees changes made through
 * SetValue or the public _value field.
 */
namespace Brivono.Dalvarix.Model
{
    /// <summary>
    /// 值类型包装器，当值类型作为参数传递时，整个值类型的值会被拷贝，如果希望传递的是引用可以用该类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ValueWrapper<T> where T : struct
    {
        public void SetValue(T value)
        {
            this._value = value;
        }

        public T _value;

        public T Value
        {
            get { return _value; }
        }

        public ValueWrapper(T value)
        {
            this._value = value;
        }
    }
}
