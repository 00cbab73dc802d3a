/*
 * Eight-byte native value type whose Destroy passes a pointer to the struct to
 * Module1.DestroyNativeHandle8.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct NativeHandle8
    {
        private long m_value;

        [SpecialName]
        public static unsafe void Destroy(NativeHandle8* A_0)
        {
            Module1.DestroyNativeHandle8(A_0);
        }
    }
}
