-- user.db: the user's own data, opened by TaskDBConnection. Dates are stored yyyy-MM-dd, times HH:mm.
-- VERSION is AppInfoContainer.Version (AssemblyVersion 1.0.0.0 gives 1000): Program upgrades the database until they match.
-- TODAY is the working date set by the date command; NULL means the system date.
CREATE TABLE TBL_SETTING (
    VERSION INTEGER NOT NULL,
    TODAY   TEXT,
    LOGMODE TEXT NOT NULL DEFAULT 'ERROR'
);
INSERT INTO TBL_SETTING (VERSION, TODAY, LOGMODE) VALUES (1000, NULL, 'ERROR');

-- SORTID is the number the user types; renum sets 10, 20, 30... and moves finished tasks out of the way (-TASKID).
-- STARTTIME/ENDTIME are HH:mm text, empty or NULL while unset. REPEATFLG is the repeat interval in days (0 = none).
CREATE TABLE TBL_TASKS (
    TASKID     INTEGER PRIMARY KEY,
    SORTID     INTEGER NOT NULL,
    DODATE     TEXT NOT NULL,
    TIMEAREA   TEXT NOT NULL DEFAULT '',
    CATEGID    INTEGER NOT NULL DEFAULT 0,
    CONTENTS   TEXT NOT NULL DEFAULT '',
    FORCASTMIN INTEGER NOT NULL DEFAULT 0,
    STARTTIME  TEXT,
    ENDTIME    TEXT,
    REPEATFLG  INTEGER NOT NULL DEFAULT 0,
    PROJECT    TEXT,
    TAGS       TEXT,
    PATH       TEXT
);

-- Colours are signed ARGB (Color.ToArgb). 99 is the category update falls back to.
CREATE TABLE TBL_CATEGORY (
    CATEGID  INTEGER PRIMARY KEY,
    CATEGORY TEXT NOT NULL,
    FRCOLOR  INTEGER NOT NULL DEFAULT -1,
    BGCOLOR  INTEGER NOT NULL DEFAULT 0
);
INSERT INTO TBL_CATEGORY (CATEGID, CATEGORY, FRCOLOR, BGCOLOR) VALUES
    (1, '会議', -256, 0),
    (2, '開発', -7278960, 0),
    (3, '事務', -7876870, 0),
    (99, 'その他', -1, 0);

-- Time areas of the day, HH:mm; an area may run past midnight (START > END).
CREATE TABLE TBL_TIMEAREA (
    TIMEAREA TEXT PRIMARY KEY,
    START    TEXT NOT NULL,
    END      TEXT NOT NULL
);
INSERT INTO TBL_TIMEAREA (TIMEAREA, START, END) VALUES
    ('A', '09:00', '12:00'),
    ('B', '13:00', '15:00'),
    ('C', '15:00', '18:00'),
    ('D', '18:00', '22:00');

-- TASKID NULL is a general comment.
CREATE TABLE TBL_COMMENT (
    ID         INTEGER PRIMARY KEY AUTOINCREMENT,
    TASKID     INTEGER,
    CREATETIME TEXT NOT NULL DEFAULT (datetime('now', 'localtime')),
    COMMENT    TEXT
);

CREATE TABLE TBL_TEMPLATE (
    TEMPLATEID INTEGER PRIMARY KEY,
    CATEGID    INTEGER NOT NULL DEFAULT 0,
    CONTENTS   TEXT,
    FORCASTMIN INTEGER NOT NULL DEFAULT 0,
    PROJECT    TEXT,
    TAGS       TEXT
);

-- Forecast and actual minutes per day for the week up to the working date (TODAY, else the system date).
CREATE VIEW VW_TOTAL AS
SELECT replace(T.DODATE, '-', '/') AS DODATE,
       SUM(T.FORCASTMIN) AS FORECASTTOTAL,
       IFNULL(SUM(CASE WHEN IFNULL(T.STARTTIME, '') <> '' AND IFNULL(T.ENDTIME, '') <> ''
           THEN ((substr(T.ENDTIME, 1, 2) * 60 + substr(T.ENDTIME, 4, 2))
               - (substr(T.STARTTIME, 1, 2) * 60 + substr(T.STARTTIME, 4, 2)) + 1440) % 1440 END), 0) AS NREALTOTAL
  FROM TBL_TASKS T, (SELECT IFNULL((SELECT TODAY FROM TBL_SETTING), date('now', 'localtime')) AS D) S
 WHERE T.DODATE BETWEEN date(S.D, '-6 day') AND S.D
 GROUP BY T.DODATE
 ORDER BY T.DODATE;
