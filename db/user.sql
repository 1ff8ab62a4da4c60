-- user.db: the user's own data, opened by TaskDBConnection. Dates are stored yyyy-MM-dd, times HH:mm.
-- VERSION is AppInfoContainer.Version (AssemblyVersion 1.0.0.0 gives 1000): Program upgrades the database until they match.
-- TODAY is the working date set by the date command; NULL means the system date.
CREATE TABLE TBL_SETTING (
    VERSION INTEGER NOT NULL,
    TODAY   TEXT,
    LOGMODE TEXT NOT NULL DEFAULT 'ERROR'
);
INSERT INTO TBL_SETTING (VERSION, TODAY, LOGMODE) VALUES (1000, NULL, 'ERROR');
