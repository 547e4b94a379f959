/*
 * Provides a right-aligned 64-bit integer text box on top of the DevExpress TextEdit, so it can
 * hold values past the int range. The constructor builds a component container and then runs
 * Initialize once, which stores a boxed 0L and sets a grouped numeric mask and background colours
 * for each state. Value reads and writes EditValue as a boxed long, while Mask and UseMaskType
 * replace the pattern, the latter through SetMask. Enter and Escape are routed to the optional
 * CommandButton and CancelButton, with Enter sending a Tab when UseEnterFocus is set and no
 * command button exists.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZenriLor.WinForm.UI.DevExpress18.BaseControl
{
    /// <summary>
    /// ToolboxItem(true) makes the control available in the Windows Forms designer toolbox.
    /// </summary>
    [global::System.ComponentModel.ToolboxItem(true)]
    public class XLongInteger : DevExpress.XtraEditors.TextEdit
    {
        /// <summary>
        /// Clicked on Enter. If it is null, Enter either tabs or does nothing, depending on
        /// UseEnterFocus. Protected, so derived classes can set it directly.
        /// </summary>
        protected DevExpress.XtraEditors.SimpleButton _sbCommandButton;
        /// <summary>
        /// Clicked on Escape. If it is null, Escape has no added effect.
        /// </summary>
        protected DevExpress.XtraEditors.SimpleButton _sbCancelButton;
        /// <summary>
        /// 1 is the startup mask. The default branch of SetMask covers 0 and any unknown value.
        /// </summary>
        protected int _nUseMaskType = 1; // 0:None, 1:Rmoney, 2:IntegerNumber
        /// <summary>
        /// Set after the first full run of Initialize, which keeps repeated calls from reapplying
        /// the defaults.
        /// </summary>
        private bool _bInitialized_XLongInteger;
        /// <summary>
        /// Consulted only by OnKeyDown, and only when CommandButton is null.
        /// </summary>
        private bool _bUseEnterFocus;
        /// <summary>
        /// Created by InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #region "Properties"
        /// <summary>
        /// Maps directly onto Properties.ReadOnly. The grey read-only background from Initialize
        /// shows while it is true.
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

        public string Mask
        {
            get
            {
                // Gives back the pattern from whichever of Initialize, Mask or SetMask ran last.
                return this.Properties.Mask.EditMask;
            }
            set
            {
                // MaskType is assigned before EditMask, so the new pattern is interpreted as a
                // numeric mask.
                this.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                this.Properties.Mask.EditMask = value;
            }
        }

        /// <summary>
        /// Assigning Mask leaves this field unchanged, so the reported preset may no longer match
        /// the active pattern.
        /// </summary>
        public int UseMaskType
        {
            get
            {
                return _nUseMaskType;
            }
            set
            {
                // The change check keeps a custom Mask from being reset when the same preset is
                // assigned again.
                if (_nUseMaskType == value) { return; }

                _nUseMaskType = value;
                SetMask(_nUseMaskType);
            }
        }
        public long Value
        {
            get
            {
                // The literal 0L keeps the stored type a long, which the cast below requires.
                if (this.EditValue == null) { this.EditValue = 0L; }
                // An unboxing cast, which throws InvalidCastException if EditValue holds an int or
                // another numeric type instead of a boxed long.
                return (long)(this.EditValue);
            }
            set
            {
                // The long argument is stored boxed as a long, which matches the cast in the
                // getter.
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
        public XLongInteger()
            : base()
        {
            // The container is created first, then the virtual Initialize runs. A derived override
            // therefore executes before the derived constructor body.
            InitializeComponent();
            Initialize();
        }
        #endregion

        protected virtual void Initialize()
        {
            if (!_bInitialized_XLongInteger)
            {
                Margin = new Padding(0, 0, 0, 0);

                // A long is stored so Value can be read right away.
                this.EditValue = 0L;
                // Text options take effect only with UseTextOptions on. Far alignment places the
                // digits against the right edge.
                this.Properties.Appearance.Options.UseTextOptions = true;
                this.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                this.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                // Disabled and read-only states share the same grey background, and the focused
                // state has a separate colour. Each UseBackColor flag switches on the colour set
                // before it.
                this.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
                this.Properties.AppearanceDisabled.Options.UseBackColor = true;
                this.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
                this.Properties.AppearanceFocused.Options.UseBackColor = true;
                this.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
                this.Properties.AppearanceReadOnly.Options.UseBackColor = true;
                // With "n0", 9876543210 is displayed as "9,876,543,210" in the current culture.
                this.Properties.Mask.EditMask = "n0";
                this.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                // UseMaskAsDisplayFormat applies the mask to the displayed text as well, not only
                // while editing.
                this.Properties.Mask.UseMaskAsDisplayFormat = true;

                _bInitialized_XLongInteger = true;
            }
        }
        #region "Event"
        protected override void OnGotFocus(EventArgs pEventArgs)
        {
            // Everything is selected before the base runs, so typing overwrites the whole number.
            this.SelectAll();
            base.OnGotFocus(pEventArgs);
        }

        protected override void OnKeyDown(KeyEventArgs pKeyEventArgs)
        {
            // Enter clicks CommandButton, or tabs when UseEnterFocus is set and no button is
            // assigned. Escape clicks CancelButton. The base handler runs last.
            switch (pKeyEventArgs.KeyCode)
            {
                case Keys.Return:
                    if (_sbCommandButton != null)
                    {
                        _sbCommandButton.PerformClick();
                    }
                    else if (_bUseEnterFocus)
                    {
                        // The Tab is only queued by SendKeys, so focus moves after the key
                        // handling finishes.
                        SendKeys.Send("{TAB}");
                    }
                    break;
                case Keys.Escape:
                    if (_sbCancelButton != null)
                    {
                        // PerformClick raises the button's Click, and focus stays in this box.
                        _sbCancelButton.PerformClick();
                    }
                    break;
                default:
                    //do nothing..
                    break;
            }

            // The base handler runs last, after any click or Tab has been triggered.
            base.OnKeyDown(pKeyEventArgs);
        }
        #endregion
        #region "Method"
        /// <summary>
        /// Converts a preset number into a pattern. Every branch also resets MaskType and display
        /// formatting, so choosing a preset overrides a custom Mask.
        /// </summary>
        private void SetMask(int nMaskType)
        {
            try
            {
                switch (nMaskType)
                {
                    case (int)FloatNumberMasks.Dinamic: //Rmoney
                        // This matches the startup pattern from Initialize, so selecting this
                        // preset restores the original grouped display.
                        this.Properties.Mask.EditMask = "n0";
                        this.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                        this.Properties.Mask.UseMaskAsDisplayFormat = true;
                        break;
                    case (int)FloatNumberMasks.DynamicInteger: //IntegerNumber
                        // Nineteen digit places with no separators, which covers the digit count
                        // of long.MaxValue.
                        this.Properties.Mask.EditMask = "##################0";
                        this.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                        this.Properties.Mask.UseMaskAsDisplayFormat = true;
                        break;
                    // Every value without its own case, including 0, shares the DynamicInteger
                    // pattern. The final 0 placeholder makes a value of 0 display as "0".
                    default: //None
                        this.Properties.Mask.EditMask = "##################0";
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
        /// Releases the container from InitializeComponent before the base editor is disposed.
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
