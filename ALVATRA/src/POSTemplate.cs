/*
 * Client-side copy of a point-of-sale template record, holding an ID, a name, an owning
 * organization ID and a string of transformation properties. GetPOSTemplate fills one from the
 * service's wire object. ToString returns the name, so the object shows by name wherever it is
 * turned into text. Every field starts as Guid.Empty or an empty string until set.
 */
using System;


namespace ALVATRA
{
    using SOServices = SOServices.Services.SOMain;
    public class POSTemplate
    {

        Guid mID = Guid.Empty;
        public Guid ID
        {
            get
            {
                return mID;
            }
            set
            {
                mID = value;
            }
        }

        string mName = String.Empty;
        public string Name
        {
            get
            {
                return mName;
            }
            set
            {
                mName = value;
            }
        }

        string mOrganizationID = String.Empty;
        public string OrganizationID
        {
            get
            {
                return mOrganizationID;
            }
            set
            {
                mOrganizationID = value;
            }
        }

        string mPointOfSaleTransformationProperties = String.Empty;
        public string PointOfSaleTransformationProperties
        {
            get
            {
                return mPointOfSaleTransformationProperties;
            }
            set
            {
                mPointOfSaleTransformationProperties = value;
            }
        }

        /// <summary>
        /// Does the same as the ID setter; GetPOSTemplate uses this method rather than the
        /// property.
        /// </summary>
        public void SetPOSTemplateID(Guid inPOSTemplateID)
        {
            mID = inPOSTemplateID;
        }

        public void SetOrganizationID(string inOrganizationID)
        {
            mOrganizationID = inOrganizationID;
        }

        /// <summary>
        /// Copies the four fields one to one; no field is checked or converted.
        /// </summary>
        static internal POSTemplate GetPOSTemplate(SOServices.POSTemplateWire inPOSTemplateWire)
        {
            POSTemplate aResult = new POSTemplate();
            aResult.SetPOSTemplateID(inPOSTemplateWire.ID);
            aResult.Name = inPOSTemplateWire.Name;
            aResult.SetOrganizationID(inPOSTemplateWire.OrganizationID);
            aResult.PointOfSaleTransformationProperties = inPOSTemplateWire.PointOfSaleTransformationProperties;
            return aResult;
        }
        
        public override string ToString()
        {
            return mName;
        }

    }

}
