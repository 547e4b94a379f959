/*
 * Hosts the text, button, memo and image combo editors with Ui.Run and drives them with real keys,
 * checking focus shading, selection on focus, Enter and Escape handling and read-only behaviour.
 * Focused and Grey hold the back colours the tests expect for a focused editor and for a read-only
 * one. The command and cancel buttons are plain SimpleButtons whose Click handlers count presses,
 * so an assert of 1 shows the key clicked that button once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Tests.Helpers;
using Xunit;
using ZenriLor.WinForm.UI.DevExpress18.BaseControl;

namespace Tests.DevExpress18Controls
{
    /// <summary>
    /// 004's text editors in a running form, typed at through the keyboard.
    /// </summary>
    public class TextEditorTests
    {
        /// <summary>
        /// The back colour expected on an editor while it has focus.
        /// </summary>
        private static readonly Color Focused = Color.FromArgb(255, 255, 128);
        /// <summary>
        /// The back colour expected on a read-only editor, even while it is focused.
        /// </summary>
        private static readonly Color Grey = Color.FromArgb(224, 224, 224);

        [Fact]
        public void XText_SelectsAllOnFocus_EnterClicksTheCommandButton_EscapeTheCancelButton()
        {
            int nCommand = 0, nCancel = 0;
            SimpleButton pCommand = new SimpleButton();
            SimpleButton pCancel = new SimpleButton();
            pCommand.Click += (pSender, pEventArgs) => nCommand++;
            pCancel.Click += (pSender, pEventArgs) => nCancel++;
            XText pText = new XText { Text = "처음 값", CommandButton = pCommand, CancelButton = pCancel };

            // pText is focused first and its whole text is expected selected, so the typed "new
            // value" replaces it; Return clicks the command button and Escape the cancel button,
            // and focus stays in the box.
            Ui.Run(Ui.Host(pText, pCommand, pCancel),
                Ui.Step(() =>
                {
                    Assert.True(pText.Focused);
                    Assert.Equal(pText.Text.Length, pText.SelectionLength);
                    Assert.Equal(Focused, pText.BackColor);
                }),
                Ui.Type("new value"),
                Ui.Press("Return", "Escape"),
                Ui.Step(() =>
                {
                    Assert.Equal("new value", pText.Text);
                    Assert.Equal("new value", pText.EditValue);
                    Assert.Equal(1, nCommand);
                    Assert.Equal(1, nCancel);
                    Assert.True(pText.Focused);
                }));
        }

        [Fact]
        public void XText_UseEnterFocusTabsOn_UseReadOnlyKeepsTheText()
        {
            // UseEnterFocus makes Return move on to pReadOnly, which keeps its grey and ignores
            // the typed "x".
            XText pFirst = new XText { UseEnterFocus = true };
            XText pReadOnly = new XText { Text = "고정", UseReadOnly = true };

            Ui.Run(Ui.Host(pFirst, pReadOnly),
                Ui.Press("Return"),
                Ui.Step(() =>
                {
                    Assert.True(pReadOnly.Focused);
                    Assert.Equal(Grey, pReadOnly.BackColor);
                }),
                Ui.Type("x"),
                Ui.Step(() => Assert.Equal("고정", pReadOnly.Text)));
        }
    
        [Fact]
        public void XButtonEdit_ShadesFocusAndReadOnly_EnterClicksTheCommandButton()
        {
            int nCommand = 0;
            SimpleButton pCommand = new SimpleButton();
            pCommand.Click += (pSender, pEventArgs) => nCommand++;
            XButtonEdit pButtonEdit = new XButtonEdit { Text = "abc", CommandButton = pCommand };
            XButtonEdit pReadOnly = new XButtonEdit { UseReadOnly = true };

            // All three letters of "abc" are expected selected on focus, so "xyz" replaces them
            // before Return clicks the command button.
            Ui.Run(Ui.Host(pButtonEdit, pReadOnly, pCommand),
                Ui.Step(() =>
                {
                    Assert.Equal(3, pButtonEdit.SelectionLength);
                    Assert.Equal(Focused, pButtonEdit.BackColor);
                    Assert.Equal(Grey, pReadOnly.BackColor);
                }),
                Ui.Type("xyz"),
                Ui.Press("Return"),
                Ui.Step(() =>
                {
                    Assert.Equal("xyz", pButtonEdit.Text);
                    Assert.Equal(1, nCommand);
                }));
        }

        [Fact]
        public void XMemo_EnterStartsANewLine_UseEnterFocusTabsOnAndTrims_SelectAllOnlyWhenAsked()
        {
            XMemo pMemo = new XMemo { Text = "first", UseEnterFocus = true };
            XMemo pSelectAll = new XMemo { Text = "all", UseSelectAllWhenGotFocus = true };

            Ui.Run(Ui.Host(pMemo, pSelectAll),
                Ui.Step(() =>
                {
                    // A memo does not select its text on focus by default; the caret is moved to
                    // the end so the first Return adds a new line after "first".
                    Assert.Equal(0, pMemo.SelectionLength);
                    pMemo.SelectionStart = pMemo.Text.Length;
                }),
                Ui.Press("Return"),
                Ui.Type("second"),
                Ui.Press("Return", "Return"),
                Ui.Step(() =>
                {
                    // After "second" the two Returns are expected to move focus on and leave no
                    // trailing line break in the memo.
                    Assert.True(pSelectAll.Focused);
                    Assert.Equal("first" + Environment.NewLine + "second", pMemo.Text);
                    // pSelectAll asked for select-all on focus, so all 3 characters of "all" are
                    // selected.
                    Assert.Equal(3, pSelectAll.SelectionLength);
                }));
        }

        [Fact]
        public void XImageComboBox_PicksItemsByKeyboard_EnterClicksTheCommandButton()
        {
            int nCommand = 0;
            SimpleButton pCommand = new SimpleButton();
            pCommand.Click += (pSender, pEventArgs) => nCommand++;
            XImageComboBox pComboBox = new XImageComboBox { CommandButton = pCommand };
            pComboBox.Properties.Items.Add("정상");
            pComboBox.Properties.Items.Add("품절");
            // With the first item chosen, its two characters are expected selected on focus; Down
            // then moves to the second item before Return clicks the command button.
            pComboBox.SelectedIndex = 0;

            Ui.Run(Ui.Host(pComboBox, pCommand),
                Ui.Step(() => Assert.Equal(2, pComboBox.SelectionLength)),
                Ui.Press("Down", "Return"),
                Ui.Step(() =>
                {
                    Assert.Equal("품절", pComboBox.EditValue);
                    Assert.Equal(1, pComboBox.SelectedIndex);
                    Assert.Equal(1, nCommand);
                }));
        }
    }
}
