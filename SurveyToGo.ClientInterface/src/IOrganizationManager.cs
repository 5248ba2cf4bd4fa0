/*
 * Creates and destroys organizations by name, and fetches their properties as IOrgProps one at a
 * time, per parent user, or for the organizations the caller manages.
 */
namespace SurveyToGo.ClientInterface
{
    public interface IOrganizationManager
    {
        bool CreateNewOrg(string inOrgName, string inAdminUserName, string inAdminPassword);
        bool DestroyOrg(string inOrgName);
        IOrgProps GetOrgProps(string inOrgName);
        IOrgProps[] GetAllOrgProps(string inParentUser);
        IOrgProps CreateEmptyProps();
        IOrgProps CreateMyOrgProps();
        /// <summary>
        /// Unlike CreateNewOrg, this takes prefilled IOrgProps and reports problems through an out
        /// error string.
        /// </summary>
        bool CreateOrgWitProps(string inOrgName, string inAdminUserName, string inAdminPassword,IOrgProps inOrgProps,out string outErrors);
        IOrgProps[] GetManagedOrgs();
        IOrgProps[] GetManagedOrgsWithNames();
    }
}
