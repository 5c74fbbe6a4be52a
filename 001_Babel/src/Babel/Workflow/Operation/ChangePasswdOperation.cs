/*
 * Checks a new password entered twice and stores it. The checks run in a fixed order, and each
 * shows its own message and throws its own exception. Only a password that passes all of them is
 * hashed and handed to the session.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web.Services;
using System.Web.Services.Protocols;

using Vallalor.Babel.BO;

using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
    public class ChangePasswdOperation
    {
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;

        public void Operate(string user, string passwd, string matchingPasswd)
        {
            // Mismatch is tested first, so an empty entry paired with a non-empty one reports a
            // mismatch, not an empty password.
            if (!passwd.Equals(matchingPasswd))
            {
                BabelDialog.Show(this.manager.GetString("CHANGEPASSWD_PASSWD_NOT_MATCH"));
                throw new PasswordNotMatchingException();
            }
            if (passwd.Equals(String.Empty))
            {
                BabelDialog.Show(this.manager.GetString("CHANGEPASSWD_PASSWD_EMPTY"));
                throw new EmptyPasswdException();
            }
            if (User.PasswordIsInitial(passwd))
            {
                BabelDialog.Show(this.manager.GetString("CHANGEPASSWD_INITIAL_PASSWD"));
                throw new InitialPasswdException();
            }
            if (passwd.Equals(user))
            {
                BabelDialog.Show(this.manager.GetString("CHANGEPASSWD_BAD_PASSWD"));
                throw new BadPasswordException();
            }
            
            // The UTF-8 bytes are hashed with MD5 to 16 bytes and Base64-encoded to a 24-character
            // string. SetUserPasswd receives both that string and the plain text.
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            StringReader pwReader = new StringReader(passwd);
            byte[] data = System.Text.Encoding.UTF8.GetBytes(passwd);
            byte[] enc_data = md5.ComputeHash(data);

            string encPw = Convert.ToBase64String(enc_data);

            this.session.SetUserPasswd(encPw, passwd);
        }

    }
}
