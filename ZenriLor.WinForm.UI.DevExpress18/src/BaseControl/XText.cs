/*
 * A DevExpress text editor that applies a fixed look when constructed, selects its whole text on
 * focus, and turns Enter and Escape into clicks on linked buttons. The constructor creates the
 * component container and then runs the one-time appearance setup. On Enter, a linked command
 * button is clicked; only when there is none, and Enter-as-Tab is switched on, is a Tab keystroke
 * sent. Escape clicks the linked cancel button if there is one. In every case the key then goes on
 * to the base handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace ZenriLor.WinForm.UI.DevExpress18.BaseControl
{
    [ToolboxItem(true)]
    public class XText : TextEdit
    {
        #region 变量定义

        protected SimpleButton _sbCommandButton = null;
        protected SimpleButton _sbCancelButton = null;

        // 当前控件中的一些属性 是否已经配置
        // 以免每次都去读写这些属性
        private bool _bInitialized_XText;
        /// <summary>
        /// Only consulted when no command button is linked.
        /// </summary>
        private bool _bUseEnterFocus;

        private System.ComponentModel.IContainer components;

        #endregion			//变量定义
        #region 公共属性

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
        /// Once set, Enter clicks this button even if UseEnterFocus is true.
        /// </summary>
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

        //获取或设置按Enter键时是否模拟Tab键切换到下一个控件
        public bool UseEnterFocus
        {
            get { return _bUseEnterFocus; }
            set { _bUseEnterFocus = value; }
        }        

        #endregion			//Properties      
        #region 构造函数

        public XText()
        {
            InitializeComponent();
            // Initialize is virtual, so an override in a derived class runs here, before the
            // derived constructor's own body.
            Initialize();
        }        

        #endregion		//构造函数
        #region 私有方法

        // 将当前控件中相关属性的初始化工作作为控件属性给出来
        protected virtual void Initialize()
        {
            // The flag makes repeated calls no-ops, so appearance changed after construction is
            // not reset.
            if (!_bInitialized_XText)
            {
                Margin = new Padding(0, 0, 0, 0);

                // 样式设置
                Properties.Appearance.Options.UseTextOptions = true; // 指定文本格式
                Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near; // 文字水平对齐方式
                Properties.Appearance.TextOptions.VAlignment = VertAlignment.Center; // 文字垂直对齐方式
                // Disabled and read-only share the same gray background, so both states look
                // alike; the focused state gets yellow.
                Properties.AppearanceDisabled.BackColor = Color.FromArgb(224, 224, 224);
                Properties.AppearanceDisabled.Options.UseBackColor = true;
                Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 255, 128);
                Properties.AppearanceFocused.Options.UseBackColor = true;
                Properties.AppearanceReadOnly.BackColor = Color.FromArgb(224, 224, 224);
                Properties.AppearanceReadOnly.Options.UseBackColor = true;

                _bInitialized_XText = true;
            }
        }

        // 获取焦点
        protected override void OnGotFocus(EventArgs pEventArgs)
        {
            // 代码选中所有的字符
            this.SelectAll();
            // The text is selected before the base handler runs, so typing right after entering
            // the control replaces the whole value.
            base.OnGotFocus(pEventArgs);
        }

        protected override void OnKeyDown(KeyEventArgs pKeyEventArgs)
        {
            switch (pKeyEventArgs.KeyCode)
            {
                // 当按下了Enter键
                case Keys.Enter:
                    // 如果文本控件关联到命令按钮控件，单击它以响应UI
                    if (_sbCommandButton != null)
                    {
                        _sbCommandButton.PerformClick();
                    }
                    // 如果文本框的UseEnterFocus为true，按Enter键模拟按Tab键，获得同步Tab切换一样的效果
                    else if (_bUseEnterFocus)
                    {
                        // SendKeys queues a Tab keystroke, so focus moves along the form's normal
                        // tab order.
                        SendKeys.Send("{TAB}");
                    }
                    break;
                // 当按下了Esc键
                case Keys.Escape:
                    // 如果文本控件关联到取消按钮控件，单击它以响应UI
                    if (_sbCancelButton != null)
                    {
                        _sbCancelButton.PerformClick();
                    }
                    break;
                default:
                    break;
            }

            // The key is not marked handled, so KeyDown subscribers still receive Enter or Escape
            // after any button click.
            base.OnKeyDown(pKeyEventArgs);
        }

        protected override void Dispose(bool disposing)
        {
            // The container is created in InitializeComponent and released only on the explicit
            // disposing path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
    #endregion      //私有方法
}
