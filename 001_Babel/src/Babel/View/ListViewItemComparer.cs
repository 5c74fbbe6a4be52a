/*
 * Orders ListView items by the text of one sub-item column, using String.Compare. The default
 * constructor sorts by column 0.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Vallalor.Babel.View {
	internal class ListViewItemComparer : IComparer {

		private int col;
		public ListViewItemComparer () {
			this.col = 0;
		}

		public ListViewItemComparer (int column) {
			this.col = column;
		}

		public int Compare (object x, object y) {
			return String.Compare (((ListViewItem) x).SubItems[col].Text, ((ListViewItem) y).SubItems[col].Text);
		}
	}
}
