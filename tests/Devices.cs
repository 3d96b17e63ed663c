using System;
using System.IO;

namespace Ixvotix.AudioLab.Tests
{
    /// <summary>Points the native stand-in's output devices at a fresh folder for one test.</summary>
    sealed class Devices : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "audiolab-" + Guid.NewGuid().ToString("N"));

        public Devices(string names)
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("AUDIOLAB_OUT_DEVICES", names);
            Environment.SetEnvironmentVariable("AUDIOLAB_OUT_DIR", Folder);
        }

        public string File(string device)
        {
            return Path.Combine(Folder, device + ".wav");
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }
}
