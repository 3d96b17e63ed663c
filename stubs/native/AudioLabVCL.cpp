// Plain stand-in of the native audio library that Ixvotix.AudioLab.Native.VCL.Dll names
// ("AudioLabVCL", loaded by Mono as libAudioLabVCL.so), written for this project.
// It is an object store, not an audio engine: objects made by class name with int handles,
// named properties, named sub-objects, collection items, pins and links, event callbacks,
// and the little behaviour the toolbox components (TALGenericVCGen, TALGenericVCFilter,
// TALAudioOut, TALAudioToReal) need. Its output "device" writes a WAV file.
// Every export is extern "C" (cdecl). An unknown handle or 0 makes an export do nothing and
// return 0 / false / "" (string getters of list-filling bindings return NULL instead, so the
// managed side can tell "unknown handle").
// Build: g++ -shared -fPIC -O2 -o libAudioLabVCL.so AudioLabVCL.cpp

#include <cstdio>
#include <cstdlib>
#include <cstring>
#include <cstdint>
#include <string>
#include <vector>
#include <map>
#include <set>
#include <mutex>

namespace {

struct Obj {
    std::string cls, kind;
    int parent = 0;                 // owner of a sub-object or of a collection item
    bool isItem = false;
    std::map<std::string, int64_t> nums;
    std::map<std::string, std::string> strs;
    std::map<std::string, int> subs;
    std::vector<int> items;
    std::set<std::string> pins;
    std::map<std::string, void*> handlers;
    int fmtCh = 0, fmtBits = 0, fmtRate = 0;   // stream format seen (filter)
    FILE* wav = nullptr;                        // open output "device" (audio out)
    uint32_t wavBytes = 0;
};

struct Link { int so; std::string sp; int ko; std::string kp; };

enum PacketType { PK_DATA, PK_START, PK_STOP, PK_RESUME, PK_ENDSTOP };
struct Packet {
    PacketType type;
    std::vector<unsigned char> data;
    int ch, bits, rate;
};

std::recursive_mutex g_lock;        // recursive: callbacks may re-enter exports
std::map<int, Obj*> g_objs;
std::vector<Link> g_links;
int g_next = 1;

typedef std::lock_guard<std::recursive_mutex> Guard;

Obj* find(int h) {
    if (h == 0) return nullptr;
    auto it = g_objs.find(h);
    return it == g_objs.end() ? nullptr : it->second;
}

char* dup(const std::string& s) { return strdup(s.c_str()); }
std::string str(const char* s) { return s ? std::string(s) : std::string(); }

// Defaults that mirror the managed fallbacks (getters used while no native object exists).
int64_t defaultNum(const std::string& kind, const std::string& name) {
    if (kind == "MasterPumping" && name == "Enabled") return 0;
    if (kind == "AudioFormat" && name == "ChannelMask") return 1;
    static const std::map<std::string, int64_t> table = {
        {"Enabled", 1}, {"PrefillInterval", 300}, {"Timeout", 30000}, {"CountChannels", 2},
        {"Bits", 16}, {"SampleRate", 11025}, {"BufferSize", 1024}, {"MaxClients", 10},
        {"UseCurrent", 1}, {"LiveSource", 1}, {"AutoDestroy", 1},
    };
    auto it = table.find(name);
    return it == table.end() ? 0 : it->second;
}

int64_t getNum(Obj* o, const std::string& name) {
    if (!o) return 0;
    auto it = o->nums.find(name);
    return it != o->nums.end() ? it->second : defaultNum(o->kind, name);
}
int64_t getNum(int h, const std::string& name) { return getNum(find(h), name); }
void setNum(int h, const std::string& name, int64_t v) { if (Obj* o = find(h)) o->nums[name] = v; }
std::string getStr(int h, const std::string& name) {
    Obj* o = find(h);
    if (!o) return "";
    auto it = o->strs.find(name);
    return it == o->strs.end() ? "" : it->second;
}

int newObj(const std::string& cls, const std::string& kind, int parent, bool isItem) {
    Obj* o = new Obj;
    o->cls = cls; o->kind = kind; o->parent = parent; o->isItem = isItem;
    int h = g_next++;
    g_objs[h] = o;
    return h;
}

int subObject(int h, const std::string& name) {
    Obj* o = find(h);
    if (!o) return 0;
    auto it = o->subs.find(name);
    if (it != o->subs.end()) return it->second;
    int s = newObj(name, name, h, false);
    o->subs[name] = s;
    return s;
}

int item(int h, int64_t i) {
    Obj* o = find(h);
    if (!o || i < 0 || i >= (int64_t)o->items.size()) return 0;
    return o->items[(size_t)i];
}
int count(int h) { Obj* o = find(h); return o ? (int)o->items.size() : 0; }

void callVoid(int h, const char* ev) {
    Obj* o = find(h);
    if (!o) return;
    auto it = o->handlers.find(ev);
    if (it != o->handlers.end() && it->second) ((void (*)(int))it->second)(h);
}
void* handler(int h, const char* ev) {
    Obj* o = find(h);
    if (!o) return nullptr;
    auto it = o->handlers.find(ev);
    return it == o->handlers.end() ? nullptr : it->second;
}
void raiseError(int h, const std::string& msg, int code) {
    if (void* f = handler(h, "OnError")) {
        int handled = 0;
        ((void (*)(int, const char*, int, int*))f)(h, msg.c_str(), code, &handled);
    }
}
void raiseWarning(int h, const std::string& msg, int code) {
    if (void* f = handler(h, "OnWarning"))
        ((void (*)(int, const char*, int))f)(h, msg.c_str(), code);
}

// ---- output "devices": names from AUDIOLAB_OUT_DEVICES (';'-separated), read at each use ----
std::vector<std::string> outDevices() {
    std::vector<std::string> r;
    const char* e = getenv("AUDIOLAB_OUT_DEVICES");
    std::string s = e ? e : "", cur;
    for (size_t i = 0; i <= s.size(); ++i) {
        if (i == s.size() || s[i] == ';') { if (!cur.empty()) r.push_back(cur); cur.clear(); }
        else cur += s[i];
    }
    return r;
}
int indexOf(const std::vector<std::string>& v, const std::string& s) {
    for (size_t i = 0; i < v.size(); ++i) if (v[i] == s) return (int)i;
    return -1;
}
// Which device the "Device" sub-object (deviceH) selects. Returns the index or -1;
// wanted/alternative receive the names for messages.
int resolveDevice(int deviceH, std::string& wanted, std::string& used, bool& alternative) {
    std::vector<std::string> devs = outDevices();
    wanted = getStr(deviceH, "DeviceName");
    alternative = false;
    if (wanted.empty()) {
        if (devs.empty()) return -1;
        used = devs[0];
        return 0;
    }
    int i = indexOf(devs, wanted);
    if (i >= 0) { used = wanted; return i; }
    Obj* d = find(deviceH);
    if (!d) return -1;
    auto it = d->subs.find("AlternativeDevices");
    if (it == d->subs.end()) return -1;
    int alts = it->second;
    for (int k = 0; k < count(alts); ++k) {
        std::string name = getStr(item(alts, k), "DeviceName");
        int j = name.empty() ? -1 : indexOf(devs, name);
        if (j >= 0) { used = name; alternative = true; return j; }
    }
    return -1;
}

void put16(FILE* f, uint16_t v) { unsigned char b[2] = {(unsigned char)v, (unsigned char)(v >> 8)}; fwrite(b, 1, 2, f); }
void put32(FILE* f, uint32_t v) {
    unsigned char b[4] = {(unsigned char)v, (unsigned char)(v >> 8), (unsigned char)(v >> 16), (unsigned char)(v >> 24)};
    fwrite(b, 1, 4, f);
}
void wavHeader(FILE* f, int ch, int bits, int rate, uint32_t dataBytes) {
    fwrite("RIFF", 1, 4, f); put32(f, 36 + dataBytes); fwrite("WAVEfmt ", 1, 8, f);
    put32(f, 16); put16(f, 1); put16(f, (uint16_t)ch); put32(f, (uint32_t)rate);
    put32(f, (uint32_t)(rate * ch * bits / 8)); put16(f, (uint16_t)(ch * bits / 8)); put16(f, (uint16_t)bits);
    fwrite("data", 1, 4, f); put32(f, dataBytes);
}
void completeWav(Obj* o) {
    if (!o || !o->wav) return;
    fseek(o->wav, 4, SEEK_SET); put32(o->wav, 36 + o->wavBytes);
    fseek(o->wav, 40, SEEK_SET); put32(o->wav, o->wavBytes);
    fclose(o->wav);
    o->wav = nullptr; o->wavBytes = 0;
}

void deliver(int sink, const std::string& pin, const Packet& p, int depth);

void sendOn(int owner, const char* pin, const Packet& p, int depth = 0) {
    if (depth > 64) return;                       // guards against linked loops
    std::vector<Link> targets;
    for (const Link& l : g_links) if (l.so == owner && l.sp == pin) targets.push_back(l);
    for (const Link& l : targets) deliver(l.ko, l.kp, p, depth + 1);
}

void audioOutData(int h, const Packet& p) {
    Obj* o = find(h);
    if (!o || getNum(o, "Enabled") == 0) return;
    if (!o->wav) {
        int dev = subObject(h, "Device");
        std::string wanted, used; bool alt;
        if (resolveDevice(dev, wanted, used, alt) < 0) {
            raiseError(h, wanted.empty() ? std::string("No output device is available")
                                         : "No output device can be opened (device \"" + wanted + "\" nor its alternatives)", 1);
            return;
        }
        const char* dir = getenv("AUDIOLAB_OUT_DIR");
        std::string path = std::string(dir && *dir ? dir : ".") + "/" + used + ".wav";
        FILE* f = fopen(path.c_str(), "w+b");
        if (!f) { raiseError(h, "Cannot create \"" + path + "\" for device \"" + used + "\"", 2); return; }
        wavHeader(f, p.ch, p.bits, p.rate, 0);
        o->wav = f; o->wavBytes = 0;
        if (alt) {
            raiseWarning(h, "Device \"" + wanted + "\" is not available; using alternative device \"" + used + "\"", 1);
            o = find(h);
            if (!o || !o->wav) return;
        }
    }
    if (!p.data.empty()) fwrite(p.data.data(), 1, p.data.size(), o->wav);
    o->wavBytes += (uint32_t)p.data.size();
}

void filterInput(int h, const Packet& p, int depth) {
    Obj* o = find(h);
    if (!o) return;
    if (p.type == PK_DATA) {
        o->fmtCh = p.ch; o->fmtBits = p.bits; o->fmtRate = p.rate;
        if (getNum(o, "Enabled") == 0) return;    // a disabled filter passes nothing
        Packet out = p;
        int send = 1;
        if (void* f = handler(h, "OnProcessData")) {
            std::vector<unsigned char> in = p.data;
            ((void (*)(int, unsigned char*, int, unsigned char*, int, int, int, int, int*))f)(
                h, in.data(), (int)in.size(), out.data.data(), (int)out.data.size(), p.ch, p.bits, p.rate, &send);
        }
        if (send) sendOn(h, "OutputPin", out, depth);
        return;
    }
    if (p.type == PK_START) { o->fmtCh = p.ch; o->fmtBits = p.bits; o->fmtRate = p.rate; callVoid(h, "OnStart"); }
    else if (p.type == PK_STOP || p.type == PK_ENDSTOP) callVoid(h, "OnStop");
    sendOn(h, "OutputPin", p, depth);
}

void deliver(int sink, const std::string& pin, const Packet& p, int depth) {
    Obj* o = find(sink);
    if (!o) return;
    if (o->cls == "TALGenericVCFilter" && pin == "InputPin") filterInput(sink, p, depth);
    else if (o->cls == "TALAudioOut" && pin == "InputPin" && p.type == PK_DATA) audioOutData(sink, p);
    // TALAudioToReal and every other sink take the packet and do nothing with it.
}

Packet command(PacketType t, int ch = 0, int bits = 0, int rate = 0) {
    Packet p; p.type = t; p.ch = ch; p.bits = bits; p.rate = rate; return p;
}
Packet formatCommand(int h, PacketType t) {
    int af = subObject(h, "AudioFormat");
    return command(t, (int)getNum(af, "CountChannels"), (int)getNum(af, "Bits"), (int)getNum(af, "SampleRate"));
}

void destroy(int h) {
    Obj* o = find(h);
    if (!o) return;
    completeWav(o);
    std::vector<int> children;
    for (auto& s : o->subs) children.push_back(s.second);
    children.insert(children.end(), o->items.begin(), o->items.end());
    g_objs.erase(h);
    for (size_t i = 0; i < g_links.size();)
        if (g_links[i].so == h || g_links[i].ko == h) g_links.erase(g_links.begin() + i); else ++i;
    if (Obj* p = find(o->parent)) {
        if (o->isItem) { for (size_t i = 0; i < p->items.size(); ++i) if (p->items[i] == h) { p->items.erase(p->items.begin() + i); break; } }
        else for (auto it = p->subs.begin(); it != p->subs.end(); ++it) if (it->second == h) { p->subs.erase(it); break; }
    }
    delete o;
    for (int c : children) destroy(c);
}

// Fills a '\n'-separated list from a string property; NULL for an unknown handle.
char* listProp(int h, const char* name) { return find(h) ? dup(getStr(h, name)) : nullptr; }
char* strProp(int h, const char* name) { return dup(getStr(h, name)); }
unsigned char flag(int h, const char* name) { return find(h) && getNum(h, name) != 0 ? 1 : 0; }

} // namespace

