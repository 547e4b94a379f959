/*
 * A WinForms user control that edits one code as three DevExpress TextEdit boxes, 3, 2 and 5
 * characters wide, with "-" labels between them. KeyDown checks each key against two static key
 * lists, moves focus forward when the caret reaches a box's last slot, and steps back on Backspace
 * at a box's start. KeyPress then drops any character that is not a digit or Backspace. Text joins
 * the boxes into fixed-width pieces, and FormatText joins them with hyphens. Both setters split a
 * string back across the boxes, and UseReadOnly switches all three boxes together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZenriLor.WinForm.UI.DevExpress18.BaseControl
{
    /// <summary>
    /// 서비스 업종코드.
    /// </summary>
    public class XBusinessCode : UserControl
    {
        /// <summary>
        /// Fills the shared key lists once per type, before any instance exists. Every box of every
        /// instance checks against these same lists, so a derived class that changes them affects
        /// all instances.
        /// </summary>
        static XBusinessCode()
        {
            _pAllowedControlKeys = new List<Keys>();
            _pAllowedNumberKeys = new List<Keys>();

            _pAllowedControlKeys.Add(Keys.Left);
            _pAllowedControlKeys.Add(Keys.Up);
            _pAllowedControlKeys.Add(Keys.Right);
            _pAllowedControlKeys.Add(Keys.Down);
            _pAllowedControlKeys.Add(Keys.Back);
            _pAllowedControlKeys.Add(Keys.Delete);

            _pAllowedNumberKeys.Add(Keys.D0);
            _pAllowedNumberKeys.Add(Keys.D1);
            _pAllowedNumberKeys.Add(Keys.D2);
            _pAllowedNumberKeys.Add(Keys.D3);
            _pAllowedNumberKeys.Add(Keys.D4);
            _pAllowedNumberKeys.Add(Keys.D5);
            _pAllowedNumberKeys.Add(Keys.D6);
            _pAllowedNumberKeys.Add(Keys.D7);
            _pAllowedNumberKeys.Add(Keys.D8);
            _pAllowedNumberKeys.Add(Keys.D9);
            _pAllowedNumberKeys.Add(Keys.NumPad0);
            _pAllowedNumberKeys.Add(Keys.NumPad1);
            _pAllowedNumberKeys.Add(Keys.NumPad2);
            _pAllowedNumberKeys.Add(Keys.NumPad3);
            _pAllowedNumberKeys.Add(Keys.NumPad4);
            _pAllowedNumberKeys.Add(Keys.NumPad5);
            _pAllowedNumberKeys.Add(Keys.NumPad6);
            _pAllowedNumberKeys.Add(Keys.NumPad7);
            _pAllowedNumberKeys.Add(Keys.NumPad8);
            _pAllowedNumberKeys.Add(Keys.NumPad9);
        }

        /// <summary>
        /// 기본 생성자.
        /// </summary>
        public XBusinessCode()
        {
            // InitializeComponent must run first because Initialize uses _teGroup1 to _teGroup3,
            // which stay null until the designer code creates them.
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Gives each box the same look: grey when disabled or read-only, yellow when focused. It
        /// then attaches all three boxes to one set of handlers, which tell the boxes apart by
        /// comparing the sender. An override that skips the base call leaves the boxes without key
        /// filtering or caret movement.
        /// </summary>
        protected virtual void Initialize()
        {
            _teGroup1.Margin = new Padding(0, 0, 0, 0);
            _teGroup1.Properties.Appearance.Options.UseTextOptions = true;
            _teGroup1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Default;
            _teGroup1.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            _teGroup1.Properties.AppearanceDisabled.BackColor = Color.FromArgb(224, 224, 224);
            _teGroup1.Properties.AppearanceDisabled.Options.UseBackColor = true;
            _teGroup1.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 255, 128);
            _teGroup1.Properties.AppearanceFocused.Options.UseBackColor = true;
            _teGroup1.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(224, 224, 224);
            _teGroup1.Properties.AppearanceReadOnly.Options.UseBackColor = true;

            _teGroup2.Margin = new Padding(0, 0, 0, 0);
            _teGroup2.Properties.Appearance.Options.UseTextOptions = true;
            _teGroup2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Default;
            _teGroup2.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            _teGroup2.Properties.AppearanceDisabled.BackColor = Color.FromArgb(224, 224, 224);
            _teGroup2.Properties.AppearanceDisabled.Options.UseBackColor = true;
            _teGroup2.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 255, 128);
            _teGroup2.Properties.AppearanceFocused.Options.UseBackColor = true;
            _teGroup2.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(224, 224, 224);
            _teGroup2.Properties.AppearanceReadOnly.Options.UseBackColor = true;

            _teGroup3.Margin = new Padding(0, 0, 0, 0);
            _teGroup3.Properties.Appearance.Options.UseTextOptions = true;
            _teGroup3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Default;
            _teGroup3.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            _teGroup3.Properties.AppearanceDisabled.BackColor = Color.FromArgb(224, 224, 224);
            _teGroup3.Properties.AppearanceDisabled.Options.UseBackColor = true;
            _teGroup3.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 255, 128);
            _teGroup3.Properties.AppearanceFocused.Options.UseBackColor = true;
            _teGroup3.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(224, 224, 224);
            _teGroup3.Properties.AppearanceReadOnly.Options.UseBackColor = true;

            _teGroup1.KeyDown += TextEdit_KeyDown;
            _teGroup1.KeyPress += TextEdit_KeyPress;
            _teGroup1.GotFocus += Control_GotFocus;
            _teGroup2.KeyDown += TextEdit_KeyDown;
            _teGroup2.KeyPress += TextEdit_KeyPress;
            _teGroup2.GotFocus += Control_GotFocus;
            _teGroup3.KeyDown += TextEdit_KeyDown;
            _teGroup3.KeyPress += TextEdit_KeyPress;
            _teGroup3.GotFocus += Control_GotFocus;
        }

        /// <summary>
        /// Focus given to the control itself is passed on to the first box, so entering the control
        /// always starts at the first segment.
        /// </summary>
        protected override void OnGotFocus(EventArgs pEventArgs)
        {
            base.OnGotFocus(pEventArgs);
            _teGroup1.Focus();
        }

        protected override void OnLostFocus(EventArgs pEventArgs)
        {
            base.OnLostFocus(pEventArgs);
            _pFocusedControl = null;
        }

        /// <summary>
        /// Records which box last got focus. OnLostFocus clears it, and nothing else in this class
        /// reads it.
        /// </summary>
        private void Control_GotFocus(object pSender, EventArgs pEventArgs)
        {
            _pFocusedControl = pSender as Control;
        }

        private void TextEdit_KeyDown(object pSender, KeyEventArgs pKeyEventArgs)
        {
            // A key in neither list, such as a letter, Space, Home or End, is dropped here.
            // SuppressKeyPress also stops the KeyPress event for that key.
            if (!_pAllowedControlKeys.Contains(pKeyEventArgs.KeyCode) && !_pAllowedNumberKeys.Contains(pKeyEventArgs.KeyCode))
            {
                pKeyEventArgs.SuppressKeyPress = true;
                return;
            }

            TextEdit pTextBox = pSender as TextEdit;

            if (_pAllowedNumberKeys.Contains(pKeyEventArgs.KeyCode))
            {
                // The check runs before the digit is inserted, so it looks at the caret, not the
                // text length. Example: the first box has MaxLength 3 and holds "12" with the
                // caret at 2, so pressing a digit moves focus to the second box with the caret at
                // 0. The third box has no next box, so nothing moves there.
                if (pTextBox.SelectionStart == (pTextBox.Properties.MaxLength - 1))
                {
                    if (pTextBox == _teGroup1)
                    {
                        _teGroup2.Focus();
                        _teGroup2.SelectionStart = 0;
                        _teGroup2.SelectionLength = 0;
                    }
                    else if (pTextBox == _teGroup2)
                    {
                        _teGroup3.Focus();
                        _teGroup3.SelectionStart = 0;
                        _teGroup3.SelectionLength = 0;
                    }
                }
                pKeyEventArgs.Handled = true;
            }

            // Backspace with the caret at the start and nothing selected steps into the previous
            // box and removes its last character. Example: the second box is empty and the first
            // holds "123", so the first box becomes "12" with the caret at 2. Math.Max keeps the
            // length at 0 when the previous box is already empty. In the first box, Backspace at
            // the start is only marked handled.
            if (pKeyEventArgs.KeyCode == Keys.Back && pTextBox.SelectionStart == 0 && pTextBox.SelectionLength == 0)
            {
                if (pTextBox == _teGroup2)
                {
                    _teGroup1.Text = _teGroup1.Text.YSGetLeftString(Math.Max(0, _teGroup1.Text.Length - 1));
                    _teGroup1.Focus();
                    _teGroup1.SelectionStart = _teGroup1.Text.Length;
                    _teGroup1.SelectionLength = 0;
                }
                else if (pTextBox == _teGroup3)
                {
                    _teGroup2.Text = _teGroup2.Text.YSGetLeftString(Math.Max(0, _teGroup2.Text.Length - 1));
                    _teGroup2.Focus();
                    _teGroup2.SelectionStart = _teGroup2.Text.Length;
                    _teGroup2.SelectionLength = 0;
                }
                pKeyEventArgs.Handled = true;
            }
        }

        private void TextEdit_KeyPress(object pSender, KeyPressEventArgs pKeyPressEventArgs)
        {
            // (char)Keys.Back is the backspace character, which must pass. This second filter
            // matters because KeyDown judges only KeyCode. Shift+1 has KeyCode D1 and passes
            // KeyDown, but its "!" character is rejected here.
            if (pKeyPressEventArgs.KeyChar != (char)Keys.Back)
            {
                if (pKeyPressEventArgs.KeyChar < '0' || pKeyPressEventArgs.KeyChar > '9')
                {
                    pKeyPressEventArgs.Handled = true;
                }
            }
        }

        #region IDisposable.

        /*************************************************************************************************
        * 해  설 : 리소스 해제.
        *           Dispose(true);와 GC.SuppressFinalize(this);가 호출됨.
        *   매개변수 :
        *       disposing : 관리 관련 해제(사용자의 호출 등) true, 가베지 컬렉터에 의한 해제 : false.
        *   반 환 값 : 없음.
        *************************************************************************************************/
        protected override void Dispose(bool disposing)
        {
      
            // Disposes the designer container when one exists and disposal is explicit. The child
            // editors are disposed by the base class through the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// All five children dock Left, and the control added last is docked first, so adding
        /// _teGroup1 last places it leftmost. The MaxLength values 3, 2 and 5 set the segment
        /// widths that the Text getter and setter rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this._teGroup1 = new DevExpress.XtraEditors.TextEdit();
            this._lcSeparator1 = new DevExpress.XtraEditors.LabelControl();
            this._teGroup2 = new DevExpress.XtraEditors.TextEdit();
            this._lcSeparator2 = new DevExpress.XtraEditors.LabelControl();
            this._teGroup3 = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this._teGroup1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._teGroup2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._teGroup3.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _teGroup1
            // 
            this._teGroup1.Dock = System.Windows.Forms.DockStyle.Left;
            this._teGroup1.EditValue = "";
            this._teGroup1.Location = new System.Drawing.Point(0, 0);
            this._teGroup1.Name = "_teGroup1";
            this._teGroup1.Properties.MaxLength = 3;
            this._teGroup1.Size = new System.Drawing.Size(33, 21);
            this._teGroup1.TabIndex = 0;
            // 
            // _lcSeparator1
            // 
            this._lcSeparator1.Appearance.Options.UseTextOptions = true;
            this._lcSeparator1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._lcSeparator1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._lcSeparator1.Dock = System.Windows.Forms.DockStyle.Left;
            this._lcSeparator1.Location = new System.Drawing.Point(33, 0);
            this._lcSeparator1.Name = "_lcSeparator1";
            this._lcSeparator1.Size = new System.Drawing.Size(10, 21);
            this._lcSeparator1.TabIndex = 1;
            this._lcSeparator1.Text = "-";
            // 
            // _teGroup2
            // 
            this._teGroup2.Dock = System.Windows.Forms.DockStyle.Left;
            this._teGroup2.EditValue = "";
            this._teGroup2.Location = new System.Drawing.Point(43, 0);
            this._teGroup2.Name = "_teGroup2";
            this._teGroup2.Properties.MaxLength = 2;
            this._teGroup2.Size = new System.Drawing.Size(25, 21);
            this._teGroup2.TabIndex = 2;
            // 
            // _lcSeparator2
            // 
            this._lcSeparator2.Appearance.Options.UseTextOptions = true;
            this._lcSeparator2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._lcSeparator2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._lcSeparator2.Dock = System.Windows.Forms.DockStyle.Left;
            this._lcSeparator2.Location = new System.Drawing.Point(68, 0);
            this._lcSeparator2.Name = "_lcSeparator2";
            this._lcSeparator2.Size = new System.Drawing.Size(10, 21);
            this._lcSeparator2.TabIndex = 3;
            this._lcSeparator2.Text = "-";
            // 
            // _teGroup3
            // 
            this._teGroup3.Dock = System.Windows.Forms.DockStyle.Left;
            this._teGroup3.EditValue = "";
            this._teGroup3.Location = new System.Drawing.Point(78, 0);
            this._teGroup3.Name = "_teGroup3";
            this._teGroup3.Properties.MaxLength = 5;
            this._teGroup3.Size = new System.Drawing.Size(49, 21);
            this._teGroup3.TabIndex = 4;
            // 
            // XBusinessCode
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._teGroup3);
            this.Controls.Add(this._lcSeparator2);
            this.Controls.Add(this._teGroup2);
            this.Controls.Add(this._lcSeparator1);
            this.Controls.Add(this._teGroup1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "XBusinessCode";
            this.Size = new System.Drawing.Size(130, 21);
            ((System.ComponentModel.ISupportInitialize)(this._teGroup1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._teGroup2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._teGroup3.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Field.

        /// <summary>
        /// Shared, protected and static: keys that KeyDown lets through without a digit check.
        /// </summary>
        protected static List<Keys> _pAllowedControlKeys;
        /// <summary>
        /// Top-row and numeric-keypad digit keys. KeyDown treats these as the keys that can trigger
        /// the move to the next box.
        /// </summary>
        protected static List<Keys> _pAllowedNumberKeys;

        private Control _pFocusedControl;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Backing value for UseReadOnly. It starts false, matching editable boxes.
        /// </summary>
        protected bool _bUseReadOnly;

        private LabelControl _lcSeparator1;
        private LabelControl _lcSeparator2;
        protected TextEdit _teGroup1;
        protected TextEdit _teGroup2;
        protected TextEdit _teGroup3;
        #endregion

        #region Property.

        public bool UseReadOnly
        {
            get
            {
                return _bUseReadOnly;
            }
            set
            {
                // An unchanged value returns early. Otherwise the same flag goes to all three
                // boxes. Setting a box's ReadOnly directly does not update this field.
                if (_bUseReadOnly == value)
                {
                    return;
                }

                _bUseReadOnly = value;
                _teGroup1.Properties.ReadOnly = _bUseReadOnly;
                _teGroup2.Properties.ReadOnly = _bUseReadOnly;
                _teGroup3.Properties.ReadOnly = _bUseReadOnly;
            }
        }

        /// <summary>
        /// Not declared override, so code that holds the control as a Control or UserControl
        /// reaches the base Text, not this one.
        /// </summary>
        public string Text
        {
            get
            {
                // Each box is trimmed, padded with as many spaces as its width, and cut with
                // YSGetLeftString at widths 3, 2 and 5. Positions in the result therefore line up
                // with the segments, which is the layout the setter slices at offsets 0, 3 and 5.
                return (_teGroup1.Text.Trim() + "   ").YSGetLeftString(3) + (_teGroup2.Text.Trim() + "  ").YSGetLeftString(2) + (_teGroup3.Text.Trim() + "     ").YSGetLeftString(5);
            }
            set
            {
                // Null and empty both clear every box.
                if (string.IsNullOrEmpty(value))
                {
                    _teGroup1.Text = string.Empty;
                    _teGroup2.Text = string.Empty;
                    _teGroup3.Text = string.Empty;
                    return;
                }

                // A value of up to three characters goes entirely into the first segment. The
                // other segments are cleared.
                if (value.Length < 4)
                {
                    _teGroup1.Text = value.Trim();
                    _teGroup2.Text = string.Empty;
                    _teGroup3.Text = string.Empty;
                    return;
                }

                // With four or five characters, the first three go to the first segment and the
                // remaining one or two go to the second. The third segment is cleared.
                if (value.Length < 6)
                {
                    _teGroup1.Text = value.YSGetLeftString(3).Trim();
                    _teGroup2.Text = value.YSGetMiddleString(3, value.Length - 3).Trim();
                    _teGroup3.Text = string.Empty;
                    return;
                }

                // Six or more characters are sliced at fixed offsets. Each piece is trimmed, so
                // the spaces the getter adds for short segments are removed again.
                _teGroup1.Text = value.YSGetLeftString(3).Trim();
                _teGroup2.Text = value.YSGetMiddleString(3, 2).Trim();
                _teGroup3.Text = value.YSGetMiddleString(5, 5).Trim();
            }
        }

        public string FormatText
        {
            get
            {
                // Empty boxes give "--". Pieces keep their own lengths, so the result has no fixed
                // width.
                return string.Format("{0}-{1}-{2}", _teGroup1.Text.Trim(), _teGroup2.Text.Trim(), _teGroup3.Text.Trim());
            }
            set
            {
                // Without a hyphen, the boxes are cleared rather than split by position as Text
                // does.
                if (string.IsNullOrEmpty(value) || !value.Contains("-"))
                {
                    _teGroup1.Text = string.Empty;
                    _teGroup2.Text = string.Empty;
                    _teGroup3.Text = string.Empty;
                    return;
                }

                string[] vValues = value.Split(new[] { '-' });
                // Exactly three parts are required. "123-45-67890" fills the boxes, while "1-2" or
                // "1-2-3-4" clears them all.
                if (vValues.Length != 3)
                {
                    _teGroup1.Text = string.Empty;
                    _teGroup2.Text = string.Empty;
                    _teGroup3.Text = string.Empty;
                    return;
                }

                // Parts are assigned as they are, with no trimming and no digit check. The key
                // filters apply only to keyboard input.
                _teGroup1.Text = vValues[0];
                _teGroup2.Text = vValues[1];
                _teGroup3.Text = vValues[2];
            }
        }
        #endregion
    }
}
