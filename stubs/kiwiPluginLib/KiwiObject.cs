// A plain stand-in for the kiwi plugin control. The plugin drives a desktop app and its sign-in
// service, neither of which is rebuilt here: this class keeps the app's state in memory.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace kiwiPluginLib
{
    /// <summary>
    /// Stand-in for the plugin control (CLSID 04fe3112-db93-424d-b958-5e709395693f), with the
    /// signed-in user and the app it launches held in memory.
    /// </summary>
    [Guid("04fe3112-db93-424d-b958-5e709395693f")]
    public class KiwiObject : IKiwiObject
    {
        private string userId = "";

        private bool appRunning;

        /// <summary>
        /// The commands the running app received, in order, as (command, contents).
        /// </summary>
        public List<KeyValuePair<string, string>> ReceivedCommands { get; } = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// How many times the running app polled.
        /// </summary>
        public int PollCount { get; private set; }

        public string getVersion()
        {
            return typeof(KiwiObject).Assembly.GetName().Version.ToString();
        }

        public int setAccessToken(string token, string userId)
        {
            if (string.IsNullOrEmpty(token) || string.IsNullOrEmpty(userId))
            {
                return 0;
            }
            this.userId = userId;
            return 1;
        }

        public void logout(string userId)
        {
            if (userId == this.userId)
            {
                this.userId = "";
            }
        }

        public void forcePoll()
        {
            if (this.appRunning)
            {
                this.PollCount++;
            }
        }

        public int isAppRunning()
        {
            return this.appRunning ? 1 : 0;
        }

        public int isAppDocked()
        {
            // The stand-in app always docks once it runs.
            return this.isAppRunning();
        }

        public string getUserID()
        {
            return this.userId;
        }

        public void transmitCommand(string command, string contents)
        {
            if (this.appRunning)
            {
                this.ReceivedCommands.Add(new KeyValuePair<string, string>(command, contents));
            }
        }

        public void launchApp()
        {
            this.appRunning = true;
        }
    }
}
