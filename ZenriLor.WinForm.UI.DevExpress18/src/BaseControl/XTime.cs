/*
 * A DevExpress TimeEdit that shows and edits times as HH:mm:ss and colours its background when
 * focused, disabled or read-only. It also maps Enter and Escape to buttons assigned by the host
 * form. The constructor creates the component container, then calls Initialize. Initialize applies
 * the appearance once, turns on Enter-to-Tab and applies the mask through SetMask. Changing
 * MaskType later runs SetMask again. Exceptions other than ExceptionManager are wrapped in an
 * ExceptionManager that carries the method name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace ZenriLor.WinForm.UI.DevExpress18.BaseControl
{
    [ToolboxItem(true)]
    public class XTime : DevExpress.XtraEditors.TimeEdit
    {
        /// <summary>
        /// Starts at 1, the only value SetMask acts on, so a new control gets the HH:mm:ss format
        /// during Initialize.
        /// </summary>
        protected int _nMaskType = 1;

        /// <summary>
        /// Public read-only member variable's Define..
        /// </summary>
        #region [Public read-only]
        public bool UseReadOnly
        {
            get
            {
                return this.Properties.ReadOnly;
            }
            set
            {
                this.Properties.ReadOnly = value;
            }
        }

        public int MaskType
        {
            get
            {
                return _nMaskType;
            }
            set
            {
                // Assigning the current value returns here without calling SetMask, so setting 1
                // on a fresh control keeps any Size the designer gave it.
                if (this._nMaskType == value)
                {
                    return;
                }

                this._nMaskType = value;
                // SetMask also sets Size to 90x21, so switching back to 1 from another value
                // overwrites a custom size.
                SetMask(_nMaskType);
            }
        }
        #endregion

        /// <summary>
        /// Public member variable's Define..
        /// </summary>
        #region [Public]

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// When set, Enter clicks this button, and the Enter-to-Tab behaviour is skipped.
        /// </summary>
        protected SimpleButton _sbCommandButton;
        /// <summary>
        /// When set, Escape clicks this button. When null, Escape only reaches the base editor.
        /// </summary>
        protected SimpleButton _sbCancelButton;
        /// <summary>
        /// Lets Initialize run its setup once, even if a derived class calls it again.
        /// </summary>
        private bool _bInitialized_XTime;
        /// <summary>
        /// Initialize sets this to true, so by default Enter moves focus unless a CommandButton is
        /// assigned.
        /// </summary>
        private bool _bUseEnterFocus;

        public SimpleButton CommandButton
        {
            get
            {
                return _sbCommandButton;
            }
            set
            {
                _sbCommandButton = value;
            }
        }

        public SimpleButton CancelButton
        {
            get
            {
                return _sbCancelButton;
            }
            set
            {
                _sbCancelButton = value;
            }
        }

        public bool UseEnterFocus
        {
            get
            {
                return _bUseEnterFocus;
            }
            set
            {
                _bUseEnterFocus = value;
            }
        }
        #endregion

        #region [Constructors]
        public XTime()
            : base()
        {
            // Initialize is virtual and called from the constructor, so a derived override runs
            // before the derived constructor body.
            InitializeComponent();
            Initialize();
        }
        #endregion

        #region [Public Virtual Methods]

        protected override void OnGotFocus(EventArgs pEventArgs)
        {
            try
            {
                // Selects the whole time before the base handler runs, so typing after entering
                // the field replaces the value.
                this.SelectAll();

                base.OnGotFocus(pEventArgs);
            }
            catch (ExceptionManager pException)
            {
                throw (pException);
            }
            catch (System.Exception ex)
            {
                // Create Default Exception.
                throw (new ExceptionManager(this, "OnGotFocus(pEventArgs)", ex));
            }
        }

        protected override void OnKeyDown(KeyEventArgs pKeyEventArgs)
        {
            try
            {
                // Both branches fall through to base.OnKeyDown, so the editor and KeyDown
                // subscribers still receive Enter and Escape.
                switch (pKeyEventArgs.KeyCode)
                {
                    case System.Windows.Forms.Keys.Return:
                        // CommandButton takes precedence. Only with no button and UseEnterFocus
                        // true does Enter send a Tab, which moves focus to the next control in tab
                        // order.
                        if (_sbCommandButton != null)
                        {
                            _sbCommandButton.PerformClick();
                        }
                        else if (_bUseEnterFocus == true)
                        {
                            // Enter key 입력처리 추가..
                            SendKeys.Send("{TAB}");
                        }
                        break;
                    case System.Windows.Forms.Keys.Escape:
                        if (_sbCancelButton != null)
                        {
                            _sbCancelButton.PerformClick();
                        }
                        break;
                }

                base.OnKeyDown(pKeyEventArgs);
            }
            catch (ExceptionManager pException)
            {
                throw (pException);
            }
            catch (System.Exception ex)
            {
                // Create Default Exception.
                throw (new ExceptionManager(this, "OnKeyDown(pKeyEventArgs)", ex));
            }
        }

        #endregion

        #region [Protected Virtual Methods]

        protected virtual void Initialize()
        {
            try
            {
                // Guards against reapplying the appearance and resetting UseEnterFocus if
                // Initialize runs again.
                if (this._bInitialized_XTime == false)
                {
                    this.Margin = new Padding(0, 0, 0, 0);

                    // UseTextOptions must be true for the alignment settings below to take effect.
                    this.Properties.Appearance.Options.UseTextOptions = true;
                    this.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Default;
                    this.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Default;

                    // 배경 색상 숫자 입력..
                    this.Properties.AppearanceDisabled.BackColor = Color.FromArgb(224, 224, 224);
                    // Each UseBackColor flag must be true, or DevExpress ignores the BackColor set
                    // for that state.
                    this.Properties.AppearanceDisabled.Options.UseBackColor = true;
                    this.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 255, 128);
                    this.Properties.AppearanceFocused.Options.UseBackColor = true;
                    this.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(224, 224, 224);
                    this.Properties.AppearanceReadOnly.Options.UseBackColor = true;

                    _bUseEnterFocus = true;

                    // Uses the current _nMaskType, which is 1 unless a derived class changed it
                    // before this call.
                    SetMask(_nMaskType);

                    _bInitialized_XTime = true;
                }
            }
            catch (ExceptionManager pException)
            {
                throw (pException);
            }
            catch (Exception ex)
            {
                // Create Default Exception.
                throw (new ExceptionManager(this, "Initialize()", ex));
            }
        }

        private void SetMask(int nMaskType)
        {
            try
            {
                // Only value 1 is handled, so any other MaskType leaves the earlier format, mask
                // and size unchanged.
                if (nMaskType == 1)
                {
                    this.Properties.DisplayFormat.FormatString = "HH:mm:ss";
                    this.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;

                    // The edit mask matches the display format, so typed text and displayed text
                    // use the same pattern.
                    this.Properties.Mask.EditMask = @"HH:mm:ss";
                    this.Size = new Size(90, 21);
                }
            }
            catch (Exception ex)
            {
                // Create Default Exception.
                throw (new ExceptionManager(this, "SetMask(nMaskType)", ex));
            }
        }
        #endregion

        #region [Override Dispose]
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base editor is disposed in both cases.
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
