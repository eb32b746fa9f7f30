// Stands in for Small Basic's Program: the folder of the running program.
namespace Microsoft.SmallBasic.Library {
    public static class Program {
        public static Primitive Directory => System.AppDomain.CurrentDomain.BaseDirectory.TrimEnd(System.IO.Path.DirectorySeparatorChar);
    }
}
