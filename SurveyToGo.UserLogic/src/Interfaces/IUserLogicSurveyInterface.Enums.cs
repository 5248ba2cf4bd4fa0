/*
 * Declares the enums shared by the user-logic survey interface: survey status, chapter and
 * question dependency kinds, entry and jump outcomes, load modes, response and question types,
 * skip behavior, and two bit-flag sets for serial start options and supported features.
 */
using System;
using SurveyToGo.UserLogic.Impl;

namespace SurveyToGo.UserLogic.Interfaces {
	#region Delegates & Enums

	#region Enums

	public enum eSurveyStatus { New, EditNotCompleted, EditCompleted, EditTextReturn, EditReturned }

	[HideMe]
	public enum eChapterDependencyType { ecdtEntrance = 1, ecdtLoop, ecdtStart, ecdtEnd }

	[HideMe]
	public enum eEnterChapterResult { eecrEnter, eecrSkip, eecrNotImpl }

	[HideMe]
	public enum eEnterQuestionResult { eeqrEnter, eeqrSkip, eeqrNotImpl }

	[HideMe]
	public enum eJumpQuestionResult { ejqrNext, ejqrSubmit, ejqrCancel, ejqrFilter, ejqrNone, ejqrIndex, ejqrChapter }

	public enum eLoadMode { OnceForSession, OnceForSurvey, OnceForSubject }

	[HideMe]
	public enum eQResponseType { Single, MultiIDs, MultiNums, MultiDecimals, MultiTexts }

	[HideMe]
	public enum eQuestionDependencyType { eqdtEntrance, eqdtJump, eqdtValidation, eqdtExpression, eqdtStart, eqdtEnd }

	[Flags]
	public enum eSerialStartFlags {
		None = 0x0000,
		PauseFile = 0x0001,
		AppendFile = 0x0002
	}

	[HideMe]
	public enum eULQuestionType {
		eqtYesNo, eqtAmerican, eqtNumeric, eqtFreeText, eqtMultiSelect, eqtRating,
		eqtScale, eqtMatrix, eqtMultiTopics, eqtNoQuestion, eqtDateTime, eqtCounters,
		eqtStopper, eqtMassiveMultiSelect, eqtExpression, eqtMultiText, eqtMultiNumeric,
		/// <summary>
		/// eqtNumOfTypes equals 18, the number of members declared before it.
		/// </summary>
		eqtMultimedia, eqtNumOfTypes
	}

	[HideMe]
	public enum eULSkipBehavior { ecsbDefault, ecsbClearRange, ecsbLeaveRange }

	[Flags]
	[HideMe]
	public enum eULSupportFlags {
		None = 0x0000,
		Attachments = 0x0001,
		Serial = 0x0002,
		GPS = 0x0004,
		Pictures = 0x0008,
		Video = 0x0010,
		Sound = 0x0020,
		Recording = 0x0040,
		ExternalProcess = 0x0080,
		Prompt = 0x0100,
		Ask = 0x0200
	}

	#endregion

	#endregion
}
