-- The schema of one address book: a SQLite database file in the data folder.
-- Every library object is a row of MxObjects and its fields are rows of MxValues, by name.
-- An object's key is "<data machine id>-<sequence number>"; ParentKey ties a child (a note, a
-- document, an address) to its owner.
CREATE TABLE IF NOT EXISTS MxInfo (
    Name TEXT PRIMARY KEY COLLATE NOCASE,
    Value TEXT
);
CREATE TABLE IF NOT EXISTS MxObjects (
    Seq INTEGER PRIMARY KEY AUTOINCREMENT,
    ObjKey TEXT NOT NULL UNIQUE,
    ObjType TEXT NOT NULL,
    ParentKey TEXT
);
CREATE INDEX IF NOT EXISTS MxObjectsByType ON MxObjects (ObjType);
CREATE INDEX IF NOT EXISTS MxObjectsByParent ON MxObjects (ParentKey);
CREATE TABLE IF NOT EXISTS MxValues (
    ObjKey TEXT NOT NULL REFERENCES MxObjects (ObjKey) ON DELETE CASCADE,
    Name TEXT NOT NULL COLLATE NOCASE,
    Value TEXT,
    PRIMARY KEY (ObjKey, Name)
);
-- Memberships: favourite lists' entries, groups' users, teams' members, by kind.
CREATE TABLE IF NOT EXISTS MxLinks (
    Kind TEXT NOT NULL,
    OwnerKey TEXT NOT NULL,
    MemberKey TEXT NOT NULL,
    PRIMARY KEY (Kind, OwnerKey, MemberKey)
);
-- Users' credentials, apart from the User objects.
CREATE TABLE IF NOT EXISTS MxLogins (
    UserId TEXT PRIMARY KEY COLLATE NOCASE,
    UserKey TEXT NOT NULL,
    Salt TEXT NOT NULL,
    PasswordHash TEXT NOT NULL
);
-- Open logins: the login string a caller holds, whose user, and when it was last used.
CREATE TABLE IF NOT EXISTS MxSessions (
    LoginString TEXT PRIMARY KEY,
    UserKey TEXT NOT NULL,
    UserId TEXT NOT NULL,
    Admin INTEGER NOT NULL,
    LastUse TEXT NOT NULL
);
