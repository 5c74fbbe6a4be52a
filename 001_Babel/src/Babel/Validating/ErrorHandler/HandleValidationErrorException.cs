/*
 * Exception that carries a ValidatingError, the Dialog.DialogResult linked to it and an optional
 * message. All four constructors go through init. The constructors that take no result store
 * Dialog.DialogResult.None.
 */
using System;
using Vallalor.Babel.Validating.Validators;

namespace Vallalor.Babel.Validating.ErrorHandler {
   public class HandleValidationErrorException : Exception
   {
      private ValidatingError error;
      private Dialog.DialogResult dialogResult;
      public Dialog.DialogResult DialogResult
      {
         get { return this.dialogResult;}
      }

      /// <summary>
      /// Shared by every constructor so that both fields are always set; the error is stored as
      /// given, even when it is null.
      /// </summary>
      private void init(ValidatingError error, Dialog.DialogResult result)
      {
         this.error = error;
         this.dialogResult = result;
      }
      public ValidatingError Error
      {
         get { return this.error;}
      }

      public HandleValidationErrorException(ValidatingError error) : base()
      {
         this.init(error, Dialog.DialogResult.None);
      }

      public HandleValidationErrorException(ValidatingError error, Dialog.DialogResult result) : base()
      {
         this.init(error, result);
      }

      public HandleValidationErrorException(ValidatingError error, String message) : base(message)
      {
         this.init(error, Dialog.DialogResult.None);
      }

      public HandleValidationErrorException(ValidatingError error, String message, Dialog.DialogResult result) : base(message)
      {
         this.init(error, result);
      }

   }
}
