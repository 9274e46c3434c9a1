#!/usr/bin/env python3
"""Plain stand-in for the SmugMug API server, which can't be had here. It answers every method of
ISmugMug over XML-RPC on 127.0.0.1 from state kept in memory, starting from smugmug_data.json.
Start: python3 stubs/smugmug_server.py PORT"""
import hashlib, json, os, sys, uuid
from xmlrpc.client import Fault
from xmlrpc.server import SimpleXMLRPCServer, SimpleXMLRPCRequestHandler

PATH = "/services/api/xmlrpc/1.2.0/"
SIZES = [("OriginalURL", "O"), ("LargeURL", "L"), ("MediumURL", "M"), ("SmallURL", "S"),
         ("ThumbURL", "Th"), ("TinyURL", "Ti")]
METHODS = """login.withPassword login.withHash login.anonymously logout accounts.getType categories.get
    subcategories.get subcategories.getAll albums.get albums.getInfo albums.create albums.changeSettings
    albums.delete images.get images.getInfo images.getURLs images.changeSettings images.delete
    sharegroups.get sharegroups.addAlbum"""


def password_hash(password):
    return hashlib.sha256(password.encode("utf-8")).hexdigest()


class SmugMug:
    def __init__(self, data, base):
        self.base = base
        self.account = data["account"]
        self.categories = data["categories"]
        self.subcategories = data["subcategories"]
        self.sharegroups = {g["ShareGroupID"]: g for g in data["sharegroups"]}
        self.albums = {a["AlbumID"]: dict(a, NickName=self.account["NickName"]) for a in data["albums"]}
        self.images = {i["ImageID"]: i for i in data["images"]}
        self.sessions = {}  # session ID -> True where it may write, False where it can only read
        self.next_id = 2000

    def user(self):
        return {k: self.account[k] for k in ("UserID", "NickName", "AccountType")}

    def open_session(self, may_write):
        sid = uuid.uuid4().hex
        self.sessions[sid] = may_write
        return sid

    def check(self, sid, write=False):
        if sid not in self.sessions:
            raise Fault(3, "invalid session")
        if write and not self.sessions[sid]:
            raise Fault(4, "this session can only read")

    def album(self, album_id, key=None):
        album = self.albums.get(album_id)
        if album is None or key is not None and album["AlbumKey"] != key:
            raise Fault(5, "no such album")
        return album

    def image(self, image_id, key=None):
        image = self.images.get(image_id)
        if image is None or key is not None and image["ImageKey"] != key:
            raise Fault(5, "no such image")
        return image

    def new_id(self):
        self.next_id += 1
        return self.next_id

    def urls(self, image):
        album = self.albums[image["AlbumID"]]
        urls = {name: "%s/photos/%d_%s-%s.jpg" % (self.base, image["ImageID"], image["ImageKey"], size)
                for name, size in SIZES}
        urls["AlbumURL"] = "%s/gallery/%d_%s" % (self.base, album["AlbumID"], album["AlbumKey"])
        return dict(urls, ImageID=image["ImageID"], ImageKey=image["ImageKey"])

    def heavy(self, image):
        return dict(self.urls(image), Caption=image["Caption"])

    # The methods below are served, as METHODS names them, with "smugmug." before and "." for "_".
    def login_withPassword(self, email, password, version, api_key):
        if email != self.account["EmailAddress"] or password != self.account["Password"]:
            raise Fault(1, "invalid login")
        return {"Session": {"SessionID": self.open_session(True)}, "User": self.user(),
                "PasswordHash": password_hash(password)}

    def login_withHash(self, user_id, pw_hash, version):
        if user_id != str(self.account["UserID"]) or pw_hash != password_hash(self.account["Password"]):
            raise Fault(1, "invalid login")
        return {"SessionID": self.open_session(True)}

    def login_anonymously(self, version, api_key):
        return {"SessionID": self.open_session(False)}

    def logout(self, sid):
        self.check(sid)
        del self.sessions[sid]
        return True

    def accounts_getType(self, sid):
        self.check(sid)
        return {"User": self.user()}

    def categories_get(self, sid):
        self.check(sid)
        return {"Categories": self.categories}

    def subcategories_get(self, sid, category_id):
        self.check(sid)
        return {"SubCategories": [s for s in self.subcategories if s["CategoryID"] == category_id]}

    def subcategories_getAll(self, sid):
        self.check(sid)
        return {"SubCategories": self.subcategories}

    def albums_get(self, sid, nickname):
        self.check(sid)
        return {"Albums": [a for a in self.albums.values() if a["NickName"] == nickname]}

    def albums_getInfo(self, sid, album_id, key):
        self.check(sid)
        return {"Album": self.album(album_id, key)}

    def albums_create(self, sid, title, category_id, settings):
        self.check(sid, write=True)
        album_id = self.new_id()
        album = dict({"Description": ""}, **settings)
        album.update(AlbumID=album_id, AlbumKey="k%d" % album_id, Title=title, CategoryID=category_id,
                     NickName=self.account["NickName"])
        self.albums[album_id] = album
        return {"Album": album}

    def albums_changeSettings(self, sid, album_id, settings):
        self.check(sid, write=True)
        self.album(album_id).update({k: v for k, v in settings.items() if k not in ("AlbumID", "AlbumKey")})
        return True

    def albums_delete(self, sid, album_id):
        self.check(sid, write=True)
        del self.albums[self.album(album_id)["AlbumID"]]
        self.images = {k: i for k, i in self.images.items() if i["AlbumID"] != album_id}
        for group in self.sharegroups.values():
            group["AlbumIDs"] = [a for a in group["AlbumIDs"] if a != album_id]
        return {}

    def images_get(self, query):
        self.check(query.get("SessionID"))
        album = self.album(query.get("AlbumID"), query.get("AlbumKey"))
        images = [i for i in self.images.values() if i["AlbumID"] == album["AlbumID"]]
        if query.get("Heavy"):
            return {"Images": [self.heavy(i) for i in images]}
        return {"Images": [{"ImageID": i["ImageID"], "ImageKey": i["ImageKey"]} for i in images]}

    def images_getInfo(self, sid, image_id, key):
        self.check(sid)
        return {"Image": self.heavy(self.image(image_id, key))}

    def images_getURLs(self, sid, album_id, key):
        self.check(sid)
        for image in self.images.values():
            if image["AlbumID"] == album_id and image["ImageKey"] == key:
                return {"Image": self.urls(image)}
        raise Fault(5, "no such image")

    def images_changeSettings(self, sid, image_id, settings):
        self.check(sid, write=True)
        image = self.image(image_id)
        image.update({k: v for k, v in settings.items() if k not in ("ImageID", "ImageKey")})
        return self.heavy(image)

    def images_delete(self, sid, image_id):
        self.check(sid, write=True)
        del self.images[self.image(image_id)["ImageID"]]
        return {}

    def sharegroups_get(self, sid):
        self.check(sid)
        return {"ShareGroups": [{"ShareGroupID": g["ShareGroupID"], "Name": g["Name"],
                                 "Albums": [self.albums[a] for a in g["AlbumIDs"]]}
                                for g in self.sharegroups.values()]}

    def sharegroups_addAlbum(self, sid, group_id, album_id):
        self.check(sid, write=True)
        if group_id not in self.sharegroups:
            raise Fault(5, "no such share group")
        group = self.sharegroups[group_id]
        if self.album(album_id)["AlbumID"] not in group["AlbumIDs"]:
            group["AlbumIDs"].append(album_id)
        return True


class Handler(SimpleXMLRPCRequestHandler):
    rpc_paths = (PATH,)


def main():
    port = int(sys.argv[1])
    with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "smugmug_data.json")) as f:
        data = json.load(f)
    server = SimpleXMLRPCServer(("127.0.0.1", port), Handler, logRequests=False)
    api = SmugMug(data, "http://127.0.0.1:%d" % server.server_address[1])
    for name in METHODS.split():
        server.register_function(getattr(api, name.replace(".", "_")), "smugmug." + name)
    print("serving on http://127.0.0.1:%d%s" % (server.server_address[1], PATH), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
