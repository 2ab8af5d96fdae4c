/*
 * Declares a COM-visible contract with a fixed GUID for registering one user's session details and
 * sending single event descriptions as statistics.
 */
using System.Runtime.InteropServices;

namespace Lime.Net.Stats
{
    [ComVisible(true)]
    [Guid("5ED8B203-0C18-429E-8454-368E8173B1F3")]
    public interface IStatsProvider
    {
        void RegisterUser(string appName, string databaseName, string language, string serviceNumber, string serverName, int userId, string version, string browser, string officeVersion);

        void SendStatEvent(string eventDescription);
    }
}
