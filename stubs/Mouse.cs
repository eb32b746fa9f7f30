// Stands in for Small Basic's Mouse: the pointer's position on the screen and the left button.
namespace Microsoft.SmallBasic.Library {
    public static class Mouse {
        public static Primitive MouseX => System.Windows.Forms.Control.MousePosition.X;
        public static Primitive MouseY => System.Windows.Forms.Control.MousePosition.Y;
        public static Primitive IsLeftButtonDown => (System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Left) != 0 ? "True" : "False";
    }
}
