/*
 * Provides an image combo box editor that shares the form behaviour of the other base controls.
 * The constructor creates a components container and runs Initialize once, which sets vertical
 * centring and grey disabled and read-only backgrounds with a light yellow focused background. On
 * key-down, Enter clicks the assigned command button or, without one, sends Tab when UseEnterFocus
 * is on. Escape clicks the assigned cancel button. Focus selects the whole text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZenriLor.WinForm.UI.DevExpress18.BaseControl
{
    [ToolboxItem(true)]
    public class XImageComboBox : DevExpress.XtraEditors.ImageComboBoxEdit
    {
        /// <summary>
        /// Set by the hosting form. When non-null, it receives a PerformClick on Enter in place of
        /// any Tab move.
        /// </summary>
        protected DevExpress.XtraEditors.SimpleButton _sbCommandButton;
        protected DevExpress.XtraEditors.SimpleButton _sbCancelButton;
        private bool _bInitialized_XImageComboBox;
        private bool _bUseEnterFocus;
        private System.ComponentModel.IContainer components;

        #region "Properties"
        /// <summary>
        /// Forwards to Properties.ReadOnly, which makes the AppearanceReadOnly grey background set
        /// in Initialize take effect.
        /// </summary>
        public bool UseReadOnly
        {
            get
            {
                return Properties.ReadOnly;
            }
            set
            {
                Properties.ReadOnly = value;
            }
        }

        public DevExpress.XtraEditors.SimpleButton CommandButton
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
        public DevExpress.XtraEditors.SimpleButton CancelButton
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
        #region "Constructor, Destructor"
        public XImageComboBox()
            : base()
        {
            InitializeComponent();
            Initialize();
        }
        #endregion

        /// <summary>
        /// The flag guards against a second run, so an override that calls base does not apply the
        /// appearance twice.
        /// </summary>
        protected virtual void Initialize()
        {
            if (!_bInitialized_XImageComboBox)
            {
                Margin = new Padding(0, 0, 0, 0);
                this.Properties.Appearance.Options.UseTextOptions = true;
                // Leaves horizontal alignment at Default, unlike the right-aligned numeric editor,
                // while still centring vertically.
                this.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Default;
                this.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                this.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
                this.Properties.AppearanceDisabled.Options.UseBackColor = true;
                this.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
                this.Properties.AppearanceFocused.Options.UseBackColor = true;
                this.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
                this.Properties.AppearanceReadOnly.Options.UseBackColor = true;
                _bInitialized_XImageComboBox = true;
            }
        }
        #region "Event"
        protected override void OnGotFocus(EventArgs pEventArgs)
        {
            // Runs before the base handler so the selection is already in place when focus
            // handlers run.
            this.SelectAll();
            base.OnGotFocus(pEventArgs);
        }

        protected override void OnKeyDown(KeyEventArgs pKeyEventArgs)
        {
            switch (pKeyEventArgs.KeyCode)
            {
                // For example, with CommandButton null and UseEnterFocus true, Enter queues a Tab
                // keystroke and focus moves to the next control.
                case Keys.Return:
                    if (_sbCommandButton != null)
                    {
                        _sbCommandButton.PerformClick();
                    }
                    else if (_bUseEnterFocus)
                    {
                        SendKeys.Send("{TAB}");
                    }
                    break;
                case Keys.Escape:
                    if (_sbCancelButton != null)
                    {
                        _sbCancelButton.PerformClick();
                    }
                    break;
                default:
                    //do nothing..
                    break;
            }

            // Base handling still runs after either button click, so the key is not consumed here.
            base.OnKeyDown(pKeyEventArgs);
        }
        #endregion
        #region "Dispose, InitializeComponent"
        /// <summary>
        /// Disposes the container only on explicit disposal, not when called from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
