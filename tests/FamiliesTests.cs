using System;
using System.Collections.Generic;
using System.ComponentModel;
using Vcl;
using Vcl.Sound;
using Xunit;

namespace Ixvotix.AudioLab.Tests
{
    /// <summary>The component families whose concrete components are not in this part.</summary>
    public class FamiliesTests
    {
        [Fact]
        public void SubObjectsSetToNullComeBackEmptyAndKeepWhatIsSetOnThem()
        {
            using (Container container = new Container())
            {
                ASFBasicPlayer player = new ASFBasicPlayer(container);
                ASFBaseBroadcast sink = new ASFBaseBroadcast(container);
                DSBasicFilter filter = new DSBasicFilter(container);
                AudioOut audioOut = new AudioOut(container);
                player.Credentials = null;
                sink.Profile = null;
                filter.Graph = null;
                filter.Filter = null;
                audioOut.Device = null;
                AudioCompression compression = new AudioCompression(filter, "Compression", null);
                DSAudioCompression dsCompression = new DSAudioCompression(filter, "DSCompression", null);

                player.FileName = "clip.wma";
                player.Credentials.UserName = "guest";
                sink.MaxClients = 3;
                sink.Profile.FileName = "voice.prx";
                filter.Graph.Register = true;
                filter.Graph.AdditionalFilters.Add().FilterName = "Mixer";
                filter.Filter.AlternativeFilters.Add().FilterName = "Resampler";
                audioOut.Device.AlternativeDevices.Add().DeviceName = "Line";
                compression.Compressions.Add(new AudioCompressionItem(compression, null, null));
                dsCompression.Compressions.Add().Params = null;
                dsCompression.Compressions.Add(new DSAudioCompressionItem(dsCompression, null, null));

                WMFStatusEvent status = delegate { };
                ASFProfileLoadEvent loaded = delegate { };
                EventHandler built = delegate { };
                player.PlayerStatus += status;
                sink.Status += status;
                sink.Profile.ProfileLoad += loaded;
                filter.Graph.GraphBuilt += built;
                player.PlayerStatus -= status;
                sink.Status -= status;
                sink.Profile.ProfileLoad -= loaded;
                filter.Graph.GraphBuilt -= built;

                Assert.Equal(0, player.Get_Own_Handle());
                Assert.Equal("clip.wma", player.FileName);
                Assert.True(player.Enabled);
                Assert.Equal("guest", player.Credentials.UserName);
                Assert.Equal(3u, sink.MaxClients);
                Assert.Equal("voice.prx", sink.Profile.FileName);
                Assert.True(filter.Graph.Register);
                Assert.Equal("Mixer", filter.Graph.AdditionalFilters[0].FilterName);
                Assert.Equal("Resampler", filter.Filter.AlternativeFilters[0].FilterName);
                Assert.Equal("Line", audioOut.Device.AlternativeDevices[0].DeviceName);

                foreach (VclComponent component in new VclComponent[] { player, sink, filter, audioOut })
                    component.VCL_DestroyIntStorge();
                compression.VCL_DestroyIntStorge();
                dsCompression.VCL_DestroyIntStorge();
                Assert.Equal("", player.Credentials.UserName);
                compression.Dispose();
                dsCompression.Dispose();
            }
        }

        [Fact]
        public void PublishingPointsKeepTheirOrderSettingsAndCredentials()
        {
            using (ASFBaseBroadcast sink = new ASFBaseBroadcast())
            using (ASFBaseBroadcast other = new ASFBaseBroadcast())
            {
                ASFPublishingPoints points = sink.PublishingPoints;
                ASFPublishingPoint first = points.Add();
                first.ServerURL = "http://server/first";
                ASFPublishingPoint last = new ASFPublishingPoint();
                last.AutoDestroy = false;
                last.Credentials.Password = "secret";
                points.Add(last);
                ASFPublishingPoint middle = new ASFPublishingPoint(points, null, null);
                middle.Credentials.UserName = "pusher";
                points.Insert(1, middle);
                Assert.Equal(2, points.IndexOf(last));
                points.Remove(first);

                other.PublishingPoints = points;
                ASFPublishingPoints copy = other.PublishingPoints;
                Assert.Equal(0, points.IndexOf(middle));
                Assert.Equal("pusher", copy[0].Credentials.UserName);
                Assert.Equal("secret", copy[1].Credentials.Password);
                Assert.False(copy[1].AutoDestroy);
                Assert.True(copy[0].AutoDestroy);
                Assert.Equal("", copy[0].ServerURL);
            }
        }

        [Fact]
        public void FormatsAreCopiedWithTheirChannelMask()
        {
            using (DSCommonFilter filter = new DSCommonFilter())
            {
                AudioFormatBasic format = new AudioFormatBasic();
                format.Channels = 1;
                format.ChannelMask = new Speakers(4);
                filter.AudioFormat = format;
                Assert.Equal(1u, filter.AudioFormat.Channels);
                Assert.Equal(4, filter.AudioFormat.ChannelMask.AsInt());

                DSAudioCompression compression = new DSAudioCompression();
                DSAudioCompressionItem item = compression.Compressions.Add();
                item.Channels = 6;
                item.ChannelMask = new Speakers(0x3F);
                DSAudioCompression copy = new DSAudioCompression(filter, "Compression", compression);
                Assert.Equal(6, copy.Compressions[0].Channels);
                Assert.Equal(0x3F, copy.Compressions[0].ChannelMask.AsInt());
            }
        }

        [Fact]
        public void StatusHandlersReadTheStatusTheyAreGiven()
        {
            using (ASFBaseBroadcast sink = new ASFBaseBroadcast())
            {
                List<int> seen = new List<int>();
                WMFStatusEvent handler = (sender, args) => { Assert.Same(sink, sender); seen.Add((int)args.AStatus); };
                Native.MLWMFBaseComponent._WMFStatusEvent_ sinkStatus = new Native.MLWMFBaseComponent._WMFStatusEvent_(sink);
                Native.MLASFPlayer._WMFStatusEvent_ playerStatus = new Native.MLASFPlayer._WMFStatusEvent_(sink);
                sinkStatus.AddReff(0, "OnStatus", handler);
                playerStatus.AddReff(0, "OnPlayerStatus", handler);
                sinkStatus.Delegate(0, (WMFStatus)3);
                playerStatus.Delegate(0, (WMFStatus)5);
                Assert.Equal(new[] { 3, 5 }, seen);
            }
        }
    }
}
