/*
 * Wraps an Image loaded from a file path in the constructor and releases it on Dispose.
 * HotfixInstalled returns false, so loading goes through FastImageGdiPlus.FastFromFile, and falls
 * back to Image.FromFile if that throws. The stream-based branch, when taken, keeps its FileStream
 * in fs until Dispose.
 */
using System;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;

namespace PhotoLibrary.Util
{
    public class ImageFast : IDisposable
    {
        private FileStream fs;

        [DllImport("KERNEL32", SetLastError = true)]
        private static extern void FlushFileBuffers(IntPtr handle);

        private Image photo;


        public Image Photo
        {
            get { return photo; }
            set { photo = value; }
        }
        public ImageFast(string filename)
        {
            LoadImageFromFile(filename);
        }
        private void LoadImageFromFile(string filename)
        {
            Image image = null;
            if (HotfixInstalled())
            {
                fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
                try
                {
                    image = FastImageHotfix.FromStream(fs);
                }
                catch (System.Security.SecurityException)
                {
                    image = Image.FromStream(fs);
                    throw;
                }
            }
            else
            {
                try
                {
                    image = FastImageGdiPlus.FastFromFile(filename);
                }
                catch
                {
                    image = Image.FromFile(filename);
                }
            }
            // A null result from either loader becomes an exception, so Photo is non-null after
            // construction unless replaced through the setter.
            if (image == null) throw new Exception("Image could not be loaded");
            photo = image;
        }
        private static bool HotfixInstalled()
        {
            return false;
        }
        #region IDisposable Members

        /// <summary>
        /// Releases the image first and then the stream, nulling each field so a second Dispose
        /// call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (photo != null)
            {
                photo.Dispose();
                photo = null;
            }

            if (fs != null)
            {
                fs.Close();
                FlushFileBuffers(fs.Handle);
                fs = null;
            }
        }
        #endregion
    }
}
