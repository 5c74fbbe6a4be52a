/*
 * Tests Navigator against a navigation XML written to a temporary file. Init loads the file; Call
 * opens or reuses the named view and runs its action; HistoryStepBack and the return mark move
 * backwards; and the form's Enter and Escape keys reach Navigator's handlers. TestAction records
 * each performed view in a static list that the tests read through Last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Vallalor.Babel.Action;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Xunit;

namespace Babel.Tests.Framework
{
    /// <summary>
    /// A view of the test navigation file.
    /// </summary>
    public class TestView : BabelView
    {
    }

    /// <summary>
    /// An action of the test navigation file: shows its view and records it.
    /// </summary>
    public class TestAction : AbstractAction
    {
        /// <summary>
        /// The list is static so that views performed by actions Navigator creates can still be
        /// seen by the tests; Init empties it after loading.
        /// </summary>
        public static readonly List<BabelView> Performed = new List<BabelView>();

        public override void Perform(BabelView view)
        {
            Performed.Add(view);
            view.Show();
        }

        public override void Navigate(string nextView)
        {
            // Navigation started from an action goes through the same Call the tests use directly.
            Navigator.Call(nextView);
        }
    }

    /// <summary>
    /// The BabelForm with its key handling reachable.
    /// </summary>
    public class TestForm : BabelForm
    {
        public void Press(Keys key)
        {
            // OnKeyDown is protected, so Press exposes it to let tests send keys without a real
            // keyboard event.
            OnKeyDown(new KeyEventArgs(key));
        }
    }

    /// <summary>
    /// The Navigator's rules every job rests on, with test views named in a test navigation file.
    /// </summary>
    [Collection("Logger")]
    public class NavigatorTests
    {
        private const string View = "class=\"Babel.Tests.Framework.TestView\" action=\"Babel.Tests.Framework.TestAction\"";

        private static void Load(BabelForm form, string text)
        {
            // A unique name per load keeps repeated loads apart. The finally block deletes the
            // file even when Init throws, so the malformed-file cases leave nothing behind.
            string file = Path.Combine(Path.GetTempPath(), "babel-navigation-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, text);
            try
            {
                Navigator.Init(form, file);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// start, a, b, and c whose backnode is a.
        /// </summary>
        private static TestForm Init()
        {
            TestForm form = new TestForm();
            Load(form, "<babel><navigation start=\"start\">"
                + "<view name=\"start\" " + View + "/><view name=\"a\" " + View + "/><view name=\"b\" " + View + "/>"
                + "<view name=\"c\" " + View + "><backnode name=\"a\"/></view></navigation></babel>");
            // Cleared after loading, so Performed counts only the calls each test makes.
            TestAction.Performed.Clear();
            return form;
        }

        private static BabelView Last
        {
            // The most recently performed view; it throws if no action has run yet.
            get { return TestAction.Performed[TestAction.Performed.Count - 1]; }
        }

        [Fact]
        public void CallOpensTheViewOfTheNameInTheFormAndPerformsItsAction()
        {
            TestForm form = Init();
            Navigator.Call("start");
            BabelView start = Last;
            Navigator.Call("a");
            BabelView a = Last;
            Navigator.Call("start");

            Assert.IsType<TestView>(a);
            Assert.NotSame(start, a);
            // Calling start again performs the same instance, so Call reuses the view it built for
            // a name. The action still runs every time, which gives three entries.
            Assert.Same(start, Last);
            Assert.Equal(3, TestAction.Performed.Count);
            Assert.True(form.Contains(a));
        }

        [Fact]
        public void HistoryStepBackReturnsToThePreviousViewOrTheBacknode()
        {
            Init();
            Navigator.Call("start");
            BabelView start = Last;
            Navigator.Call("a");
            BabelView a = Last;
            Navigator.Call("b");
            Navigator.Call("c");

            // From c the step goes to its backnode a, not to b, the view called just before it;
            // Previous is then start.
            Navigator.HistoryStepBack();
            Assert.Same(a, Last);
            Assert.Same(start, Navigator.Previous);

            // From a, which has no backnode, the step returns to the view called before it.
            Navigator.HistoryStepBack();
            Assert.Same(start, Last);
        }

        [Fact]
        public void BackToLastMarkReturnsToTheMarkedViewAndClearsTheMark()
        {
            Init();
            Navigator.Call("start");
            Navigator.Call("a");
            BabelView a = Last;
            Navigator.SetMark();
            Navigator.Call("b");
            Navigator.Call("c");

            Assert.True(Navigator.HasReturnMark());
            // The mark set while a was current survives two further calls, and going back to it
            // clears it.
            Navigator.BackToLastMark();
            Assert.Same(a, Last);
            Assert.False(Navigator.HasReturnMark());
        }

        [Fact]
        public void EnterAndEscapeInTheFormReachTheNavigatorsHandlers()
        {
            TestForm form = Init();
            Navigator.Call("start");
            List<string> keys = new List<string>();
            Navigator.EnterHandler = delegate { keys.Add("enter"); };
            Navigator.EscapeHandler = delegate { keys.Add("escape"); };

            form.Press(Keys.Enter);
            form.Press(Keys.Escape);

            Assert.Equal(new[] { "enter", "escape" }, keys);
        }

        /// <summary>
        /// The first text leaves the view element unclosed and the second gives a view without an
        /// action; both must raise MalformedNavigationFile.
        /// </summary>
        [Theory]
        [InlineData("<babel><navigation start=\"a\"><view name=\"a\" " + View + "></navigation></babel>")]
        [InlineData("<babel><navigation start=\"a\"><view name=\"a\" class=\"Babel.Tests.Framework.TestView\"/></navigation></babel>")]
        public void AMalformedFileRaisesMalformedNavigationFile(string text)
        {
            Assert.Throws<MalformedNavigationFile>(() => Load(new TestForm(), text));
        }
    }
}
