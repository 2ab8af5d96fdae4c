/*
 * A COM-visible IStatsProvider implementation with empty method bodies: it accepts user
 * registration details and event descriptions and does nothing with them.
 */
using System.Runtime.InteropServices;

namespace Lime.Net.Stats
{
    [ComVisible(true)]
    [Guid("C262AFA7-CC50-46B2-8208-5BEE6A72A14B")]
    [ClassInterface(ClassInterfaceType.None)]
    public class StatsProvider : IStatsProvider
    {
        public void RegisterUser(string appName, string databaseName, string language, string serviceNumber, string serverName, int userId, string version, string browser, string officeVersion)
        {
        }

        public void SendStatEvent(string eventDescription)
        {
        }
    }
}
