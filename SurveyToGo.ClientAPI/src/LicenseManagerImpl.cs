/*
 * Exposes CAL usage data and the excluded-device list through the DBMain web services. Each call
 * checks the service result, and a null dataset, a false return or a failed conversion leads to
 * reading the NoStat auth info header to pick the exception: not authorized gives a fixed message,
 * not logged in passes on the server's error message, and anything else gives a generic error.
 * ClientCALImpl wraps one service ClientCAL object and reads and writes straight through to it.
 */
using System;
using System.Data;

namespace SurveyToGo.ClientAPI
{
    internal class LicenseManagerImpl : BaseObject, SurveyToGo.ClientInterface.ILicenseManager
    {
        public LicenseManagerImpl(BaseObject inObject)
            : base(inObject)
        {
            
        }

        #region ILicenseManager Members

        public DataTable GetCALUsage()
        {
            DataTable retVal = null;
            // A null dataset means the call failed and leads to the exception checks below; a
            // dataset whose table count is not exactly one returns null with no exception.
            DataSet dsCALData = Provider.DBMainService.GetCALUsage();

            if (dsCALData != null)
            {
                if (dsCALData.Tables.Count == 1)
                {
                    retVal = dsCALData.Tables[0];
                }
            }
            else
            {
                retVal = null;
                // Not authorized is checked before not logged in, so when both flags are set the
                // fixed authorization message wins.
                if (Provider.DBMain.NoStatAuthInfoHeader.NotAuthorized)
                {
                    throw new Exception("You are not authorized to get CALUsage data");
                }
                if (Provider.DBMain.NoStatAuthInfoHeader.NotLoggedin)
                {
                    throw new Exception(Provider.DBMain.NoStatAuthInfoHeader.ErrorMessage);
                }
                throw new Exception("Error while getting CALUsage data");
            }

            return retVal;
        }

        public DataTable GetCALUsageFilter(SurveyToGo.ClientInterface.eLicenseClientType inAuthClientType)
        {
            DataTable retVal = null;
            // Same checks as GetCALUsage, but the request goes through the NoStat service with the
            // client type cast to the service enum by numeric value.
            DataSet dsCALData = Provider.DBMain.NoStatService.GetCALUsageFilter((SurveyToGo.WebServices.Services.DBMain.eAuthClientType)inAuthClientType);

            if (dsCALData != null)
            {
                if (dsCALData.Tables.Count == 1)
                {
                    retVal = dsCALData.Tables[0];
                }
            }
            else
            {
                retVal = null;
                if (Provider.DBMain.NoStatAuthInfoHeader.NotAuthorized)
                {
                    throw new Exception("You are not authorized to get CALUsage data");
                }
                if (Provider.DBMain.NoStatAuthInfoHeader.NotLoggedin)
                {
                    throw new Exception(Provider.DBMain.NoStatAuthInfoHeader.ErrorMessage);
                }
                throw new Exception("Error while getting Filtered CALUsage data");
            }
            return retVal;
        }

        public bool RemoveExcluded(string inUnique, SurveyToGo.ClientInterface.eLicenseClientType inType)
        {
            bool retVal = false;

            // A false result from the service is turned into an exception, so this method either
            // returns true or throws and never returns false.
            if (Provider.DBMain.NoStatService.RemoveExcluded(inUnique, (SurveyToGo.WebServices.Services.DBMain.eAuthClientType)inType))
            {
                retVal = true;
            }
            else
            {
                if (Provider.DBMain.NoStatAuthInfoHeader.NotAuthorized)
                {
                    throw new Exception("You are not authorized to remove an excluded device");
                }
                if (Provider.DBMain.NoStatAuthInfoHeader.NotLoggedin)
                {
                    throw new Exception(Provider.DBMain.NoStatAuthInfoHeader.ErrorMessage);
                }
                throw new Exception("Error while removing an excluded device");
            }
            return retVal;
        }

