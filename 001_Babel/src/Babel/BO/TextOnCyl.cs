/*
 * Wraps one cylinder text record, and each property reads and writes the record directly. The
 * parameterless constructor starts from a new empty record.
 */
using System;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
    public class TextOnCyl
    {
        private ZMCT_S_TEXTONCYL textOnCyl;

        public TextOnCyl()
        {
            this.textOnCyl = new ZMCT_S_TEXTONCYL();
        }

        public TextOnCyl(ZMCT_S_TEXTONCYL textOnCyl)
        {
            this.textOnCyl = textOnCyl;
        }

        public String Description
        {
            get { return textOnCyl.DESCRIPTION; }
            set { textOnCyl.DESCRIPTION = value; }
        }

        public String TextId
        {
            get { return textOnCyl.TEXTID; }
            set { textOnCyl.TEXTID = value; }
        }
    }
}
