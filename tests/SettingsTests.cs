using Ixvotix.AudioLab;
using Ixvotix.SignalLab;
using Vcl;
using Vcl.Native;
using Xunit;

namespace Ixvotix.AudioLab.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void AudioOutSettingsReachTheNativeObject()
        {
            using (AudioOut audioOut = new AudioOut())
            using (AudioOut other = new AudioOut())
            {
                audioOut.Enabled = false;
                audioOut.PrefillInterval = 120;
                audioOut.Device.DeviceName = "Speakers";
                audioOut.MasterPumping.Enabled = true;
                audioOut.MasterPumping.Priority = 3;
                int handle = audioOut.Get_Own_Handle();
                Assert.NotEqual(0, handle);
                Assert.False(audioOut.Get_Has_Storage());
                Assert.Equal(0, Access.VCL_GetIntegerProperty(handle, "Enabled"));
                Assert.Equal(120u, Access.VCL_GetCardinalProperty(handle, "PrefillInterval"));
                Assert.Equal("Speakers", Access.VCL_GetStringProperty(audioOut.Device.Get_Own_Handle(), "DeviceName"));
                Assert.Equal(1, Access.VCL_GetIntegerProperty(audioOut.MasterPumping.Get_Own_Handle(), "Enabled"));
                Assert.Equal(3, Access.VCL_GetIntegerProperty(audioOut.MasterPumping.Get_Own_Handle(), "Priority"));
                Assert.True(other.Enabled);
                Assert.Equal(300u, other.PrefillInterval);
                Assert.Equal("", other.Device.DeviceName);
                Assert.False(other.MasterPumping.Enabled);
                audioOut.Flush();
            }
        }

        [Fact]
        public void AlternativeDevicesKeepTheirOrderInTheNativeCollection()
        {
            using (AudioOut audioOut = new AudioOut())
            {
                AudioOutDeviceItems items = audioOut.Device.AlternativeDevices;
                AudioOutDeviceItem first = items.Add();
                first.DeviceName = "A";
                AudioOutDeviceItem last = new AudioOutDeviceItem();
                last.DeviceName = "C";
                items.Add(last);
                AudioOutDeviceItem middle = new AudioOutDeviceItem();
                middle.DeviceName = "B";
                items.Insert(1, middle);
                Assert.Equal(2, items.IndexOf(last));
                Assert.Equal("B", items[1].DeviceName);
                Assert.NotEqual(0, middle.Get_Own_Handle());
                items.Remove(0);
                Assert.Equal(0, items.IndexOf(middle));
                Assert.Equal("C", Access.VCL_GetStringProperty(items[1].Get_Own_Handle(), "DeviceName"));
            }
        }

        [Fact]
        public void DeviceListComesFromTheSettingAndDeviceIdIsTheSelectedIndex()
        {
            using (new Devices("Speakers;Headphones;Line"))
            using (AudioOut audioOut = new AudioOut())
            {
                Strings list = new Strings();
                audioOut.Device.GetDeviceList(list);
                Assert.Equal(new[] { "Speakers", "Headphones", "Line" }, list);
                audioOut.Device.DeviceName = "Line";
                Assert.Equal(2u, audioOut.Device.GetDeviceID());
            }
        }

        [Fact]
        public void GeneratorSettingsReachTheNativeObject()
        {
            using (GenericGen gen = new GenericGen())
            using (GenericGen other = new GenericGen())
            {
                gen.Enabled = false;
                gen.PumpPriority = 2;
                gen.ClockSource = ClockSource.ExternalClock;
                gen.AudioFormat.Channels = 1;
                gen.AudioFormat.Bits = 8;
                gen.AudioFormat.SampleRate = 8000;
                gen.AudioFormat.BufferSize = 256;
                gen.AudioFormat.ChannelMask = new Vcl.Sound.Speakers(4);
                int format = gen.AudioFormat.Get_Own_Handle();
                Assert.Equal(0, Access.VCL_GetIntegerProperty(gen.Get_Own_Handle(), "Enabled"));
                Assert.Equal(2, Access.VCL_GetIntegerProperty(gen.Get_Own_Handle(), "PumpPriority"));
                Assert.Equal(ClockSource.ExternalClock, gen.ClockSource);
                Assert.Equal(1, Access.VCL_GetIntegerProperty(format, "CountChannels"));
                Assert.Equal(8, Access.VCL_GetIntegerProperty(format, "Bits"));
                Assert.Equal(8000u, Access.VCL_GetCardinalProperty(format, "SampleRate"));
                Assert.Equal(256u, Access.VCL_GetCardinalProperty(format, "BufferSize"));
                Assert.Equal(4, gen.AudioFormat.ChannelMask.AsInt());
                Assert.Equal(2u, other.AudioFormat.Channels);
                Assert.Equal(16u, other.AudioFormat.Bits);
                Assert.Equal(11025u, other.AudioFormat.SampleRate);
                Assert.Equal(1024u, other.AudioFormat.BufferSize);
                Assert.Equal(1024u, new AudioFormat().BufferSize);
                Assert.True(other.Enabled);
            }
        }

        [Fact]
        public void FilterAndSplitterSettingsReachTheNativeObject()
        {
            using (GenericFilter filter = new GenericFilter())
            using (AudioToReal toReal = new AudioToReal())
            using (AudioToReal other = new AudioToReal())
            {
                filter.Enabled = false;
                filter.SynchronizeType = SynchronizeType.Synchronous;
                toReal.CountChannels = 6;
                toReal.Normalize = true;
                Assert.Equal(0, Access.VCL_GetIntegerProperty(filter.Get_Own_Handle(), "Enabled"));
                Assert.Equal((int)SynchronizeType.Synchronous, Access.VCL_GetIntegerProperty(filter.Get_Own_Handle(), "SynchronizeType"));
                Assert.Equal(6, Access.VCL_GetIntegerProperty(toReal.Get_Own_Handle(), "CountChannels"));
                Assert.Equal(1, Access.VCL_GetIntegerProperty(toReal.Get_Own_Handle(), "Normalize"));
                Assert.Equal(2, other.CountChannels);
                Assert.False(other.Normalize);
            }
        }
    }
}
