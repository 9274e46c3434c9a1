/*
 * Checks the drawing helpers on solid-colour bitmaps, so that each expected pixel colour follows
 * from the frame geometry alone. It also checks the GDI+ loader and ImageFast against a temporary
 * PNG file and a temporary text file. Last, it checks that three Exif enums name the values given
 * to them.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PhotoLibrary;
using PhotoLibrary.Exif;
using PhotoLibrary.Util;
using Xunit;

public class PhotoLibraryTests
{
    static Bitmap Picture(int width, int height, Color color)
    {
        var bitmap = new Bitmap(width, height);
        using (var g = Graphics.FromImage(bitmap)) g.Clear(color);
        return bitmap;
    }

    /// <summary>
    /// 765 is 3 × 255, so white gives 0, black gives 765 and Gray (128,128,128) gives 381; a larger
    /// value means a darker pixel.
    /// </summary>
    static int Darkness(Color c) => 765 - c.R - c.G - c.B;

    [Fact]
    public void BorderSurroundsPaddingAndPicture()
    {
        using (var picture = Picture(100, 80, Color.Red))
        using (var framed = (Bitmap)Drawing.GetImageWithBorder(picture, 2, Color.Blue, 5, Color.Lime))
        {
            // Border 2 and padding 5 on every side add 2 × (2 + 5) = 14, so 100×80 becomes 114×94.
            Assert.Equal(new Size(114, 94), framed.Size);
            // Column 1 lies in the border (0–1), column 4 in the padding (2–6), and the picture
            // starts at 2 + 5 = 7.
            Assert.Equal(Color.Blue.ToArgb(), framed.GetPixel(1, 50).ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), framed.GetPixel(4, 50).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), framed.GetPixel(7, 7).ToArgb());
            // The last picture pixel is at 7 + 99 = 106 and 7 + 79 = 86; one step further, at
            // (107, 87), is padding again.
            Assert.Equal(Color.Red.ToArgb(), framed.GetPixel(106, 86).ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), framed.GetPixel(107, 87).ToArgb());
        }
    }

    [Fact]
    public void DropShadowFadesAwayFromPicture()
    {
        using (var picture = Picture(200, 100, Color.Red))
        using (var shadowed = (Bitmap)Drawing.GetImageWithDropShadow(picture, 10, Color.Black, Color.White))
        {
            // The shadow adds 10 pixels only on the right and at the bottom, so the picture stays
            // at (0,0) and ends at (199,99).
            Assert.Equal(new Size(210, 110), shadowed.Size);
            Assert.Equal(Color.Red.ToArgb(), shadowed.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), shadowed.GetPixel(199, 99).ToArgb());
            Assert.True(Darkness(shadowed.GetPixel(100, 100)) > Darkness(shadowed.GetPixel(100, 109)));
            Assert.True(Darkness(shadowed.GetPixel(200, 50)) > Darkness(shadowed.GetPixel(209, 50)));
        }
    }

    [Fact]
    public void DropShadowOfZeroLengthThrows()
    {
        using (var picture = Picture(20, 20, Color.Red))
            Assert.Throws<ArgumentException>(() => Drawing.GetImageWithDropShadow(picture, 0, Color.Black, Color.White));
    }

    [Fact]
    public void ImageFastLoadsThroughGdiPlus()
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
        using (var picture = Picture(30, 20, Color.Red)) picture.Save(path, ImageFormat.Png);
        // Both the bare GDI+ loader and ImageFast must report the saved 30×20 size.
        using (var fast = FastImageGdiPlus.FastFromFile(path)) Assert.Equal(new Size(30, 20), fast.Size);
        using (var loaded = new ImageFast(path)) Assert.Equal(new Size(30, 20), loaded.Photo.Size);
        File.Delete(path);
    }

    [Fact]
    public void ImageFastThrowsOnAFileThatIsNoImage()
    {
        // GetTempFileName already creates the file; text that is not an image makes
        // GdipLoadImageFromFile return a nonzero status, which FastFromFile turns into an
        // ExternalException.
        string path = Path.GetTempFileName();
        File.WriteAllText(path, "no image");
        Assert.ThrowsAny<Exception>(() => FastImageGdiPlus.FastFromFile(path));
        Assert.ThrowsAny<Exception>(() => new ImageFast(path));
        File.Delete(path);
    }

    [Fact]
    public void ExifEnumsNameTheStandardTagValues()
    {
        // The casts to short match the enums' underlying type; Enum.GetName rejects a value of
        // another integer type with ArgumentException.
        Assert.Equal("DistantView", Enum.GetName(typeof(SubjectDistanceRangeOptions), (short)3));
        Assert.Equal("FlashDidNotFireAutoMode", Enum.GetName(typeof(FlashStatusOptions), (short)24));
        Assert.Equal("DirectlyPhotographedImage", Enum.GetName(typeof(SceneTypeOptions), (short)1));
    }
}
