using System.Runtime.InteropServices;

namespace GardeVo
{
    /// <summary>
    /// One key/value pair handed to LM_TrackEvent. A value type, so the elements of an array can be
    /// filled in place.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ParamPair
    {
        public string Key;
        public string Value;
    }
}
