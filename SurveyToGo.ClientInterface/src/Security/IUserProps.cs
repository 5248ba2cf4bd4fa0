/*
 * Declares a user's profile. The user and organization IDs are read-only, while the name, email,
 * phone and country fields are settable strings.
 */
namespace SurveyToGo.ClientInterface.Security
{
	public interface IUserProps
	{
		string UserID		 { get; }
		string OrgID			 { get; }

		string FirstName	 { get; set; }
		string MiddleName { get; set; }
		string LastName		 { get; set; }
		string EmailWork	 { get; set; }
		string EmailPrivate	 { get; set; }
		string PhoneWork	 { get; set; }
		string PhonePrivate	 { get; set; }
		string MobilePhone { get; set; }
		string Country		 { get; set; }
	}
}