        public bool AddExcluded(string inUnique, SurveyToGo.ClientInterface.eLicenseClientType inType)
        {
            bool retVal = false;

            // Same true-or-throw pattern as RemoveExcluded, with the client type cast to the
            // service enum by numeric value.
            if (Provider.DBMain.NoStatService.AddExcluded(inUnique, (SurveyToGo.WebServices.Services.DBMain.eAuthClientType)inType))
            {
                retVal = true;
            }
            else
            {
                if (Provider.DBMain.NoStatAuthInfoHeader.NotAuthorized)
                {
                    throw new Exception("You are not authorized to add an excluded device");
                }
                if (Provider.DBMain.NoStatAuthInfoHeader.NotLoggedin)
                {
                    throw new Exception(Provider.DBMain.NoStatAuthInfoHeader.ErrorMessage);
                }
                throw new Exception("Error while adding an excluded device");
            }
            return retVal;
        }

        public bool ClearExcluded()
        {
            bool retVal = false;
            
            // Takes no device or type, and keeps the same true-or-throw result.
            if (Provider.DBMain.NoStatService.ClearExcluded())
            {
                retVal = true;
            }
            else
            {
                if (Provider.DBMain.NoStatAuthInfoHeader.NotAuthorized)
                {
                    throw new Exception("You are not authorized to clear an excluded device");
                }
                if (Provider.DBMain.NoStatAuthInfoHeader.NotLoggedin)
                {
                    throw new Exception(Provider.DBMain.NoStatAuthInfoHeader.ErrorMessage);
                }
                throw new Exception("Error while clearing an excluded device");
            }
            return retVal;
        }

        public SurveyToGo.ClientInterface.IClientCAL [] GetClientCALs()
        {
            SurveyToGo.ClientInterface.IClientCAL[] retVal = null;
            SurveyToGo.WebServices.Services.DBMain.ClientCAL[] arrWSCALs = Provider.DBMain.NoStatService.GetClientCALs();

            // A null array from the service throws inside the try, which sets the result to null
            // and sends it to the auth checks below; an empty array returns an empty result.
            try
            {
                retVal = new ClientCALImpl[arrWSCALs.Length];

                for (int idx = 0; idx < arrWSCALs.Length; idx++)
                {
                    retVal[idx] = new ClientCALImpl(arrWSCALs[idx]);
                }
            }
            catch (Exception ex)
            {
                retVal = null;
                ex.ToString();
            }

            // Reached for a null service array or any failure while converting its entries.
            if (retVal == null)
            {
                if (Provider.DBMain.NoStatAuthInfoHeader.NotAuthorized)
                {
                    throw new Exception("You are not authorized to clear an excluded device");
                }
                if (Provider.DBMain.NoStatAuthInfoHeader.NotLoggedin)
                {
                    throw new Exception(Provider.DBMain.NoStatAuthInfoHeader.ErrorMessage);
                }
                throw new Exception("Error while clearing an excluded device");
            }
            return retVal;
        }

        #endregion
    }

    /// <summary>
    /// Wraps one ClientCAL from the service; both properties read and write the wrapped object
    /// directly, casting CALType between the public and service enums by numeric value.
    /// </summary>
    internal class ClientCALImpl : SurveyToGo.ClientInterface.IClientCAL
    {

        SurveyToGo.WebServices.Services.DBMain.ClientCAL mClientCALWS;

        public ClientCALImpl(SurveyToGo.WebServices.Services.DBMain.ClientCAL inClienCAL)
        {
            mClientCALWS = inClienCAL;
        }

        #region IClientCAL Members

        public SurveyToGo.ClientInterface.eLicenseClientType CALType
        {
            get
            {
                return (SurveyToGo.ClientInterface.eLicenseClientType)mClientCALWS.CALType;
            }
            set
            {
                mClientCALWS.CALType = (SurveyToGo.WebServices.Services.DBMain.eAuthClientType)value;
            }
        }

        public string Unique
        {
            get
            {
                return mClientCALWS.Unique;
            }
            set
            {
                mClientCALWS.Unique = value;
            }
        }

        #endregion

    }
}
