-- Stand-in for the remote server: the tables of its own storage (SQLite), created at first start.
CREATE TABLE Orgs (
	OrgID TEXT PRIMARY KEY,
	Name TEXT NOT NULL UNIQUE COLLATE NOCASE,
	EnglishName TEXT NOT NULL
);
CREATE TABLE Users (
	UserID TEXT PRIMARY KEY,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	UserName TEXT NOT NULL COLLATE NOCASE,
	Password TEXT NOT NULL,
	ExtRefNum TEXT NOT NULL DEFAULT '',
	IsActive INTEGER NOT NULL DEFAULT 1,
	UNIQUE (OrgID, UserName)
);
-- The root folder of an organisation has no row: its ID is -1.
CREATE TABLE Folders (
	FolderID INTEGER PRIMARY KEY AUTOINCREMENT,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	ParentID INTEGER NOT NULL,
	Name TEXT NOT NULL,
	Description TEXT NOT NULL
);
-- InfoXml: the survey's "Surveys" row as the client sent it (DataSet XML with schema);
-- SurveyXml: the whole survey as last saved (null until then).
CREATE TABLE Surveys (
	SurveyID TEXT NOT NULL,
	Deleted INTEGER NOT NULL DEFAULT 0,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	FolderID INTEGER NOT NULL,
	Version INTEGER NOT NULL,
	STGVersion TEXT NOT NULL,
	TimeCreated INTEGER NOT NULL,
	TimeModified INTEGER NOT NULL,
	TimeSealed INTEGER NOT NULL,
	Sealed INTEGER NOT NULL,
	Mode INTEGER NOT NULL,
	InfoXml TEXT NOT NULL,
	SurveyXml TEXT,
	PRIMARY KEY (SurveyID, Deleted)
);
-- One uploaded results DataSet (its subject IDs already replaced by the server's).
CREATE TABLE Uploads (
	UploadID INTEGER PRIMARY KEY AUTOINCREMENT,
	SurveyID TEXT NOT NULL,
	Data TEXT NOT NULL
);
CREATE TABLE Results (
	SubjectID INTEGER PRIMARY KEY AUTOINCREMENT,
	SurveyID TEXT NOT NULL,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	UploadID INTEGER NOT NULL REFERENCES Uploads(UploadID),
	Deleted INTEGER NOT NULL DEFAULT 0,
	TimeAdded INTEGER NOT NULL
);
