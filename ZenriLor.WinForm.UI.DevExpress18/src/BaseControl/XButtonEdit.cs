/*
 * A DevExpress ButtonEdit that applies a fixed look when it is built: grey background when
 * disabled or read-only, light yellow when focused, and vertically centred text. It also selects
 * all its text on focus and maps keys to other controls. Enter clicks the assigned command button,
 * or, if none is set and UseEnterFocus is on, sends Tab to move on. Escape clicks the assigned
 * cancel button. Both buttons are held by reference only and are set from outside through
 * CommandButton and CancelButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Data ;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

namespace ZenriLor.WinForm.UI.DevExpress18.BaseControl
{
    /// <summary>
    /// 按鈕編輯欄位
    /// </summary>
    [ToolboxItem(true)] //此Class開放工具箱視窗使用顯示 
    public class XButtonEdit : DevExpress.XtraEditors.ButtonEdit
    {
        #region 欄位
        /// <summary>
        /// Command按鈕
        /// </summary>
        protected SimpleButton _sbCommandButton;

        /// <summary>
        /// Cancel按鈕
        /// </summary>
        protected SimpleButton _sbCancelButton;

        /// <summary>
        /// 是否初始化(XButtonEdit層)
        /// </summary>
        private bool _bInitialized_XButtonEdit = false;

        /// <summary>
        /// 使用Enter Focus
        /// </summary>
        private bool _bUseEnterFocus = false;

        /// <summary>
        /// 元件容器
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion


        #region 屬性
        /// <summary>
        /// 只讀
        /// </summary>
        public bool UseReadOnly
        {
            get
            {
                // A pass-through with no field of its own, so reading or writing it is the same as
                // using Properties.ReadOnly directly.
                return this.Properties.ReadOnly;
            }

            set
            {
                this.Properties.ReadOnly = value;
            }
        }

        /// <summary>
        /// 命令按鈕
        /// </summary>
        public SimpleButton CommandButton
        {
            get
            {
                return _sbCommandButton;
            }

            set
            {
                // No check is made here; assigning null turns off the Enter click and lets
                // UseEnterFocus take over.
                _sbCommandButton = value;
            }
        }

        /// <summary>
        /// 取消按鈕
        /// </summary>
        public SimpleButton CancelButton
        {
            get
            {
                return _sbCancelButton;
            }

            set
            {
                // Null turns off the Escape shortcut.
                _sbCancelButton = value;
            }
        }

        /// <summary>
        /// 使用Enter Focus
        /// </summary>
        public bool UseEnterFocus
        {
            get
            {
                return _bUseEnterFocus;
            }

            set
            {
                // Only consulted when CommandButton is null; while a command button is set, this
                // flag has no effect.
                _bUseEnterFocus = value;
            }
        }
        #endregion
        

        #region 建構子,解構子
        /// <summary>
        /// 建構子
        /// </summary>
        public XButtonEdit()
        {
            this.InitializeComponent();
            // Initialize is virtual, so a derived override runs here, before the derived
            // constructor's body has run.
            this.Initialize();
        }

        #region Dispose
        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Only the container made in InitializeComponent is disposed here; the command and
                // cancel buttons are not disposed by this control.
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// 初始化元件
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
        #endregion


        #region 方法
        /// <summary>
        /// 起始
        /// </summary>
        protected virtual void Initialize()
        {
            // The flag makes repeat calls do nothing, such as a derived override that calls base
            // again later, so appearance changes made after the first call are kept.
            if (!_bInitialized_XButtonEdit)
            {
                //設定Margin            
                this.Margin = new Padding(0, 0, 0, 0);
                //設定Appearance
                this.Properties.Appearance.Options.UseTextOptions = true;
                this.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Default;
                this.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                //設定AppearanceDisabled
                this.Properties.AppearanceDisabled.BackColor = Color.FromArgb(224, 224, 224);
                // Each BackColor is paired with its UseBackColor option, which tells the
                // appearance to use the colour instead of the default.
                this.Properties.AppearanceDisabled.Options.UseBackColor = true;
                //設定AppearanceFocused
                this.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 255, 128);
                this.Properties.AppearanceFocused.Options.UseBackColor = true;
                //設定AppearanceReadOnly
                this.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(224, 224, 224);
                this.Properties.AppearanceReadOnly.Options.UseBackColor = true;

                _bInitialized_XButtonEdit = true;
            }
        }
        #endregion


        #region Event
        /// <summary>
        /// OnGotFocus
        /// </summary>
        /// <param name="pEventArgs">傳入參數</param>
        protected override void OnGotFocus(EventArgs pEventArgs)
        {
            //全部選取
            this.SelectAll();

            // Text is selected before base raises GotFocus, so GotFocus handlers already see the
            // whole text selected.
            base.OnGotFocus(pEventArgs);
        }

        /// <summary>
        /// OnKeyDown
        /// </summary>
        /// <param name="pKeyEventArgs">傳入參數</param>
        protected override void OnKeyDown(KeyEventArgs pKeyEventArgs)
        {
            // Only Enter and Escape are handled here; all other keys go straight to the base.
            switch (pKeyEventArgs.KeyCode)
            {
                //Enter
                case Keys.Enter:
                    //有設定命令按鈕
                    if (_sbCommandButton != null)
                    {
                        // The command button takes precedence: when it is set, Enter never moves
                        // focus, even if UseEnterFocus is true.
                        _sbCommandButton.PerformClick();
                    } //有設定UseEnterFocus
                    else if (_bUseEnterFocus)
                    {
                        //跳下一個控制項
                        SendKeys.Send("{TAB}");
                    }
                    break;
                //Escape
                case Keys.Escape:
                    //有設定取消按鈕
                    if (_sbCancelButton != null)
                    {
                        // With no cancel button, Escape does nothing extra here.
                        _sbCancelButton.PerformClick();
                    }
                   break;                
            }

            // This runs after the shortcut, so KeyDown subscribers still receive Enter and Escape,
            // but only after the button's click has run.
            base.OnKeyDown(pKeyEventArgs);
        }
        #endregion
    }
}
