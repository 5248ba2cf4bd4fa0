/*
 * Links a decimal instance ID and a survey Guid to an array of bucket IDs.
 */
using System;

namespace SurveyToGo.ClientInterface.Surveys
{
	public interface IBucketsSurveyWire
	{
		decimal InstanceID { get;  }
		Guid SurveyID      { get;  }
		int[] BucketIDs    { get;  }
	}
}
