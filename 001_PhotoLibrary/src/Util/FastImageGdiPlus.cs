using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;

namespace PhotoLibrary.Util
{
    /// <summary>
    /// Holds only a static loader that asks GDI+ itself to load the file; the private constructor
    /// prevents instances.
    /// </summary>
    public class FastImageGdiPlus
    {
        private FastImageGdiPlus() { }

        [DllImport("gdiplus.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern int GdipLoadImageFromFile(string filename, out IntPtr image);

        internal static Image FastFromFile(string filename)
        {
            // System.Drawing starts GDI+ on its first native call; make sure that has happened.
            System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders();
            IntPtr handle;
            int status = GdipLoadImageFromFile(filename, out handle);
            if (status != 0)
                throw new ExternalException("GdipLoadImageFromFile failed with status " + status, status);
            // Wraps the native handle through the non-public static Image.CreateImageObject.
            return typeof(Image).InvokeMember(
                "CreateImageObject",
                BindingFlags.InvokeMethod | BindingFlags.Static | BindingFlags.NonPublic,
                null,
                null,
                new object[] { handle }) as Image;
        }
    }
}
