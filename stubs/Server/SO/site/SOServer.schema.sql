-- Stand-in for the remote SO server: its table in the server's own storage (STGServer.db), created
-- at its first call. One row per object that the SO services keep: Kind names what it is (Client,
-- Project, SOSurvey ...), Data is its wire object as XML, ParentID the object it belongs to (a
-- project's client, a survey's project ...) and Name the name that must be unique beside it.
CREATE TABLE IF NOT EXISTS SOItems (
	Kind TEXT NOT NULL,
	ID TEXT NOT NULL COLLATE NOCASE,
	OrgID TEXT NOT NULL,
	ParentID TEXT NOT NULL COLLATE NOCASE,
	Name TEXT NOT NULL COLLATE NOCASE,
	Data TEXT NOT NULL,
	PRIMARY KEY (Kind, ID)
);
