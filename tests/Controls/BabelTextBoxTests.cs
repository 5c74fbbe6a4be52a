/*
 * Checks which typed characters each kind of BabelTextBox keeps. Every test feeds characters one
 * at a time through OnKeyPress and treats a key as accepted when Handled stays false. One theory
 * sets each TextBoxType on a test subclass and compares the text that survives. The other builds
 * two screens and checks that a named box on each accepts every key.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.View;
using Xunit;

namespace Babel.Tests.Controls
{
    /// <summary>
    /// What each kind of text box lets in when the user types.
    /// </summary>
    [Collection("WinForms")]
    public class BabelTextBoxTests
    {
        /// <summary>
        /// Text box that takes typed keys the way the control does: a key the box handles is dropped.
        /// </summary>
        private class TypedTextBox : BabelTextBox
        {
            /// <summary>
            /// Each accepted character is appended to the end of Text, so caret position and
            /// selection play no part; the accumulated text is returned.
            /// </summary>
            public string Type(string keys)
            {
                foreach (char key in keys)
                {
                    KeyPressEventArgs e = new KeyPressEventArgs(key);
                    OnKeyPress(e);
                    if (!e.Handled)
                    {
                        Text += e.KeyChar;
                    }
                }
                return Text;
            }
        }

        /// <summary>
        /// In NumericDecimal with "a1.b2,3", only a and b are handled, leaving "1.2,3"; the cast
        /// value 3 keeps every key unchanged.
        /// </summary>
        [Theory]
        [InlineData(TextBoxType.NUM, "a1.b2,3", "123")]
        [InlineData(TextBoxType.NumericDecimal, "a1.b2,3", "1.2,3")]
        [InlineData(TextBoxType.Date, "01.02/2024x", "01.022024")]
        [InlineData(TextBoxType.UpperTextBox, "ab-1", "AB-1")]
        [InlineData((TextBoxType)3, "Ab.1 x", "Ab.1 x")]
        public void TypedTextKeepsOnlyWhatTheTypeAllows(TextBoxType type, string keys, string expected)
        {
            using (TypedTextBox box = new TypedTextBox())
            {
                // The type is set before typing because the filter is checked on each key press.
                box.TextBoxType = type;
                Assert.Equal(expected, box.Type(keys));
            }
        }

        [Theory]
        [InlineData(typeof(GlEnterQuantityView), "batchTextBox", "b500x")]
        [InlineData(typeof(TollEnterPoNumberView), "refDocTextBox", "LS-4711")]
        public void BatchAndReferenceNumbersTypedOnTheirScreensKeepTheirLetters(Type view, string box, string keys)
        {
            // OnKeyPress is not public, so it is fetched by reflection and invoked on the box,
            // which is found by name among the screen's direct children.
            MethodInfo onKeyPress = typeof(BabelTextBox).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
            // Each screen is created through its parameterless constructor and disposed after the
            // keys are sent.
            using (Control screen = (Control)Activator.CreateInstance(view))
            {
                foreach (char key in keys)
                {
                    KeyPressEventArgs e = new KeyPressEventArgs(key);
                    onKeyPress.Invoke(screen.Controls[box], new object[] { e });
                    // Letters, digits and "-" must all pass, so a single handled key fails the
                    // test and names the key.
                    Assert.False(e.Handled, "the box drops " + key);
                }
            }
        }
    }
}
