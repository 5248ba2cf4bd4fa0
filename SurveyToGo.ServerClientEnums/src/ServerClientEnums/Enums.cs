using System;

namespace SurveyToGo.ServerClientEnums
{

	/// <summary>
	/// Members take implicit values 0 to 16 in declaration order, so inserting or reordering one
	/// shifts every later value.
	/// </summary>
	public enum eExtraColNames 	// extra column names for query
	{
		STG_Ticket,
		STG_Assigned,
		STG_Notifys,
		STG_Date,
		STG_Status,
		STG_MailOpen,
		MailNotifSuccess,
		MailNotifError,
		Users_OrgName,
		Users_UserName,
		Users_HashedPassword,
		Users_OrgID,
		Users_UserID,
		Users_OrgPropsFlags,
		Users_OrgPropsRights,
		Users_OrgMaxFileSize,
		Users_ExtRefID
	};

	/// <summary>
	/// Bits 0x10 to 0x80 and 0x200 are unassigned here.
	/// </summary>
	[Flags]
	public enum eStdUserRights
	{
		esurNone =                0x000000, 	// none

		esurManageRights =        0x000001, 	// if have given right - can set rights for lesser users
		esurManageUsers =         0x000002, 	// if have given right - can create / delete users
		esurManageFolders =       0x000004,		// if have given right - can manage folders and surveys
		esurCreateSurvey =        0x000008, 	// if have this grant - user can create new surveys

		esurManageSubjStores =    0x000100,		// if have thes grant - user can update and create new subjects store

		esurExternalAuth =        0x000400,		// user authenticated externally - такой пользователь не может логиниться если есть ненулевой путь внешней аутентификации в орг.
		esurAssign =              0x000800, 	// whether user can use assigns tasks
		esurNotify =              0x001000, 	// whether user can use notify tasks
		esurSamples =             0x002000, 	// whether user can use sample subjects

		esurExt1 =                0x004000, 	// whether user can use this ext. feature
		esurExt2 =                0x008000, 	// whether user can use this ext. feature
		esurExt3 =                0x010000, 	// whether user can use this ext. feature
		esurExt4 =                0x020000, 	// whether user can use this ext. feature
		esurExt5 =                0x040000, 	// whether user can use this ext. feature

		esurCust1 =               0x080000, 	// whether user can use this cust. feature
		esurCust2 =               0x100000, 	// whether user can use this cust. feature

		esurCanManagePayements =  0x200000, 	// whether user can create / update payement methods
		esurCanViewPaymentData =  0x400000, 	// whether user can see payement data
		esurCanChangePaymentData =0x800000, 	// whether user can change payement data

		esurCanManageOrgs = 0x1000000,				// whether user can manage child orgs
		esurCanBuy = 0x2000000,				// whether user can buy

		/// <summary>
		/// esurLast is one bit above the highest right, esurCanBuy at 0x2000000, and is not a right
		/// itself.
		/// </summary>
		esurLast = 0x4000000
	};

	/// <summary>
	/// Values start at 0x08000000, above esurLast, so these bits never overlap eStdUserRights and
	/// both can share one integer.
	/// </summary>
	public enum eNonGrantStdUserRights
	{
		esurCreateOrgs =                    0x08000000, // can create orgs - check under SuperUser or org with any admin rights

		engsurDisRegardOrganization =       0x10000000, // user manages all users and not regarding organization - only server operator can have this access type
		engsurDisRegardAll =                0x20000000, // user manages all (orgs and users and not regarding anything) - only server operator can have this access type
		engsurDontAudit =                   0x40000000, // user not in audit - only server operator can have this access type
	};

	// bitwise for software flags
	[Flags]
	public enum eOrgFlags
	{
		/// <summary>
		/// Zero means no flag is set. The defined bits run contiguously from 0x1 to 0x400.
		/// </summary>
		None =                0x000000,		// no flags

		// branded flags
		NoPocketBranding =    0x000001,		// pocket client is not branded
		NoPCBranding =        0x000002,		// pc client is not branded
		NoSimpleProjects =    0x000004,		// there are no simple projects
		FullProjects =        0x000008,		// there is no difference between simple and full projects
		SurveyorNodeTestProdMode =    0x000010,		// if set - do show mode token in surveyor (test / production) when assigments is allowed
		SupportFolderView =   0x000020,		// if set - manage folders will be presantet in folder view

		ClientGoesToTasks =   0x000040,		// if set - pocket client go to tasks instead of to projects after autoupdate
		ClientHideTasks =     0x000080,		// if set - pocket client don't show tasks

		DoNotAskPDAUpgrade  =	0x000100,  // if set, do not show license upgrade page from the client
		DoNotCheckServerConnectivity = 0x000200, // if set, do not check connectivity from the client panel
		ClientUseHTTPS =      0x000400,		// if set - client must use HTTPS protocol first of all
	};

