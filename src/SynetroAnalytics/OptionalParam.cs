namespace SynetroAnalytics
{
    /// <summary>
    /// An event parameter that may be left empty.
    /// </summary>
    public class OptionalParam<T>
    {
        public readonly T Value;

        public OptionalParam(T value)
        {
            Value = value;
        }

        public static implicit operator OptionalParam<T>(T value)
        {
            return new OptionalParam<T>(value);
        }
    }
}
