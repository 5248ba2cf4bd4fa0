/*
 * Pairs an SOClient with a display name the caller chooses, by passing both to the ObjectString
 * base constructor.
 */
using ALVATRA;
using Lorbenix.GenericLib;
namespace EVVAVEL.OperatorConsole.ComboItems
{
    public class ClientComboItem : ObjectString<ALVATRA.SOClient>
    {
        public ClientComboItem(ALVATRA.SOClient inClient, string inDisplayName)
            : base(inClient, inDisplayName)
        {
        }
    }
}
