using System.Runtime.InteropServices;

namespace BrileDor
{
    // The COM interfaces the generator classes declare; callers use the classes themselves.
    [ComVisible(true)]
    public interface IDSPGenerator
    {
    }

    [ComVisible(true)]
    public interface IImgGenerator
    {
    }
}
