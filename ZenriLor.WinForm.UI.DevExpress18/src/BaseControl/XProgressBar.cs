/*
 * A progress panel that shows a message at the left and an elapsed-time text at the right above a
 * segmented progress bar with a title. The control's 2-pixel padding exposes its gold back colour
 * as a border around a white inner panel. Its properties only read and write the inner labels and
 * bar.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ZenriLor.WinForm.UI.DevExpress18.BaseControl
{
    /// <summary>
    /// XProgressBar에 대한 요약 설명입니다.
    /// </summary>
    public class XProgressBar : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.PanelControl _pcProgressBar;
        private System.Windows.Forms.TableLayoutPanel _tlpCanvas;
        protected DevExpress.XtraEditors.LabelControl _lcElapsed;
        /// <summary>
        /// Protected, like both labels, so derived controls can adjust the bar and texts directly.
        /// </summary>
        protected DevExpress.XtraEditors.ProgressBarControl _pProgressBarControl;
        protected DevExpress.XtraEditors.LabelControl _lcMessage;
        private DevExpress.XtraEditors.PanelControl _pcMessage;

        #region 속성
        public string Message
        {
            get { return _lcMessage.Text; }
            set { _lcMessage.Text = value; }
        }

        public string Elapsed
        {
            get { return _lcElapsed.Text; }
            set { _lcElapsed.Text = value; }
        }

        public int Minimum
        {
            get { return _pProgressBarControl.Properties.Minimum; }
            set { _pProgressBarControl.Properties.Minimum = value; }
        }

        public int Maximum
        {
            get { return _pProgressBarControl.Properties.Maximum; }
            set { _pProgressBarControl.Properties.Maximum = value; }
        }

        /// <summary>
        /// Shown against the Minimum–Maximum range; for example, Minimum 0, Maximum 100 and
        /// Position 25 fill a quarter of the bar.
        /// </summary>
        public int Position
        {
            get { return _pProgressBarControl.Position; }
            set { _pProgressBarControl.Position = value; }
        }
        #endregion

        /// <summary>
        /// Every property reads a child control, so the properties can be used only after this call
        /// builds them.
        /// </summary>
        public XProgressBar()
        {
            // 이 호출은 Windows.Forms 폼 디자이너에 필요합니다.
            InitializeComponent();
        }

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the child controls go with
            // base.Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this._pcProgressBar = new DevExpress.XtraEditors.PanelControl();
            this._tlpCanvas = new System.Windows.Forms.TableLayoutPanel();
            this._pcMessage = new DevExpress.XtraEditors.PanelControl();
            this._lcElapsed = new DevExpress.XtraEditors.LabelControl();
            this._lcMessage = new DevExpress.XtraEditors.LabelControl();
            this._pProgressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this._pcProgressBar)).BeginInit();
            this._pcProgressBar.SuspendLayout();
            this._tlpCanvas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pcMessage)).BeginInit();
            this._pcMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pProgressBarControl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _pcProgressBar
            // 
            this._pcProgressBar.Appearance.BackColor = System.Drawing.Color.White;
            this._pcProgressBar.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this._pcProgressBar.Appearance.Options.UseBackColor = true;
            this._pcProgressBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._pcProgressBar.Controls.Add(this._tlpCanvas);
            this._pcProgressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pcProgressBar.Location = new System.Drawing.Point(2, 2);
            this._pcProgressBar.Name = "_pcProgressBar";
            this._pcProgressBar.Padding = new System.Windows.Forms.Padding(10);
            this._pcProgressBar.Size = new System.Drawing.Size(321, 56);
            this._pcProgressBar.TabIndex = 0;
            // 
            // _tlpCanvas
            // 
            this._tlpCanvas.ColumnCount = 1;
            this._tlpCanvas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tlpCanvas.Controls.Add(this._pcMessage, 0, 0);
            this._tlpCanvas.Controls.Add(this._pProgressBarControl, 0, 1);
            this._tlpCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tlpCanvas.Location = new System.Drawing.Point(10, 10);
            this._tlpCanvas.Margin = new System.Windows.Forms.Padding(0);
            this._tlpCanvas.Name = "_tlpCanvas";
            this._tlpCanvas.RowCount = 2;
            this._tlpCanvas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this._tlpCanvas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this._tlpCanvas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tlpCanvas.Size = new System.Drawing.Size(301, 36);
            this._tlpCanvas.TabIndex = 2;
            // 
            // _pcMessage
            // 
            this._pcMessage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._pcMessage.Controls.Add(this._lcElapsed);
            this._pcMessage.Controls.Add(this._lcMessage);
            this._pcMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pcMessage.Location = new System.Drawing.Point(0, 0);
            this._pcMessage.Margin = new System.Windows.Forms.Padding(0);
            this._pcMessage.Name = "_pcMessage";
            this._pcMessage.Size = new System.Drawing.Size(301, 18);
            this._pcMessage.TabIndex = 3;
            // 
            // _lcElapsed
            // 
            this._lcElapsed.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._lcElapsed.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this._lcElapsed.Dock = System.Windows.Forms.DockStyle.Right;
            this._lcElapsed.Location = new System.Drawing.Point(226, 0);
            this._lcElapsed.Margin = new System.Windows.Forms.Padding(0);
            this._lcElapsed.Name = "_lcElapsed";
            this._lcElapsed.Size = new System.Drawing.Size(75, 18);
            this._lcElapsed.TabIndex = 3;
            // 
            // _lcMessage
            // 
            this._lcMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this._lcMessage.Dock = System.Windows.Forms.DockStyle.Left;
            this._lcMessage.Location = new System.Drawing.Point(0, 0);
            this._lcMessage.Margin = new System.Windows.Forms.Padding(0);
            this._lcMessage.Name = "_lcMessage";
            this._lcMessage.Size = new System.Drawing.Size(226, 18);
            this._lcMessage.TabIndex = 1;
            // 
            // _pProgressBarControl
            // 
            this._pProgressBarControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pProgressBarControl.Location = new System.Drawing.Point(0, 18);
            this._pProgressBarControl.Margin = new System.Windows.Forms.Padding(0);
            this._pProgressBarControl.Name = "_pProgressBarControl";
            this._pProgressBarControl.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this._pProgressBarControl.Properties.ShowTitle = true;
            this._pProgressBarControl.Properties.Step = 1;
            this._pProgressBarControl.Size = new System.Drawing.Size(301, 18);
            this._pProgressBarControl.TabIndex = 0;
            // 
            // XProgressBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Goldenrod;
            this.Controls.Add(this._pcProgressBar);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "XProgressBar";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(325, 60);
            ((System.ComponentModel.ISupportInitialize)(this._pcProgressBar)).EndInit();
            this._pcProgressBar.ResumeLayout(false);
            this._tlpCanvas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._pcMessage)).EndInit();
            this._pcMessage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._pProgressBarControl.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
