/// <summary>
/// Starts the program's _Main once, on a background thread, and checks it from outside. It reads
/// the program's static fields through reflection, captures console output, moves and clicks the
/// real mouse with the xdotool command, and samples screen pixels. All tests share that one running
/// program, so they wait on its tick counter or poll with Eventually instead of assuming a fixed
/// state. A display and xdotool must be present.
/// </summary>
public class ProgramTests {
    private static readonly System.Type program = System.Reflection.Assembly.Load("Program").GetType("_SmallBasicProgram");

    static ProgramTests() {
        // Console output goes nowhere until a test swaps in its own writer, so the program's
        // writes don't pile up.
        System.Console.SetOut(System.IO.TextWriter.Null);
        // A background thread lets the test process end while _Main keeps looping.
        new System.Threading.Thread(() => program.GetMethod("_Main", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null)) { IsBackground = true }.Start();
    }

    [Xunit.Fact]
    public void DebugConsoleCountsPasses() {
        var output = new System.IO.StringWriter();
        System.Console.SetOut(output);
        // Two ticks are enough to catch one full pass and the start of the next.
        WaitTicks(2);
        System.Console.SetOut(System.IO.TextWriter.Null);
        string nl = System.Environment.NewLine;
        // The captured text must hold these lines in this order, with the line for the second pass
        // coming right after the debug block.
        Xunit.Assert.Contains("30/1" + nl + "DEBUG CONSOLE" + nl + nl + "딜레이 / 갱신 대기 시간" + nl + "30/2" + nl, output.ToString());
    }

    [Xunit.Fact]
    public void ImageFollowsThePointer() {
        int placeholder;
        using (var image = new System.Drawing.Bitmap(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "images", "mario.png"))) {
            // The image's top-left pixel is the color to look for on screen.
            placeholder = image.GetPixel(0, 0).ToArgb();
        }
        Xdotool("mousemove 300 200");
        // The sampled point lies 10 pixels right of and below the pointer.
        Xunit.Assert.True(Eventually(() => Pixel(310, 210) == placeholder));
        Xdotool("mousemove 600 350");
        Xunit.Assert.True(Eventually(() => Pixel(610, 360) == placeholder));
        // The old spot no longer shows that color, so the image moved and did not leave a copy.
        Xunit.Assert.NotEqual(placeholder, Pixel(310, 210));
    }

    [Xunit.Fact]
    public void TickClockCountsSixtyTicksASecond() {
        // For example, 2 seconds and 15 sixtieths must match tick 135.
        Xunit.Assert.True(Eventually(() => Value("seconds") >= 2 && Value("seconds") * 60 + Value("sixtieths") == Value("tick")));
        double before = Value("tick");
        System.Threading.Thread.Sleep(2000);
        // At 60 ticks a second, 2000 ms gives 120 ticks, with 5 allowed either way for scheduling.
        Xunit.Assert.InRange(Value("tick") - before, 115, 125);
    }

    [Xunit.Fact]
    public void ClickTimingMeasuresTicksBetweenPresses() {
        Xdotool("mousemove 400 300 mousedown 1 sleep 0.5 mouseup 1");
        double first = Value("lastPress");
        WaitTicks(20);
        double before = Value("tick");
        // The button is held, not released, so the press is read while it is still down.
        Xdotool("mousedown 1 sleep 0.5");
        double second = Value("lastPress");
        double during = Value("tick");
        Xdotool("sleep 0.5 mouseup 1");
        // The press is recorded in the tick span around it.
        Xunit.Assert.InRange(second, before, during);
        // Ticks keep counting while the button is held.
        Xunit.Assert.True(Value("tick") > during + 1);
        // Holding and then releasing the button does not record a new press.
        Xunit.Assert.Equal(second, Value("lastPress"));
        Xunit.Assert.Equal(second - first, Value("gap"));
        // 3600 ticks is one minute at 60 ticks a second, so a gap of 60 ticks gives 60, compared
        // to 9 decimal places.
        Xunit.Assert.Equal(3600 / Value("gap"), Value("bpm"), 9);
    }

    private static double Value(string name) {
        // The field's text is parsed with the invariant culture, and text that is not a number
        // gives 0.
        double.TryParse(program.GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null).ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double value);
        return value;
    }

    private static bool Eventually(System.Func<bool> condition) {
        // The condition is polled about every millisecond for up to 10 seconds.
        for (var watch = System.Diagnostics.Stopwatch.StartNew(); watch.ElapsedMilliseconds < 10000; System.Threading.Thread.Sleep(1)) {
            if (condition()) {
                return true;
            }
        }
        return false;
    }

    private static void WaitTicks(int ticks) {
        double end = Value("tick") + ticks;
        Xunit.Assert.True(Eventually(() => Value("tick") >= end));
    }

    private static void Xdotool(string arguments) {
        // Waiting for exit means the mouse action is done before the next step runs.
        System.Diagnostics.Process.Start("xdotool", arguments).WaitForExit();
    }

    private static int Pixel(int x, int y) {
        using (var screen = new System.Drawing.Bitmap(1, 1)) {
            using (var graphics = System.Drawing.Graphics.FromImage(screen)) {
                // A single screen pixel is copied into a 1x1 bitmap and returned as an ARGB
                // integer.
                graphics.CopyFromScreen(x, y, 0, 0, new System.Drawing.Size(1, 1));
            }
            return screen.GetPixel(0, 0).ToArgb();
        }
    }
}
