// Stands in for Small Basic's ImageList: loads image files and names them for GraphicsWindow.DrawImage.
namespace Microsoft.SmallBasic.Library {
    public static class ImageList {
        internal static readonly System.Collections.Generic.Dictionary<string, System.Drawing.Image> Images = new System.Collections.Generic.Dictionary<string, System.Drawing.Image>();
        public static Primitive LoadImage(Primitive imagePath) {
            string name = "ImageList" + (Images.Count + 1);
            Images[name] = System.Drawing.Image.FromFile(imagePath.ToString().Replace('\\', System.IO.Path.DirectorySeparatorChar));
            return name;
        }
    }
}
