/*
 * Provides a right-aligned integer text box on top of the DevExpress TextEdit. The constructor
 * creates a component container and then runs Initialize once, which stores a boxed 0 and sets a
 * thousands-grouped numeric mask and background colours for each state. Value reads and writes
 * EditValue as a boxed int, Mask applies a raw numeric pattern, and UseMaskType switches presets
 * through SetMask. OnKeyDown ties Enter and Escape to the optional CommandButton and CancelButton,
 * with Enter falling back to a Tab when UseEnterFocus is on.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZenriLor.WinForm.UI.DevExpress18.BaseControl
{
    /// <summary>
    /// ToolboxItem(true) lets the Windows Forms designer list this control in its toolbox.
    /// </summary>
    [global::System.ComponentModel.ToolboxItem(true)]
    public class XInteger : DevExpress.XtraEditors.TextEdit
    {
        /// <summary>
        /// Clicked when Enter is pressed. While it is null, Enter uses the UseEnterFocus fallback
        /// instead. Being protected, derived classes can assign it without the property.
        /// </summary>
        protected DevExpress.XtraEditors.SimpleButton _sbCommandButton;
        /// <summary>
        /// Clicked when Escape is pressed. While it is null, Escape only reaches the base handler.
        /// </summary>
        protected DevExpress.XtraEditors.SimpleButton _sbCancelButton;
        /// <summary>
        /// 1 is the startup mask. Setting UseMaskType to 1 before any change does nothing.
        /// </summary>
        protected int _nUseMaskType = 1; // 0:None, 1:Rmoney, 2:IntegerNumber
        /// <summary>
        /// Set at the end of Initialize, so any later call returns without redoing the setup.
        /// </summary>
        private bool _bInitialized_XInteger;
        /// <summary>
        /// Read only in OnKeyDown, and only when no CommandButton is set.
        /// </summary>
        private bool _bUseEnterFocus;
        /// <summary>
        /// Created by InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #region "Properties"
        /// <summary>
        /// Passes straight through to Properties.ReadOnly. While it is true, the read-only
        /// background set in Initialize applies.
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
                // Returns the pattern last written by Initialize, Mask or SetMask, whichever ran
                // most recently.
                return this.Properties.Mask.EditMask;
            }
            set
            {
                // The type is set first so the assigned pattern is read as numeric.
                this.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                this.Properties.Mask.EditMask = value;
            }
        }

        /// <summary>
        /// Setting Mask does not change this field, so after a custom pattern UseMaskType can still
        /// report a preset whose pattern is no longer in effect.
        /// </summary>
        public int UseMaskType
        {
            get
            {
                return _nUseMaskType;
            }
            set
            {
                // Without this guard, setting an unchanged value would overwrite a custom mask set
                // through Mask.
                if (_nUseMaskType == value) { return; }

                _nUseMaskType = value;
                SetMask(_nUseMaskType);
            }
        }
        public int Value
        {
            get
            {
                // Null is replaced with 0 and stored, so a cleared box reads as 0.
                if (this.EditValue == null) { this.EditValue = 0; }
                // This is an unboxing cast, so it only succeeds when EditValue holds a boxed int.
                // A long or decimal stored in EditValue throws InvalidCastException.
                return (int)(this.EditValue);
            }
            set
            {
                // The int argument is boxed as an int here, which is the type the getter's cast
                // expects.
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
        public XInteger()
            : base()
        {
            // Initialize is virtual and is called from this constructor, so a derived override
            // runs before the derived constructor body.
            InitializeComponent();
            Initialize();
        }
        #endregion

        protected virtual void Initialize()
        {
            if (!_bInitialized_XInteger)
            {
                Margin = new Padding(0, 0, 0, 0);

                // An int is stored so the cast in Value works before any edit.
                this.EditValue = 0;
                // UseTextOptions must be on for the alignment settings below to apply. Far
                // alignment right-aligns the digits.
                this.Properties.Appearance.Options.UseTextOptions = true;
                this.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                this.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                // Disabled and read-only states share one grey background, and the focused box
                // gets its own colour. Each UseBackColor flag enables the colour set just before
                // it.
                this.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
                this.Properties.AppearanceDisabled.Options.UseBackColor = true;
                this.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
                this.Properties.AppearanceFocused.Options.UseBackColor = true;
                this.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
                this.Properties.AppearanceReadOnly.Options.UseBackColor = true;
                // "n0" groups thousands, so 1234567 is displayed as "1,234,567" in the current
                // culture.
                this.Properties.Mask.EditMask = "n0";
                this.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                // With UseMaskAsDisplayFormat, the mask also formats the text while the box is not
                // being edited.
                this.Properties.Mask.UseMaskAsDisplayFormat = true;

                _bInitialized_XInteger = true;
            }
        }
        #region "Event"
        protected override void OnGotFocus(EventArgs pEventArgs)
        {
            // The text is selected before the base call, so the first typed digit replaces the
            // whole number instead of being inserted into it.
            this.SelectAll();
            base.OnGotFocus(pEventArgs);
        }

        protected override void OnKeyDown(KeyEventArgs pKeyEventArgs)
        {
            // Enter triggers CommandButton, or a Tab when UseEnterFocus is set and no button is
            // assigned. Escape triggers CancelButton. The base handler always runs.
            switch (pKeyEventArgs.KeyCode)
            {
                case Keys.Return:
                    if (_sbCommandButton != null)
                    {
                        _sbCommandButton.PerformClick();
                    }
                    else if (_bUseEnterFocus)
                    {
                        // SendKeys queues the Tab, so focus moves only after this handler and the
                        // base handler have returned.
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

            // The base handler runs after any button click, so the editor's own key handling still
            // happens.
            base.OnKeyDown(pKeyEventArgs);
        }
        #endregion
        #region "Method"
        /// <summary>
        /// Turns a preset number into a pattern. Each branch also sets MaskType and display
        /// formatting, so a preset fully replaces a pattern set through Mask.
        /// </summary>
        private void SetMask(int nMaskType)
        {
            try
            {
                switch (nMaskType)
                {
                    case (int)FloatNumberMasks.Dinamic: //Rmoney
                        // This is the same pattern Initialize applies, so this branch restores the
                        // startup mask.
                        this.Properties.Mask.EditMask = "n0";
                        this.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                        this.Properties.Mask.UseMaskAsDisplayFormat = true;
                        break;
                    case (int)FloatNumberMasks.DynamicInteger: //IntegerNumber
                        // Ten digit places with no separators. For example, 1234567 is shown as
                        // "1234567".
                        this.Properties.Mask.EditMask = "#########0";
                        this.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                        this.Properties.Mask.UseMaskAsDisplayFormat = true;
                        break;
                    // Any value without its own case, including 0, gets the same ungrouped pattern
                    // as DynamicInteger. Because the last placeholder is 0, a value of 0 still
                    // shows as "0".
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
        /// Disposes the container from InitializeComponent before the base editor releases its own
        /// resources.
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
