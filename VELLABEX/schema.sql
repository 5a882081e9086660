-- The dictionary database: every table and column that the window and its helpers read.
-- Make it with: sqlite3 dictionary.db < schema.sql

-- PPS professions (mnItmVellabexProf), read under a second name as tblVELLABEXProfession.
CREATE TABLE TBLPPSProfession (
    PROFESSIONID INTEGER PRIMARY KEY,
    OKRBCODE INTEGER,
    SUBCODE INTEGER,
    OKRBNAME TEXT,
    PPSNAME TEXT,
    BEGINDATE DATETIME,
    RECEXPIREDATE DATETIME,
    ACTIVITYTYPECODE_BYUSE INTEGER
);

CREATE VIEW tblVELLABEXProfession (professionId, okrbCode, subCode, vellabexName, beginDate, recExpireDate) AS
    SELECT PROFESSIONID, OKRBCODE, SUBCODE, PPSNAME, BEGINDATE, RECEXPIREDATE FROM TBLPPSProfession;

-- PPS professions against OKRB-2017 (mnItmOKRBOfficialDoc2017).
CREATE TABLE TBLPPSTOOKRB2017 (
    professionId INTEGER REFERENCES TBLPPSProfession (PROFESSIONID),
    okrb2017Code TEXT,
    okrb2017Name TEXT,
    beginDate DATETIME,
    endDate DATETIME,
    activityTypeCode TEXT
);

-- Special marks (mnItmSpecialMarks).
CREATE TABLE tblVELLABEXSpecialMark (
    Resolution TEXT,
    SectionName TEXT,
    SectionNum TEXT,
    SubSectionName TEXT,
    SubSectionNum TEXT,
    PARAGRAPHNUM TEXT,
    PARAGRAPHNAME TEXT,
    SUBPARAGRAPHNUM TEXT,
    SUBPARAGRAPHNAME TEXT,
    POSITIONNUM TEXT,
    POSITIONNAME TEXT,
    IMPLEMENTATIONDATE DATETIME,
    EXCLUSIONDATE DATETIME,
    SPECIALMARKCODE TEXT,
    sortOrder INTEGER
);

-- Organisation statuses (mnItmOrgStatus), read under the vellabex* names by the payer status
-- helpers: those are the same columns.
CREATE TABLE tblVELLABEXOrgStatus (
    PPSORGSTATUSID INTEGER PRIMARY KEY,
    PPSORGCODE TEXT,
    PPSORGKINDNUM INTEGER,
    PPSORGKINDNAME TEXT,
    PPSORGDEPARTMENTKINDNUM INTEGER,
    PPSORGDEPARTMENTKINDNAME TEXT,
    PPSORGSUBKINDNUM INTEGER,
    PPSORGSUBKINDNAME TEXT,
    PPSORGTYPENUM INTEGER,
    PPSORGTYPENAME TEXT,
    BEGINDATE DATETIME,
    EXPIREDATE DATETIME,
    vellabexOrgStatusId INTEGER GENERATED ALWAYS AS (PPSORGSTATUSID),
    vellabexOrgCode TEXT GENERATED ALWAYS AS (PPSORGCODE),
    vellabexOrgKindName TEXT GENERATED ALWAYS AS (PPSORGKINDNAME),
    vellabexOrgSubKindName TEXT GENERATED ALWAYS AS (PPSORGSUBKINDNAME),
    vellabexOrgTypeName TEXT GENERATED ALWAYS AS (PPSORGTYPENAME)
);

-- The payer's status history (mnItmStatusHistory, and the actual status in mnItmOrgStatus).
CREATE TABLE tblPayerStatusHist (
    vellabexOrgStatusId INTEGER REFERENCES tblVELLABEXOrgStatus (PPSORGSTATUSID),
    beginDate DATETIME,
    endDate DATETIME
);

-- Activity types and their tariffs (mnItmActivityTypes).
CREATE TABLE tblVELLABEXActivityTypeCode (
    vellabexActivityTypeCodeId INTEGER PRIMARY KEY,
    PPSACTIVITYTYPECODESHORTNAME TEXT,
    PPSACTIVITYTYPECODEFULLNAME TEXT
);

CREATE TABLE tblTariff (
    tariffId INTEGER PRIMARY KEY,
    part1 REAL
);

CREATE TABLE tblVELLABEXActivityTypeCode_Tariff (
    vellabexActivityTypeCodeId INTEGER REFERENCES tblVELLABEXActivityTypeCode (vellabexActivityTypeCodeId),
    tariffId INTEGER REFERENCES tblTariff (tariffId),
    BEGINDATE DATETIME,
    ENDDATE DATETIME
);

-- OKRB professions (mnItmOkrb) and their links to special marks.
CREATE TABLE tblVELLABEXProfessionOkrb (
    professionId INTEGER PRIMARY KEY,
    IsLeader INTEGER,
    OKRBCODE INTEGER,
    OKRBNAME TEXT,
    BEGINDATE DATETIME,
    RECEXPIREDATE DATETIME
);

CREATE TABLE tblProfessionOKRB_SpecialMark (
    professionId INTEGER REFERENCES tblVELLABEXProfessionOkrb (professionId)
);

-- Derived positions (mnItmProfDet).
CREATE TABLE tblProfessionDetail (
    PROFESSIONDETAILCODE TEXT,
    PROFESSIONDETAILNAME TEXT,
    PROFESSIONDETAILTYPE TEXT
);

-- Subtypes of departments (mnItmOrgSubType).
CREATE TABLE tblOrgSubType (
    ORGSUBTYPEID INTEGER PRIMARY KEY,
    ORGSUBTYPENAME TEXT
);
