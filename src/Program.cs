/// <summary>
/// Plays a music file, runs a clock of 60 ticks per second tied to the millisecond clock, and
/// measures the tempo of left mouse clicks. Every pass through the loop clears and rewrites the
/// text console and reads the mouse position again. Every 30th pass advances one tick, and every
/// second tick redraws an image at the mouse with the clock and tap figures. All state lives in
/// static fields that the single _Main method shares. Window settings and the image load come
/// before the loop, which only reads them. A click counts once when the button goes down, and
/// clicked stays set until a tick sees the button up.
/// </summary>
internal sealed class _SmallBasicProgram {
    private static Microsoft.SmallBasic.Library.Primitive fps;
    private static Microsoft.SmallBasic.Library.Primitive fpstick;
    private static Microsoft.SmallBasic.Library.Primitive redrawTicks;
    private static Microsoft.SmallBasic.Library.Primitive delay;
    private static Microsoft.SmallBasic.Library.Primitive @true;
    private static Microsoft.SmallBasic.Library.Primitive @false;
    private static Microsoft.SmallBasic.Library.Primitive mousex;
    private static Microsoft.SmallBasic.Library.Primitive mousey;
    private static Microsoft.SmallBasic.Library.Primitive sixtieths;
    private static Microsoft.SmallBasic.Library.Primitive seconds;
    private static Microsoft.SmallBasic.Library.Primitive gap;
    private static Microsoft.SmallBasic.Library.Primitive tick;
    /// <summary>
    /// Tick number of the last counted press, or 0 before any press.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive lastPress;
    private static Microsoft.SmallBasic.Library.Primitive clicked;
    private static Microsoft.SmallBasic.Library.Primitive bpm;
    private static Microsoft.SmallBasic.Library.Primitive mario;
    private static Microsoft.SmallBasic.Library.Primitive start;
    internal static void _Main() {
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
        fps = (Microsoft.SmallBasic.Library.Primitive)30d;
        fpstick = (Microsoft.SmallBasic.Library.Primitive)0d;
        redrawTicks = (Microsoft.SmallBasic.Library.Primitive)2d;
        delay = (Microsoft.SmallBasic.Library.Primitive)0d;
        @true = (Microsoft.SmallBasic.Library.Primitive)"true";
        @false = (Microsoft.SmallBasic.Library.Primitive)"false";
        // Multiplying Left by -1 and adding subtracts the window's left edge from the mouse's X.
        // For example, Left 100 and MouseX 350 give 250. This first value is replaced on every
        // pass of the loop.
        mousex = Microsoft.SmallBasic.Library.GraphicsWindow.Left * -(Microsoft.SmallBasic.Library.Primitive)1d + Microsoft.SmallBasic.Library.Mouse.MouseX;
        mousey = Microsoft.SmallBasic.Library.GraphicsWindow.Top * -(Microsoft.SmallBasic.Library.Primitive)1d + Microsoft.SmallBasic.Library.Mouse.MouseY;
        Microsoft.SmallBasic.Library.GraphicsWindow.CanResize = @false;
        Microsoft.SmallBasic.Library.GraphicsWindow.Width = (Microsoft.SmallBasic.Library.Primitive)854d;
        Microsoft.SmallBasic.Library.GraphicsWindow.Height = (Microsoft.SmallBasic.Library.Primitive)480d;
        Microsoft.SmallBasic.Library.GraphicsWindow.FontName = (Microsoft.SmallBasic.Library.Primitive)"맑은 고딕";
        Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = (Microsoft.SmallBasic.Library.Primitive)16d;
        Microsoft.SmallBasic.Library.GraphicsWindow.FontBold = @false;
        Microsoft.SmallBasic.Library.Sound.Play((Microsoft.SmallBasic.Library.Primitive)"C:\\Users\\player\\AppData\\Local\\osu!\\Songs\\210071 xi - FREEDOM DiVE\\Freedom Dive.mp3");
        sixtieths = (Microsoft.SmallBasic.Library.Primitive)0d;
        seconds = (Microsoft.SmallBasic.Library.Primitive)0d;
        gap = (Microsoft.SmallBasic.Library.Primitive)0d;
        tick = (Microsoft.SmallBasic.Library.Primitive)0d;
        lastPress = (Microsoft.SmallBasic.Library.Primitive)0d;
        clicked = @false;
        bpm = (Microsoft.SmallBasic.Library.Primitive)0d;
        // The path is built from Program.Directory, so the images folder is looked up beside the
        // running program and not in the current working directory.
        mario = Microsoft.SmallBasic.Library.ImageList.LoadImage(Microsoft.SmallBasic.Library.Program.Directory + (Microsoft.SmallBasic.Library.Primitive)"\\images\\mario.png");
        // Set just before the loop, so setup time is not counted. Every later Delay is measured
        // from this reading.
        start = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
        while (true) {
            // The branch below resets fpstick to 0 as soon as it reaches fps, so this test only
            // ever sees values 0 to 29.
            if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((fpstick < fps))) {
                break;
            }
            // Every "tick" below is 30 passes through this loop, and the wait in it holds each
            // tick to a 60th of a second of real time.
            fpstick += (Microsoft.SmallBasic.Library.Primitive)1d;
            Microsoft.SmallBasic.Library.TextWindow.Clear();
            Microsoft.SmallBasic.Library.TextWindow.WriteLine((Microsoft.SmallBasic.Library.Primitive)"DEBUG CONSOLE");
            Microsoft.SmallBasic.Library.TextWindow.WriteLine((Microsoft.SmallBasic.Library.Primitive)"");
            Microsoft.SmallBasic.Library.TextWindow.WriteLine((Microsoft.SmallBasic.Library.Primitive)"딜레이 / 갱신 대기 시간");
            Microsoft.SmallBasic.Library.TextWindow.WriteLine(fps + (Microsoft.SmallBasic.Library.Primitive)"/" + fpstick);
            // Reading the mouse on every pass, not once per tick, keeps the position fresh for the
            // next redraw.
            mousex = Microsoft.SmallBasic.Library.GraphicsWindow.Left * -(Microsoft.SmallBasic.Library.Primitive)1d + Microsoft.SmallBasic.Library.Mouse.MouseX;
            mousey = Microsoft.SmallBasic.Library.GraphicsWindow.Top * -(Microsoft.SmallBasic.Library.Primitive)1d + Microsoft.SmallBasic.Library.Mouse.MouseY;
            // This branch runs once per 30 passes. All counters below advance in these ticks.
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((fpstick >= fps))) {
                fpstick = (Microsoft.SmallBasic.Library.Primitive)0d;
                delay += (Microsoft.SmallBasic.Library.Primitive)1d;
                // With redrawTicks at 2, the screen is redrawn on every second tick. Clearing first keeps
                // the previous image and text from piling up.
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((delay >= redrawTicks))) {
                    delay = (Microsoft.SmallBasic.Library.Primitive)0d;
                    Microsoft.SmallBasic.Library.GraphicsWindow.Clear();
                    Microsoft.SmallBasic.Library.GraphicsWindow.DrawImage(mario, mousex, mousey);
                    Microsoft.SmallBasic.Library.GraphicsWindow.DrawBoundText((Microsoft.SmallBasic.Library.Primitive)0d, (Microsoft.SmallBasic.Library.Primitive)0d, Microsoft.SmallBasic.Library.GraphicsWindow.Width, (Microsoft.SmallBasic.Library.Primitive)"Source by Jordan Vale");
                    Microsoft.SmallBasic.Library.GraphicsWindow.DrawBoundText((Microsoft.SmallBasic.Library.Primitive)0d, (Microsoft.SmallBasic.Library.Primitive)16d, Microsoft.SmallBasic.Library.GraphicsWindow.Width, seconds + (Microsoft.SmallBasic.Library.Primitive)":" + sixtieths);
                    Microsoft.SmallBasic.Library.GraphicsWindow.DrawBoundText((Microsoft.SmallBasic.Library.Primitive)0d, (Microsoft.SmallBasic.Library.Primitive)32d, Microsoft.SmallBasic.Library.GraphicsWindow.Width, gap + (Microsoft.SmallBasic.Library.Primitive)"    : " + lastPress + (Microsoft.SmallBasic.Library.Primitive)", " + tick + (Microsoft.SmallBasic.Library.Primitive)", BPM : " + bpm);
                }
                // sixtieths counts ticks and rolls over at 60 into seconds, so the
                // "seconds:sixtieths" display is 60 ticks per second.
                sixtieths += (Microsoft.SmallBasic.Library.Primitive)1d;
                // tick is the running tick count used as the timestamp for clicks.
                tick += (Microsoft.SmallBasic.Library.Primitive)1d;
                // The wait target comes from start rather than from the previous tick, so time
                // spent in the other 29 passes and in drawing is absorbed and no drift builds up.
                // For example, tick 60 targets start + 1000 ms, whatever the earlier ticks took.
                Microsoft.SmallBasic.Library.Program.Delay(start + tick * (Microsoft.SmallBasic.Library.Primitive)1000d / (Microsoft.SmallBasic.Library.Primitive)60d - Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds);
                // Because the rollover comes after the increment and the redraw comes before it,
                // the displayed sixtieths run from 0 to 59.
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((sixtieths >= (Microsoft.SmallBasic.Library.Primitive)60d))) {
                    seconds += (Microsoft.SmallBasic.Library.Primitive)1d;
                    sixtieths = (Microsoft.SmallBasic.Library.Primitive)0d;
                }
                // The button is sampled once per tick, so a press and release that both fall
                // between two ticks is not seen.
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Mouse.IsLeftButtonDown)) {
                    // Only the first tick of a hold counts. Holding the button down adds no more
                    // presses until a tick sees it released.
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(clicked == @false)) {
                        // gap is the number of ticks since the previous press. On the first press lastPress
                        // is 0, so gap equals the ticks since start.
                        gap = tick - lastPress;
                        lastPress = tick;
                        // bpm is beats per minute: 3600 ticks a minute over the gap. A gap of 45 ticks gives 80.
                        bpm = (Microsoft.SmallBasic.Library.Primitive)3600d / gap;
                        clicked = @true;
                    }
                } else {
                    // Resetting here on a released tick re-arms the press detection for the next
                    // click.
                    clicked = @false;
                }
            }
        }
        Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
    }
}
