using System.Collections.Generic;
using Vallalor.Babel.Action;
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Xunit;

namespace Babel.Tests.UI
{
    /// <summary>
    /// A scan view of the test navigation file.
    /// </summary>
    public class ScanTestView : BabelView
    {
    }

    /// <summary>
    /// A scan action of the test navigation file: records where it navigates to.
    /// </summary>
    public class ScanTestAction : AContainerAction
    {
        /// <summary>
        /// Set by Perform so the test can reach the action the Navigator created. Because it is
        /// static, the last view shown wins.
        /// </summary>
        public static ScanTestAction Current;
        public readonly List<string> Navigated = new List<string>();

        public override void Perform(BabelView view)
        {
            Current = this;
            view.Show();
        }

        /// <summary>
        /// Only records the target, so no further view opens and the test can compare the list.
        /// </summary>
        public override void Navigate(string nextView)
        {
            Navigated.Add(nextView);
        }

        /// <summary>
        /// Left empty: the tests call HandleNoContainerFound directly, not through a scan.
        /// </summary>
        protected override void BarcodeScanned(string barcode)
        {
        }
    }

    /// <summary>
    /// A scanned barcode that finds no container: a user with master data maintenance goes to search
    /// or create it and comes back to the scan view, every other user is told and stays.
    /// </summary>
    [Collection("Logger")]
    public class ContainerActionTests
    {
        /// <summary>
        /// glLoginView must be present because StartNavigator makes it the start view. Both names
        /// use the same test view and action.
        /// </summary>
        private const string Views = "<view name=\"glLoginView\" class=\"Babel.Tests.UI.ScanTestView\" action=\"Babel.Tests.UI.ScanTestAction\"/>"
            + "<view name=\"scan\" class=\"Babel.Tests.UI.ScanTestView\" action=\"Babel.Tests.UI.ScanTestAction\"/>";

        [Fact]
        public void WithoutMasterDataTheUserIsToldAndStays()
        {
            UITestSupport.LogIn(Transactions.Picking);
            BabelForm form = UITestSupport.StartNavigator(Views);
            try
            {
                Navigator.Call("scan");
                // Starts as true, so the assert shows the call itself returned false.
                bool left = true;
                List<string> texts = UITestSupport.CloseDialogs(delegate { left = ScanTestAction.Current.HandleNoContainerFound("4711"); });

                Assert.False(left);
                Assert.Contains(texts, text => text.Contains("4711"));
                Assert.Empty(ScanTestAction.Current.Navigated);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void WithMasterDataTheUserSearchesOrCreatesTheContainerAndComesBack()
        {
            UITestSupport.LogIn(Transactions.Picking, Transactions.MasterdataMaintenance);
            // LogIn resets the container type to None, so it is set after that call.
            BabelSession.Instance.SelectedContainerType = ContainerType.Cylinder;
            BabelForm form = UITestSupport.StartNavigator(Views);
            try
            {
                Navigator.Call("scan");
                // Starts as false, so the assert shows the call itself returned true.
                bool left = false;
                List<string> texts = UITestSupport.CloseDialogs(delegate { left = ScanTestAction.Current.HandleNoContainerFound("4711"); });

                Assert.True(left);
                Assert.Empty(texts);
                Assert.Equal(new List<string> { "mdmDecideSearchOrMdmView" }, ScanTestAction.Current.Navigated);
                // The return mark brings the user back to the scan view after searching or
                // creating the container.
                Assert.True(Navigator.HasReturnMark());
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
