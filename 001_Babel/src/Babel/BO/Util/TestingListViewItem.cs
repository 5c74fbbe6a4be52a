/*
 * Wraps one container record as a list row: the constructor copies five fields of the record into
 * the row's columns in display order, keeps the container id aside for ContainerId, and
 * SetProcessed marks the row by turning its text green.
 */
using System.Windows.Forms;
using System.Drawing;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO.Util
{
    /// <summary>
    /// Extends the ListViewItem 
    /// </summary>
    public class TestingListViewItem : ListViewItem
    {
        private string containerId;

        public TestingListViewItem(ZMCT_S_TESTING_CONT_DATA con)
            : base(new string[] { 
                con.MANUFCYLNUMBER, 
                con.CONTAINERNUMB, 
                con.CUSTOMERNUMBER, 
                con.BARCODE, 
                con.MANUFACTURERID })
        {
            this.containerId = con.CONTAINERID;
        }

        public string ContainerId
        {
            get { return containerId; }
        }

        public void SetProcessed()
        {
            this.ForeColor = Color.Green;
        }
    }
}
