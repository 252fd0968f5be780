// Stand-in for Microsoft Small Basic's library (Microsoft.SmallBasic.Library), which no registry
// here serves and which plays through a sound device. It holds only what the game calls:
// Primitive made from a string, and Sound.Play and Sound.Stop, which play nothing and write one
// line naming the call and the file to standard output, so that a run shows the music change.
using System;

namespace Microsoft.SmallBasic.Library
{
    public struct Primitive
    {
        private readonly string text;

        public Primitive(string value)
        {
            text = value;
        }

        public static implicit operator Primitive(string value)
        {
            return new Primitive(value);
        }

        public override string ToString()
        {
            return text ?? "";
        }
    }

    public static class Sound
    {
        public static void Play(Primitive filePath)
        {
            Console.WriteLine("Sound.Play " + filePath);
        }

        public static void Stop(Primitive filePath)
        {
            Console.WriteLine("Sound.Stop " + filePath);
        }
    }
}
