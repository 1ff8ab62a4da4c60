-- setting.db: command words, their help, links (aliases) and plug-in libraries, opened by SettingDBConnection.
-- TARGETCLASS and ARGCLASS are full type names in Kybernetes.exe.
CREATE TABLE TBL_COMMAND (
    CMDSTR      TEXT PRIMARY KEY COLLATE NOCASE,
    TARGETCLASS TEXT NOT NULL,
    ARGCLASS    TEXT NOT NULL,
    SUMMARY     TEXT NOT NULL DEFAULT '',
    DETAIL      TEXT NOT NULL DEFAULT ''
);
CREATE TABLE TBL_LINK (
    LINK_COMMAND TEXT PRIMARY KEY COLLATE NOCASE,
    BASE_COMMAND TEXT NOT NULL
);
-- Assemblies searched for command classes that Kybernetes.exe does not hold; none are needed.
CREATE TABLE TBL_LIBRARY (
    LIB_NAME TEXT NOT NULL
);
