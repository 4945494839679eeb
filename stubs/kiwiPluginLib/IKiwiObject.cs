// Stands in for the interop assembly of the kiwi plugin's COM type library, which can't be had
// here. It declares only the members that AxKiwiObject calls, in the signatures it calls them with.
namespace kiwiPluginLib
{
    /// <summary>
    /// The plugin control's interface, as AxKiwiObject calls it.
    /// </summary>
    public interface IKiwiObject
    {
        string getVersion();

        int setAccessToken(string token, string userId);

        void logout(string userId);

        void forcePoll();

        int isAppRunning();

        int isAppDocked();

        string getUserID();

        void transmitCommand(string command, string contents);

        void launchApp();
    }
}