	[Flags]
	public enum eOrgInfoURLFlags
	{
		None =                0x0000,
		/// <summary>
		/// SetShowToUser and ShowToUser are separate bits, so whether to set the value and the
		/// value itself can be carried independently.
		/// </summary>
		DoNotChangeURL =      0x0001,
		SetShowToUser =       0x0002,
		ShowToUser =          0x0004,
	};

	// bitwise for organization rights
	[Flags]
	public enum eStdOrgRights
	{
		/// <summary>
		/// Zero means no rights, so a default-initialized value grants nothing.
		/// </summary>
		None =                         0x0000, 	// no rights

		CanBuyOwn =                    0x0001, 	// can buy for self
		CanCreateOrgs =                0x0002, 	// can create customers of plimus organizations
		CanManageOrgs =                0x0004, 	// can manage child organization
		CanUseNoBrandedPCClient =      0x0008,  // can use removing advertising from pc client,
		CanUseNoBrandedPocketClient =  0x0010,  // can use removing advertising from pocket client
		CanUseHTTPS =                  0x0020,  // can use HTTPS for the clients
	};

	// intentions for running survey on the other machine
	public enum eAssignMode
	{
		/// <summary>
		/// The value -1 lies outside the positive values below.
		/// </summary>
		Ignore = -1,	// for filters only!
		Test = 1,
		Production = 2,
		/// <summary>
		/// Both is 255, not Test | Production (3), so these values cannot be combined bitwise.
		/// </summary>
		Both = 255
	};

	public enum eNodeDesignMode
	{
		/// <summary>
		/// Implicit values run from 0 to 3, so none is the default.
		/// </summary>
		none,
		newNode,
		update,
		delete
	};

	[Flags]
	public enum eClientPlatform
	{
		None =				0x00,
		Web =				0x01,
		PC =				0x02,
		PDA =				0x04,
		MobileWeb =			0x08,
		SmartPhone =		0x010,
		Android =			0x020,

		/// <summary>
		/// AllWindows 0x1F is Web | PC | PDA | MobileWeb | SmartPhone (1+2+4+8+16); it excludes
		/// Android.
		/// </summary>
		AllWindows =		0x1F,
		/// <summary>
		/// AllJSEnabled 0x22 is PC | Android (0x02 + 0x20).
		/// </summary>
		AllJSEnabled =		0x22,
		/// <summary>
		/// All 0x3F covers every single-platform bit, 0x01 through 0x20.
		/// </summary>
		All =				0x3F
	};

	public enum eMailDispacherStatus
	{
		/// <summary>
		/// New is 0, so a default-initialized status reads as New.
		/// </summary>
		New = 0,
		InProccess,
		Completed,
		Error
	};

	public enum eComparisonOps
	{
		/// <summary>
		/// Implicit values run from 0 to 10 in declaration order; inserting a member shifts all
		/// later ones.
		/// </summary>
		Lesser,
		Greater,
		EqualsLesser,
		EqualsGreater,
		Equals,
		NotEquals,
		Contains,
		NotContains,
		Answered,
		NotAnswered,
		Any,
	};

	[Flags]
	public enum eTaskAction
	{
		/// <summary>
		/// Each change is its own bit, so one value can report several changes together.
		/// </summary>
		AssignChanged =			1,
		StatusChanged =			2,
		SurveyChanged =			4,
		TaksUploaded =			8,
		CommentChanged =		0x10,
		DueDateChanged =		0x20,
		StartDateChanged =		0x40,
		NameChanged =			0x80,
		ExtRefIDChanged =		0x100,
		FreeScenarioNameChanged = 0x200,
		LocationIDChanged =		0x400,
	};

	public enum eNotifyMethod
	{
		Mail = 0,
		SMS,
	};

	public enum eStgStoreType
	{
		/// <summary>
		/// Subjects is 0 and is therefore the default. Unknown sits far above the sequential values
		/// 0 to 2.
		/// </summary>
		Subjects = 0,		// usually scenarios subject databases
		Locations,			// locations may use any text/icons/... properties defines in the store structure
		Sample,				// sample subjects
		Unknown = 9999,		// used for internal cycle

		// other values can be used for other things
	};

	[Flags]
	public enum eStgStoreFlags
	{
		None =					0x00000000,
		StoreWithLocProps =		0x00000001,	// subjects have additional location properties
	};

	/// <summary>
	/// None is 0, so a default-initialized attachment type reads as None.
	/// </summary>
	public enum eAttachmentType
	{
		None,
		Picture,
		Sound,
		Video,
		Text,
		Signiture
	};

