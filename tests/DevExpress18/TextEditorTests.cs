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
        private static readonly Color Focused = Color.FromArgb(255, 255, 128);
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
    }
}
