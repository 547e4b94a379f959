// Stand-in for DevExpress 18 (see README.md): the text editors, built on WinForms' TextBox so that
// the focus and key overrides of 004's controls run for real typing. TextEdit keeps EditValue and
// the text in step through the mask: numeric masks keep the runtime type of EditValue, date masks
// keep a DateTime. ButtonEdit adds buttons inside the box; ComboBoxEdit a drop-down list; DateEdit
// a drop-down calendar; TimeEdit spin buttons; MemoEdit several lines.
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TextEdit : TextBox
    {
        private readonly RepositoryItemTextEdit _pProperties;
        private object _pEditValue;
        private bool _bShowingValue;

        public TextEdit()
        {
            _pProperties = CreateProperties();
            _pProperties.PropertiesChanged += (pSender, pEventArgs) => ApplyProperties();
            ApplyProperties();
        }

        public RepositoryItemTextEdit Properties
        {
            get { return _pProperties; }
        }

        /// <summary>
        /// The value; the text shows it through the mask or display format, and typing sets it.
        /// </summary>
        public object EditValue
        {
            get { return _pEditValue; }
            set
            {
                _pEditValue = value;
                ShowValue(Focused);
            }
        }

        public override string Text
        {
            get { return base.Text ?? string.Empty; }
            set { base.Text = value; }
        }

        protected virtual RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemTextEdit();
        }

        /// <summary>
        /// The user cannot type (a pick-only combo box); the box still takes focus and keys.
        /// </summary>
        protected virtual bool TextEditorDisabled
        {
            get { return false; }
        }

        private bool IsNumeric
        {
            get { return _pProperties != null && _pProperties.Mask.MaskType == MaskType.Numeric; }
        }

        private bool IsDate
        {
            get { return _pProperties != null && _pProperties.Mask.MaskType == MaskType.DateTime; }
        }

        protected virtual void ApplyProperties()
        {
            base.ReadOnly = _pProperties.ReadOnly || TextEditorDisabled;
            base.MaxLength = _pProperties.MaxLength > 0 ? _pProperties.MaxLength : 32767;
            TextAlign = _pProperties.Appearance.TextOptions.Horizontal;
            UpdateAppearance(Focused);
            ShowValue(Focused);
        }

        /// <summary>
        /// Disabled, read-only and focused states each use their appearance's colours where its
        /// Use flags are on, in that order of precedence; otherwise Appearance applies.
        /// </summary>
        private void UpdateAppearance(bool bFocused)
        {
            if (_pProperties == null)
            {
                return;
            }

            AppearanceObject pAppearance = _pProperties.Appearance;
            AppearanceObject pState = !Enabled ? _pProperties.AppearanceDisabled : _pProperties.ReadOnly ? _pProperties.AppearanceReadOnly : bFocused ? _pProperties.AppearanceFocused : null;
            Color pBackColor = pAppearance.Options.UseBackColor ? pAppearance.BackColor : SystemColors.Window;
            Color pForeColor = pAppearance.Options.UseForeColor ? pAppearance.ForeColor : SystemColors.WindowText;

            if (pState != null && pState.Options.UseBackColor)
            {
                pBackColor = pState.BackColor;
            }

            if (pState != null && pState.Options.UseForeColor)
            {
                pForeColor = pState.ForeColor;
            }

            BackColor = pBackColor;
            ForeColor = pForeColor;
        }

        private void ShowValue(bool bEditing)
        {
            if (_pProperties == null)
            {
                return;
            }

            string strText = FormatValue(_pEditValue, bEditing);

            if (strText != base.Text)
            {
                _bShowingValue = true;
                base.Text = strText;
                _bShowingValue = false;
            }
        }

        /// <summary>
        /// The text for a value: while editing the edit mask; unfocused the display format (or the
        /// mask when UseMaskAsDisplayFormat is on).
        /// </summary>
        protected virtual string FormatValue(object pValue, bool bEditing)
        {
            MaskProperties pMask = _pProperties.Mask;
            string strDisplay = _pProperties.DisplayFormat.FormatString;
            IFormattable pFormattable = pValue as IFormattable;

            if (pValue == null || pValue == DBNull.Value)
            {
                return string.Empty;
            }

            if (pFormattable != null && IsDate)
            {
                string strPattern = bEditing ? FirstOf(pMask.EditMask, strDisplay) : FirstOf(strDisplay, pMask.EditMask);
                return pFormattable.ToString(FirstOf(strPattern, "d"), CultureInfo.CurrentCulture);
            }

            if (pFormattable != null && IsNumeric && pMask.EditMask.Length > 0 && (bEditing || pMask.UseMaskAsDisplayFormat || strDisplay.Length == 0))
            {
                return pFormattable.ToString(pMask.EditMask, CultureInfo.CurrentCulture);
            }

            if (pFormattable != null && strDisplay.Length > 0 && !bEditing)
            {
                return pFormattable.ToString(strDisplay, CultureInfo.CurrentCulture);
            }

            return Convert.ToString(pValue, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Reads the text as a value. A number keeps the runtime type of the current EditValue
        /// (decimal when there is none); a date needs the edit mask's pattern; an empty box is null.
        /// </summary>
        protected virtual bool TryParseText(string strText, out object pValue)
        {
            NumberFormatInfo pNumberFormat = NumberFormatInfo.CurrentInfo;
            pValue = null;

            if (IsNumeric)
            {
                string strNumber = strText.Replace(pNumberFormat.NumberGroupSeparator, string.Empty).Trim();
                decimal dNumber;

                if (strNumber.Length == 0)
                {
                    return true;
                }

                if (!decimal.TryParse(strNumber, NumberStyles.Number, pNumberFormat, out dNumber))
                {
                    return false;
                }

                try
                {
                    pValue = Convert.ChangeType(dNumber, _pEditValue == null ? typeof(decimal) : _pEditValue.GetType(), pNumberFormat);
                    return true;
                }
                catch (OverflowException)
                {
                    return false;
                }
            }

            if (IsDate)
            {
                DateTime dteValue;
                string[] astrPatterns = new[] { _pProperties.Mask.EditMask, _pProperties.DisplayFormat.FormatString, "d" }.Where(strPattern => strPattern.Length > 0).ToArray();

                if (strText.Trim().Length == 0)
                {
                    return true;
                }

                if (!DateTime.TryParseExact(strText.Trim(), astrPatterns, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out dteValue))
                {
                    return false;
                }

                pValue = dteValue;
                return true;
            }

            pValue = strText;
            return true;
        }

        private static string FirstOf(string strFirst, string strSecond)
        {
            return strFirst.Length > 0 ? strFirst : strSecond;
        }

        protected override void OnTextChanged(EventArgs pEventArgs)
        {
            object pValue;

            if (!_bShowingValue && _pProperties != null && TryParseText(base.Text ?? string.Empty, out pValue))
            {
                _pEditValue = pValue;
            }

            base.OnTextChanged(pEventArgs);
        }

        protected override void OnEnter(EventArgs pEventArgs)
        {
            ShowValue(true);
            base.OnEnter(pEventArgs);
        }

        /// <summary>
        /// Leaving shows the value in its display form; text that did not read as a value goes
        /// back to the last value.
        /// </summary>
        protected override void OnLeave(EventArgs pEventArgs)
        {
            ShowValue(false);
            base.OnLeave(pEventArgs);
        }

        protected override void OnGotFocus(EventArgs pEventArgs)
        {
            UpdateAppearance(true);
            base.OnGotFocus(pEventArgs);
        }

        protected override void OnLostFocus(EventArgs pEventArgs)
        {
            UpdateAppearance(false);
            base.OnLostFocus(pEventArgs);
        }

        protected override void OnEnabledChanged(EventArgs pEventArgs)
        {
            UpdateAppearance(Focused);
            base.OnEnabledChanged(pEventArgs);
        }

        /// <summary>
        /// Up and Down step the date part under the caret of a date mask.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs pKeyEventArgs)
        {
            base.OnKeyDown(pKeyEventArgs);

            if (!pKeyEventArgs.Handled && !pKeyEventArgs.Alt && IsDate && !_pProperties.ReadOnly && (pKeyEventArgs.KeyCode == Keys.Up || pKeyEventArgs.KeyCode == Keys.Down))
            {
                Spin(pKeyEventArgs.KeyCode == Keys.Up ? 1 : -1);
                pKeyEventArgs.Handled = true;
            }
        }

        /// <summary>
        /// A numeric mask takes digits and a minus sign, and a decimal separator only when the
        /// pattern shows decimals and the value is not an integer; a date mask takes digits and the
        /// pattern's separators.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs pKeyPressEventArgs)
        {
            base.OnKeyPress(pKeyPressEventArgs);

            char chKey = pKeyPressEventArgs.KeyChar;

            if (pKeyPressEventArgs.Handled || char.IsControl(chKey) || char.IsDigit(chKey))
            {
                return;
            }

            if (IsNumeric)
            {
                NumberFormatInfo pNumberFormat = NumberFormatInfo.CurrentInfo;
                bool bFraction = AllowsFraction(_pProperties.Mask.EditMask) && !(_pEditValue is int || _pEditValue is long || _pEditValue is short || _pEditValue is byte);

                pKeyPressEventArgs.Handled = !(chKey == '-' || pNumberFormat.NumberGroupSeparator.IndexOf(chKey) >= 0 || (bFraction && pNumberFormat.NumberDecimalSeparator.IndexOf(chKey) >= 0));
            }
            else if (IsDate)
            {
                pKeyPressEventArgs.Handled = char.IsLetter(chKey) || FirstOf(_pProperties.Mask.EditMask, "d").IndexOf(chKey) < 0 && chKey != '/' && chKey != '-' && chKey != ':' && chKey != '.' && chKey != ' ';
            }
        }

        private static bool AllowsFraction(string strPattern)
        {
            int nDigits;

            if (strPattern.Length > 1 && "nNfFcC".IndexOf(strPattern[0]) >= 0 && int.TryParse(strPattern.Substring(1), out nDigits))
            {
                return nDigits > 0;
            }

            return strPattern.Contains(".");
        }

        /// <summary>
        /// Adds nStep to the part of the date under the caret: year, month, day, hour, minute or second.
        /// </summary>
        protected void Spin(int nStep)
        {
            string strPattern = FirstOf(_pProperties.Mask.EditMask, "d");
            DateTime dteValue = _pEditValue is DateTime ? (DateTime)_pEditValue : DateTime.Today;
            int nAt = Math.Min(Math.Max(SelectionStart, 0), strPattern.Length - 1);
            int nCaret = SelectionStart;

            while (nAt > 0 && !char.IsLetter(strPattern[nAt]))
            {
                nAt--;
            }

            switch (strPattern[nAt])
            {
                case 'y': dteValue = dteValue.AddYears(nStep); break;
                case 'M': dteValue = dteValue.AddMonths(nStep); break;
                case 'd': dteValue = dteValue.AddDays(nStep); break;
                case 'H':
                case 'h': dteValue = dteValue.AddHours(nStep); break;
                case 'm': dteValue = dteValue.AddMinutes(nStep); break;
                default: dteValue = dteValue.AddSeconds(nStep); break;
            }

            EditValue = dteValue;
            SelectionStart = Math.Min(nCaret, Text.Length);
        }
    }

    /// <summary>
    /// A text box with buttons at its right edge (an ellipsis button by default).
    /// </summary>
    public class ButtonEdit : TextEdit
    {
        private SimpleButton[] _apButtons = new SimpleButton[0];

        public new RepositoryItemButtonEdit Properties
        {
            get { return (RepositoryItemButtonEdit)base.Properties; }
        }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemButtonEdit();
        }

        protected virtual ButtonPredefines[] DefaultButtons
        {
            get { return new[] { ButtonPredefines.Ellipsis }; }
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();

            ButtonPredefines[] apKinds = Properties.Buttons.Count > 0 ? Properties.Buttons.Select(pButton => pButton.Kind).ToArray() : DefaultButtons;

            if (apKinds.SequenceEqual(_apButtons.Select(pButton => (ButtonPredefines)pButton.Tag)))
            {
                return;
            }

            foreach (SimpleButton pButton in _apButtons)
            {
                Controls.Remove(pButton);
                pButton.Dispose();
            }

            _apButtons = apKinds.Select(pKind =>
            {
                SimpleButton pButton = new SimpleButton { Tag = pKind, Dock = DockStyle.Right, Width = 17, TabStop = false, Cursor = Cursors.Default };
                pButton.Text = pKind == ButtonPredefines.Ellipsis ? "..." : pKind == ButtonPredefines.SpinUp ? "▴" : "▾";
                pButton.Click += (pSender, pEventArgs) =>
                {
                    if (!Properties.ReadOnly && Enabled)
                    {
                        Focus();
                        OnEditorButtonClick(pKind);
                    }
                };
                return pButton;
            }).ToArray();

            Controls.AddRange(_apButtons);
        }

        /// <summary>
        /// A button was pressed; a combo button opens the drop-down, spin buttons step the value.
        /// </summary>
        protected virtual void OnEditorButtonClick(ButtonPredefines pKind)
        {
            if (pKind == ButtonPredefines.Combo)
            {
                ShowPopup();
            }
            else if (pKind == ButtonPredefines.SpinUp || pKind == ButtonPredefines.SpinDown)
            {
                Spin(pKind == ButtonPredefines.SpinUp ? 1 : -1);
            }
        }

        protected virtual void ShowPopup()
        {
        }

        /// <summary>
        /// Alt+Down and F4 open the drop-down.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs pKeyEventArgs)
        {
            base.OnKeyDown(pKeyEventArgs);

            if (!pKeyEventArgs.Handled && !Properties.ReadOnly && (pKeyEventArgs.KeyCode == Keys.F4 || (pKeyEventArgs.Alt && pKeyEventArgs.KeyCode == Keys.Down)))
            {
                ShowPopup();
                pKeyEventArgs.Handled = true;
            }
        }

        /// <summary>
        /// Shows pContent in a drop-down under the box.
        /// </summary>
        protected ToolStripDropDown DropDown(Control pContent)
        {
            ToolStripDropDown pDropDown = new ToolStripDropDown { Padding = Padding.Empty };
            pDropDown.Items.Add(new ToolStripControlHost(pContent) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = pContent.Size });
            pDropDown.Show(this, new Point(0, Height));
            pContent.Focus();

            return pDropDown;
        }
    }

    /// <summary>
    /// A box with a drop-down list of Properties.Items. Its text may also hold a value that is not
    /// in the list; Up and Down step through the list.
    /// </summary>
    public class ComboBoxEdit : ButtonEdit
    {
        public new RepositoryItemComboBox Properties
        {
            get { return (RepositoryItemComboBox)base.Properties; }
        }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemComboBox();
        }

        protected override ButtonPredefines[] DefaultButtons
        {
            get { return new[] { ButtonPredefines.Combo }; }
        }

        protected override bool TextEditorDisabled
        {
            get { return Properties.TextEditStyle == TextEditStyles.DisableTextEditor; }
        }

        /// <summary>
        /// The index of EditValue in Items; -1 clears the box.
        /// </summary>
        public int SelectedIndex
        {
            get { return Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        protected override void OnKeyDown(KeyEventArgs pKeyEventArgs)
        {
            base.OnKeyDown(pKeyEventArgs);

            if (!pKeyEventArgs.Handled && !pKeyEventArgs.Alt && !Properties.ReadOnly && Properties.Items.Count > 0 && (pKeyEventArgs.KeyCode == Keys.Up || pKeyEventArgs.KeyCode == Keys.Down))
            {
                int nIndex = SelectedIndex + (pKeyEventArgs.KeyCode == Keys.Down ? 1 : -1);
                SelectedIndex = Math.Min(Math.Max(nIndex, 0), Properties.Items.Count - 1);
                SelectAll();
                pKeyEventArgs.Handled = true;
            }
        }

        protected override void ShowPopup()
        {
            ListBox pListBox = new ListBox { Font = Font, IntegralHeight = false, Width = Math.Max(Width, 60), Height = Math.Min(Properties.Items.Count, 8) * 16 + 4 };
            pListBox.Items.AddRange(Properties.Items.ToArray());
            pListBox.SelectedIndex = SelectedIndex;

            ToolStripDropDown pDropDown = DropDown(pListBox);
            Action pPick = () =>
            {
                if (pListBox.SelectedIndex >= 0)
                {
                    SelectedIndex = pListBox.SelectedIndex;
                }
                pDropDown.Close();
                Focus();
            };

            pListBox.MouseClick += (pSender, pEventArgs) => pPick();
            pListBox.KeyDown += (pSender, pEventArgs) =>
            {
                if (pEventArgs.KeyCode == Keys.Enter)
                {
                    pPick();
                }
            };
        }
    }

    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public new RepositoryItemImageComboBox Properties
        {
            get { return (RepositoryItemImageComboBox)base.Properties; }
        }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemImageComboBox();
        }
    }

    /// <summary>
    /// A date box with a drop-down calendar. DateTime and EditValue are kept in step; an empty box
    /// reads as DateTime.MinValue.
    /// </summary>
    public class DateEdit : ButtonEdit
    {
        public new RepositoryItemDateEdit Properties
        {
            get { return (RepositoryItemDateEdit)base.Properties; }
        }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemDateEdit();
        }

        protected override ButtonPredefines[] DefaultButtons
        {
            get { return new[] { ButtonPredefines.Combo }; }
        }

        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override void ShowPopup()
        {
            // Mono's calendar draws its days only in a larger font and with room beyond
            // SingleMonthSize; it trims the size it is given to what it needs.
            MonthCalendar pCalendar = new MonthCalendar { MaxSelectionCount = 1, Font = new Font(Font.FontFamily, 11f) };
            pCalendar.Size = pCalendar.SingleMonthSize + new Size(70, 70);

            if (EditValue is DateTime)
            {
                pCalendar.SetDate(DateTime);
            }

            ToolStripDropDown pDropDown = DropDown(pCalendar);
            pCalendar.DateSelected += (pSender, pEventArgs) =>
            {
                DateTime dteTime = EditValue is DateTime ? DateTime : System.DateTime.MinValue;
                DateTime = pEventArgs.Start.Date + dteTime.TimeOfDay;
                pDropDown.Close();
                Focus();
            };
        }
    }

    /// <summary>
    /// A time box (EditValue is a DateTime) with spin buttons.
    /// </summary>
    public class TimeEdit : ButtonEdit
    {
        public new RepositoryItemTimeEdit Properties
        {
            get { return (RepositoryItemTimeEdit)base.Properties; }
        }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemTimeEdit();
        }

        protected override ButtonPredefines[] DefaultButtons
        {
            get { return new[] { ButtonPredefines.SpinDown, ButtonPredefines.SpinUp }; }
        }
    }

    /// <summary>
    /// A text box of several lines; Enter starts a new line.
    /// </summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            AcceptsReturn = true;
            ScrollBars = ScrollBars.Vertical;
        }

        public new RepositoryItemMemoEdit Properties
        {
            get { return (RepositoryItemMemoEdit)base.Properties; }
        }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemMemoEdit();
        }

        /// <summary>
        /// Focus keeps the caret where it was, unless the text was selected before (a text box
        /// would select it all).
        /// </summary>
        protected override void OnGotFocus(EventArgs pEventArgs)
        {
            int nSelectionStart = SelectionStart;
            int nSelectionLength = SelectionLength;

            base.OnGotFocus(pEventArgs);

            if (nSelectionLength == 0)
            {
                Select(nSelectionStart, 0);
            }
        }
    }
}
