/*
 * A console entry point with two modes, chosen by the first argument and the argument count.
 * "photo" loads a file through ImageFast and saves a bordered copy and a drop-shadowed copy of it
 * as PNG files. "smugmug" points an XML-RPC proxy at the given URL and logs in with a password. It
 * then lists categories, creates an album, lists the albums and the first album's images, and logs
 * out. Main returns 0 on success, 1 when the login fault is caught, and 2 for a wrong argument
 * count or mode.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using CookComputing.XmlRpc;
using PhotoLibrary;
using PhotoLibrary.Util;
using SmugMug.Api;

class Program
{
    static int Main(string[] args)
    {
        if (args.Length == 3 && args[0] == "photo")
        {
            Photo(args[1], args[2]);
            return 0;
        }
        if (args.Length == 4 && args[0] == "smugmug")
            return SmugMug(args[1], args[2], args[3]);
        Console.Error.WriteLine("usage: Example.exe photo IN OUTDIR | smugmug URL EMAIL PASSWORD");
        return 2;
    }

    static void Photo(string input, string outDir)
    {
        Directory.CreateDirectory(outDir);
        // Both derived images are made from loaded.Photo, so loaded must still be open when they
        // are built; the using chain disposes them in reverse order, shadow first.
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

    static int SmugMug(string url, string email, string password)
    {
        ISmugMug api = XmlRpcProxyGen.Create<ISmugMug>();
        api.Url = url;
        Account account;
        try
        {
            // Only a server fault is caught and turned into exit code 1; any other failure, such
            // as a network error, leaves Main as an exception.
            account = api.LoginWithPassword(email, password, "1.2.0", "example");
        }
        catch (XmlRpcFaultException fault)
        {
            Console.WriteLine("login failed: " + fault.Message);
            return 1;
        }
        string session = account.Session.SessionID;
        Console.WriteLine("logged in as {0} ({1})", account.User.NickName, account.User.UserID);
        foreach (Category category in api.GetCategories(session).Categories)
            Console.WriteLine("category {0}: {1}", category.CategoryID, category.Name);
        // Category 1 and an empty settings struct; an empty XmlRpcStruct goes out as an XML-RPC
        // struct with no members.
        Album created = api.CreateAlbum(session, "Example album", 1, new XmlRpcStruct()).Album;
        Console.WriteLine("created album {0} ({1})", created.AlbumID, created.AlbumKey);
        Album[] albums = api.GetAlbums(session, account.User.NickName).Albums;
        foreach (Album album in albums)
            Console.WriteLine("album {0}: {1}", album.AlbumID, album.Title);
        // Heavy asks for the full image records; without it Caption and OriginalURL stay null, as
        // ListsChangesAndDeletesImages checks.
        var query = new GetImageStruct { SessionID = session, AlbumID = albums[0].AlbumID, AlbumKey = albums[0].AlbumKey, Heavy = true };
        foreach (SmugMug.Api.Image image in api.GetImages(query).Images)
            Console.WriteLine("image {0} {1}: {2}", image.ImageID, image.Caption, image.OriginalURL);
        api.Logout(session);
        Console.WriteLine("logged out");
        return 0;
    }
}
