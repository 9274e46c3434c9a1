/*
 * xUnit builds a new instance for every test, so each constructor starts its own python3 server
 * and each Dispose stops it. The constructor passes port 0 to the script, reads the server's first
 * output line to learn its address, and points the shared proxy at that address. The tests then
 * drive the proxy through logins, faults, categories, album and image changes, and share groups.
 * They assert the server's fixed data: user demo, categories Family and Travel, three
 * subcategories, one album with two images, and one share group.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using CookComputing.XmlRpc;
using SmugMug.Api;
using Xunit;

/// <summary>
/// Each test gets its own stand-in server (stubs/smugmug_server.py) on a free port, so that what
/// one test changes no other sees.
/// </summary>
public class SmugMugApiTests : IDisposable
{
    readonly Process server;
    readonly string url;
    /// <summary>
    /// The proxy is made at field initialisation with the interface's default address; the
    /// constructor changes Url only once the server has reported where it listens.
    /// </summary>
    readonly ISmugMug api = XmlRpcProxyGen.Create<ISmugMug>();

    public SmugMugApiTests()
    {
        // Four levels up from the build output directory, then into stubs.
        string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/smugmug_server.py");
        server = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" 0")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true
        });
        // ReadLine blocks until the server writes its first line, so no call is made before it
        // listens; the address is the last space-separated word, so "ready at X" gives X.
        url = server.StandardOutput.ReadLine().Split(' ').Last();
        api.Url = url;
    }

    public void Dispose()
    {
        // WaitForExit after Kill makes sure the process is gone before the next test starts its
        // own server.
        server.Kill();
        server.WaitForExit();
    }

    string Login()
    {
        // A password login that keeps only the session ID, for tests that need nothing else from
        // the account.
        return api.LoginWithPassword("demo@example.com", "secret", "1.2.0", "key").Session.SessionID;
    }

    [Fact]
    public void LogsInThreeWaysAndOut()
    {
        // A fresh proxy still carries the interface's XmlRpcUrl address, so this line checks the
        // default and not the test server.
        Assert.Equal("https://api.smugmug.com/services/api/xmlrpc/1.2.0/", XmlRpcProxyGen.Create<ISmugMug>().Url);
        Account account = api.LoginWithPassword("demo@example.com", "secret", "1.2.0", "key");
        Assert.Equal("demo", account.User.NickName);
        // LoginWithHash takes the user ID as a string plus the PasswordHash from the password
        // login, and no password.
        string hashed = api.LoginWithHash(account.User.UserID.ToString(), account.PasswordHash, "1.2.0").SessionID;
        string anonymous = api.loginAnonymously("1.2.0", "key").SessionID;
        // The three logins must give three different sessions, so logging one out below cannot
        // affect the others.
        Assert.Equal(3, new[] { account.Session.SessionID, hashed, anonymous }.Distinct().Count());
        Assert.NotEmpty(api.GetCategories(anonymous).Categories);
        api.Logout(hashed);
        Assert.Throws<XmlRpcFaultException>(() => api.GetCategories(hashed));
    }

    [Fact]
    public void WrongPasswordFaultReachesTheCaller()
    {
        var fault = Assert.Throws<XmlRpcFaultException>(() => api.LoginWithPassword("demo@example.com", "wrong", "1.2.0", "key"));
        // The fault's code and string reach the caller unchanged; Message equals the fault string
        // because the exception passes it to its base class.
        Assert.Equal(1, fault.FaultCode);
        Assert.Equal("invalid login", fault.Message);
    }

    [Fact]
    public void GetsAccountType()
    {
        User user = api.GetAccountType(Login()).User;
        Assert.Equal("Pro", user.AccountType);
        Assert.Equal("demo", user.NickName);
    }

    [Fact]
    public void GetsCategoriesAndSubCategories()
    {
        string session = Login();
        // The order is asserted as the server sends it, with no sorting.
        Assert.Equal(new[] { "Family", "Travel" }, api.GetCategories(session).Categories.Select(c => c.Name));
        SubCategory[] family = api.GetSubCategories(session, 1).SubCategories;
        Assert.Equal(new[] { "Birthdays", "Weddings" }, family.Select(s => s.Name));
        Assert.All(family, s => Assert.Equal(1, s.CategoryID));
        // Three subcategories across all categories: the two under Family plus one more.
        Assert.Equal(3, api.GetAllSubCategories(session).SubCategories.Length);
    }

    [Fact]
    public void CreatesChangesAndDeletesAnAlbum()
    {
        string session = Login();
        var settings = new XmlRpcStruct();
        settings["Description"] = "Snow";
        Album created = api.CreateAlbum(session, "Winter", 2, settings).Album;
        // The titles are sorted before comparing, because the fixture album Holidays and the new
        // Winter album may come back in either order.
        Assert.Equal(new[] { "Holidays", "Winter" }, api.GetAlbums(session, "demo").Albums.Select(a => a.Title).OrderBy(t => t));

        var change = new XmlRpcStruct();
        change["Title"] = "Ski trip";
        Assert.True(api.SetAlbumSettings(session, created.AlbumID, change));
        Album info = api.GetAlbumInfo(session, created.AlbumID, created.AlbumKey).Album;
        Assert.Equal("Ski trip", info.Title);
        Assert.Equal("Snow", info.Description);

        api.DeleteAlbum(session, created.AlbumID);
        Assert.Single(api.GetAlbums(session, "demo").Albums);
        // Once deleted, the album's ID and key give a fault instead of an empty record.
        Assert.Throws<XmlRpcFaultException>(() => api.GetAlbumInfo(session, created.AlbumID, created.AlbumKey));
    }

    [Fact]
    public void ListsChangesAndDeletesImages()
    {
        string session = Login();
        Album album = api.GetAlbums(session, "demo").Albums[0];
        var query = new GetImageStruct { SessionID = session, AlbumID = album.AlbumID, AlbumKey = album.AlbumKey };
        Image[] light = api.GetImages(query).Images;
        Assert.Equal(2, light.Length);
        // Without Heavy the server leaves out Caption and OriginalURL; their Ignore mapping lets
        // the fields stay null instead of failing the call.
        Assert.All(light, i => { Assert.Null(i.Caption); Assert.Null(i.OriginalURL); });

        Image urls = api.GetUrls(session, album.AlbumID, light[0].ImageKey).Image;
        // Image URLs point at the test server's own scheme, host and port, and the tiny and album
        // URLs embed the image and album keys.
        Assert.StartsWith(new Uri(url).GetLeftPart(UriPartial.Authority), urls.OriginalURL);
        Assert.Contains(light[0].ImageKey, urls.TinyURL);
        Assert.Contains(album.AlbumKey, urls.AlbumURL);

        var change = new XmlRpcStruct();
        change["Caption"] = "Sunset";
        api.SetImageSettings(session, light[0].ImageID, change);
        Assert.Equal("Sunset", api.GetImageInfo(session, light[0].ImageID, light[0].ImageKey).Image.Caption);

        api.DeleteImage(session, light[0].ImageID);
        // The same query struct is reused with Heavy turned on, so the second listing carries
        // captions.
        query.Heavy = true;
        Image remaining = Assert.Single(api.GetImages(query).Images);
        // Deleting the first image leaves exactly the second one, with its ID unchanged.
        Assert.Equal(light[1].ImageID, remaining.ImageID);
        Assert.NotNull(remaining.Caption);
    }

    [Fact]
    public void AddsAnAlbumToAShareGroup()
    {
        string session = Login();
        ShareGroup group = api.GetShareGroups(session).ShareGroups.Single();
        Album album = api.GetAlbums(session, "demo").Albums[0];
        Assert.True(api.ShareGroupsAddAlbum(session, group.ShareGroupID, album.AlbumID));
        // Single is used on the group's album list, so this also checks that the group held no
        // album before the add.
        Assert.Equal(album.AlbumKey, api.GetShareGroups(session).ShareGroups.Single().Albums.Single().AlbumKey);
    }
}
