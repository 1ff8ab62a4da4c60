-- user.db: the user's own data, opened by TaskDBConnection.
-- VERSION is AppInfoContainer.Version (AssemblyVersion 1.0.0.0 gives 1000): Program upgrades the database until they match.
CREATE TABLE TBL_SETTING (
    VERSION INTEGER NOT NULL,
    LOGMODE TEXT NOT NULL DEFAULT 'ERROR'
);
INSERT INTO TBL_SETTING (VERSION, LOGMODE) VALUES (1000, 'ERROR');
