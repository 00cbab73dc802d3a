/*
 * Eight-byte native handle: CopyFrom passes both pointers to Module1.AssignSharedEntity unless A_0
 * is null, and Destroy passes the pointer to Module1.ReleaseSharedEntity.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace tfpk
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct SharedEntityPtr
    {
        private long m_value;

        [SpecialName]
        public static unsafe void CopyFrom(SharedEntityPtr* A_0, SharedEntityPtr* A_1)
        {
            if (A_0 != null)
            {
                Module1.AssignSharedEntity(A_0, A_1);
            }
        }

        [SpecialName]
        public static unsafe void Destroy(SharedEntityPtr* A_0)
        {
            Module1.ReleaseSharedEntity(A_0);
        }
    }
}