#define LOCK Guard _g(g_lock)

extern "C" {

// ---------------- core object store ----------------
int VCL_CreateObject(const char* className) { LOCK; std::string c = str(className); return newObj(c, c, 0, false); }
void VCL_DestroyObject(int h) { LOCK; destroy(h); }
int VCL_GetSubObject(int h, const char* name) { LOCK; return subObject(h, str(name)); }
int VCL_GetIntegerProperty(int h, const char* name) { LOCK; return (int)getNum(h, str(name)); }
void VCL_SetIntegerProperty(int h, const char* name, int v) { LOCK; setNum(h, str(name), v); }
unsigned VCL_GetCardinalProperty(int h, const char* name) { LOCK; return (unsigned)getNum(h, str(name)); }
void VCL_SetCardinalProperty(int h, const char* name, unsigned v) { LOCK; setNum(h, str(name), v); }
char* VCL_GetStringProperty(int h, const char* name) { LOCK; return dup(getStr(h, str(name))); }
void VCL_SetStringProperty(int h, const char* name, const char* v) { LOCK; if (Obj* o = find(h)) o->strs[str(name)] = str(v); }

int VCL_CollectionInsert(int h, int index) {
    LOCK;
    Obj* o = find(h);
    if (!o) return 0;
    int it = newObj("TCollectionItem", "", h, true);
    if (index < 0 || index >= (int)o->items.size()) o->items.push_back(it);
    else o->items.insert(o->items.begin() + index, it);
    return it;
}
void VCL_CollectionDelete(int h, int index) { LOCK; destroy(item(h, index)); }
int VCL_CollectionCount(int h) { LOCK; return count(h); }
int VCL_CollectionItem(int h, int index) { LOCK; return item(h, index); }

void VCL_PinRegister(int owner, const char* pinName) { LOCK; if (Obj* o = find(owner)) o->pins.insert(str(pinName)); }
void VCL_PinDeleted(int owner, const char* pinName) {
    LOCK;
    std::string p = str(pinName);
    if (Obj* o = find(owner)) o->pins.erase(p);
    for (size_t i = 0; i < g_links.size();)
        if ((g_links[i].so == owner && g_links[i].sp == p) || (g_links[i].ko == owner && g_links[i].kp == p))
            g_links.erase(g_links.begin() + i);
        else ++i;
}
void VCL_PinConnect(int srcOwner, const char* srcPin, int sinkOwner, const char* sinkPin) {
    LOCK;
    if (!find(srcOwner) || !find(sinkOwner)) return;
    Link l{srcOwner, str(srcPin), sinkOwner, str(sinkPin)};
    for (const Link& x : g_links) if (x.so == l.so && x.sp == l.sp && x.ko == l.ko && x.kp == l.kp) return;
    g_links.push_back(l);
}
void VCL_SetEventHandler(int h, const char* eventName, void* callback) { LOCK; if (Obj* o = find(h)) o->handlers[str(eventName)] = callback; }
void VCL_ClearEventHandler(int h, const char* eventName) { LOCK; if (Obj* o = find(h)) o->handlers.erase(str(eventName)); }

// ---------------- TALAudioOut / TALAudioOutDevice ----------------
void Flush(int h) { LOCK; completeWav(find(h)); }
char* TALAudioOutDevice_GetDeviceList(int h) {
    LOCK;
    if (!find(h)) return nullptr;
    std::string s;
    for (const std::string& d : outDevices()) { if (!s.empty()) s += '\n'; s += d; }
    return dup(s);
}
unsigned GetDeviceID(int h) {
    LOCK;
    if (!find(h)) return 0;
    std::string w, u; bool a;
    int i = resolveDevice(h, w, u, a);
    return i < 0 ? 0xFFFFFFFFu : (unsigned)i;
}
unsigned char ShowDeviceSelctDialog(int) { return 0; }   // no UI: TALAudioOutDevice and TDSDevice
int ShowDialog(int) { return 0; }                       // 4-byte BOOL, no UI: every ShowDialog

// ---------------- TALCommonGen (TALGenericVCGen) ----------------
void TALCommonGen_Pump(int h) {
    LOCK;
    Obj* o = find(h);
    if (!o || getNum(o, "Enabled") == 0) return;
    int af = subObject(h, "AudioFormat");
    int ch = (int)getNum(af, "CountChannels"), bits = (int)getNum(af, "Bits"), rate = (int)getNum(af, "SampleRate");
    int64_t size = getNum(af, "BufferSize") * ch * bits / 8;
    if (size < 0 || size > (1 << 28)) return;
    Packet p = command(PK_DATA, ch, bits, rate);
    p.data.assign((size_t)size, 0);
    if (void* f = handler(h, "OnGenerate"))
        ((void (*)(int, unsigned char*, int, int, int, int))f)(h, p.data.data(), (int)size, ch, bits, rate);
    sendOn(h, "OutputPin", p);
}
void TALCommonGen_Start(int h) { LOCK; if (find(h)) sendOn(h, "OutputPin", formatCommand(h, PK_START)); }
void TALCommonGen_Stop(int h) { LOCK; if (find(h)) sendOn(h, "OutputPin", command(PK_STOP)); }

// ---------------- TALGenericFilter / TALBasicGenericFilter ----------------
void SendData(int h, const unsigned char* data, int size, int channels, int bits, int rate) {
    LOCK;
    if (!find(h)) return;
    Packet p = command(PK_DATA, channels, bits, rate);
    if (data && size > 0) p.data.assign(data, data + size);
    sendOn(h, "OutputPin", p);
}
void GetVC_WaveFormat(int h, int* channels, int* bits, int* rate) {
    LOCK;
    Obj* o = find(h);
    if (channels) *channels = o ? o->fmtCh : 0;
    if (bits) *bits = o ? o->fmtBits : 0;
    if (rate) *rate = o ? o->fmtRate : 0;
}
void SendStartCommand(int h, int bits, int channels, double rate) { LOCK; if (find(h)) sendOn(h, "OutputPin", command(PK_START, channels, bits, (int)rate)); }
void SendStopCommand(int h) { LOCK; if (find(h)) sendOn(h, "OutputPin", command(PK_STOP)); }
void SendResumeCommand(int h) { LOCK; if (find(h)) sendOn(h, "OutputPin", command(PK_RESUME)); }
void SendEndStopCommand(int h) { LOCK; if (find(h)) sendOn(h, "OutputPin", command(PK_ENDSTOP)); }
void ClearQueue(int) {}                                 // no queue

// ---------------- TALCommonSplitter / TALAudioFormatBasic ----------------
int TALCommonSplitter_GetCountChannels(int h) { LOCK; return (int)getNum(h, "CountChannels"); }
void SetCountChannelsProp(int h, int v) { LOCK; setNum(h, "CountChannels", v); }
unsigned TALAudioFormatBasic_GetCountChannels(int h) { LOCK; return (unsigned)getNum(h, "CountChannels"); }
void SetCountChannels(int h, unsigned v) { LOCK; setNum(h, "CountChannels", v); }
unsigned GetBits(int h) { LOCK; return (unsigned)getNum(h, "Bits"); }
void SetBits(int h, unsigned v) { LOCK; setNum(h, "Bits", v); }
unsigned GetSampleRate(int h) { LOCK; return (unsigned)getNum(h, "SampleRate"); }
void SetSampleRate(int h, unsigned v) { LOCK; setNum(h, "SampleRate", v); }
int GetChannelMask(int h) { LOCK; return (int)getNum(h, "ChannelMask"); }
void SetChannelMask(int h, int v) { LOCK; setNum(h, "ChannelMask", v); }

// ---------------- compression ----------------
char* GetName(int h) { LOCK; return strProp(h, "Name"); }   // TALAudioCompressionItem, TDSFilter, TDSPin
void Allocate(int h, int size) { LOCK; setNum(h, "Size", size); }
void Clear(int h) { LOCK; setNum(h, "Size", 0); }
char* GetCompressorList(int h) { LOCK; return listProp(h, "CompressorList"); }
unsigned GetFourCCProp(int h) { LOCK; return (unsigned)getNum(h, "FourCC"); }
unsigned char GetHasDialog(int h) { LOCK; return flag(h, "HasDialog"); }
char* GetVC_DeviceName(int h) { LOCK; return strProp(h, "DeviceName"); }
char* GetAvailableCompressions(int h, unsigned char /*showAll*/) { LOCK; return listProp(h, "AvailableCompressions"); }

// ---------------- DirectShow ----------------
void Show(int) {}                                       // crossbar dialog: no UI
int GetDialog(int h, int index) { LOCK; return item(h, index); }
int GetDialogCount(int h) { LOCK; return count(h); }
char* GetVC_OpenedDriverName(int h) { LOCK; return strProp(h, "OpenedDriverName"); }
char* GetVC_OpenedDeviceName(int h) { LOCK; return strProp(h, "OpenedDeviceName"); }
char* GetVC_DriverName(int h) { LOCK; return strProp(h, "DriverName"); }
unsigned char IsSelectedDefault(int h) { LOCK; return flag(h, "SelectedDefault"); }
unsigned char IsSelectedNone(int h) { LOCK; return flag(h, "SelectedNone"); }
char* TDSDevice_GetDeviceList(int h) { LOCK; return listProp(h, "DeviceList"); }
int GetPin(int h, int index) { LOCK; return item(subObject(h, "Pins"), index); }
int GetInputPin(int h, int index) { LOCK; return item(subObject(h, "InputPins"), index); }
int GetOutputPin(int h, int index) { LOCK; return item(subObject(h, "OutputPins"), index); }
int GetPinCount(int h) { LOCK; return count(subObject(h, "Pins")); }
int GetInputPinCount(int h) { LOCK; return count(subObject(h, "InputPins")); }
int GetOutputPinCount(int h) { LOCK; return count(subObject(h, "OutputPins")); }
int GetVC_BaseFilter(int) { return 0; }                 // COM: TDSFilter, TDSGraphFilter
unsigned TDSFilters_GetCount(int h) { LOCK; return (unsigned)count(h); }
int GetFilter(int h, unsigned index) { LOCK; return item(h, index); }
int GetVC_Filters(int h) { LOCK; return subObject(h, "Filters"); }
int GetVC_MediaControl(int) { return 0; }
int GetVC_MediaEvent(int) { return 0; }
int GetVC_GraphBuilder(int) { return 0; }
int GetVC_Graph(int) { return 0; }
char* GetFilterList(int h) { LOCK; return listProp(h, "FilterList"); }
unsigned char SaveToFile(int, const char*) { return 0; }   // no graph to save
int GetTypeCount(int h) { LOCK; return (int)getNum(h, "TypeCount"); }
unsigned char GetIsConnected(int h) { LOCK; return flag(h, "IsConnected"); }
char* GetID(int h) { LOCK; return strProp(h, "ID"); }
char* GetPathName(int h) { LOCK; return strProp(h, "PathName"); }
int GetItem(int h, int index) { LOCK; return item(h, index); }
int TDSSwitches_GetCount(int h) { LOCK; return count(h); }
unsigned char GetLinkRelated(int h) { LOCK; return flag(h, "LinkRelated"); }
void SetLinkRelated(int h, unsigned char v) { LOCK; setNum(h, "LinkRelated", v ? 1 : 0); }
unsigned char GetEnabledProp(int h) { LOCK; return flag(h, "Enabled"); }
void SetEnabledProp(int h, unsigned char v) { LOCK; setNum(h, "Enabled", v ? 1 : 0); }

// ---------------- WMF / ASF ----------------
unsigned char Open(int h) { LOCK; if (!find(h)) return 0; setNum(h, "Opened", 1); return 1; }  // TMLWMFBaseSink, TMLASFBaseBroadcast, TALWMFBaseLogger
void Close(int h) { LOCK; setNum(h, "Opened", 0); }   // the same three and TMLASFBasicPlayer
unsigned char GetOpened(int h) { LOCK; return flag(h, "Opened"); }
void SetOpened(int h, unsigned char v) { LOCK; setNum(h, "Opened", v ? 1 : 0); }
void Disconnect(int h) { LOCK; setNum(h, "Connected", 0); }
unsigned char GetBufferingState(int h, int* percent, long long* timeRemaining) {
    LOCK;
    if (!find(h)) return 0;
    if (percent) *percent = (int)getNum(h, "BufferingPercent");
    if (timeRemaining) *timeRemaining = getNum(h, "BufferingTime");
    return 1;
}
void TMLASFBasicPlayer_Open(int h) { LOCK; setNum(h, "Opened", 1); }
void Pause(int h) { LOCK; setNum(h, "Paused", 1); }
void Resume(int h) { LOCK; setNum(h, "Paused", 0); }
void TMLASFBasicPlayer_Start(int h) { LOCK; setNum(h, "Started", 1); }
void TMLASFBasicPlayer_Stop(int h) { LOCK; setNum(h, "Started", 0); }
void TMLASFBasicPlayer_Pump(int) {}                    // nothing to pump in a store
void StopBuffering(int h) { LOCK; setNum(h, "Buffering", 0); }
char* GetHostURL(int h) { LOCK; return strProp(h, "HostURL"); }
char* GetVC_Name(int h) { LOCK; return strProp(h, "Name"); }
long long TMLASFInt64Attribute_GetVC_Value(int h) { LOCK; return getNum(h, "Value"); }
char* TMLASFStringAttribute_GetVC_Value(int h) { LOCK; return strProp(h, "Value"); }
unsigned char TMLASFBooleanAttribute_GetVC_Value(int h) { LOCK; return flag(h, "Value"); }

} // extern "C"