	public enum eExecuteResult
	{
		/// <summary>
		/// eerOK is 0, so a default-initialized result reads as OK.
		/// </summary>
		eerOK,		// OK result
		eerConducted,		// no more subjects
		eerSurveyClosed,	// survey is closed
		eerPartial,			// partial conducted survey
		eerIgnore,			// ignore subject
		eerNoUsed,			// not used subject
		eerAquired,			// already aquired
	};

	public enum eExecuteSubjectType
	{
		All = 0,
		Subjects,
		UserSubjects,
	};

	public enum eAccessType
	{
		/// <summary>
		/// The enum has no [Flags] attribute, yet each value is a distinct bit; eatAll 0x3F is the
		/// OR of all six.
		/// </summary>
		eatNone =				0x0000,
		eatRead =				0x0001,
		eatWrite =				0x0002,
		eatExecute =			0x0004,
		eatRetrieveResults =	0x0008,
		eatDeleteResults =		0x0010,
		eatRetrieveAggregated =	0x0020,

		eatAll =				0x003F
	};

	public enum eFolderItemType
	{
		/// <summary>
		/// None is -1, so Survey takes 0, the default value.
		/// </summary>
		None = -1,
		Survey,
		Attachment,
		External
	};

	[Flags]
	public enum eUserGroupTypeWS
	{
		/// <summary>
		/// Org 0x03 equals Office | Surveyor, and All 0x07 adds Customer; Org is a composite, not a
		/// separate bit.
		/// </summary>
		Office   = 0x01,
		Surveyor = 0x02,
		Org      = 0x03,
		Customer = 0x04,
		All = 0x07,
	};

	public enum eUserGroupWS
	{
		/// <summary>
		/// Both is 2, not User | Group (1), so these values cannot be combined bitwise.
		/// </summary>
		User  = 0x00,
		Group = 0x01,
		Both  = 0x02,
	}

	public enum eProfileType
	{
		All = 0,					// when select

		/// <summary>
		/// Implicit members take the next number after the explicit one before them:
		/// ReportsSiteProject 2, PDAAppProject 3, GeneralReport 5, StatsSite 7, ReportsSite 9,
		/// TALTALORGeneralSettings 11, PCSurveyorSettings 12. The explicit anchors match that sequence,
		/// so inserting a member breaks it.
		/// </summary>
		General = 1,
		ReportsSiteProject,
		PDAAppProject,

		GeneralProject = 4,
		GeneralReport,
		Survey = 6,

		StatsSite,
		StatsSiteSurvey = 8,

		ReportsSite,
		ReportsSiteReport = 10,

		TALTALORGeneralSettings,
		PCSurveyorSettings,

		External = 150,
		None = 99999,			// when update
	}

	public enum eUserProfileType
	{
		All = 0,					// when select

		/// <summary>
		/// Implicit values are Project 2, Report 3, Survey 4 and StatsSite 5, which keeps
		/// StatsSiteSurvey at 6 consecutive.
		/// </summary>
		General = 1,
		Project,
		Report,
		Survey,

		StatsSite,
		StatsSiteSurvey = 6,

		ReportsSite = 7,
		ReportsSiteProject = 8,
		ReportsSiteReport = 9,

		External = 150
	}

	public enum eUserProfileScopeType
	{
		Server = 0,
		Org,
		ExtRefNum,
		Group,
		User
	}

	// status of participation result
	[Flags]
	public enum eSubjectAction
	{
		/// <summary>
		/// Bits run contiguously from 0x1 to 0x01000000, so the next free bit is 0x02000000.
		/// </summary>
		None = 0,

		StatusChanged =			0x01,
		SubmitTimeChanged =		0x02,
		TimeStampChanged =		0x04,
		ReviewerCommentChanged = 0x08,
		AnswerDataChanged =		0x10,
		RoundChanged =			0x20,
		LocationChanged =		0x40,
		Deleted	=				0x80,
		ModeChanged =			0x100,
		SubjectDataChanged =	0x200,
		ExtRefChanged =			0x400,
		ScoresChanged =			0x800,
		QAScoreChanged =		0x1000,
		FreeScenarioName =		0x2000,		// not persist in database
		SurveyorIDChange =		0x4000,
		InternalCommentModified =	0x00008000,
		CustomAction =				0x00010000,
		QAManualCalc =				0x00020000,
		QuotasWereModified =        0x00040000,
		AttachmentAdded =			0x00080000,
		AttachmentRemoved =			0x00100000,
		AttachmentFlagsChanged =	0x00200000,
		AttachmentsArchived =		0x00400000,
		AttachmentDataChanged =     0x00800000,
		AttachmentsMadeIntoLinks =  0x01000000
	};

