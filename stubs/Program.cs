// Stands in for Small Basic's Program: the folder of the running program, and a wait.
namespace Microsoft.SmallBasic.Library {
    public static class Program {
        public static Primitive Directory => System.AppDomain.CurrentDomain.BaseDirectory.TrimEnd(System.IO.Path.DirectorySeparatorChar);
        public static void Delay(Primitive milliSeconds) {
            System.Threading.Thread.Sleep((int)System.Math.Max(0, milliSeconds.Number));
        }
    }
}
