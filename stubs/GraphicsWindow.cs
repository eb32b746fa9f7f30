// Stands in for Small Basic's GraphicsWindow: a Windows Forms window, run on its own UI thread, that keeps what is drawn on it.
namespace Microsoft.SmallBasic.Library {
    public static class GraphicsWindow {
        private static System.Windows.Forms.Form form;
        private static System.Drawing.Bitmap canvas;
        private static string fontName = "Tahoma";
        private static float fontSize = 12;
        private static bool fontBold;
        private static System.Windows.Forms.Form Form {
            get {
                if (form == null) {
                    var opened = new System.Threading.ManualResetEvent(false);
                    var thread = new System.Threading.Thread(() => {
                        canvas = new System.Drawing.Bitmap(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height);
                        form = new System.Windows.Forms.Form { BackColor = System.Drawing.Color.White };
                        form.Paint += (sender, e) => e.Graphics.DrawImage(canvas, 0, 0);
                        form.FormClosed += (sender, e) => System.Environment.Exit(0);
                        form.Show();
                        opened.Set();
                        System.Windows.Forms.Application.Run(form);
                    });
                    thread.IsBackground = true;
                    thread.Start();
                    opened.WaitOne();
                }
                return form;
            }
        }
        public static Primitive Left => Get(() => form.Left);
        public static Primitive Top => Get(() => form.Top);
        public static Primitive CanResize {
            set {
                Run(() => {
                    form.FormBorderStyle = Primitive.ConvertToBoolean(value) ? System.Windows.Forms.FormBorderStyle.Sizable : System.Windows.Forms.FormBorderStyle.FixedSingle;
                    form.MaximizeBox = Primitive.ConvertToBoolean(value);
                });
            }
        }
        public static Primitive Width {
            get => Get(() => form.ClientSize.Width);
            set => Run(() => form.ClientSize = new System.Drawing.Size((int)value.Number, form.ClientSize.Height));
        }
        public static Primitive Height {
            get => Get(() => form.ClientSize.Height);
            set => Run(() => form.ClientSize = new System.Drawing.Size(form.ClientSize.Width, (int)value.Number));
        }
        public static Primitive FontName {
            set => fontName = value.ToString();
        }
        public static Primitive FontSize {
            set => fontSize = (float)value.Number;
        }
        public static Primitive FontBold {
            set => fontBold = Primitive.ConvertToBoolean(value);
        }
        public static void Clear() {
            // Always fills with white here, where Small Basic clears to BackgroundColor.
            Draw(graphics => graphics.Clear(System.Drawing.Color.White));
        }
        public static void DrawImage(Primitive imageName, Primitive x, Primitive y) {
            // An unknown name throws KeyNotFoundException here, while Small Basic's DrawImage also
            // takes an image URL in place of an ImageList name.
            var image = ImageList.Images[imageName.ToString()];
            Draw(graphics => graphics.DrawImage(image, (float)x.Number, (float)y.Number, image.Width, image.Height));
        }
        public static void DrawBoundText(Primitive x, Primitive y, Primitive width, Primitive text) {
            Draw(graphics => {
                using (var font = new System.Drawing.Font(fontName, fontSize, fontBold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel)) {
                    // Text is always black here, where Small Basic draws it with BrushColor.
                    graphics.DrawString(text.ToString(), font, System.Drawing.Brushes.Black, new System.Drawing.RectangleF((float)x.Number, (float)y.Number, (float)width.Number, canvas.Height));
                }
            });
        }
        private static void Draw(System.Action<System.Drawing.Graphics> draw) {
            Run(() => {
                using (var graphics = System.Drawing.Graphics.FromImage(canvas)) {
                    draw(graphics);
                }
                form.Invalidate();
            });
        }
        private static T Get<T>(System.Func<T> get) {
            return (T)Form.Invoke(get);
        }
        private static void Run(System.Action action) {
            Form.Invoke(action);
        }
    }
}
