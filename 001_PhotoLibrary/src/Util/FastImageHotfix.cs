/*
 * Loads an Image from an open file stream by calling a non-public static Image.FromStream through
 * reflection, with the stream and flags true and false. If that lookup or call throws, the public
 * FromStream(fs, true) is used instead.
 */
using System;
using System.IO;
using System.Reflection;

namespace PhotoLibrary.Util
{
    public class FastImageHotfix
    {
        private FastImageHotfix() { }

        internal static System.Drawing.Image FromStream(FileStream fs)
        {
            try
            {
                Type t = typeof(System.Drawing.Image);
                return t.InvokeMember(
                        "FromStream",
                        BindingFlags.InvokeMethod | BindingFlags.Static | BindingFlags.NonPublic,
                        null,
                        null,
                        new object[] { fs, true, false }) as System.Drawing.Image;
            }
            catch { }
            return System.Drawing.Image.FromStream(fs, true);
        }
    }
}
