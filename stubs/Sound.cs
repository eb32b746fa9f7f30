// Plain stand-in for Small Basic's Sound: there is no audio device, so it only writes the path it was asked to play to standard error.
namespace Microsoft.SmallBasic.Library {
    public static class Sound {
        public static void Play(Primitive filePath) {
            System.Console.Error.WriteLine(filePath);
        }
    }
}
