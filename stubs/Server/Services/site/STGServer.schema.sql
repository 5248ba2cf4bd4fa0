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
-- user, the own standard rights (eStdUserRights) of a user and of a group, groups, their members,
-- and the access list of an item (GroupID holds a user's ID when IsUser is 1, else a group's).
ALTER TABLE Users ADD COLUMN IsSurveyor INTEGER NOT NULL DEFAULT 0;
ALTER TABLE Users ADD COLUMN ExtRefID TEXT NOT NULL DEFAULT '';
ALTER TABLE Users ADD COLUMN Rights INTEGER NOT NULL DEFAULT 0;
CREATE TABLE Groups (
	GroupID INTEGER PRIMARY KEY AUTOINCREMENT,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	GroupName TEXT NOT NULL,
	ExtRefNum TEXT NOT NULL DEFAULT '',
	ExtRefID TEXT NOT NULL DEFAULT '',
	IsSurveyor INTEGER NOT NULL DEFAULT 0,
	Rights INTEGER NOT NULL DEFAULT 0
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
-- Assigner service: the executes (tickets) of survey instances, one for each subject assigned to an
-- instance (a row of a subject store, or an e-mail or anonymous subject), with their state; History
-- 1 marks the copies kept when executes are reset. Dates as ticks.
CREATE TABLE Executes (
	ExecuteID INTEGER PRIMARY KEY AUTOINCREMENT,
	Ticket TEXT NOT NULL,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	InstanceID INTEGER NOT NULL,
	AllowType INTEGER NOT NULL DEFAULT 0,
	SubjStoreID TEXT NOT NULL,
	SubSubjStoreID TEXT NOT NULL,
	UserUnique TEXT NOT NULL,
	UserName TEXT NOT NULL,
	UserID TEXT NOT NULL DEFAULT '',
	SubjectID INTEGER NOT NULL DEFAULT -1,
	Completed INTEGER NOT NULL DEFAULT 0,
	Date INTEGER NOT NULL,
	NotifyCount INTEGER NOT NULL DEFAULT 0,
	MailOpen INTEGER NOT NULL DEFAULT 0,
	AddResults INTEGER NOT NULL DEFAULT 0,
	InModifyMode INTEGER NOT NULL DEFAULT 0,
	OverQuota INTEGER NOT NULL DEFAULT 0,
	History INTEGER NOT NULL DEFAULT 0
);
-- Which surveyors (users, or groups when IsUser is 0) an instance is assigned to, in which mode,
-- and for which store subject (the special store IDs standing for any subject).
CREATE TABLE SurveyorAssignings (
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	InstanceID INTEGER NOT NULL,
	GroupID TEXT NOT NULL,
	IsUser INTEGER NOT NULL,
	GroupName TEXT NOT NULL,
	Mode INTEGER NOT NULL,
	SubjStoreID TEXT NOT NULL,
	SubSubjStoreID TEXT NOT NULL,
	SubjStoreName TEXT NOT NULL,
	UserUnique TEXT NOT NULL,
	SubjectName TEXT NOT NULL,
	Quota INTEGER NOT NULL,
	Executings INTEGER NOT NULL,
	ExtraText1 TEXT NOT NULL,
	ExtraInt1 INTEGER NOT NULL,
	ExtraInt2 INTEGER NOT NULL,
	ExtraBool1 INTEGER NOT NULL,
	ExtraBool2 INTEGER NOT NULL,
	PRIMARY KEY (InstanceID, GroupID, IsUser, SubjStoreID, SubSubjStoreID, UserUnique, Mode)
);
-- The notifications sent for the executes of an instance (the stand-in sends no mail: it keeps them).
CREATE TABLE Notifications (
	NotificationID INTEGER PRIMARY KEY AUTOINCREMENT,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	InstanceID INTEGER NOT NULL,
	Ticket TEXT NOT NULL,
	NotifyType INTEGER NOT NULL,
	NotifyID TEXT NOT NULL,
	WithSurveyResult INTEGER NOT NULL,
	WithQuotaResults INTEGER NOT NULL,
	Date INTEGER NOT NULL
);
-- Attachments of results (pictures, recordings of answers): Data grows by the parts appended until
-- IsComplete; archiving drops the data (an upload brings it back); Link is the address given to it.
CREATE TABLE ResultAttachments (
	AttachID INTEGER PRIMARY KEY AUTOINCREMENT,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	SurveyID TEXT NOT NULL,
	SubjectID INTEGER NOT NULL,
	QuestionID INTEGER NOT NULL,
	IterationIdx INTEGER NOT NULL,
	Idx INTEGER NOT NULL,
	Type INTEGER NOT NULL,
	Name TEXT NOT NULL,
	Description TEXT NOT NULL,
	MimeType TEXT NOT NULL,
	Flags INTEGER NOT NULL,
	Size INTEGER NOT NULL,
	IsComplete INTEGER NOT NULL,
	Data BLOB NOT NULL,
	TimeAdded INTEGER NOT NULL,
	Archived INTEGER NOT NULL DEFAULT 0,
	Link TEXT NOT NULL DEFAULT ''
);
-- The history of each result: its changes of status and information, deletion, custom actions.
CREATE TABLE SubjectHistory (
	HistoryID INTEGER PRIMARY KEY AUTOINCREMENT,
	SubjectID INTEGER NOT NULL,
	Date INTEGER NOT NULL,
	UserID TEXT NOT NULL,
	UserName TEXT NOT NULL,
	Status INTEGER NOT NULL,
	Reason TEXT NOT NULL,
	Action TEXT NOT NULL
);
-- Survey attachments (pictures, logos, files that surveys show) of an organisation: the header
-- (the suite's SrvAttachHeader row), and its data, by platform (eClientPlatform bits) and version;
-- data that is uploaded in parts is complete once its last part came.
CREATE TABLE SurveyAttachments (
	AttachID TEXT PRIMARY KEY,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	Name TEXT NOT NULL,
	Comments TEXT NOT NULL,
	Type INTEGER NOT NULL,
	Flags INTEGER NOT NULL,
	ExtRefKey INTEGER NOT NULL,
	MimeType TEXT NOT NULL
);
CREATE TABLE SurveyAttachmentData (
	DataID INTEGER PRIMARY KEY AUTOINCREMENT,
	AttachID TEXT NOT NULL REFERENCES SurveyAttachments(AttachID),
	Platform INTEGER NOT NULL,
	Version INTEGER NOT NULL,
	Complete INTEGER NOT NULL,
	Data BLOB NOT NULL
);
-- Rounds (periods of field work) of an organisation, and the surveys in each; a survey's
-- NonDefault round is the one it uses instead of the open round. Dates as ticks.
CREATE TABLE Rounds (
	RoundID INTEGER PRIMARY KEY AUTOINCREMENT,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	Name TEXT NOT NULL,
	Description TEXT NOT NULL,
	StartDate INTEGER NOT NULL,
	EndDate INTEGER NOT NULL,
	Flags INTEGER NOT NULL,
	IsOpen INTEGER NOT NULL,
	ExtRefNum TEXT NOT NULL
);
CREATE TABLE SurveyRounds (
	SurveyID TEXT NOT NULL,
	RoundID INTEGER NOT NULL REFERENCES Rounds(RoundID),
	NonDefault INTEGER NOT NULL DEFAULT 0,
	PRIMARY KEY (SurveyID, RoundID)
);
-- Settings profiles: a property's value for a scope (eProfileScopeType: server, organisation,
-- external reference, group, user; ScopeID names which), profile and property group. The server
-- scope's rows have no organisation ('').
CREATE TABLE ProfileItems (
	OrgID TEXT NOT NULL,
	ScopeType INTEGER NOT NULL,
	ScopeID TEXT NOT NULL,
	ProfileType INTEGER NOT NULL,
	ProfileID TEXT NOT NULL,
	PropertyGroup INTEGER NOT NULL,
	PropertyID INTEGER NOT NULL,
	Value TEXT NOT NULL,
	Flag INTEGER NOT NULL,
	PRIMARY KEY (OrgID, ScopeType, ScopeID, ProfileType, ProfileID, PropertyGroup, PropertyID)
);
-- The properties of an instance for a client type (eClientTypes), as the client's DataSet (XML with
-- schema); PropsID is the ID the server gives them.
CREATE TABLE ClientInstanceProps (
	PropsID INTEGER PRIMARY KEY AUTOINCREMENT,
	InstanceID INTEGER NOT NULL,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	ClientType INTEGER NOT NULL,
	Data TEXT NOT NULL,
	UNIQUE (InstanceID, ClientType)
);
-- The usage log: the states (eUsageState) the clients report.
CREATE TABLE LogEntries (
	EntryID INTEGER PRIMARY KEY AUTOINCREMENT,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	UserID TEXT NOT NULL,
	UserName TEXT NOT NULL,
	Date INTEGER NOT NULL,
	State TEXT NOT NULL,
	SubState TEXT NOT NULL,
	Info TEXT NOT NULL
);
-- The properties of an organisation (the OrgPropsWire as XML) and the organisation that manages it
-- ('' for none).
CREATE TABLE OrgProps (
	OrgID TEXT PRIMARY KEY REFERENCES Orgs(OrgID),
	ParentOrgID TEXT NOT NULL,
	Data TEXT NOT NULL
);
-- The properties that an organisation defines for its surveyors and for its locations.
CREATE TABLE SurveyorProps (
	ID INTEGER PRIMARY KEY AUTOINCREMENT,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	PropName TEXT NOT NULL,
	CodeName TEXT NOT NULL,
	Flags INTEGER NOT NULL,
	PropType INTEGER NOT NULL,
	ValueListID INTEGER NOT NULL,
	KnownType INTEGER NOT NULL,
	Active INTEGER NOT NULL
);
CREATE TABLE LocationProps (
	ID INTEGER PRIMARY KEY AUTOINCREMENT,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	PropName TEXT NOT NULL,
	CodeName TEXT NOT NULL,
	Flags INTEGER NOT NULL,
	PropType INTEGER NOT NULL,
	ValueListID INTEGER NOT NULL,
	KnownType INTEGER NOT NULL,
	Active INTEGER NOT NULL
);
-- Client devices (Unique, of a client type) that an organisation excludes from its licences.
CREATE TABLE ExcludedClients (
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	UniqueID TEXT NOT NULL,
	ClientType INTEGER NOT NULL,
	PRIMARY KEY (OrgID, UniqueID, ClientType)
);
-- The users and groups whose results a user is responsible for checking (QA).
CREATE TABLE QAResponsible (
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	UserID TEXT NOT NULL,
	MemberID TEXT NOT NULL,
	IsUser INTEGER NOT NULL,
	PRIMARY KEY (UserID, MemberID, IsUser)
);
-- Brands (the look of notification mails and web surveys): the brand's "Brands" row as sent.
CREATE TABLE Brands (
	BrandID INTEGER PRIMARY KEY AUTOINCREMENT,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	Data TEXT NOT NULL
);
-- Messages (mail, SMS) sent through the server: the stand-in sends nothing and keeps them.
CREATE TABLE Messages (
	MessageID INTEGER PRIMARY KEY AUTOINCREMENT,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	SubjectID INTEGER NOT NULL,
	Method INTEGER NOT NULL,
	SentTo TEXT NOT NULL,
	Subject TEXT NOT NULL,
	Body TEXT NOT NULL,
	Date INTEGER NOT NULL
);
-- Quota targets of the buckets of a survey's instances (UserID '' for the whole instance, else a
-- surveyor's); the results in a bucket are the BucketSubjects rows of the uploaded results.
CREATE TABLE BucketTargets (
	SurveyID TEXT NOT NULL,
	InstanceID INTEGER NOT NULL,
	UserID TEXT NOT NULL,
	BucketID INTEGER NOT NULL,
	CountTarget INTEGER NOT NULL,
	ExceedAction INTEGER NOT NULL,
	PRIMARY KEY (SurveyID, InstanceID, UserID, BucketID)
);
-- Sampler service: the samples of an organisation (a quota tree each; Tree is its root node, the
-- suite's SampleNodeInfo as XML). A sample assigned to a survey's instance is a copy of it with
-- ParentID the sample's ID and InstanceID the instance's. Dates as ticks.
CREATE TABLE Samples (
	SampleID INTEGER PRIMARY KEY AUTOINCREMENT,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	Name TEXT NOT NULL,
	Size INTEGER NOT NULL,
	ParentID INTEGER NOT NULL,
	InstanceID INTEGER NOT NULL,
	DateCreated INTEGER NOT NULL,
	LastModify INTEGER NOT NULL,
	Tree TEXT NOT NULL
);
-- The surveyors' package downloads (GetSurveyorPackageByVerBlocks): Ticket is the transfer's cookie,
-- SyncData the IDs of the surveys sent. Dates as ticks.
CREATE TABLE SurveyorSyncs (
	SyncID INTEGER PRIMARY KEY AUTOINCREMENT,
	OrgID TEXT NOT NULL REFERENCES Orgs(OrgID),
	UserID TEXT NOT NULL,
	SyncDate INTEGER NOT NULL,
	Ticket TEXT NOT NULL,
	BlockCount INTEGER NOT NULL,
	Completed INTEGER NOT NULL,
	SyncData TEXT NOT NULL
);
