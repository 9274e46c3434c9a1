/*
 * Declares the typed XML-RPC client for the SmugMug 1.2.0 API together with the structs its calls
 * send and receive. ISmugMug is a proxy interface for CookComputing.XmlRpc: each method maps by
 * attribute to a remote method name, and calls go to the endpoint fixed on the interface. A login
 * call yields a session ID, which the later calls take as their first argument (or as a field, for
 * GetImages). The wrapper structs mirror the response shape, so an API result such as {"Albums":
 * [...]} lands in the array field named by its XmlRpcMember attribute.
 */
using System;
using CookComputing.XmlRpc;
using log4net;

namespace SmugMug.Api {
    /// <summary>
    /// Holds the session ID from smugmug.login.withHash, filled from the response member named
    /// SessionID.
    /// </summary>
    public struct LoginWithHashResult
    {
        /// <summary>
        /// SessionID for the login.  Use as "SessionID" param for other API calls.
        /// </summary>
        public string SessionID;

        /// <summary>
        /// Private, so code outside the struct only gets an instance from a deserialized response
        /// or the default value, whose SessionID is null.
        /// </summary>
        private LoginWithHashResult( string sessionID )
        {
            this.SessionID = sessionID;
        }
    }

    /// <summary>
    /// Holds one image's URLs; every property reads and writes its backing field unchanged, so a
    /// default ImageUrls has every URL null.
    /// </summary>
    public struct ImageUrls {
        private String originalURL;
        private String largeURL;
        private String mediumURL;
        private String smallURL;
        private String thumbURL;
        private String tinyURL;
        private String albumURL;

        public String AlbumURL {
          get {
            return albumURL;
          }
          set {
            albumURL = value;
          }
        }

        public String LargeURL {
          get {
            return largeURL;
          }
          set {
            largeURL = value;
          }
        }

        public String MediumURL {
          get {
            return mediumURL;
          }
          set {
            mediumURL = value;
          }
        }

        public String OriginalURL {
          get {
           return originalURL;
          }
          set {
            originalURL = value;
          }
        }

        public String SmallURL {
          get {
            return smallURL;
          }
          set {
            smallURL = value;
          }
        }

        public String ThumbURL {
          get {
            return thumbURL;
          }
          set {
            thumbURL = value;
          }
        }

        public String TinyURL {
          get {
            return tinyURL;
          }
          set {
            tinyURL = value;
          }
        }
    }

    /// <summary>
    /// AccountTypeStruct
    /// </summary>
    public struct AccountTypeStruct
    {
        public User User;
    }

    /// <summary>
    /// AlbumStruct
    /// </summary>
    public struct AlbumStruct
    {
        [XmlRpcMember( "Album" )]
        public Album Album;
    }

    /// <summary>
    /// AlbumsStruct
    /// </summary>
    public struct AlbumsStruct
    {
        [XmlRpcMember("Albums")]
        public Album[] Albums;
    }


    /// <summary>
    /// CategoryStruct
    /// </summary>
    public struct CategoryStruct
    {
        [XmlRpcMember("Categories")]
        public Category[] Categories;
    }



    /// <summary>
    /// Its fields become the members of the single struct argument that smugmug.images.get
    /// receives; fields without an XmlRpcMember attribute go out under their own field names, such
    /// as "SessionID" and "AlbumID".
    /// </summary>
    public struct GetImageStruct {
      public String SessionID;
      public Int32 AlbumID;
      public String AlbumKey;
      /// <summary>
      /// With Ignore mapping, a member the library finds unset is left out rather than raising a
      /// mapping error; Heavy is a Boolean value type and always has a value.
      /// </summary>
      [XmlRpcMissingMapping(MappingAction.Ignore)]
      public Boolean Heavy;
      [XmlRpcMissingMapping( MappingAction.Ignore )]
      public String Password;
      [XmlRpcMissingMapping( MappingAction.Ignore )]
      public String SitePassword;
    }

    /// <summary>
    /// IXmlRpcProxy lets a caller change Url, Timeout and similar settings on the proxy object at
    /// run time, so this attribute only sets the starting endpoint.
    /// </summary>
    [XmlRpcUrl( "https://api.smugmug.com/services/api/xmlrpc/1.2.0/" )]
    public interface ISmugMug : IXmlRpcProxy
    {
        // These are all the API methods that have been implemented
        [XmlRpcMethod( "smugmug.login.withPassword" )]
        Account LoginWithPassword( string emailAddress, string password, string version, string apiKey );

        /// <summary>
        /// Unlike LoginWithPassword and loginAnonymously, this call passes no API key.
        /// </summary>
        [XmlRpcMethod( "smugmug.login.withHash" )]
        LoginWithHashResult LoginWithHash( string userID, string passwordHash, string version );
        
