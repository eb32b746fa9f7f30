// Stands in for Small Basic's Clock: the milliseconds elapsed since 1900.
namespace Microsoft.SmallBasic.Library {
    public static class Clock {
        public static Primitive ElapsedMilliseconds => (System.DateTime.UtcNow - new System.DateTime(1900, 1, 1)).TotalMilliseconds;
    }
}
