using System;
using System.Collections.Generic;
using System.IO;
using Ixvotix.AudioLab;
using Ixvotix.SignalLab;
using Xunit;

namespace Ixvotix.AudioLab.Tests
{
    public class DataTests
    {
        /// <summary>A 16-bit mono generator filling a 440 Hz tone of the given amplitude.</summary>
        static GenericGen ToneGen(short amplitude)
        {
            GenericGen gen = new GenericGen();
            gen.AudioFormat.Channels = 1;
            gen.AudioFormat.Bits = 16;
            gen.AudioFormat.SampleRate = 8000;
            gen.AudioFormat.BufferSize = 800;
            int at = 0;
            gen.Generate += (sender, buffer) =>
            {
                for (int i = 0; i < buffer.Data.Length / 2; i++, at++)
                    Write(buffer.Data, i, (short)(amplitude * Math.Sin(2 * Math.PI * 440 * at / buffer.SampleRate)));
            };
            return gen;
        }

        static short Read(byte[] data, int i) { return BitConverter.ToInt16(data, 2 * i); }
        static void Write(byte[] data, int i, short v) { data[2 * i] = (byte)v; data[2 * i + 1] = (byte)(v >> 8); }

        static short Peak(byte[] data, int from)
        {
            short peak = 0;
            for (int i = from / 2; i < data.Length / 2; i++)
                peak = Math.Max(peak, Math.Abs(Read(data, i)));
            return peak;
        }

        [Fact]
        public void ToneHalvedByTheFilterLandsInTheWavFile()
        {
            using (Devices devices = new Devices("Speakers"))
            using (GenericGen gen = ToneGen(16000))
            using (GenericFilter filter = new GenericFilter())
            using (AudioOut audioOut = new AudioOut())
            {
                object sender = null;
                filter.ProcessData += (s, args) =>
                {
                    sender = s;
                    for (int i = 0; i < args.InBuffer.Data.Length / 2; i++)
                        Write(args.OutBuffer.Data, i, (short)(Read(args.InBuffer.Data, i) / 2));
                };
                gen.OutputPin.Connect(filter.InputPin);
                filter.OutputPin.Connect(audioOut.InputPin);
                for (int i = 0; i < 5; i++)
                    gen.Pump();
                audioOut.Flush();
                byte[] wav = File.ReadAllBytes(devices.File("Speakers"));
                Assert.Same(filter, sender);
                Assert.Equal(44 + 5 * 800 * 2, wav.Length);
                Assert.Equal(8000, BitConverter.ToInt32(wav, 24));
                Assert.InRange(Peak(wav, 44), 7900, 8000);
                Assert.Equal(8000, filter.WaveFormat.SamplesPerSec);
            }
        }

        [Fact]
        public void ClearedSendFlagOrDisabledGeneratorSendsNothing()
        {
            using (Devices devices = new Devices("Speakers"))
            using (GenericGen gen = ToneGen(1000))
            using (GenericFilter filter = new GenericFilter())
            using (AudioOut audioOut = new AudioOut())
            {
                int calls = 0;
                filter.ProcessData += (s, args) => { calls++; args.SendOutputData = false; };
                gen.OutputPin.Connect(filter.InputPin);
                filter.OutputPin.Connect(audioOut.InputPin);
                gen.Pump();
                gen.Enabled = false;
                gen.Pump();
                Assert.Equal(1, calls);
                Assert.False(File.Exists(devices.File("Speakers")));
            }
        }

        [Fact]
        public void UnknownDeviceFallsBackToAnAlternativeWithWarningElseError()
        {
            using (Devices devices = new Devices("Speakers;Headphones"))
            using (GenericGen gen = ToneGen(1000))
            using (AudioOut withAlternative = new AudioOut())
            using (AudioOut without = new AudioOut())
            {
                List<string> said = new List<string>();
                withAlternative.Device.DeviceName = "Missing";
                withAlternative.Device.AlternativeDevices.Add().DeviceName = "Nowhere";
                withAlternative.Device.AlternativeDevices.Add().DeviceName = "Headphones";
                withAlternative.Warning += (s, e) => said.Add("warning " + e.Code + (s == withAlternative));
                withAlternative.Error += (s, e) => said.Add("error");
                without.Device.DeviceName = "Missing";
                without.Error += (s, e) => said.Add("error " + e.Code + (s == without) + e.Message.Contains("Missing"));
                gen.OutputPin.Connect(withAlternative.InputPin);
                gen.OutputPin.Connect(without.InputPin);
                gen.Pump();
                withAlternative.Flush();
                Assert.Equal(new[] { "warning 1True", "error 1TrueTrue" }, said);
                Assert.True(File.Exists(devices.File("Headphones")));
                Assert.False(File.Exists(devices.File("Missing")));
            }
        }

        [Fact]
        public void CommandsAndSentDataArriveDownTheLink()
        {
            using (GenericGen gen = ToneGen(1000))
            using (GenericFilter first = new GenericFilter())
            using (GenericFilter second = new GenericFilter())
            {
                List<string> said = new List<string>();
                first.Started += (s, e) => said.Add("first started");
                second.Started += (s, e) => said.Add("second started " + (s == second));
                second.Stopped += (s, e) => said.Add("second stopped");
                gen.OutputPin.Connect(first.InputPin);
                first.OutputPin.Connect(second.InputPin);
                gen.Start();
                Assert.Equal(new[] { "first started", "second started True" }, said);
                Assert.Equal(8000, second.WaveFormat.SamplesPerSec);
                said.Clear();
                first.SendStartCommand(8, 2, 22050);
                first.SendStopCommand();
                gen.Stop();
                Assert.Equal(new[] { "second started True", "second stopped", "second stopped" }, said);
                Assert.Equal(2, second.WaveFormat.Channels);
                byte[] received = null;
                second.ProcessData += (s, e) => received = e.InBuffer.Data;
                first.SendData(new AudioBuffer(1, 8, 8000, new byte[] { 1, 2, 3 }));
                Assert.Equal(new byte[] { 1, 2, 3 }, received);
            }
        }

        [Fact]
        public void RemovedHandlerIsNoLongerCalledWhileOthersRemain()
        {
            using (GenericGen gen = ToneGen(1000))
            using (GenericFilter filter = new GenericFilter())
            {
                List<string> said = new List<string>();
                AudioProcessDataEvent first = (s, e) => said.Add("first");
                EventHandler started = (s, e) => said.Add("started");
                filter.ProcessData += first;
                filter.ProcessData += (s, e) => said.Add("second");
                filter.Started += started;
                filter.Started += (s, e) => said.Add("started again");
                filter.ProcessData -= first;
                filter.Started -= started;
                gen.OutputPin.Connect(filter.InputPin);
                gen.Start();
                gen.Pump();
                Assert.Equal(new[] { "started again", "second" }, said);
            }
        }

        [Fact]
        public void GeneratorLinkedToAudioToRealPumps()
        {
            using (GenericGen gen = ToneGen(1000))
            using (AudioToReal toReal = new AudioToReal())
            {
                int buffers = 0;
                gen.Generate += (s, b) => buffers++;
                gen.OutputPin.Connect(toReal.InputPin);
                gen.Pump();
                gen.Pump();
                Assert.Equal(2, buffers);
            }
        }
    }
}
