/*
 * Carries the values of a login. Username, password, plant and the fromOffline flag are fixed by
 * the constructor. ChangePasswd and ReloadProducts also have setters, so later steps can change
 * them after construction. The class holds no logic.
 */
using System;

using Vallalor.Babel.Session;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Workflow.Helper.PO
{
    public class PoLoginOk
    {
        private String username;
        private String passwd;
        private String plant;
        private bool fromOffline;
        private bool changePasswd;
        private bool reloadProducts;

        /// <summary>
        /// Arguments are stored as given, with no null or empty check.
        /// </summary>
        public PoLoginOk(String username, String passwd, String plant,
            bool fromOffline, bool changePasswd, bool reloadProducts)
        {
            this.username = username;
            this.passwd = passwd;
            this.plant = plant;
            this.fromOffline = fromOffline;
            this.changePasswd = changePasswd;
            this.reloadProducts = reloadProducts;
        }

        public String Username
        {
            get
            {
                return this.username;
            }
        }

        public String Passwd
        {
            get
            {
                return this.passwd;
            }
        }

        public String Plant
        {
            get
            {
                return this.plant;
            }
        }

        public bool FromOffline
        {
            get
            {
                return this.fromOffline;
            }
        }

        public bool ChangePasswd
        {
            get
            {
                return this.changePasswd;
            }
            set
            {
                this.changePasswd = value;
            }
        }

        public bool ReloadProducts
        {
            get
            {
                return this.reloadProducts;
            }
            set
            {
                this.reloadProducts = value;
            }
        }
    }
}
