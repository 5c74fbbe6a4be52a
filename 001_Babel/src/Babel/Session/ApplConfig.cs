namespace Vallalor.Babel.Session
{
    /// <summary>
    /// Repesentation of the config file
    /// </summary>
    public class ApplConfig
    {
        public const string pathConfig = "Config";
        public const string pathData = "Data";
        /// <summary>
        /// SAP User
        /// </summary>
        private const string sapUsr = "SAP_USER";
        /// <summary>
        /// SAP Password
        /// </summary>
        private const string sapPwd = "SAP_PASSWORD";

        internal System.Net.ICredentials Credentials
        {
            get
            {
                // A new credential is built on every read from the two constants above.
                return new System.Net.NetworkCredential(sapUsr, sapPwd);
            }
        }
    }
}
