-- The schema of one address book: a SQLite database file in the data folder.
-- Every library object is a row of MxObjects and its fields are rows of MxValues, by name.
CREATE TABLE IF NOT EXISTS MxInfo (
    Name TEXT PRIMARY KEY COLLATE NOCASE,
    Value TEXT
);
CREATE TABLE IF NOT EXISTS MxObjects (
    ObjKey TEXT PRIMARY KEY,
    ObjType TEXT NOT NULL
);
CREATE INDEX IF NOT EXISTS MxObjectsByType ON MxObjects (ObjType);
CREATE TABLE IF NOT EXISTS MxValues (
    ObjKey TEXT NOT NULL REFERENCES MxObjects (ObjKey) ON DELETE CASCADE,
    Name TEXT NOT NULL COLLATE NOCASE,
    Value TEXT,
    PRIMARY KEY (ObjKey, Name)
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
