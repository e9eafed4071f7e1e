using System;

namespace BRIRARIA.Utils
{
    public partial class Common
    {
        public static string Message_VirdiOpenFaild => DaldeTixResource.VirdiOpenFaild;

        /// <summary>
        /// Starts playing a .wav file and returns at once. Where winmm.dll is missing (not Windows)
        /// the DllNotFoundException reaches the caller.
        /// </summary>
        public static bool PlaySoundWave(string fileName)
        {
            return PlaySound(fileName, IntPtr.Zero, PlaySoundFlags.SND_FILENAME | PlaySoundFlags.SND_ASYNC | PlaySoundFlags.SND_NODEFAULT);
        }
    }
}
