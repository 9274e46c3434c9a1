using System;
using CookComputing.XmlRpc;

namespace SmugMug.Api {
    /// <summary>
    /// What a password login returns: the session, the user, and the hash that LoginWithHash takes
    /// in place of the password.
    /// </summary>
    public struct Account
    {
        [XmlRpcMember( "Session" )]
        public LoginWithHashResult Session;
        public User User;
        public String PasswordHash;
    }

    /// <summary>
    /// User
    /// </summary>
    public struct User
    {
        public Int32 UserID;
        /// <summary>
        /// The nickname that GetAlbums takes.
        /// </summary>
        public String NickName;
        public String AccountType;
    }

    /// <summary>
    /// Album
    /// </summary>
    public struct Album
    {
        public Int32 AlbumID;
        public String AlbumKey;
        public String Title;
        /// <summary>
        /// A setting that CreateAlbum and SetAlbumSettings may pass in their struct.
        /// </summary>
        public String Description;
    }

    /// <summary>
    /// Category
    /// </summary>
    public struct Category
    {
        public Int32 CategoryID;
        public String Name;
    }

    /// <summary>
    /// SubCategory
    /// </summary>
    public struct SubCategory
    {
        public Int32 SubCategoryID;
        public Int32 CategoryID;
        public String Name;
    }

    /// <summary>
    /// Image. Only the ID and key come in every response; GetImages without Heavy leaves out the
    /// rest, and GetUrls leaves out the caption.
    /// </summary>
    public struct Image
    {
        public Int32 ImageID;
        public String ImageKey;
        [XmlRpcMissingMapping( MappingAction.Ignore )]
        public String Caption;
        [XmlRpcMissingMapping( MappingAction.Ignore )]
        public String OriginalURL;
        [XmlRpcMissingMapping( MappingAction.Ignore )]
        public String LargeURL;
        [XmlRpcMissingMapping( MappingAction.Ignore )]
        public String MediumURL;
        [XmlRpcMissingMapping( MappingAction.Ignore )]
        public String SmallURL;
        [XmlRpcMissingMapping( MappingAction.Ignore )]
        public String ThumbURL;
        [XmlRpcMissingMapping( MappingAction.Ignore )]
        public String TinyURL;
        [XmlRpcMissingMapping( MappingAction.Ignore )]
        public String AlbumURL;
    }

    /// <summary>
    /// ShareGroup
    /// </summary>
    public struct ShareGroup
    {
        public Int32 ShareGroupID;
        public String Name;
        public Album[] Albums;
    }
}