	public enum eSubjectState
	{
		/// <summary>
		/// Unknown is -1, so a default-initialized state reads as New (0), not Unknown.
		/// </summary>
		Unknown = -1,
		New = 0,			// not conducted yet
		InProcess,			// could be conducted
		Processed,			// conducted
		Removed,			// removed
	};

	[Flags]
	public enum eResultAttachmentFlags
	{
		/// <summary>
		/// None 0x0 means no attachment flag is set.
		/// </summary>
		None =			0x0,
		HideFromReports = 0x1,	// Hides attachment from all general reports 
		IsDataRemoved =	0x2,	// Attachment data flag.  Indicates that that the attachment data was removed
		IsLink =		0x4,    // Indicates that attachment is external link
        IsSavedLocally  = 0x8,
	};

	public enum eBillingTransactionStatus	// order status
	{
		New = 0,
		InProcess,
		Processed,
		Failed,
		PartialFailed,
		Canceled,
		Deleted,
		Error,
	};


	public enum eBillingProviders
	{
		None = 0,
		eSellerate = 1,
		ePlimus = 2
	}

	public enum eBillingTransactionHistoryAction
	{
		Recieved =		0,
		Processed =		1,
		MovedToError =	2,
		MovedToNew =	3,
		Canceled =		4,
		Deleted =		5,
	};

	[Flags]
	public enum eBillingTransactionError
	{
		/// <summary>
		/// Unknown is 0, meaning no error bit is set; several errors can be combined in one value.
		/// </summary>
		Unknown =				0x0,		// no error info
		XmlDataCorrupted =		0x1,		// XML cannot be decoded
		OrgNotFound =			0x2,		// order buyer org not found
		OrgNotInPricingPlan =	0x4,		// org is not member of any plan
		OrgNotAllowedToBuy =	0x8,		// org is not allowed to buy cvokies (can_buy)
		PackageNotFound =		0x10,		// package not found or ambiguous (should match only one)
		DataEngineError =		0x20,		// could not stored data in the Data Engin DB.
		OrderAlreadyExist =		0x40,		// there is already order referenced as this order number
		UnknownRefferer =		0x80,	// referrer ID does not mach any org
	};

	public enum eBillingTransactionHistoryReason
	{
		Unknown =		0,
	}

	public enum eBillingAccountAction
	{
		TransactionRecieved =		0,
		TransactionCancled =		1,
		SurveyUsed =				2,
		Bonus	=					3,
		LorbenixAdded =				4,
		LorbenixRemoved =				5,
		TransferedToOtherOrg =		6,
		ReceivedFromOtherOrg =		7,
		DuplicateSubject			 = 8

	}

	public enum eUDFScope
	{
		Server = 0,		// could be set from header
		Organization,	// could be set from folder view
		Folder,			// could be set from data view
		Survey,
		/// <summary>
		/// eusLast equals the count of real scopes (4), and eusNone 0xFF lies outside that range.
		/// </summary>
		eusLast,
		eusNone = 0xFF
	}

	public enum eUDFFieldType
	{
		Instance = 0,
		Question,
		/// <summary>
		/// euftLast equals the count of real field types (2), and euftNone 0xFF lies outside that
		/// range.
		/// </summary>
		euftLast,
		euftNone = 0xFF
	}

	public enum eUDFValueType
	{
		Integer = 0,
		ShortString,
		List,
		Boolean,
		DateTime,
		String,
		Decimal,
		/// <summary>
		/// euvtLast equals the count of real value types (7), and euvtNone 0xFF lies outside that
		/// range.
		/// </summary>
		euvtLast,
		euvtNone = 0xFF
	}

	public enum eSpeicalSubjStoreID
	{
		STGAnonymous = 0,
		STGFree = 1,
		STGWebSurveyor = 2,
	}

    public enum eExternalSystems
    {
        None = -1,
        SurveyToGo = 0,
        Panels = 1,
        StoreObservation = 2
    }

	public enum eRegisterError
	{
		/// <summary>
		/// Error is 0, so a default-initialized result reads as failure rather than Success.
		/// </summary>
		Error = 0,
		Success = 1,
		MissingUserName = 2,
		MissingPassword = 3,
		MissingEmail = 4,
		MissingOrgName = 5,
		BadEmail = 6,
		OrgNameExists = 7,
		MailExists = 8
	};

    public enum eQuotasProgressColumnNames
    {
        /// <summary>
        /// Explicit values 0 to 9 keep each name pinned to its position.
        /// </summary>
        BucketName = 0,
        InstanceID = 1,
        SurveyID = 2,
        UserID = 3,
        BucketID = 4,
        CountCurr = 5,
        CountTarget = 6,
        CountExceedUnits = 7,
        ExceedAction = 8,
        UserName = 9
    }
}
