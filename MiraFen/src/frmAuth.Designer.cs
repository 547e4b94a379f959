namespace MiraFen
{
    partial class frmAuth
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAuth));
            this.txt사업자번호 = new System.Windows.Forms.TextBox();
            this.lab사업자번호 = new System.Windows.Forms.Label();
            this.lab약국명 = new System.Windows.Forms.Label();
            this.txt약국명 = new System.Windows.Forms.TextBox();
            this.lab프로그램 = new System.Windows.Forms.Label();
            this.txt프로그램 = new System.Windows.Forms.TextBox();
            this.lab서클 = new System.Windows.Forms.Label();
            this.txt서클 = new System.Windows.Forms.TextBox();
            this.lab버전 = new System.Windows.Forms.Label();
            this.txt버전 = new System.Windows.Forms.TextBox();
            this.btn종료 = new System.Windows.Forms.Button();
            this.btn인증삭제 = new System.Windows.Forms.Button();
            this.btn인증요청 = new System.Windows.Forms.Button();
            this.lab전화번호 = new System.Windows.Forms.Label();
            this.txt전화번호 = new System.Windows.Forms.TextBox();
            this.lab주소 = new System.Windows.Forms.Label();
            this.txt주소 = new System.Windows.Forms.TextBox();
            this.lab고유코드 = new System.Windows.Forms.Label();
            this.txt고유코드 = new System.Windows.Forms.TextBox();
            this.lab피씨명 = new System.Windows.Forms.Label();
            this.txt피씨명 = new System.Windows.Forms.TextBox();
            this.lab인증만료일 = new System.Windows.Forms.Label();
            this.txt인증만료일 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txt사업자번호
            // 
            this.txt사업자번호.Location = new System.Drawing.Point(137, 12);
            this.txt사업자번호.Name = "txt사업자번호";
            this.txt사업자번호.ReadOnly = true;
            this.txt사업자번호.Size = new System.Drawing.Size(315, 21);
            this.txt사업자번호.TabIndex = 3;
            // 
            // lab사업자번호
            // 
            this.lab사업자번호.AutoSize = true;
            this.lab사업자번호.Location = new System.Drawing.Point(12, 15);
            this.lab사업자번호.Name = "lab사업자번호";
            this.lab사업자번호.Size = new System.Drawing.Size(65, 12);
            this.lab사업자번호.TabIndex = 13;
            this.lab사업자번호.Text = "사업자번호";
            // 
            // lab약국명
            // 
            this.lab약국명.AutoSize = true;
            this.lab약국명.Location = new System.Drawing.Point(12, 42);
            this.lab약국명.Name = "lab약국명";
            this.lab약국명.Size = new System.Drawing.Size(41, 12);
            this.lab약국명.TabIndex = 14;
            this.lab약국명.Text = "약국명";
            // 
            // txt약국명
            // 
            this.txt약국명.Location = new System.Drawing.Point(137, 39);
            this.txt약국명.Name = "txt약국명";
            this.txt약국명.ReadOnly = true;
            this.txt약국명.Size = new System.Drawing.Size(315, 21);
            this.txt약국명.TabIndex = 4;
            // 
            // lab프로그램
            // 
            this.lab프로그램.AutoSize = true;
            this.lab프로그램.Location = new System.Drawing.Point(12, 69);
            this.lab프로그램.Name = "lab프로그램";
            this.lab프로그램.Size = new System.Drawing.Size(53, 12);
            this.lab프로그램.TabIndex = 15;
            this.lab프로그램.Text = "프로그램";
            // 
            // txt프로그램
            // 
            this.txt프로그램.Location = new System.Drawing.Point(137, 66);
            this.txt프로그램.Name = "txt프로그램";
            this.txt프로그램.ReadOnly = true;
            this.txt프로그램.Size = new System.Drawing.Size(315, 21);
            this.txt프로그램.TabIndex = 5;
            // 
            // lab서클
            // 
            this.lab서클.AutoSize = true;
            this.lab서클.Location = new System.Drawing.Point(12, 96);
            this.lab서클.Name = "lab서클";
            this.lab서클.Size = new System.Drawing.Size(95, 12);
            this.lab서클.TabIndex = 16;
            this.lab서클.Text = "서버/클라이언트";
            // 
            // txt서클
            // 
            this.txt서클.Location = new System.Drawing.Point(137, 93);
            this.txt서클.Name = "txt서클";
            this.txt서클.ReadOnly = true;
            this.txt서클.Size = new System.Drawing.Size(315, 21);
            this.txt서클.TabIndex = 6;
            // 
            // lab버전
            // 
            this.lab버전.AutoSize = true;
            this.lab버전.Location = new System.Drawing.Point(12, 123);
            this.lab버전.Name = "lab버전";
            this.lab버전.Size = new System.Drawing.Size(29, 12);
            this.lab버전.TabIndex = 17;
            this.lab버전.Text = "버전";
            // 
            // txt버전
            // 
            this.txt버전.Location = new System.Drawing.Point(137, 120);
            this.txt버전.Name = "txt버전";
            this.txt버전.ReadOnly = true;
            this.txt버전.Size = new System.Drawing.Size(315, 21);
            this.txt버전.TabIndex = 7;
            // 
            // btn종료
            // 
            this.btn종료.Location = new System.Drawing.Point(329, 313);
            this.btn종료.Name = "btn종료";
            this.btn종료.Size = new System.Drawing.Size(125, 42);
            this.btn종료.TabIndex = 0;
            this.btn종료.Text = "종 료";
            this.btn종료.UseVisualStyleBackColor = true;
            this.btn종료.Click += new System.EventHandler(this.btn종료_Click);
            // 
            // btn인증삭제
            // 
            this.btn인증삭제.Location = new System.Drawing.Point(198, 313);
            this.btn인증삭제.Name = "btn인증삭제";
            this.btn인증삭제.Size = new System.Drawing.Size(125, 42);
            this.btn인증삭제.TabIndex = 1;
            this.btn인증삭제.Text = "인증삭제";
            this.btn인증삭제.UseVisualStyleBackColor = true;
            this.btn인증삭제.Click += new System.EventHandler(this.btn인증삭제_Click);
            // 
            // btn인증요청
            // 
            this.btn인증요청.Location = new System.Drawing.Point(67, 313);
            this.btn인증요청.Name = "btn인증요청";
            this.btn인증요청.Size = new System.Drawing.Size(125, 42);
            this.btn인증요청.TabIndex = 2;
            this.btn인증요청.Text = "인증요청";
            this.btn인증요청.UseVisualStyleBackColor = true;
            this.btn인증요청.Click += new System.EventHandler(this.btn인증요청_Click);
            // 
            // lab전화번호
            // 
            this.lab전화번호.AutoSize = true;
            this.lab전화번호.Location = new System.Drawing.Point(12, 150);
            this.lab전화번호.Name = "lab전화번호";
            this.lab전화번호.Size = new System.Drawing.Size(53, 12);
            this.lab전화번호.TabIndex = 18;
            this.lab전화번호.Text = "전화번호";
            // 
            // txt전화번호
            // 
            this.txt전화번호.Location = new System.Drawing.Point(137, 147);
            this.txt전화번호.Name = "txt전화번호";
            this.txt전화번호.ReadOnly = true;
            this.txt전화번호.Size = new System.Drawing.Size(315, 21);
            this.txt전화번호.TabIndex = 8;
            // 
            // lab주소
            // 
            this.lab주소.AutoSize = true;
            this.lab주소.Location = new System.Drawing.Point(12, 176);
            this.lab주소.Name = "lab주소";
            this.lab주소.Size = new System.Drawing.Size(29, 12);
            this.lab주소.TabIndex = 19;
            this.lab주소.Text = "주소";
            // 
            // txt주소
            // 
            this.txt주소.Location = new System.Drawing.Point(137, 173);
            this.txt주소.Name = "txt주소";
            this.txt주소.ReadOnly = true;
            this.txt주소.Size = new System.Drawing.Size(315, 21);
            this.txt주소.TabIndex = 9;
            // 
            // lab고유코드
            // 
            this.lab고유코드.AutoSize = true;
            this.lab고유코드.Location = new System.Drawing.Point(12, 241);
            this.lab고유코드.Name = "lab고유코드";
            this.lab고유코드.Size = new System.Drawing.Size(53, 12);
            this.lab고유코드.TabIndex = 20;
            this.lab고유코드.Text = "고유코드";
            // 
            // txt고유코드
            // 
            this.txt고유코드.Location = new System.Drawing.Point(137, 238);
            this.txt고유코드.Name = "txt고유코드";
            this.txt고유코드.ReadOnly = true;
            this.txt고유코드.Size = new System.Drawing.Size(315, 21);
            this.txt고유코드.TabIndex = 10;
            // 
            // lab피씨명
            // 
            this.lab피씨명.AutoSize = true;
            this.lab피씨명.Location = new System.Drawing.Point(12, 203);
            this.lab피씨명.Name = "lab피씨명";
            this.lab피씨명.Size = new System.Drawing.Size(34, 12);
            this.lab피씨명.TabIndex = 21;
            this.lab피씨명.Text = "PC명";
            // 
            // txt피씨명
            // 
            this.txt피씨명.Location = new System.Drawing.Point(137, 200);
            this.txt피씨명.Name = "txt피씨명";
            this.txt피씨명.ReadOnly = true;
            this.txt피씨명.Size = new System.Drawing.Size(315, 21);
            this.txt피씨명.TabIndex = 11;
            // 
            // lab인증만료일
            // 
            this.lab인증만료일.AutoSize = true;
            this.lab인증만료일.Location = new System.Drawing.Point(12, 268);
            this.lab인증만료일.Name = "lab인증만료일";
            this.lab인증만료일.Size = new System.Drawing.Size(65, 12);
            this.lab인증만료일.TabIndex = 22;
            this.lab인증만료일.Text = "인증만료일";
            // 
            // txt인증만료일
            // 
            this.txt인증만료일.Location = new System.Drawing.Point(137, 265);
            this.txt인증만료일.Name = "txt인증만료일";
            this.txt인증만료일.ReadOnly = true;
            this.txt인증만료일.Size = new System.Drawing.Size(315, 21);
            this.txt인증만료일.TabIndex = 12;
            // 
            // frmAuth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 361);
            this.Controls.Add(this.lab인증만료일);
            this.Controls.Add(this.txt인증만료일);
            this.Controls.Add(this.lab피씨명);
            this.Controls.Add(this.txt피씨명);
            this.Controls.Add(this.lab고유코드);
            this.Controls.Add(this.txt고유코드);
            this.Controls.Add(this.lab주소);
            this.Controls.Add(this.txt주소);
            this.Controls.Add(this.lab전화번호);
            this.Controls.Add(this.txt전화번호);
            this.Controls.Add(this.btn인증요청);
            this.Controls.Add(this.btn인증삭제);
            this.Controls.Add(this.btn종료);
            this.Controls.Add(this.lab버전);
            this.Controls.Add(this.txt버전);
            this.Controls.Add(this.lab서클);
            this.Controls.Add(this.txt서클);
            this.Controls.Add(this.lab프로그램);
            this.Controls.Add(this.txt프로그램);
            this.Controls.Add(this.lab약국명);
            this.Controls.Add(this.txt약국명);
            this.Controls.Add(this.lab사업자번호);
            this.Controls.Add(this.txt사업자번호);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAuth";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "프로그램 사용인증";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmAuth_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txt사업자번호;
        private System.Windows.Forms.Label lab사업자번호;
        private System.Windows.Forms.Label lab약국명;
        private System.Windows.Forms.TextBox txt약국명;
        private System.Windows.Forms.Label lab프로그램;
        private System.Windows.Forms.TextBox txt프로그램;
        private System.Windows.Forms.Label lab서클;
        private System.Windows.Forms.TextBox txt서클;
        private System.Windows.Forms.Label lab버전;
        private System.Windows.Forms.TextBox txt버전;
        private System.Windows.Forms.Button btn종료;
        private System.Windows.Forms.Button btn인증삭제;
        private System.Windows.Forms.Button btn인증요청;
        private System.Windows.Forms.Label lab전화번호;
        private System.Windows.Forms.TextBox txt전화번호;
        private System.Windows.Forms.Label lab주소;
        private System.Windows.Forms.TextBox txt주소;
        private System.Windows.Forms.Label lab고유코드;
        private System.Windows.Forms.TextBox txt고유코드;
        private System.Windows.Forms.Label lab피씨명;
        private System.Windows.Forms.TextBox txt피씨명;
        private System.Windows.Forms.Label lab인증만료일;
        private System.Windows.Forms.TextBox txt인증만료일;
    }
}
