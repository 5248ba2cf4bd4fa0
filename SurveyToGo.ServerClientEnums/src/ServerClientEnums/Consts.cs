/*
 * Shared constants: two group-name strings and one eOrgFlags mask.
 */
namespace SurveyToGo.ServerClientEnums
{
   public class Consts
   {
      public const string kAdminGroup = "Administrators";
      public const string kOrgAdminGroup = "Organization Administrators";

      /// <summary>
      /// NoSimpleProjects 0x4 combined with FullProjects 0x8 gives mask value 0xC.
      /// </summary>
      public const eOrgFlags kOrgFlagsMASTEROnlyMask = eOrgFlags.NoSimpleProjects | eOrgFlags.FullProjects;
   }

}
