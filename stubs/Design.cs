// Stand-ins for the designer classes (Ixvotix.Design.AudioLabBasic) and the DirectShow COM interfaces
// (Ixvotix.DirectShow) that src/ names: written for this project. There is no Visual Studio designer and
// no DirectShow on these machines, so they do nothing.
namespace Ixvotix.Design.AudioLabBasic
{
    public class LocalPropertyEditor : System.Drawing.Design.UITypeEditor
    {
    }

    public class LocalComponentDesigner : System.ComponentModel.Design.ComponentDesigner
    {
    }
}

namespace Ixvotix.DirectShow
{
    public interface IMediaControl { }
    public interface IMediaEventEx { }
    public interface ICaptureGraphBuilder2 { }
    public interface IGraphBuilder { }
    public interface IBaseFilter { }
}
