using System.Collections;
using Vallalor.Babel.BO;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.Validating.Validators
{
    /// <summary>
    /// Base of the validators: holds the container, the errors found and the checks common to all containers.
    /// Which of the errors count in a transaction is configured in Validation.xml.
    /// </summary>
    public abstract class AValidator : IValidator
    {
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;

        private IContainer container;
        /// <summary>
        /// Each error is keyed by its ValidatingError, with its message as value. Hashtable.Add
        /// throws on a key that is already there, so a validator clears the table before it runs
        /// and guards the errors that several checks can add.
        /// </summary>
        private Hashtable errors = new Hashtable();

        public IContainer Container
        {
            get { return container; }
            set { container = value; }
        }

        public Hashtable Errors
        {
            get { return errors; }
        }

        public bool HasErrors
        {
            get { return errors.Count > 0; }
        }

        public bool IsError(ValidatingError error)
        {
            return errors.Contains(error);
        }

        public string GetErrorMessage(ValidatingError error)
        {
            // An error that is not set gives an empty string, not null.
            return IsError(error) ? errors[error].ToString() : string.Empty;
        }

        protected void ClearErrors()
        {
            errors.Clear();
        }

        /// <summary>
        /// Checks what all containers have in common: company code, plant, the data of the server and the messages.
        /// </summary>
        /// <param name="code">the transaction</param>
        public virtual void Validate(Transactions code)
        {
            if (!container.CompanyCode.Equals(session.User.CompanyCode))
            {
                errors.Add(ValidatingError.WrongCompanyCode, string.Format(manager.GetString("CBM_WRONG_COMPANYCODE"), container.CompanyCode));
            }

            if (!container.Plant.Equals(session.Plant.Werks))
            {
                errors.Add(ValidatingError.WrongPlant, string.Format(manager.GetString("QUESTION_WRONG_PLANT"), container.Plant, session.Plant.Werks));
            }

            // Any non-empty flag from the server check counts as incomplete data.
            if (!container.CheckResult.IncompleteFlag.Equals(string.Empty))
            {
                errors.Add(ValidatingError.IncompleteServerData, string.Format(manager.GetString("QUESTION_INCOMPLETE_SERVER_DATA_AUTO"), container.CompanyCode));
            }

            if (container.Messages.Count > 0)
            {
                // The container's messages are joined by line breaks into one error, e.g. "A" and
                // "B" give "A\nB".
                string message = string.Empty;
                foreach (ContainerMessage containerMessage in container.Messages)
                {
                    message += (message.Equals(string.Empty) ? string.Empty : "\n") + containerMessage.MessageText;
                }
                errors.Add(ValidatingError.ContainerMessage, message);
            }
        }

        /// <summary>
        /// Checks the mandatory fields of all containers: the known full and empty material.
        /// The validators of the container types check theirs.
        /// </summary>
        /// <param name="code">the transaction</param>
        public virtual void CheckMandatoryFields(Transactions code)
        {
            // Each missing material adds its own error, and both together add the shared
            // IncompleteClientData error once.
            if (container.FullProduct == null)
            {
                AddIncompleteClientDataError();
                errors.Add(ValidatingError.NoValidFullMaterial, string.Format(manager.GetString("ERROR_MISSING_MANDATORY_DATA"), manager.GetString("MATERIAL") + " " + manager.GetString("FULL")));
            }

            if (container.EmptyProduct == null)
            {
                AddIncompleteClientDataError();
                errors.Add(ValidatingError.NoValidEmptyMaterial, string.Format(manager.GetString("ERROR_MISSING_MANDATORY_DATA"), manager.GetString("MATERIAL") + " " + manager.GetString("EMPTY")));
            }
        }

        /// <summary>
        /// Several checks share this error; the guard keeps Add from throwing on the second one.
        /// </summary>
        private void AddIncompleteClientDataError()
        {
            if (!errors.Contains(ValidatingError.IncompleteClientData))
            {
                errors.Add(ValidatingError.IncompleteClientData, manager.GetString("ERROR_NOT_ALL_CONTAINERDATA_SPECIFIED"));
            }
        }

        /// <summary>
        /// Adds a wrong date to the errors; several wrong dates are reported together.
        /// </summary>
        /// <param name="message">the message of the wrong date</param>
        protected void AddWrongDateTimeFormatError(string message)
        {
            // Later wrong dates are appended on a new line, e.g. "X" then "Y" give "X\nY".
            if (errors.Contains(ValidatingError.WrongDateTimeFormat))
            {
                errors[ValidatingError.WrongDateTimeFormat] = errors[ValidatingError.WrongDateTimeFormat] + "\n" + message;
            }
            else
            {
                errors.Add(ValidatingError.WrongDateTimeFormat, message);
            }
        }
    }
}
