/*
 * Hosts a COM ActiveX control in a Windows Forms AxHost so it can sit on a form, and exposes its
 * methods as ordinary .NET calls. The base class creates the control from the class id given in
 * the constructor, then calls AttachInterfaces, which casts the live control to
 * kiwiPluginLib.IKiwiObject and stores it in the ocx field. Each public method checks that field
 * and throws InvalidActiveXStateException when it is null; otherwise it forwards its arguments and
 * returns the control's result unchanged. So none of them can be used before the control is
 * created and attached.
 */
namespace AxkiwiPluginLib
{

    /// <summary>
    /// AxHost wrapper for the OCX control.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(true), System.Windows.Forms.AxHost.ClsidAttribute("{04fe3112-db93-424d-b958-5e709395693f}")]
    public class AxKiwiObject : System.Windows.Forms.AxHost
    {

        /// <summary>
        /// Set only in AttachInterfaces; stays null until the control exists, or if the cast there
        /// fails.
        /// </summary>
        private kiwiPluginLib.IKiwiObject ocx = null;

        /// <summary>
        /// Uses the same class id as the Clsid attribute above, so AxHost creates that COM class.
        /// </summary>
        public AxKiwiObject() :
                base("04fe3112-db93-424d-b958-5e709395693f")
        {
        }

        public virtual string getVersion()
        {
            // Guard repeated in every method below; the string passed names the method in the
            // exception, showing the caller which call came too early.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getVersion", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getVersion();
        }

        /// <summary>
        /// The int comes straight from the control; this wrapper gives it no meaning.
        /// </summary>
        public virtual int setAccessToken(string token, string userId)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("setAccessToken", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.setAccessToken(token, userId);
        }

        public virtual void logout(string userId)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("logout", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.logout(userId);
        }

        public virtual void forcePoll()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("forcePoll", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.forcePoll();
        }

        /// <summary>
        /// Returned as the control's int rather than a bool, so callers interpret the value
        /// themselves.
        /// </summary>
        public virtual int isAppRunning()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("isAppRunning", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.isAppRunning();
        }

        public virtual int isAppDocked()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("isAppDocked", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.isAppDocked();
        }

        public virtual string getUserID()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getUserID", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getUserID();
        }

        public virtual void transmitCommand(string command, string contents)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("transmitCommand", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.transmitCommand(command, contents);
        }

        public virtual void launchApp()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("launchApp", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.launchApp();
        }

        /// <summary>
        /// AxHost calls this once the underlying control exists; GetOcx returns that control's
        /// object.
        /// </summary>
        protected override void AttachInterfaces()
        {
            // Any exception from the cast is swallowed and ocx stays null, so the failure shows up
            // only later, as InvalidActiveXStateException from the first method call.
            try
            {
                this.ocx = ((kiwiPluginLib.IKiwiObject)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
    }
}
