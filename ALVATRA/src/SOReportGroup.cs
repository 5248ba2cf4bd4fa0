/*
 * Holds a report group's name and int ID as public fields. ToString returns Name, which is null
 * until it is assigned.
 */
using System;
using SOServices.Services.SOMain;
namespace ALVATRA
{
	/// <summary>
	/// Summary description for SOReportGroup.
	/// </summary>
    public class SOReportGroup
    {
        public SOReportGroup()
        {
          
        }
		
        public String Name ;
        
        public int ID ;
        public override string ToString()
        {

            return Name;
        }
    }
}
