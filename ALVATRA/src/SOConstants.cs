using System;

namespace ALVATRA
{
    #region API Security Constants

    /// <summary>
    /// Bit flags that can be combined, for example eatRead | eatWrite is 0x03. Each new right needs
    /// the next unused power of two.
    /// </summary>
    [Flags]
    public enum eSOAccessType
    {
        /// <summary>
        /// Help to don't use zero as bit field
        /// In this case no access assigend to entity
        /// </summary>
        eatNone = 0x0,
        eatRead = 0x01,
        eatWrite = 0x02,
                
        /// <summary>
        /// Execute the API method
        /// </summary>
        eatExecute = 0x04,

        eatRetrieveResults = 0x08,
        eatDeleteResults = 0x10,
        eatRetrieveAggregated = 0x20
    }

	/// <summary>
	/// The values run 0 to 4 in rising order, and Manager is pinned to 3. Reordering would change
	/// what stored numbers mean.
	/// </summary>
	public enum eSOProjectAccessType
	{
		None,
		Reader,
		Reviewer,
		Manager = 3,	
		Admin,
	}

    /// <summary>
    /// The project surveyor type 
    /// </summary>
    /// <remarks>
    /// This value is and enum value and not flag.
    /// </remarks>
    public enum eSOProjectSurveyorType 
    {
        Production = 0,
        Test = 1,
        /// <summary>
        /// Both uses a sentinel value of 255, not a bit combination, so test it with equality and
        /// not a mask.
        /// </summary>
        Both = 255,
        Unknown = 256,
    }
    #endregion

    #region API Feature Constants
    /// <summary>
    /// Numbered from 1, so 0 never names a feature. Keep these numbers stable because other code
    /// stores them.
    /// </summary>
    public enum eSOFeature
    {
        SavedReports = 1,
        
        CustomFields = 2,
        
        SimpleNotifications = 3,
        
        SMSNotifcations = 4,
        
        RuleNotifications = 5,
        
        Tasks = 6,
        
        MailReports = 7,
        
        SmartNotifications = 8,

        LinkedReports = 9,

		AdvancedReportPack_I = 10,

		SurveyorPayments = 11,

		Tabulation = 12,
    }
  
    #endregion
    public enum eHistoryType
    {
        None,
        Simple,
        Default,
    }
}
