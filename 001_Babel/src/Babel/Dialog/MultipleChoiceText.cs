/*
 * Wraps a text whose parts are separated by carriage returns and offers it in two forms:
 * comma-joined for display through ToString, and newline-joined through LineSeparated. For "A\rB"
 * these are "A, B" and "A\nB". Equality compares only the original text, case-sensitively.
 */
namespace Vallalor.Babel.Dialog
{
	#region MultipleChoiceText
	internal class MultipleChoiceText
	{
        #region variables
        private string original = string.Empty;
		private string displayed = string.Empty;
        private string lineSeparated = string.Empty;
		#endregion

        #region constructors
		internal MultipleChoiceText(string original)
		{
			this.original = original;
			this.displayed = original.Replace("\r", ", ");
            this.lineSeparated = original.Replace("\r", "\n");
		}
        #endregion

        #region public properties
        public string Original
        {
            get { return original; }
        }

        public string LineSeparated
        {
            get { return lineSeparated; }
        }
        #endregion

        #region public methods
        public override string ToString()
		{
            return displayed;
		}

		public override bool Equals(object obj)
		{
			// Null, or any object that is not a MultipleChoiceText, is unequal.
			if (obj == null || !(obj is MultipleChoiceText))
			{
				return false;
			}
			if (original.Equals(((MultipleChoiceText)obj).Original))
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
        #endregion
    }
    #endregion
}
