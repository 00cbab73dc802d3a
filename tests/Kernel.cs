/*
 * Reads back, as managed arrays, what the library built, by calling the kernel's own query
 * functions from pskernel. Every status code passes through Assert, which fails the test unless it
 * is 0. Buffers the kernel returns are copied out and then released with PK_MEMORY_free.
 */
using System;
using System.Runtime.InteropServices;
using TFlex.Model.Model3D.Geometry;

namespace TFlexTranslationAPI.Tests
{
    // The kernel's queries, for reading back what the library made.
    internal static unsafe class Kernel
    {
        [DllImport("pskernel")] private static extern int PK_BODY_ask_faces(int body, int* n, int** faces);
        [DllImport("pskernel")] private static extern int PK_BODY_ask_edges(int body, int* n, int** edges);
        [DllImport("pskernel")] private static extern int PK_BODY_ask_vertices(int body, int* n, int** vertices);
        [DllImport("pskernel")] private static extern int PK_MEMORY_free(void* memory);
        [DllImport("pskernel")] public static extern int PK_FACE_ask_oriented_surf(int face, out int surf, out byte orientation);
        [DllImport("pskernel")] public static extern int PK_EDGE_ask_curve(int edge, out int curve);
        [DllImport("pskernel")] public static extern int PK_EDGE_find_interval(int edge, out PK_INTERVAL_s interval);
        [DllImport("pskernel")] private static extern int PK_ATTRIB_ask_doubles(int attrib, int field, int* n, double** doubles);

        /// <summary>
        /// Matches the three body queries, so Answer can serve all of them.
        /// </summary>
        private delegate int Ask(int body, int* n, int** tags);

        /// <summary>
        /// Passes the addresses of the count and the buffer pointer, checks the status, copies n
        /// tags into a new array and frees the kernel buffer. A count of 0 gives an empty array.
        /// </summary>
        private static int[] Answer(Ask ask, int body)
        {
            int n;
            int* tags;
            Assert(ask(body, &n, &tags));
            int[] result = new int[n];
            Marshal.Copy((IntPtr)tags, result, 0, n);
            PK_MEMORY_free(tags);
            return result;
        }

        public static int[] Faces(int body) => Answer(PK_BODY_ask_faces, body);
        public static int[] Edges(int body) => Answer(PK_BODY_ask_edges, body);
        public static int[] Vertices(int body) => Answer(PK_BODY_ask_vertices, body);

        // The face's colour attribute, or null where it has none.
        public static double[] Colour(int face)
        {
            tfpk.Attribute colour = default;
            tfpk.AttributeAccessor accessor;
            // A null result from the accessor means the face carries no colour attribute.
            if (Module1.AttachAttributeAccessor(&colour, &accessor, face, false) == null)
                return null;
            int n;
            double* values;
            // The first int of the accessor is passed as the attribute tag, and field 0 is read as
            // doubles.
            Assert(PK_ATTRIB_ask_doubles(*(int*)&accessor, 0, &n, &values));
            double[] result = new double[n];
            Marshal.Copy((IntPtr)values, result, 0, n);
            PK_MEMORY_free(values);
            return result;
        }

        /// <summary>
        /// Fully qualified because this method hides Xunit's Assert inside the class.
        /// </summary>
        private static void Assert(int error) => Xunit.Assert.Equal(0, error);
    }
}
