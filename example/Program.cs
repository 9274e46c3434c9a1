using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PhotoLibrary;
using PhotoLibrary.Util;

class Program
{
    static int Main(string[] args)
    {
        if (args.Length == 3 && args[0] == "photo")
        {
            Photo(args[1], args[2]);
            return 0;
        }
        Console.Error.WriteLine("usage: Example.exe photo IN OUTDIR");
        return 2;
    }

    static void Photo(string input, string outDir)
    {
        Directory.CreateDirectory(outDir);
        using (var loaded = new ImageFast(input))
        using (var border = Drawing.GetImageWithBorder(loaded.Photo, 2, Color.Black, 5, Color.White))
        using (var shadow = Drawing.GetImageWithDropShadow(loaded.Photo, 10, Color.Gray, Color.White))
        {
            border.Save(Path.Combine(outDir, "border.png"), ImageFormat.Png);
            shadow.Save(Path.Combine(outDir, "shadow.png"), ImageFormat.Png);
            Console.WriteLine("loaded {0}: {1}x{2}", input, loaded.Photo.Width, loaded.Photo.Height);
            Console.WriteLine("border.png: {0}x{1}", border.Width, border.Height);
            Console.WriteLine("shadow.png: {0}x{1}", shadow.Width, shadow.Height);
        }
    }
}
