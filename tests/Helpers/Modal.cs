using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.Helpers
{
    /// <summary>
    /// Answers the modal boxes a form opens, from a WinForms timer, so that no test waits for a
    /// person: message boxes are recorded and closed; a file dialog gets FileToOpen, or is
    /// cancelled when it is null. Dispose also drains a quit that Application.Exit left behind.
    /// </summary>
    public sealed class Modal : IDisposable
    {
        private readonly Timer _pTimer = new Timer { Interval = 50 };

        public List<string> Messages { get; private set; }

        public string FileToOpen { get; set; }

        public Modal()
        {
            Messages = new List<string>();
            _pTimer.Tick += Answer;
            _pTimer.Start();
        }

        private void Answer(object pSender, EventArgs pEventArgs)
        {
            foreach (Form pForm in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (pForm.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)pForm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pForm));
                    pForm.Close();
                }
                else if (pForm.GetType().Name == "DialogForm" && FileToOpen == null)
                {
                    pForm.Controls.OfType<Button>().First(pButton => pButton.Text == "Cancel").PerformClick();
                }
                else if (pForm.GetType().Name == "DialogForm")
                {
                    pForm.Controls.OfType<ComboBox>().First(pComboBox => pComboBox.DropDownStyle != ComboBoxStyle.DropDownList).Text = FileToOpen;
                    pForm.Controls.OfType<Button>().First(pButton => pButton.Text == "Open").PerformClick();
                }
            }
        }

        public void Dispose()
        {
            _pTimer.Stop();
            _pTimer.Dispose();
            Application.DoEvents();
        }
    }

    /// <summary>
    /// Reaches a form's private controls and handlers, as its own code does.
    /// </summary>
    public static class Private
    {
        public static T Field<T>(object pOwner, string strName)
        {
            for (Type pType = pOwner.GetType(); pType != null; pType = pType.BaseType)
            {
                FieldInfo pField = pType.GetField(strName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);

                if (pField != null)
                {
                    return (T)pField.GetValue(pOwner);
                }
            }

            throw new MissingFieldException(pOwner.GetType().Name, strName);
        }

        /// <summary>
        /// Shows the form, which runs its Load, and lets it handle what that posted.
        /// </summary>
        public static T Show<T>(T pForm) where T : Form
        {
            pForm.Show();
            Application.DoEvents();

            return pForm;
        }

        public static string Text(Form pForm, string strControl)
        {
            return Field<Control>(pForm, strControl).Text;
        }

        public static void Click(Form pForm, string strButton)
        {
            Field<Button>(pForm, strButton).PerformClick();
            Application.DoEvents();
        }
    }
}
