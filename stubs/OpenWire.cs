// Stand-in for OpenWire.Proxy, the pin library that joins components: written for this project from
// the calls in src/. A pin is named by its owner and its name; links between pins are kept here and
// handed to the native stand-in once both owners have native objects.
using System;
using System.Collections.Generic;
using Vcl;

namespace OpenWire.Proxy
{
    public class Pin : IDisposable
    {
        class Link
        {
            public IVclContainer SourceOwner, SinkOwner;
            public string SourceName, SinkName;
        }

        static readonly List<Link> sLinks = new List<Link>();
        readonly IVclContainer mOwner;
        readonly string mName;

        public Pin()
        {
        }

        public Pin(IVclContainer owner, string name)
        {
            mOwner = owner;
            mName = name;
        }

        static int HandleOf(IVclContainer owner)
        {
            VclNode node = VclNode.Of(owner);
            return node == null ? 0 : node.Handle;
        }

        bool Is(IVclContainer owner, string name)
        {
            return mOwner == owner && mName == name;
        }

        static void Apply(Link link)
        {
            int source = HandleOf(link.SourceOwner);
            int sink = HandleOf(link.SinkOwner);
            if (source != 0 && sink != 0)
                Vcl.Native.Core.VCL_PinConnect(source, link.SourceName, sink, link.SinkName);
        }

        /// <summary>Links a source pin to a sink pin; the link holds while both components live.</summary>
        internal static void Connect(Pin source, Pin sink)
        {
            Link link = new Link { SourceOwner = source.mOwner, SourceName = source.mName, SinkOwner = sink.mOwner, SinkName = sink.mName };
            lock (sLinks)
                sLinks.Add(link);
            Apply(link);
        }

        /// <summary>Registers the pin with its owner's native object and applies its links.</summary>
        public static void OWPinRegister(Pin pin)
        {
            if (pin == null || HandleOf(pin.mOwner) == 0)
                return;
            Vcl.Native.Core.VCL_PinRegister(HandleOf(pin.mOwner), pin.mName);
            lock (sLinks)
                foreach (Link link in sLinks)
                    if (pin.Is(link.SourceOwner, link.SourceName) || pin.Is(link.SinkOwner, link.SinkName))
                        Apply(link);
        }

        /// <summary>Drops the pin and its links.</summary>
        public static void OWPinDeleted(Pin pin)
        {
            if (pin == null)
                return;
            lock (sLinks)
                sLinks.RemoveAll(link => pin.Is(link.SourceOwner, link.SourceName) || pin.Is(link.SinkOwner, link.SinkName));
            if (HandleOf(pin.mOwner) != 0)
                Vcl.Native.Core.VCL_PinDeleted(HandleOf(pin.mOwner), pin.mName);
        }

        public void Dispose()
        {
        }
    }

    public class SinkPin : Pin
    {
        public SinkPin() { }
        public SinkPin(IVclContainer owner, string name) : base(owner, name) { }
        public SinkPin(IVclContainer owner, string name, SinkPin other) : base(owner, name) { }
    }

    public class SourcePin : Pin
    {
        public SourcePin() { }
        public SourcePin(IVclContainer owner, string name) : base(owner, name) { }
        public SourcePin(IVclContainer owner, string name, SourcePin other) : base(owner, name) { }

        /// <summary>Sends what this pin sends to the sink pin as well.</summary>
        public void Connect(SinkPin sink)
        {
            Connect(this, sink);
        }
    }

    public class StatePin : Pin
    {
        public StatePin() { }
        public StatePin(IVclContainer owner, string name) : base(owner, name) { }
        public StatePin(IVclContainer owner, string name, StatePin other) : base(owner, name) { }
    }

    public class PinList : Pin
    {
        public PinList(IVclContainer owner, string name) : base(owner, name) { }
        public PinList(IVclContainer owner, string name, PinList other) : base(owner, name) { }
    }
}
