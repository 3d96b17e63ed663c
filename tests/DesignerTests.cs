using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Ixvotix.AudioLab;
using Vcl.Native;
using Xunit;

namespace Ixvotix.AudioLab.Tests
{
    public class DesignerTests
    {
        [Fact]
        public void ComponentsMadeInAContainerApplyTheirSettingsWhenMadeLive()
        {
            using (Devices devices = new Devices("Speakers"))
            using (Container components = new Container())
            {
                // As a form's InitializeComponent does it.
                AudioOut audioOut1 = new AudioOut(components);
                GenericGen genericGen1 = new GenericGen(components);
                GenericFilter genericFilter1 = new GenericFilter(components);
                AudioToReal audioToReal1 = new AudioToReal(components);
                AudioOutDeviceItem audioOutDeviceItem1 = new AudioOutDeviceItem();
                ((ISupportInitialize)audioOut1).BeginInit();
                ((ISupportInitialize)genericGen1).BeginInit();
                ((ISupportInitialize)genericFilter1).BeginInit();
                audioOut1.PrefillInterval = 200;
                audioOut1.Device.DeviceName = "Missing";
                audioOutDeviceItem1.DeviceName = "Speakers";
                audioOut1.Device.AlternativeDevices.AddRange(new AudioOutDeviceItem[] { audioOutDeviceItem1 });
                genericGen1.AudioFormat.SampleRate = 8000;
                genericGen1.AudioFormat.BufferSize = 100;
                genericGen1.PumpPriority = 4;
                genericFilter1.Enabled = true;
                audioToReal1.CountChannels = 1;
                List<string> said = new List<string>();
                genericGen1.Generate += (s, b) => said.Add("generate " + b.SampleRate);
                genericFilter1.ProcessData += (s, e) => said.Add("process");
                audioOut1.Warning += (s, e) => said.Add("warning");
                genericGen1.OutputPin.Connect(genericFilter1.InputPin);
                genericFilter1.OutputPin.Connect(audioOut1.InputPin);
                Assert.Equal(0, audioOut1.Get_Own_Handle());
                Assert.Equal(200u, audioOut1.PrefillInterval);
                Assert.Equal(8000u, genericGen1.AudioFormat.SampleRate);
                Assert.Equal(2u, genericGen1.AudioFormat.Channels);
                Assert.True(genericGen1.Enabled);
                ((ISupportInitialize)audioOut1).EndInit();
                ((ISupportInitialize)genericGen1).EndInit();
                ((ISupportInitialize)genericFilter1).EndInit();
                ((ISupportInitialize)audioToReal1).EndInit();

                int device = audioOut1.Device.Get_Own_Handle();
                Assert.Equal(200u, Access.VCL_GetCardinalProperty(audioOut1.Get_Own_Handle(), "PrefillInterval"));
                Assert.Equal("Missing", Access.VCL_GetStringProperty(device, "DeviceName"));
                Assert.Equal("Speakers", Access.VCL_GetStringProperty(audioOut1.Device.AlternativeDevices[0].Get_Own_Handle(), "DeviceName"));
                Assert.Equal(8000u, Access.VCL_GetCardinalProperty(genericGen1.AudioFormat.Get_Own_Handle(), "SampleRate"));
                Assert.Equal(4, Access.VCL_GetIntegerProperty(genericGen1.Get_Own_Handle(), "PumpPriority"));
                Assert.False(audioOut1.Get_Has_Storage());
                Assert.Equal(1, Access.VCL_GetIntegerProperty(audioToReal1.Get_Own_Handle(), "CountChannels"));
                genericGen1.Pump();
                audioOut1.Flush();
                Assert.Equal(new[] { "generate 8000", "process", "warning" }, said);
                Assert.Equal(44 + 100 * 2 * 2, new FileInfo(devices.File("Speakers")).Length);
            }
        }

        [Fact]
        public void SettingsSurviveTheNativeObjectGoingAwayAndComingAgain()
        {
            using (AudioOut audioOut = new AudioOut())
            {
                audioOut.PrefillInterval = 150;
                audioOut.Device.DeviceName = "Headphones";
                audioOut.Device.AlternativeDevices.Add().DeviceName = "Speakers";
                int before = audioOut.Get_Own_Handle();
                audioOut.VCL_PopulateStorage(true);
                Assert.Equal(0, audioOut.Get_Own_Handle());
                Assert.Equal(150u, audioOut.PrefillInterval);
                Assert.Equal(0u, Access.VCL_GetCardinalProperty(before, "PrefillInterval"));
                audioOut.MakeVCLInstance(false);
                Assert.NotEqual(0, audioOut.Get_Own_Handle());
                Assert.Equal(150u, Access.VCL_GetCardinalProperty(audioOut.Get_Own_Handle(), "PrefillInterval"));
                Assert.Equal("Headphones", Access.VCL_GetStringProperty(audioOut.Device.Get_Own_Handle(), "DeviceName"));
                Assert.Equal("Speakers", audioOut.Device.AlternativeDevices[0].DeviceName);
            }
        }
    }
}
