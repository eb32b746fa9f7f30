// Stands in for Small Basic's TextWindow: the console.
namespace Microsoft.SmallBasic.Library {
    public static class TextWindow {
        public static void Clear() {
            System.Console.Clear();
        }
        public static void WriteLine(Primitive data) {
            System.Console.WriteLine(data);
        }
        public static void PauseIfVisible() {
            System.Console.ReadKey(true);
        }
    }
}
