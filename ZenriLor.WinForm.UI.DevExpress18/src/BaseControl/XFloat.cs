/*
 * Provides a numeric text editor that holds a float and is styled for data-entry forms. The
 * constructor runs Initialize once. Initialize right-aligns the text, sets the disabled, focused
 * and read-only background colours, and applies a numeric "n0" mask with a starting value of 0.
 * UseMaskType and Mask change the mask later. Value reads and writes EditValue as a float. On
 * key-down, Enter clicks CommandButton or moves focus, and Escape clicks CancelButton.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZenriLor.WinForm.UI.DevExpress18.BaseControl
{
    [ToolboxItem(true)]
    public class XFloat : DevExpress.XtraEditors.TextEdit
    {
        /// <summary>
        /// When set, Enter clicks this button and no Tab is sent, even if UseEnterFocus is on.
        /// </summary>
        protected DevExpress.XtraEditors.SimpleButton _sbCommandButton;
        protected DevExpress.XtraEditors.SimpleButton _sbCancelButton;
        /// <summary>
        /// Starts at 1 without calling SetMask, so the mask in use at first is the one Initialize
        /// applies directly.
        /// </summary>
        protected int _nUseMaskType = 1; // 0:None, 1:Rmoney, 2:IntegerNumber
        private bool _bInitialized_XFloat;
        private bool _bUseEnterFocus;
        private System.ComponentModel.IContainer components;
        #region "Properties"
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

        /// <summary>
        /// The setter forces MaskType to Numeric before storing the mask, so any mask string passed
        /// here is read as a numeric mask.
        /// </summary>
        public string Mask
        {
            get
            {
                return this.Properties.Mask.EditMask;
            }
            set
            {
                this.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                this.Properties.Mask.EditMask = value;
            }
        }

        public int UseMaskType
        {
            get
            {
                return _nUseMaskType;
            }
            set
            {
                // Assigning the current value returns early, so SetMask does not run again for it.
                if (_nUseMaskType == value) { return; }

                _nUseMaskType = value;
                SetMask(_nUseMaskType);
            }
        }
        public float Value
        {
            get
            {
                // A null EditValue is replaced by 0 and stored back, so reading Value can change
                // EditValue.
                if (this.EditValue == null) { this.EditValue = 0.0f; }
                return (float)(this.EditValue);
            }
            set
            {
                // float.Equals treats NaN as equal to NaN, so assigning NaN takes this branch and
                // turns the text red; any other value resets the text to black.
                if (value.Equals(float.NaN))
                {
                    Properties.Appearance.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    Properties.Appearance.ForeColor = System.Drawing.Color.Black;
                }
                this.EditValue = value;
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
        public XFloat()
            : base()
        {
            // The components container is created before Initialize, so Dispose always has a
            // container to release.
            InitializeComponent();
            Initialize();
        }
        #endregion

        /// <summary>
        /// Virtual and called from the constructor, so an override runs before the derived
        /// constructor body. The flag makes repeated calls, such as an override that calls base,
        /// apply the settings only once.
        /// </summary>
        protected virtual void Initialize()
        {
            if (!_bInitialized_XFloat)
            {
                Margin = new Padding(0, 0, 0, 0);

                // Starts as a boxed float, so the cast in the Value getter succeeds from the first
                // read.
                this.EditValue = 0.0f;
                this.Properties.Appearance.Options.UseTextOptions = true;
                // Far alignment right-aligns the number in the box.
                this.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                this.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                this.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
                this.Properties.AppearanceDisabled.Options.UseBackColor = true;
                this.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
                this.Properties.AppearanceFocused.Options.UseBackColor = true;
                this.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
                this.Properties.AppearanceReadOnly.Options.UseBackColor = true;
                this.Properties.Mask.EditMask = "n0";
                this.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                // With UseMaskAsDisplayFormat, the text is formatted by the mask even when the
                // editor is not focused.
                this.Properties.Mask.UseMaskAsDisplayFormat = true;

                _bInitialized_XFloat = true;
            }
        }
        #region "Event"
        protected override void OnGotFocus(EventArgs pEventArgs)
        {
            // Selects the whole value on focus, so typing replaces it rather than adding to it.
            this.SelectAll();
            base.OnGotFocus(pEventArgs);
        }

        protected override void OnKeyDown(KeyEventArgs pKeyEventArgs)
        {
            switch (pKeyEventArgs.KeyCode)
            {
                // The command button takes priority. For example, with both a button and
                // UseEnterFocus set, Enter only clicks the button.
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

            // Called after the custom handling in every case, so base key processing and KeyDown
            // handlers still see Enter and Escape.
            base.OnKeyDown(pKeyEventArgs);
        }
        #endregion
        #region "Method"
        /// <summary>
        /// Only the case labelled Dinamic sets the grouped "n0" mask. The DynamicInteger case and
        /// every other value set the "#########0" mask. Failures are wrapped in ExceptionManager
        /// with the method name.
        /// </summary>
        private void SetMask(int nMaskType)
        {
            try
            {
                switch (nMaskType)
                {
                    case (int)FloatNumberMasks.Dinamic: //Rmoney
                        this.Properties.Mask.EditMask = "n0";
                        this.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                        this.Properties.Mask.UseMaskAsDisplayFormat = true;
                        break;
                    case (int)FloatNumberMasks.DynamicInteger: //IntegerNumber
                        this.Properties.Mask.EditMask = "#########0";
                        this.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                        this.Properties.Mask.UseMaskAsDisplayFormat = true;
                        break;
                    default: //None
                        this.Properties.Mask.EditMask = "#########0";
                        this.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                        this.Properties.Mask.UseMaskAsDisplayFormat = true;
                        break;
                }
            }
            catch (Exception ex) { throw new ExceptionManager(this, "SetMask(nMaskType)", ex); }
        }
        #endregion
        #region "Dispose, InitializeComponent"
        /// <summary>
        /// Releases the components container before the base editor disposes itself.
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
