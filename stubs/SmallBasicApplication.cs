// Stands in for Small Basic's SmallBasicApplication: the start and the end of a program.
namespace Microsoft.SmallBasic.Library.Internal {
    public static class SmallBasicApplication {
        public static void BeginProgram() {
        }
        public static void EndProgram() {
            System.Environment.Exit(0);
        }
    }
}
