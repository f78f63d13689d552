-- DTW's own data file (dtw.mdb beside the program): import runs and their lines, the status and
-- mode texts they show (numbers of resource strings "str<n>"), mapping templates and conversion
-- value tables. Run once on an empty file.

-- One row per import run (clsLog.CreateLog, clsADO.updateLogCnt, frmLog).
CREATE TABLE OLOG (
    logID INTEGER,
    delFlag BIT DEFAULT 0,
    dateTime TEXT,
    userName TEXT,
    company TEXT,
    server TEXT,
    CUMMode INTEGER DEFAULT 0,
    ErrorFilePath TEXT,
    TotalRecord INTEGER DEFAULT 0,
    AddSucCnt INTEGER DEFAULT 0,
    AddFaiCnt INTEGER DEFAULT 0,
    UpdSucCnt INTEGER DEFAULT 0,
    UpdFaiCnt INTEGER DEFAULT 0
);

-- One row per record of a run (clsLog.CreateSublog2, dlgDetailedLog).
CREATE TABLE LOG1 (
    logID INTEGER,
    StatusId INTEGER,
    keyField TEXT,
    description TEXT,
    SFLoadFlag BIT DEFAULT 0
);

-- Record status: the message id a line starts with; a failed commit is the next status.
CREATE TABLE LOG2 (
    statusID INTEGER PRIMARY KEY,
    description TEXT
);
INSERT INTO LOG2 (statusID, description) VALUES (1, '65170');
INSERT INTO LOG2 (statusID, description) VALUES (2, '65171');
INSERT INTO LOG2 (statusID, description) VALUES (3, '65172');
INSERT INTO LOG2 (statusID, description) VALUES (4, '65173');

-- Run mode (OLOG.CUMMode): modLogMgt.WIZ_OPTION in its order.
CREATE TABLE LOG3 (
    ModeID INTEGER PRIMARY KEY,
    description TEXT
);
INSERT INTO LOG3 (ModeID, description) VALUES (0, '65300');
INSERT INTO LOG3 (ModeID, description) VALUES (1, '65301');
INSERT INTO LOG3 (ModeID, description) VALUES (2, '65302');
INSERT INTO LOG3 (ModeID, description) VALUES (3, '65303');

-- Mapping templates (clsMapTemplates): one header per template and object...
CREATE TABLE OSMP (
    object TEXT,
    mapName TEXT,
    description TEXT DEFAULT '',
    owner TEXT DEFAULT '',
    createdOn TEXT DEFAULT '',
    lastChangedBy TEXT DEFAULT '',
    lastChangedOn TEXT DEFAULT '',
    delFlag BIT DEFAULT 0
);

-- ...and its lines, numbered from 1, each a comma-joined row of the mapping.
CREATE TABLE SMP1 (
    object TEXT,
    mapName TEXT,
    StructureID INTEGER,
    StructureContent TEXT
);

-- Conversion value tables (clsADO.addTT): name and the file holding the values.
CREATE TABLE OTRT (
    Name TEXT COLLATE NOCASE,
    fileName TEXT
);
