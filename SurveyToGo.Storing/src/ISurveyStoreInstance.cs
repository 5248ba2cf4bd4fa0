using System;
using System.Data;
using SurveyToGo.Logic;

namespace SurveyToGo.Storing
{
	/// <summary>
	/// An instance (a run) of a stored survey and the client types it is active on.
	/// </summary>
	public interface ISurveyStoreInstance
	{
		decimal ID { get; }
		string Name { get; }
		string Description { get; }
		DateTime TimeCreated { get; }
		bool IsSealed { get; }
		DataSet Data { get; set; }

		bool IsActive { get; }
		void SetActive(bool inActive);
		/// <summary>
		/// The client types the instance is active on, as eClientTypes bits.
		/// </summary>
		uint Deployement { get; }
		bool IsActiveOn(eClientTypes inClientType);
		void SetActiveOn(eClientTypes inClientType, bool inActive);
	}
}
