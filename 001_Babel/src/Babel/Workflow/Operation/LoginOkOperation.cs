/*
 * Logs a user in and prepares the session. The password is hashed and passed with the plain one to
 * session.Open. If another session is running, the user may confirm a second open that passes "X"
 * instead of an empty string. Once a session opens, an online login flags an initial password for
 * change and updates products unless it comes from offline. An offline login rereads the product
 * hashes instead. The extra service products are then reloaded and split into offline and online
 * lists, except for an online login that comes from offline.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.Session;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Workflow.Helper.PO;
using System.Security.Cryptography;
using System.CodeDom;
using System.IO;
using System.Windows.Forms;
using Vallalor.Babel.BO;
using Vallalor.Babel.Persistence;


namespace Vallalor.Babel.Workflow.Operation
{
    public sealed class LoginOkOperation
    {
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;

        public void Operate(PoLoginOk poLoginOk)
        {
            bool success = false;
            String hashedPasswd = string.Empty;
            try
            {
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

                StringReader stringReader = new StringReader(poLoginOk.Passwd);
                // The password's UTF-8 bytes give a 16-byte MD5 digest, which Base64 turns into a
                // 24-character string.
                byte[] stringBytes = System.Text.Encoding.UTF8.GetBytes(poLoginOk.Passwd);
                byte[] password = md5.ComputeHash(stringBytes);

                hashedPasswd = System.Convert.ToBase64String(password);

                success = session.Open(poLoginOk.Username, hashedPasswd, poLoginOk.Passwd, poLoginOk.Plant, string.Empty, poLoginOk.FromOffline); 

            }
            catch (UserAlreadyRunsASession exc)
            {
                // Only OK retries the open; any other answer fails the login as wrong credentials.
                Dialog.DialogResult result = BabelDialog.Show(exc.Message, string.Empty, Dialog.MessageBoxButtons.OKCancel);
                switch (result)
                {
                    case Dialog.DialogResult.OK:
                        try
                        {
                            Navigation.Navigator.Form.Refresh();
                            success = session.Open(poLoginOk.Username, hashedPasswd, poLoginOk.Passwd, poLoginOk.Plant, "X", poLoginOk.FromOffline);
                        }
                        catch (InvalidUserPlantException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                        // A failed second open closes the session before reporting wrong
                        // credentials.
                        if (! success)
                        {
                            session.Close();
                            throw new WrongUsernamePasswdException();
                        }

                        break;
                    default:
                        throw new WrongUsernamePasswdException();
                }
            }
            catch (System.Net.WebException)
            {
                // Exit asks the application to close and returns, so execution goes on and, with
                // success still false, the wrong-credentials exception below is thrown.
                Exit(manager.GetString("ERROR_WEBSERVICE"));
            }

            if (!success)
            {
                throw new WrongUsernamePasswdException();
            }

            if (session.BabelIsOnline)
            {
                if (User.PasswordIsInitial(poLoginOk.Passwd))
                {
                    poLoginOk.ChangePasswd = true;
                }
                // Products are updated only for logins not coming from offline, and a failed
                // update aborts the login after a message.
                if (! poLoginOk.FromOffline && ! session.UpdateProducts(poLoginOk.ReloadProducts))
                {
                    BabelDialog.Show(manager.GetString("ERROR_PRODUCT_UPDATE"));
                    throw new ProductUpdateFailedException();
                }
            }
            else
            {
                session.User.ProductMapper.RereadHashes();
            }

            // Example: online and coming from offline skips the reload; offline, or online and not
            // coming from offline, reloads.
            if ((! session.BabelIsOnline) || (! poLoginOk.FromOffline))
            {
                List<AvailableExtraService> allExtraServices = 
                    PersistenceConnection.Instance.GetServiceProducts(session.User.CompanyCode);
                // Both lists are cleared before refilling, so a repeated login does not add
                // services twice.
                session.OfflineExtraServices.Clear();
                session.OnlineExtraServices.Clear();
                foreach (AvailableExtraService extraService in allExtraServices)
                {
                    if (extraService.IsOfflineService)
                    {
                        session.OfflineExtraServices.Add(extraService);
                    }
                    else
                    {
                        session.OnlineExtraServices.Add(extraService);
                    }
                }
            }
        }

        private void Exit(String message)
        {
            BabelDialog.Show(message);
            Application.Exit();
        }
    }
}
