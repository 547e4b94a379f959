/*
 * Provides a multi-line memo editor in which Enter can also move focus. When UseEnterFocus is on,
 * an Enter pressed while the text already ends with a line break sends Tab, so two Enters in a row
 * leave the field. On losing focus, it strips every trailing line break left by those presses.
 * Select-all on focus is optional here, and off by default. Unexpected exceptions in the key and
 * focus handlers are wrapped in ExceptionManager.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZenriLor.WinForm.UI.DevExpress18.BaseControl
{
    [ToolboxItem(true)]
    public class XMemo : DevExpress.XtraEditors.MemoEdit
    {
        private bool _bInitialized_XMemo;
        /// <summary>
        /// Turns on both the Enter-to-Tab check in OnKeyDown and the removal of trailing line
        /// breaks in OnLostFocus.
        /// </summary>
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
        /// Defaults to false through the field below, so focusing a memo normally keeps the caret
        /// where it was placed.
        /// </summary>
        public bool UseSelectAllWhenGotFocus
        {
            get
            {
                return _bUseSelectAllWhenGotFocus;
            }
            set
            {
                _bUseSelectAllWhenGotFocus = value;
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
        public XMemo()
            : base()
        {
            InitializeComponent();
            Initialize();
        }
        #endregion

        protected bool _bUseSelectAllWhenGotFocus = false;

        /// <summary>
        /// Uses Default alignment on both axes so multi-line text flows from the top-left. The flag
        /// keeps the settings from being applied twice.
        /// </summary>
        protected virtual void Initialize()
        {
            if (!_bInitialized_XMemo)
            {
                Margin = new Padding(0, 0, 0, 0);

                this.Properties.Appearance.Options.UseTextOptions = true;
                this.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Default;
                this.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Default;
                this.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
                this.Properties.AppearanceDisabled.Options.UseBackColor = true;
                this.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
                this.Properties.AppearanceFocused.Options.UseBackColor = true;
                this.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
                this.Properties.AppearanceReadOnly.Options.UseBackColor = true;

                _bInitialized_XMemo = true;
            }
        }
        #region "Event"
        protected override void OnGotFocus(EventArgs pEventArgs)
        {
            if (_bUseSelectAllWhenGotFocus)
            {
                this.SelectAll();
            }

            base.OnGotFocus(pEventArgs);
        }
        protected override void OnKeyDown(KeyEventArgs pKeyEventArgs)
        {
            try
            {
                // The check runs before base handling, so the Text seen here does not yet hold
                // this key's line break. For example, "abc" followed by Enter becomes "abc" plus a
                // newline, and a second Enter then matches and sends Tab.
                if (pKeyEventArgs.KeyCode == Keys.Return && _bUseEnterFocus
                    && StringExtension.YSGetRightString(this.Text, Environment.NewLine.Length) == Environment.NewLine) //Text단위는 Environment.NewLine(chr(13), chr(10))
                {
                    SendKeys.Send("{TAB}");
                }

                // The base handler runs even when Tab is sent, so the second Enter may still add a
                // line break, which OnLostFocus later removes.
                base.OnKeyDown(pKeyEventArgs);
            }
            catch (ExceptionManager ex) { throw ex; }
            catch (Exception ex) { throw new ExceptionManager(this, "OnKeyDown(pKeyEventArgs)", ex); }
        }
        protected override void OnLostFocus(EventArgs pEventArgs)
        {
            try
            {
                if (_bUseEnterFocus) //Enter 키로 이동작동일 경우 Memo뒤에 남제하는 Value 삭제
                {
                    // The loop stops once the text no longer ends with Environment.NewLine, so
                    // text without one is left unchanged.
                    while (StringExtension.YSGetRightString(this.Text, Environment.NewLine.Length) == Environment.NewLine)
                    {
                        // Each pass trims one Environment.NewLine length from the end. For
                        // example, "abc" followed by two line breaks takes two passes to become
                        // "abc".
                        this.Text = StringExtension.YSGetLeftString(this.Text, this.Text.Length - Environment.NewLine.Length);
                    }
                }

                // Trailing breaks are removed before base focus-loss handling runs, so that
                // handling sees the trimmed Text.
                base.OnLostFocus(pEventArgs);
            }
            catch (ExceptionManager ex) { throw ex; }
            catch (Exception ex) { throw new ExceptionManager(this, "OnLostFocus(pEventArgs)", ex); }
        }
        #endregion
        #region "Dispose, InitializeComponent"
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
