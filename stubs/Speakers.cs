// Stand-in for Vcl.Sound.Speakers, the channel mask type of the Vcl runtime: written for this project
// from the calls in src/. A mask made for a handle and property writes through to it.
namespace Vcl.Sound
{
    public class Speakers
    {
        readonly int mHandle;
        readonly string mPropName;
        int mMask;

        public Speakers(int mask)
        {
            mMask = mask;
        }

        public Speakers(int handle, string propName, int mask)
        {
            mHandle = handle;
            mPropName = propName;
            mMask = mask;
        }

        public int AsInt()
        {
            return mMask;
        }

        public void FromInt(int mask)
        {
            mMask = mask;
            if (mHandle != 0)
                Vcl.Native.Access.VCL_SetIntegerProperty(mHandle, mPropName, mask);
        }
    }
}
