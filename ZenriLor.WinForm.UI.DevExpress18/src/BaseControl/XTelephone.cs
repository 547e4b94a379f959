/*
 * Provides a phone-number entry built from an area-code drop-down and two digit-only text boxes,
 * with fixed '-' labels between them. TelephoneType decides which prefixes the drop-down offers.
 * Text reads and writes the number as a fixed-width string without dashes, and FormatText reads
 * and writes it as a dash-separated string. Key handlers on the two text boxes let only digits,
 * arrows, Backspace and Delete through. They also move focus to the last part when the middle part
 * fills, and step back across parts on Backspace at the start of a part. The constructor must
 * create the child editors before Initialize styles them and attaches the handlers, because every
 * property and handler reads those editors directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace ZenriLor.WinForm.UI.DevExpress18.BaseControl
{
    /// <summary>
    /// 전화 UI를 제공합니다.
    /// </summary>
    public class XTelephone : UserControl
    {
        #region 변 수
        /// <summary>
        /// 허용되는 컨트롤 키목록을 담고 있는 컬렉션
        /// </summary>
        protected static List<Keys> _pAllowedControlKeys = null;

        /// <summary>
        /// 허용되는 숫자키목록을 담고 있는 컬렉션
        /// </summary>
        protected static List<Keys> _pAllowedNumberKeys = null;

        /// <summary>
        /// 전용 컨트롤 선언
        /// </summary>
        protected TextEdit _teOfficeCode;
        /// <summary>
        /// Last part of the number. Like _teOfficeCode, it is limited to 4 characters by MaxLength
        /// and accepts only digits through the key handlers.
        /// </summary>
        protected TextEdit _teSubscriberCode;

        /// <summary>
        /// 디자이너 컨트롤 선언
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Prefix drop-down. Its text editor is disabled, so the user can only pick from the items
        /// TelephoneType loads; it starts with the value "미정".
        /// </summary>
        private ComboBoxEdit _cbeAreaCode;
        private LabelControl _lcSeparator1;
        private LabelControl _lcSeparator2;

        /// <summary>
        /// 읽기전용
        /// </summary>
        protected bool _bUseReadOnly;

        /// <summary>
        /// 전화종류
        /// </summary>
        protected int _nTelephoneType = -1;

        /// <summary>
        /// 현재 포커스를 가지고 있는 컨트롤
        /// </summary>
        private Control _pFocusedControl = null;
        #endregion

        #region 프로 퍼티
        /// <summary>
        /// [읽기/쓰기 전용] 읽기 전용 사용 여부를 설정 또는 가져옵니다.
        /// </summary>
        public bool UseReadOnly
        {
            get
            {
                return _bUseReadOnly;
            }
            set
            {
                // Returns early when nothing changes. Otherwise the same flag is pushed to all
                // three editors, so they lock and unlock together; the '-' labels are not
                // affected.
                if (_bUseReadOnly == value) return;

                _bUseReadOnly = value;
                _cbeAreaCode.Properties.ReadOnly = _bUseReadOnly;
                _teOfficeCode.Properties.ReadOnly = _bUseReadOnly;
                _teSubscriberCode.Properties.ReadOnly = _bUseReadOnly;
            }
        }
        /// <summary>
        /// [읽기 전용] 지역번호를 가져옵니다.
        /// </summary>
        public string AreaCode
        {
            get
            {
                // This can return "미정" when no prefix is chosen, because this getter does not
                // filter the combo text.
                return _cbeAreaCode.Text;
            }
        }
        /// <summary>
        /// [읽기/쓰기 전용] 텍스트를 설정하거나 가져옵니다.
        /// 일반텍스트는 전화번호의 '-'를 제외한 형태입니다.
        /// </summary>
        public string Text
        {
            get
            {
                // Each part is padded with spaces and cut by YSGetLeftString to widths 3, 4 and 4,
                // so every part sits at a fixed position and "미정" becomes blank. For example,
                // prefix "02", middle "1234" and last "5678" give "02 12345678", and an unset
                // prefix with "1234" and "" gives "   1234    ".
                return (_cbeAreaCode.Text.Replace("미정", string.Empty) + "   ").YSGetLeftString(3) + (_teOfficeCode.Text + "    ").YSGetLeftString(4) + (_teSubscriberCode.Text + "    ").YSGetLeftString(4);
            }
            set
            {
                // Null or empty clears all three parts; SelectedIndex -1 leaves the drop-down with
                // no chosen item.
                if (string.IsNullOrEmpty(value))
                {
                    _cbeAreaCode.SelectedIndex = -1;
                    _teOfficeCode.Text = string.Empty;
                    _teSubscriberCode.Text = string.Empty;
                }
                else if (value.Length < 4)
                {
                    // A value shorter than 4 characters is taken as a prefix only. For example,
                    // "02" selects "02" and empties both text boxes.
                    _cbeAreaCode.Text = value.Trim();
                    _teOfficeCode.Text = string.Empty;
                    _teSubscriberCode.Text = string.Empty;
                }
                else if (value.Length < 8)
                {
                    // From 4 to 7 characters, the first 3 characters are the prefix and the rest
                    // goes to the middle part. For example, "0311234" gives "031" and "1234", and
                    // "02 123" gives "02" and "123" after trimming.
                    _cbeAreaCode.Text = value.YSGetLeftString(3).Trim();
                    _teOfficeCode.Text = value.YSGetMiddleString(3, value.Length - 3).Trim();
                    _teSubscriberCode.Text = string.Empty;
                }
                else
                {
                    // For 8 characters or more, the first 3 are the prefix, YSGetMiddleString(3,
                    // 4) fills the middle part, and everything from offset 7 fills the last part.
                    // So the getter's "02 12345678" splits back into "02", "1234" and "5678".
                    _cbeAreaCode.Text = value.YSGetLeftString(3).Trim();
                    _teOfficeCode.Text = value.YSGetMiddleString(3, 4).Trim();
                    _teSubscriberCode.Text = value.YSGetMiddleString(7, value.Length - 7).Trim();
                }
            }
        }
        /// <summary>
        /// [읽기/쓰기 전용]
        /// '-'가 포함된 포맷텍스트를 설정 또는 가져옵니다.
        /// </summary>
        public string FormatText
        {
            get
            {
                // Each part is trimmed and joined with dashes. "미정" is kept here, so an unset
                // prefix reads as "미정-1234-5678", and empty parts still leave their dashes, as in
                // "02--".
                return string.Format("{0}-{1}-{2}", _cbeAreaCode.Text.Trim(), _teOfficeCode.Text.Trim(), _teSubscriberCode.Text.Trim());
            }
            set
            {
                // Any text without a dash is treated as empty and clears every part.
                if (string.IsNullOrEmpty(value) || value.Contains("-") == false)
                {
                    _cbeAreaCode.SelectedIndex = -1;
                    _teOfficeCode.Text = string.Empty;
                    _teSubscriberCode.Text = string.Empty;
                    return;
                }
                string[] pSplitText = value.Split('-');
                // Exactly three pieces are required. "02-1234" (2 pieces) and "02-12-34-56" (4
                // pieces) clear everything, while "02--5678" is accepted with an empty middle
                // part.
                if (pSplitText.Length != 3)
                {
                    _cbeAreaCode.SelectedIndex = -1;
                    _teOfficeCode.Text = string.Empty;
                    _teSubscriberCode.Text = string.Empty;
                    return;
                }

                // Pieces are assigned as given, without trimming or a digit check.
                _cbeAreaCode.Text = pSplitText[0];
                _teOfficeCode.Text = pSplitText[1];
                _teSubscriberCode.Text = pSplitText[2];
            }
        }
        /// <summary>
        /// [읽기/쓰기 전용] 전화번호 종류
        /// 1 : 일반전화
        /// 2 : 핸드폰
        /// 3 : 일반, 핸드폰
        /// 그 외 : 미정의(알수없음)
        /// </summary>
        public int TelephoneType
        {
            get
            {
                return _nTelephoneType;
            }
            set
            {
                // The field starts at -1, so assigning -1 returns here and leaves the list empty.
                // Any other undefined value reaches the default branch and fills it with the
                // single "미정" entry.
                if(_nTelephoneType == value) return;
                _nTelephoneType = value;

                // The items are cleared before refilling, so switching types does not pile up
                // entries. Every list below starts with "미정" at index 0.
                _cbeAreaCode.Properties.Items.Clear();
                switch (_nTelephoneType)
                {
                    case 1://지역전화
                        _cbeAreaCode.Properties.Items.Add("미정");
                        _cbeAreaCode.Properties.Items.Add("02");
                        _cbeAreaCode.Properties.Items.Add("031");
                        _cbeAreaCode.Properties.Items.Add("032");
                        _cbeAreaCode.Properties.Items.Add("033");
                        _cbeAreaCode.Properties.Items.Add("041");
                        _cbeAreaCode.Properties.Items.Add("042");
                        _cbeAreaCode.Properties.Items.Add("043");
                        _cbeAreaCode.Properties.Items.Add("051");
                        _cbeAreaCode.Properties.Items.Add("052");
                        _cbeAreaCode.Properties.Items.Add("053");
                        _cbeAreaCode.Properties.Items.Add("054");
                        _cbeAreaCode.Properties.Items.Add("055");
                        _cbeAreaCode.Properties.Items.Add("061");
                        _cbeAreaCode.Properties.Items.Add("062");
                        _cbeAreaCode.Properties.Items.Add("063");
                        _cbeAreaCode.Properties.Items.Add("064");
                        _cbeAreaCode.Properties.Items.Add("070");
                        break;
                    case 2://핸드폰
                        _cbeAreaCode.Properties.Items.Add("미정");
                        _cbeAreaCode.Properties.Items.Add("010");
                        _cbeAreaCode.Properties.Items.Add("011");
                        _cbeAreaCode.Properties.Items.Add("016");
                        _cbeAreaCode.Properties.Items.Add("017");
                        _cbeAreaCode.Properties.Items.Add("018");
                        _cbeAreaCode.Properties.Items.Add("019");
                        break;
                    // This case lists the mobile prefixes of case 2 and then the area prefixes of
                    // case 1, with "미정" added only once at the top.
                    case 3://지역전화, 핸드폰
                        _cbeAreaCode.Properties.Items.Add("미정");
                        _cbeAreaCode.Properties.Items.Add("010");
                        _cbeAreaCode.Properties.Items.Add("011");
                        _cbeAreaCode.Properties.Items.Add("016");
                        _cbeAreaCode.Properties.Items.Add("017");
                        _cbeAreaCode.Properties.Items.Add("018");
                        _cbeAreaCode.Properties.Items.Add("019");
                        _cbeAreaCode.Properties.Items.Add("02");
                        _cbeAreaCode.Properties.Items.Add("031");
                        _cbeAreaCode.Properties.Items.Add("032");
                        _cbeAreaCode.Properties.Items.Add("033");
                        _cbeAreaCode.Properties.Items.Add("041");
                        _cbeAreaCode.Properties.Items.Add("042");
                        _cbeAreaCode.Properties.Items.Add("043");
                        _cbeAreaCode.Properties.Items.Add("051");
                        _cbeAreaCode.Properties.Items.Add("052");
                        _cbeAreaCode.Properties.Items.Add("053");
                        _cbeAreaCode.Properties.Items.Add("054");
                        _cbeAreaCode.Properties.Items.Add("055");
                        _cbeAreaCode.Properties.Items.Add("061");
                        _cbeAreaCode.Properties.Items.Add("062");
                        _cbeAreaCode.Properties.Items.Add("063");
                        _cbeAreaCode.Properties.Items.Add("064");
                        _cbeAreaCode.Properties.Items.Add("070");
                        break;
                    default:
                        _cbeAreaCode.Properties.Items.Add("미정");
                        break;

                }
            }
        }
        #endregion

        #region 생 성 자/파괴자
        /// <summary>
        /// 정적 생성자
        /// </summary>
        static XTelephone()
        {
            // These lists are built once for the type and shared by every instance.
            // TextEdit_KeyDown checks them to decide which KeyCodes may reach the text boxes.
            _pAllowedControlKeys = new List<Keys>();
            _pAllowedNumberKeys = new List<Keys>();

            // Navigation and deletion keys. They pass KeyDown without being treated as digits, so
            // the editor handles them normally unless the Backspace rule below applies.
            _pAllowedControlKeys.Add(Keys.Left);
            _pAllowedControlKeys.Add(Keys.Up);
            _pAllowedControlKeys.Add(Keys.Right);
            _pAllowedControlKeys.Add(Keys.Down);
            _pAllowedControlKeys.Add(Keys.Back);
            _pAllowedControlKeys.Add(Keys.Delete);

            // Top-row digits and keypad digits are listed separately because they have different
            // KeyCode values.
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
        /// 생성자
        /// </summary>
        public XTelephone()
        {
            // The order matters: Initialize sets appearance and attaches handlers on the editors
            // that InitializeComponent has just created.
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// 안전한 해제
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose; base.Dispose then
            // releases the control and its child editors.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 초 기 화
        /// <summary>
        /// 디자이너 컨트롤을 생성하고 배치합니다.
        /// </summary>
        private void InitializeComponent()
        {
            this._cbeAreaCode = new ComboBoxEdit();
            this._lcSeparator1 = new LabelControl();
            this._teOfficeCode = new TextEdit();
            this._lcSeparator2 = new LabelControl();
            this._teSubscriberCode = new TextEdit();
            ((ISupportInitialize)(this._cbeAreaCode.Properties)).BeginInit();
            ((ISupportInitialize)(this._teOfficeCode.Properties)).BeginInit();
            ((ISupportInitialize)(this._teSubscriberCode.Properties)).BeginInit();
            this.SuspendLayout();
            //
            // _cbeAreaCode
            //
            this._cbeAreaCode.Dock = DockStyle.Left;
            this._cbeAreaCode.EditValue = "미정";
            this._cbeAreaCode.Location = new System.Drawing.Point(0, 0);
            this._cbeAreaCode.Name = "_cbeAreaCode";
            this._cbeAreaCode.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this._cbeAreaCode.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this._cbeAreaCode.Size = new System.Drawing.Size(50, 21);
            this._cbeAreaCode.TabIndex = 0;
            //
            // _lcSeparator1
            //
            this._lcSeparator1.Appearance.Options.UseTextOptions = true;
            this._lcSeparator1.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this._lcSeparator1.AutoSizeMode = LabelAutoSizeMode.None;
            this._lcSeparator1.Dock = DockStyle.Left;
            this._lcSeparator1.Location = new System.Drawing.Point(50, 0);
            this._lcSeparator1.Name = "_lcSeparator1";
            this._lcSeparator1.Size = new System.Drawing.Size(10, 21);
            this._lcSeparator1.TabIndex = 5;
            this._lcSeparator1.Text = "-";
            //
            // _teOfficeCode
            //
            this._teOfficeCode.Dock = DockStyle.Left;
            this._teOfficeCode.EditValue = "";
            this._teOfficeCode.Location = new System.Drawing.Point(60, 0);
            this._teOfficeCode.Name = "_teOfficeCode";
            this._teOfficeCode.Properties.MaxLength = 4;
            this._teOfficeCode.Size = new System.Drawing.Size(41, 21);
            this._teOfficeCode.TabIndex = 6;
            //
            // _lcSeparator2
            //
            this._lcSeparator2.Appearance.Options.UseTextOptions = true;
            this._lcSeparator2.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this._lcSeparator2.AutoSizeMode = LabelAutoSizeMode.None;
            this._lcSeparator2.Dock = DockStyle.Left;
            this._lcSeparator2.Location = new System.Drawing.Point(101, 0);
            this._lcSeparator2.Name = "_lcSeparator2";
            this._lcSeparator2.Size = new System.Drawing.Size(10, 21);
            this._lcSeparator2.TabIndex = 7;
            this._lcSeparator2.Text = "-";
            //
            // _teSubscriberCode
            //
            this._teSubscriberCode.Dock = DockStyle.Left;
            this._teSubscriberCode.EditValue = "";
            this._teSubscriberCode.Location = new System.Drawing.Point(111, 0);
            this._teSubscriberCode.Name = "_teSubscriberCode";
            this._teSubscriberCode.Properties.MaxLength = 4;
            this._teSubscriberCode.Size = new System.Drawing.Size(41, 21);
            this._teSubscriberCode.TabIndex = 8;
            //
            // XTelephone
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this._teSubscriberCode);
            this.Controls.Add(this._lcSeparator2);
            this.Controls.Add(this._teOfficeCode);
            this.Controls.Add(this._lcSeparator1);
            this.Controls.Add(this._cbeAreaCode);
            this.Name = "XTelephone";
            this.Size = new System.Drawing.Size(155, 21);
            ((ISupportInitialize)(this._cbeAreaCode.Properties)).EndInit();
            ((ISupportInitialize)(this._teOfficeCode.Properties)).EndInit();
            ((ISupportInitialize)(this._teSubscriberCode.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 컨트롤의 초기값을 설정합니다.
        /// </summary>
        protected virtual void Initialize()
        {
            // All three editors get the same look: text vertically centered, a yellow background
            // while focused, and a grey background when read-only or disabled.
            _cbeAreaCode.Properties.Appearance.Options.UseTextOptions = true;
            _cbeAreaCode.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Default;
            _cbeAreaCode.Properties.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            _cbeAreaCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            _cbeAreaCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            _cbeAreaCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            _cbeAreaCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            _cbeAreaCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            _cbeAreaCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            _teOfficeCode.Margin = new Padding(0);
            _teOfficeCode.Properties.Appearance.Options.UseTextOptions = true;
            _teOfficeCode.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Default;
            _teOfficeCode.Properties.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            _teOfficeCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            _teOfficeCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            _teOfficeCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            _teOfficeCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            _teOfficeCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            _teOfficeCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            _teSubscriberCode.Margin = new Padding(0);
            _teSubscriberCode.Properties.Appearance.Options.UseTextOptions = true;
            _teSubscriberCode.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Default;
            _teSubscriberCode.Properties.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            _teSubscriberCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            _teSubscriberCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            _teSubscriberCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            _teSubscriberCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            _teSubscriberCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            _teSubscriberCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;

            //컴포넌트 이벤트 등록
            _cbeAreaCode.GotFocus += this.Control_GotFocus;
            // Only the two text boxes get key filtering, because the drop-down's text editor is
            // disabled. All three editors report focus to Control_GotFocus.
            _teOfficeCode.KeyDown += TextEdit_KeyDown;
            _teOfficeCode.KeyPress += TextEdit_KeyPress;
            _teOfficeCode.GotFocus += this.Control_GotFocus;
            _teSubscriberCode.KeyDown += TextEdit_KeyDown;
            _teSubscriberCode.KeyPress += TextEdit_KeyPress;
            _teSubscriberCode.GotFocus += this.Control_GotFocus;
        }
        #endregion

        #region 이 벤 트 처 리 부
        /// <summary>
        /// 컨트롤의 GotFocus이벤트 처리기
        /// </summary>
        /// <param name="pEventArgs"></param>
        protected override void OnGotFocus(EventArgs pEventArgs)
        {
            base.OnGotFocus(pEventArgs);
            // When focus lands on the user control itself, it is passed to the prefix drop-down,
            // so entry always starts at the first part.
            _cbeAreaCode.Focus();
        }

        /// <summary>
        /// 컨트롤의 LostFocus이벤트 처리기
        /// </summary>
        /// <param name="pEventArgs"></param>
        protected override void OnLostFocus(EventArgs pEventArgs)
        {
            base.OnLostFocus(pEventArgs);
            // Clears the child recorded by Control_GotFocus once focus leaves the user control.
            _pFocusedControl = null;
        }

        /// <summary>
        /// 컨트롤의 GotFocus이벤트 처리기
        /// </summary>
        /// <param name="pSender"></param>
        /// <param name="pEventArgs"></param>
        private void Control_GotFocus(object pSender, EventArgs pEventArgs)
        {
            // Records which child editor last received focus; the cast yields null if the sender
            // is not a Control.
            _pFocusedControl = pSender as Control;
        }

        /// <summary>
        /// TextEdit 컨트롤의 KeyPress 이벤트 처리기
        /// </summary>
        /// <param name="pSender"></param>
        /// <param name="pKeyPressEventArgs"></param>
        private void TextEdit_KeyPress(object pSender, KeyPressEventArgs pKeyPressEventArgs)
        {
            // KeyPress sees the produced character rather than the key, so it catches what KeyDown
            // lets through. For example, Shift+1 passes KeyDown as KeyCode D1 but arrives here as
            // '!', which is outside '0'..'9'. It is marked Handled, so it is not inserted, while
            // Backspace (character 8) goes through.
            if (pKeyPressEventArgs.KeyChar != (char)Keys.Back)
            {
                if (pKeyPressEventArgs.KeyChar < '0' || pKeyPressEventArgs.KeyChar > '9')
                {
                    pKeyPressEventArgs.Handled = true;
                }
            }
        }

        /// <summary>
        /// TextEdit 컨트롤의 KeyDown 이벤트 처리기
        /// </summary>
        /// <param name="pSender"></param>
        /// <param name="pKeyEventArgs"></param>
        private void TextEdit_KeyDown(object pSender, KeyEventArgs pKeyEventArgs)
        {
            // Keys in neither list are dropped here together with their KeyPress through
            // SuppressKeyPress, so letters, '-' and similar keys never reach the text box.
            if (_pAllowedControlKeys.Contains(pKeyEventArgs.KeyCode) == false && _pAllowedNumberKeys.Contains(pKeyEventArgs.KeyCode) == false)
            {
                pKeyEventArgs.SuppressKeyPress = true;
                return;
            }

            TextEdit pSenderTextEdit = pSender as TextEdit;

            if (_pAllowedNumberKeys.Contains(pKeyEventArgs.KeyCode))
            {
                // KeyDown runs before the digit is inserted, so this test fires when the caret
                // sits on the last free slot. With MaxLength 4, that is SelectionStart 3, for
                // example after typing "123" into the middle part. Focus then moves to the start
                // of the last part; the last part has no following field, so it has no such jump.
                if (pSenderTextEdit.SelectionStart == pSenderTextEdit.Properties.MaxLength - 1 && pSenderTextEdit == _teOfficeCode)
                {
                    _teSubscriberCode.Focus();
                    _teSubscriberCode.SelectionStart = 0;
                    _teSubscriberCode.SelectionLength = 0;
                }

                pKeyEventArgs.Handled = true;
                return;
            }
            else if (pKeyEventArgs.KeyCode == Keys.Back && pSenderTextEdit.SelectionStart == 0 && pSenderTextEdit.SelectionLength == 0)
            {
                // Backspace with the caret at the very start of the middle part, and nothing
                // selected, moves focus back to the prefix drop-down without changing any text.
                if (pSenderTextEdit == _teOfficeCode)
                {
                    _cbeAreaCode.Focus();
                }
                if (pSenderTextEdit == _teSubscriberCode)
                {
                    // Backspace at the start of the last part deletes the middle part's final
                    // character and puts the caret at its end. For example, "1234" becomes "123"
                    // with SelectionStart 3. Math.Max keeps the length at 0 when the middle part
                    // is already empty.
                    _teOfficeCode.Text = _teOfficeCode.Text.YSGetLeftString(Math.Max(0, _teOfficeCode.Text.Length - 1));
                    _teOfficeCode.Focus();
                    _teOfficeCode.SelectionStart = _teOfficeCode.Text.Length;
                    _teOfficeCode.SelectionLength = 0;
                }

                // Backspace anywhere else, and Left, Up, Right, Down and Delete, skip both
                // branches and keep the editor's default handling.
                pKeyEventArgs.Handled = true;
                return;
            }
        }
        #endregion
    }
}
