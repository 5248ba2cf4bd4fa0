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
-- User defined fields; ObjectID names the object of the field's Scope (eUDFScope): the
-- organisation's, a folder's or a survey's ID.
CREATE TABLE UDFDescriptors (
	UDFID INTEGER PRIMARY KEY AUTOINCREMENT,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	Name TEXT NOT NULL COLLATE NOCASE,
	ObjectID TEXT NOT NULL,
	Scope INTEGER NOT NULL,
	FieldType INTEGER NOT NULL,
	ValueType INTEGER NOT NULL,
	Nullable INTEGER NOT NULL,
	ExtraInfo BLOB
);
-- The value of a field for one question or interview of a survey (TypeID: the client's key of it);
-- DecimalVal is text, as dates come as ticks, beyond the precision of a REAL.
CREATE TABLE UDFValues (
	UDFID INTEGER NOT NULL REFERENCES UDFDescriptors(UDFID),
	SurveyID TEXT NOT NULL,
	FieldType INTEGER NOT NULL,
	TypeID BLOB NOT NULL,
	ValueType INTEGER NOT NULL,
	NullValue INTEGER NOT NULL,
	StringVal TEXT,
	DecimalVal TEXT NOT NULL,
	BinVal BLOB,
	PRIMARY KEY (UDFID, SurveyID, TypeID)
);
-- Users and groups of the Security and UsersStore services: the surveyor flag and external ID of a
-- user, groups, their members, and the access list of an item (GroupID holds a user's ID when
-- IsUser is 1, else a group's).
ALTER TABLE Users ADD COLUMN IsSurveyor INTEGER NOT NULL DEFAULT 0;
ALTER TABLE Users ADD COLUMN ExtRefID TEXT NOT NULL DEFAULT '';
CREATE TABLE Groups (
	GroupID INTEGER PRIMARY KEY AUTOINCREMENT,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	GroupName TEXT NOT NULL,
	ExtRefNum TEXT NOT NULL DEFAULT '',
	ExtRefID TEXT NOT NULL DEFAULT '',
	IsSurveyor INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE GroupUsers (
	GroupID INTEGER NOT NULL REFERENCES Groups(GroupID),
	UserID TEXT NOT NULL REFERENCES Users(UserID),
	PRIMARY KEY (GroupID, UserID)
);
CREATE TABLE Access (
	ItemID TEXT NOT NULL,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	GroupID TEXT NOT NULL,
	IsUser INTEGER NOT NULL,
	AccessType INTEGER NOT NULL,
	PRIMARY KEY (ItemID, GroupID, IsUser)
);
-- The items of a folder other than its surveys and sub-folders (external items, attachments).
CREATE TABLE Items (
	ItemID TEXT PRIMARY KEY,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	FolderID INTEGER NOT NULL,
	ItemType INTEGER NOT NULL,
	ExternalType INTEGER NOT NULL,
	ExternalSystem INTEGER NOT NULL
);
-- An instance (a run) of a survey: Data is its "Instances" DataSet as last sent (XML with schema).
CREATE TABLE Instances (
	InstanceID INTEGER PRIMARY KEY AUTOINCREMENT,
	SurveyID TEXT NOT NULL,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	Data TEXT NOT NULL
);
-- Tasks of the TaskMng service: the columns of the suite's task record (SurveyToGo.Logic.Task),
-- dates as ticks; and the history of each task's changes.
CREATE TABLE Tasks (
	TaskID INTEGER PRIMARY KEY AUTOINCREMENT,
	BatchID INTEGER, UserID TEXT, OrgID TEXT NOT NULL REFERENCES Orgs(OrgID), CompleteDate INTEGER, Status INTEGER,
	Name TEXT, LocationText TEXT, LocationStoreID INTEGER, LocationUnique TEXT, InstanceID INTEGER, CancelInstanceID INTEGER,
	CancelCode INTEGER, CancelText TEXT, DueDate INTEGER, DayOrder INTEGER, LinkedTaskID INTEGER, Type INTEGER,
	SearchPatternCollectionID INTEGER, Flags INTEGER, SubjectID INTEGER, RecordUpdateDate INTEGER, LocationID INTEGER,
	ScenarioID INTEGER, ExtRefNum TEXT, FreeScenarioName TEXT, StartDate INTEGER, RoundID INTEGER, SurveyID TEXT,
	CommentText TEXT, AppendCommentText TEXT, ExtRefID INTEGER
);
CREATE TABLE TaskHistory (
	HistoryID INTEGER PRIMARY KEY AUTOINCREMENT,
	TaskID INTEGER NOT NULL REFERENCES Tasks(TaskID),
	Date INTEGER NOT NULL,
	UserName TEXT NOT NULL,
	Status INTEGER NOT NULL,
	UserID TEXT NOT NULL,
	Comment TEXT NOT NULL
);
-- Subject stores of the SubjStore service: Header is the store's fields (the suite's HeaderItem
-- XML), Data its rows (DataSet XML with schema).
CREATE TABLE SubjStores (
	StoreID INTEGER PRIMARY KEY AUTOINCREMENT,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	Name TEXT NOT NULL,
	Description TEXT NOT NULL,
	StoreType INTEGER NOT NULL,
	Flags INTEGER NOT NULL,
	Deleted INTEGER NOT NULL DEFAULT 0,
	LastModifyDate INTEGER NOT NULL,
	Header TEXT NOT NULL,
	Data TEXT NOT NULL
);
