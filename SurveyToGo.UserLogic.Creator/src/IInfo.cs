/*
 * Contract for items that update condition references and emit add-handler lines.
 */
using System;
using SurveyToGo.UserLogic.Impl;

namespace SurveyToGo.UserLogic.Creator
{
	internal interface IInfo
	{
		void UpadteConditionReference(UserLogicCreator inCreator);
		string CreateAddHandlerLine(Enum inEnum, string inHandlerName, out HData outItemData);
	}
}