        [XmlRpcMethod( "smugmug.login.anonymously" )]
        LoginAnonymouslyResult loginAnonymously( string version, string apiKey );

        [XmlRpcMethod( "smugmug.logout" ) ]
        void Logout( string sessionID );

        [XmlRpcMethod( "smugmug.sharegroups.get" )]
        ShareGroupsStruct GetShareGroups( string sessionID );

        [XmlRpcMethod( "smugmug.sharegroups.addAlbum" )]
        bool ShareGroupsAddAlbum( string sessionID, Int32 ShareGroupID, Int32 AlbumID );

        [XmlRpcMethod( "smugmug.categories.get" )]
        CategoryStruct GetCategories( string sessionID );

        [XmlRpcMethod( "smugmug.subcategories.get" )]
        SubCategoryStruct GetSubCategories( string sessionID, Int32 categoryID );

        [XmlRpcMethod( "smugmug.subcategories.getAll" )]
        SubCategoryStruct GetAllSubCategories( string sessionID );

        [XmlRpcMethod( "smugmug.albums.get" )]
        AlbumsStruct GetAlbums( string sessionID, string nickname );

        [XmlRpcMethod( "smugmug.albums.getInfo" )]
        AlbumStruct GetAlbumInfo( string sessionID, Int32 albumID, string albumKey );

        /// <summary>
        /// Takes the whole request as one struct rather than as separate arguments, so optional
        /// members like Password can be left out of the call.
        /// </summary>
        [XmlRpcMethod( "smugmug.images.get" )]
        ImagesStruct GetImages( GetImageStruct getImageStruct );

        [XmlRpcMethod( "smugmug.images.getInfo" )]
        ImageStruct GetImageInfo( string sessionID, Int32 imageID, string imageKey );

        /// <summary>
        /// The second argument is named albumID but is sent as the first integer parameter of
        /// smugmug.images.getURLs, whatever the server reads it as.
        /// </summary>
        [XmlRpcMethod( "smugmug.images.getURLs" )]
        ImageStruct GetUrls( string sessionID, Int32 albumID, string imageKey );

        /// <summary>
        /// The XmlRpcStruct goes to the server as a key/value map, so each key must match the
        /// server's setting name exactly; the reply is returned as an untyped map.
        /// </summary>
        [XmlRpcMethod( "smugmug.images.changeSettings" )]
        XmlRpcStruct SetImageSettings( string sessionID, Int32 imageID, XmlRpcStruct image );

        [XmlRpcMethod( "smugmug.albums.changeSettings" )]
        bool SetAlbumSettings( string sessionID, Int32 albumID, XmlRpcStruct album );

        /// <summary>
        /// Title and CategoryID are sent as separate arguments; any further album settings go in
        /// the XmlRpcStruct.
        /// </summary>
        [XmlRpcMethod( "smugmug.albums.create" )]
        AlbumStruct CreateAlbum( string sessionID, string title, Int32 CategoryID, XmlRpcStruct album );

        [XmlRpcMethod( "smugmug.albums.delete" )]
        XmlRpcStruct DeleteAlbum( string sessionID, Int32 albumID );

        [XmlRpcMethod( "smugmug.images.delete" )]
        XmlRpcStruct DeleteImage( string sessionID, Int32 imageID );

        [XmlRpcMethod( "smugmug.accounts.getType" )]
        AccountTypeStruct GetAccountType( string sessionID );
    }

    /// <summary>
    /// ImageStruct
    /// </summary>
    public struct ImageStruct
    {
        [XmlRpcMember( "Image" )]
        public Image Image;
    }

    /// <summary>
    /// ImageUploadStruct
    /// </summary>
    public struct ImageUploadStruct
    {
        public Int32 ImageID;
        /// <summary>
        /// An ImageKey absent from the response leaves the field null instead of failing the whole
        /// deserialization.
        /// </summary>
        [XmlRpcMissingMapping( MappingAction.Ignore )]
        public string ImageKey;
    }

    /// <summary>
    /// ImagesStruct
    /// </summary>
    public struct ImagesStruct
    {
        [XmlRpcMember("Images")]
        public Image[] Images;
    }

    /// <summary>
    /// LoginAnonymously
    /// </summary>
    public struct LoginAnonymouslyResult
    {
        /// <summary>
        /// SessionID for the login.  Use as "SessionID" param for other API calls.
        /// </summary>
        public string SessionID;
    }

    /// <summary>
    /// ShareGroupsStruct
    /// </summary>
    public struct ShareGroupsStruct
    {
        [XmlRpcMember("ShareGroups")]
        public ShareGroup[] ShareGroups;
    }

    /// <summary>
    /// SubCategoryStruct
    /// </summary>
    public struct SubCategoryStruct
    {
        [XmlRpcMember( "SubCategories" )]
        public SubCategory[] SubCategories;
    }
}
