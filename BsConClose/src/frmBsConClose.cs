/*
 * Provides one window that attaches or detaches a closing SQL Server database through the store
 * database server. On load it reads the store server login and the closing data file path from an
 * INI file. It then pulls the closing database's server, name, login and password from the store
 * database's Config table, warns if this PC is not that closing server, and shows whether the
 * closing database is attached. The text boxes hold all shared state: every SQL action rebuilds
 * its connection string from the store fields, and attach and detach use the closing name, data
 * file and derived log file. Each attach or detach checks sysdatabases again to refresh the status
 * label.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Net;
using System.Text;

namespace BsConClose
{
	public class frmBsConClose : System.Windows.Forms.Form
	{
		/// <summary>
		/// The designer never assigns this container, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Win32 INI reader used by GetIniValue; it writes at most size characters into retVal.
		/// </summary>
		[DllImport("kernel32", EntryPoint="GetPrivateProfileString")]
		private static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);
		/// <summary>
		/// Win32 INI writer used by SetIniValue to save a newly chosen data path.
		/// </summary>
		[DllImport("kernel32", EntryPoint="WritePrivateProfileString")]
		private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Every text box below is read-only, so values change only through code and the path
		/// picker. The client height of 161 leaves the server, name, ID and password rows, placed
		/// from y 171 down, outside the visible area.
		/// </summary>
		private System.Windows.Forms.Label _lbl상태;
		private System.Windows.Forms.TextBox _txt마감DB데이터명;
		private System.Windows.Forms.Label _lbl마감데이터명;
		private System.Windows.Forms.TextBox _txt마감DB아이디;
		private System.Windows.Forms.Label _lbl마감아이디;
		private System.Windows.Forms.TextBox _txt마감DB패스워드;
		private System.Windows.Forms.Label _lbl마감패스워드;
		private System.Windows.Forms.Button _btn실제경로;
		private System.Windows.Forms.TextBox _txt마감DB실제경로;
		private System.Windows.Forms.Label _lbl실제경로;
		private System.Windows.Forms.Button _btn연결하기;
		private System.Windows.Forms.Button _btn해제하기;
		private System.Windows.Forms.TextBox _txt매장DB데이터명;
		private System.Windows.Forms.Label _lbl매장데이터명;
		private System.Windows.Forms.TextBox _txt매장DB아이디;
		private System.Windows.Forms.Label _lbl매장아이디;
		private System.Windows.Forms.TextBox _txt매장DB패스워드;
		private System.Windows.Forms.Label _lbl매장패스워드;
		private System.Windows.Forms.TextBox _txt마감DB서버명;
		private System.Windows.Forms.TextBox _txt매장DB서버명;
		private System.Windows.Forms.Label _lbl마감서버명;
		private System.Windows.Forms.Label _lbl매장서버명;
		private System.Windows.Forms.TextBox _txt마감DB로그파일;
		private System.Windows.Forms.Label _lbl로그파일;
		private System.Windows.Forms.Button _btn종료하기;
		
		public frmBsConClose()
		{
			InitializeComponent();
		}

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
		/// </summary>
		private void InitializeComponent()
		{
			this._lbl상태 = new System.Windows.Forms.Label();
			this._txt마감DB데이터명 = new System.Windows.Forms.TextBox();
			this._lbl마감데이터명 = new System.Windows.Forms.Label();
			this._txt마감DB아이디 = new System.Windows.Forms.TextBox();
			this._lbl마감아이디 = new System.Windows.Forms.Label();
			this._txt마감DB패스워드 = new System.Windows.Forms.TextBox();
			this._lbl마감패스워드 = new System.Windows.Forms.Label();
			this._btn실제경로 = new System.Windows.Forms.Button();
			this._txt마감DB실제경로 = new System.Windows.Forms.TextBox();
			this._lbl실제경로 = new System.Windows.Forms.Label();
			this._btn연결하기 = new System.Windows.Forms.Button();
			this._btn해제하기 = new System.Windows.Forms.Button();
			this._txt매장DB데이터명 = new System.Windows.Forms.TextBox();
			this._lbl매장데이터명 = new System.Windows.Forms.Label();
			this._txt매장DB아이디 = new System.Windows.Forms.TextBox();
			this._lbl매장아이디 = new System.Windows.Forms.Label();
			this._txt매장DB패스워드 = new System.Windows.Forms.TextBox();
			this._lbl매장패스워드 = new System.Windows.Forms.Label();
			this._txt마감DB서버명 = new System.Windows.Forms.TextBox();
			this._txt매장DB서버명 = new System.Windows.Forms.TextBox();
			this._lbl마감서버명 = new System.Windows.Forms.Label();
			this._lbl매장서버명 = new System.Windows.Forms.Label();
			this._txt마감DB로그파일 = new System.Windows.Forms.TextBox();
			this._lbl로그파일 = new System.Windows.Forms.Label();
			this._btn종료하기 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _lbl상태
			// 
			this._lbl상태.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._lbl상태.Font = new System.Drawing.Font("굴림체", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this._lbl상태.ForeColor = System.Drawing.Color.Red;
			this._lbl상태.Location = new System.Drawing.Point(12, 9);
			this._lbl상태.Name = "_lbl상태";
			this._lbl상태.Size = new System.Drawing.Size(460, 30);
			this._lbl상태.TabIndex = 0;
			this._lbl상태.Text = "마감데이터가 해제되어 있습니다.";
			this._lbl상태.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// _txt마감DB데이터명
			// 
			this._txt마감DB데이터명.Location = new System.Drawing.Point(115, 198);
			this._txt마감DB데이터명.Name = "_txt마감DB데이터명";
			this._txt마감DB데이터명.ReadOnly = true;
			this._txt마감DB데이터명.Size = new System.Drawing.Size(120, 21);
			this._txt마감DB데이터명.TabIndex = 12;
			// 
			// _lbl마감데이터명
			// 
			this._lbl마감데이터명.AutoSize = true;
			this._lbl마감데이터명.ForeColor = System.Drawing.Color.RoyalBlue;
			this._lbl마감데이터명.Location = new System.Drawing.Point(12, 202);
			this._lbl마감데이터명.Name = "_lbl마감데이터명";
			this._lbl마감데이터명.Size = new System.Drawing.Size(97, 12);
			this._lbl마감데이터명.TabIndex = 11;
			this._lbl마감데이터명.Text = "마감DB 데이터명";
			// 
			// _txt마감DB아이디
			// 
			this._txt마감DB아이디.Location = new System.Drawing.Point(115, 225);
			this._txt마감DB아이디.Name = "_txt마감DB아이디";
			this._txt마감DB아이디.ReadOnly = true;
			this._txt마감DB아이디.Size = new System.Drawing.Size(120, 21);
			this._txt마감DB아이디.TabIndex = 14;
			// 
			// _lbl마감아이디
			// 
			this._lbl마감아이디.AutoSize = true;
			this._lbl마감아이디.ForeColor = System.Drawing.Color.RoyalBlue;
			this._lbl마감아이디.Location = new System.Drawing.Point(12, 229);
			this._lbl마감아이디.Name = "_lbl마감아이디";
			this._lbl마감아이디.Size = new System.Drawing.Size(85, 12);
			this._lbl마감아이디.TabIndex = 13;
			this._lbl마감아이디.Text = "마감DB 아이디";
			// 
			// _txt마감DB패스워드
			// 
			this._txt마감DB패스워드.Location = new System.Drawing.Point(115, 252);
			this._txt마감DB패스워드.Name = "_txt마감DB패스워드";
			this._txt마감DB패스워드.PasswordChar = '*';
			this._txt마감DB패스워드.ReadOnly = true;
			this._txt마감DB패스워드.Size = new System.Drawing.Size(120, 21);
			this._txt마감DB패스워드.TabIndex = 16;
			// 
			// _lbl마감패스워드
			// 
			this._lbl마감패스워드.AutoSize = true;
			this._lbl마감패스워드.ForeColor = System.Drawing.Color.RoyalBlue;
			this._lbl마감패스워드.Location = new System.Drawing.Point(12, 256);
			this._lbl마감패스워드.Name = "_lbl마감패스워드";
			this._lbl마감패스워드.Size = new System.Drawing.Size(97, 12);
			this._lbl마감패스워드.TabIndex = 15;
			this._lbl마감패스워드.Text = "마감DB 패스워드";
			// 
			// _btn실제경로
			// 
			this._btn실제경로.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btn실제경로.Location = new System.Drawing.Point(419, 56);
			this._btn실제경로.Name = "_btn실제경로";
			this._btn실제경로.Size = new System.Drawing.Size(51, 50);
			this._btn실제경로.TabIndex = 5;
			this._btn실제경로.Text = "...";
			this._btn실제경로.UseVisualStyleBackColor = true;
			this._btn실제경로.Click += new System.EventHandler(this._btn실제경로_Click);
			// 
			// _txt마감DB실제경로
			// 
			this._txt마감DB실제경로.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._txt마감DB실제경로.Location = new System.Drawing.Point(115, 56);
			this._txt마감DB실제경로.Name = "_txt마감DB실제경로";
			this._txt마감DB실제경로.ReadOnly = true;
			this._txt마감DB실제경로.Size = new System.Drawing.Size(298, 21);
			this._txt마감DB실제경로.TabIndex = 2;
			// 
			// _lbl실제경로
			// 
			this._lbl실제경로.AutoSize = true;
			this._lbl실제경로.ForeColor = System.Drawing.Color.Blue;
			this._lbl실제경로.Location = new System.Drawing.Point(12, 60);
			this._lbl실제경로.Name = "_lbl실제경로";
			this._lbl실제경로.Size = new System.Drawing.Size(97, 12);
			this._lbl실제경로.TabIndex = 1;
			this._lbl실제경로.Text = "마감DB 실제경로";
			// 
			// _btn연결하기
			// 
			this._btn연결하기.Location = new System.Drawing.Point(10, 113);
			this._btn연결하기.Name = "_btn연결하기";
			this._btn연결하기.Size = new System.Drawing.Size(150, 30);
			this._btn연결하기.TabIndex = 6;
			this._btn연결하기.Text = "마감데이터 연결하기";
			this._btn연결하기.UseVisualStyleBackColor = true;
			this._btn연결하기.Click += new System.EventHandler(this._btn연결하기_Click);
			// 
			// _btn해제하기
			// 
			this._btn해제하기.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btn해제하기.Location = new System.Drawing.Point(166, 113);
			this._btn해제하기.Name = "_btn해제하기";
			this._btn해제하기.Size = new System.Drawing.Size(150, 30);
			this._btn해제하기.TabIndex = 7;
			this._btn해제하기.Text = "마감데이터 해제하기";
			this._btn해제하기.UseVisualStyleBackColor = true;
			this._btn해제하기.Click += new System.EventHandler(this._btn해제하기_Click);
			// 
			// _txt매장DB데이터명
			// 
			this._txt매장DB데이터명.Location = new System.Drawing.Point(350, 199);
			this._txt매장DB데이터명.Name = "_txt매장DB데이터명";
			this._txt매장DB데이터명.ReadOnly = true;
			this._txt매장DB데이터명.Size = new System.Drawing.Size(120, 21);
			this._txt매장DB데이터명.TabIndex = 20;
			// 
			// _lbl매장데이터명
			// 
			this._lbl매장데이터명.AutoSize = true;
			this._lbl매장데이터명.ForeColor = System.Drawing.Color.DarkOrchid;
			this._lbl매장데이터명.Location = new System.Drawing.Point(247, 203);
			this._lbl매장데이터명.Name = "_lbl매장데이터명";
			this._lbl매장데이터명.Size = new System.Drawing.Size(97, 12);
			this._lbl매장데이터명.TabIndex = 19;
			this._lbl매장데이터명.Text = "매장DB 데이터명";
			// 
			// _txt매장DB아이디
			// 
			this._txt매장DB아이디.Location = new System.Drawing.Point(350, 226);
			this._txt매장DB아이디.Name = "_txt매장DB아이디";
			this._txt매장DB아이디.ReadOnly = true;
			this._txt매장DB아이디.Size = new System.Drawing.Size(120, 21);
			this._txt매장DB아이디.TabIndex = 22;
			// 
			// _lbl매장아이디
			// 
			this._lbl매장아이디.AutoSize = true;
			this._lbl매장아이디.ForeColor = System.Drawing.Color.DarkOrchid;
			this._lbl매장아이디.Location = new System.Drawing.Point(247, 230);
			this._lbl매장아이디.Name = "_lbl매장아이디";
			this._lbl매장아이디.Size = new System.Drawing.Size(85, 12);
			this._lbl매장아이디.TabIndex = 21;
			this._lbl매장아이디.Text = "매장DB 아이디";
			// 
			// _txt매장DB패스워드
			// 
			this._txt매장DB패스워드.Location = new System.Drawing.Point(350, 253);
			this._txt매장DB패스워드.Name = "_txt매장DB패스워드";
			this._txt매장DB패스워드.PasswordChar = '*';
			this._txt매장DB패스워드.ReadOnly = true;
			this._txt매장DB패스워드.Size = new System.Drawing.Size(120, 21);
			this._txt매장DB패스워드.TabIndex = 24;
			// 
			// _lbl매장패스워드
			// 
			this._lbl매장패스워드.AutoSize = true;
			this._lbl매장패스워드.ForeColor = System.Drawing.Color.DarkOrchid;
			this._lbl매장패스워드.Location = new System.Drawing.Point(247, 257);
			this._lbl매장패스워드.Name = "_lbl매장패스워드";
			this._lbl매장패스워드.Size = new System.Drawing.Size(97, 12);
			this._lbl매장패스워드.TabIndex = 23;
			this._lbl매장패스워드.Text = "매장DB 패스워드";
			// 
			// _txt마감DB서버명
			// 
			this._txt마감DB서버명.Location = new System.Drawing.Point(115, 171);
			this._txt마감DB서버명.Name = "_txt마감DB서버명";
			this._txt마감DB서버명.ReadOnly = true;
			this._txt마감DB서버명.Size = new System.Drawing.Size(120, 21);
			this._txt마감DB서버명.TabIndex = 10;
			// 
			// _txt매장DB서버명
			// 
			this._txt매장DB서버명.Location = new System.Drawing.Point(350, 172);
			this._txt매장DB서버명.Name = "_txt매장DB서버명";
			this._txt매장DB서버명.ReadOnly = true;
			this._txt매장DB서버명.Size = new System.Drawing.Size(120, 21);
			this._txt매장DB서버명.TabIndex = 18;
			// 
			// _lbl마감서버명
			// 
			this._lbl마감서버명.AutoSize = true;
			this._lbl마감서버명.ForeColor = System.Drawing.Color.RoyalBlue;
			this._lbl마감서버명.Location = new System.Drawing.Point(12, 175);
			this._lbl마감서버명.Name = "_lbl마감서버명";
			this._lbl마감서버명.Size = new System.Drawing.Size(85, 12);
			this._lbl마감서버명.TabIndex = 9;
			this._lbl마감서버명.Text = "마감DB 서버명";
			// 
			// _lbl매장서버명
			// 
			this._lbl매장서버명.AutoSize = true;
			this._lbl매장서버명.ForeColor = System.Drawing.Color.DarkOrchid;
			this._lbl매장서버명.Location = new System.Drawing.Point(247, 176);
			this._lbl매장서버명.Name = "_lbl매장서버명";
			this._lbl매장서버명.Size = new System.Drawing.Size(85, 12);
			this._lbl매장서버명.TabIndex = 17;
			this._lbl매장서버명.Text = "매장DB 서버명";
			// 
			// _txt마감DB로그파일
			// 
			this._txt마감DB로그파일.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._txt마감DB로그파일.Location = new System.Drawing.Point(115, 85);
			this._txt마감DB로그파일.Name = "_txt마감DB로그파일";
			this._txt마감DB로그파일.ReadOnly = true;
			this._txt마감DB로그파일.Size = new System.Drawing.Size(298, 21);
			this._txt마감DB로그파일.TabIndex = 4;
			// 
			// _lbl로그파일
			// 
			this._lbl로그파일.AutoSize = true;
			this._lbl로그파일.ForeColor = System.Drawing.Color.Blue;
			this._lbl로그파일.Location = new System.Drawing.Point(12, 89);
			this._lbl로그파일.Name = "_lbl로그파일";
			this._lbl로그파일.Size = new System.Drawing.Size(97, 12);
			this._lbl로그파일.TabIndex = 3;
			this._lbl로그파일.Text = "마감DB 로그파일";
			// 
			// _btn종료하기
			// 
			this._btn종료하기.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btn종료하기.Location = new System.Drawing.Point(322, 113);
			this._btn종료하기.Name = "_btn종료하기";
			this._btn종료하기.Size = new System.Drawing.Size(150, 30);
			this._btn종료하기.TabIndex = 8;
			this._btn종료하기.Text = "종료하기";
			this._btn종료하기.UseVisualStyleBackColor = true;
			this._btn종료하기.Click += new System.EventHandler(this._btn종료하기_Click);
			// 
			// frmBsConClose
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(484, 161);
			this.Controls.Add(this._btn종료하기);
			this.Controls.Add(this._btn해제하기);
			this.Controls.Add(this._btn연결하기);
			this.Controls.Add(this._lbl로그파일);
			this.Controls.Add(this._txt마감DB로그파일);
			this.Controls.Add(this._lbl실제경로);
			this.Controls.Add(this._txt마감DB실제경로);
			this.Controls.Add(this._btn실제경로);
			this.Controls.Add(this._lbl매장패스워드);
			this.Controls.Add(this._lbl마감패스워드);
			this.Controls.Add(this._txt매장DB패스워드);
			this.Controls.Add(this._txt마감DB패스워드);
			this.Controls.Add(this._lbl매장아이디);
			this.Controls.Add(this._lbl마감아이디);
			this.Controls.Add(this._txt매장DB아이디);
			this.Controls.Add(this._txt마감DB아이디);
			this.Controls.Add(this._lbl매장서버명);
			this.Controls.Add(this._lbl매장데이터명);
			this.Controls.Add(this._lbl마감서버명);
			this.Controls.Add(this._lbl마감데이터명);
			this.Controls.Add(this._txt매장DB서버명);
			this.Controls.Add(this._txt매장DB데이터명);
			this.Controls.Add(this._txt마감DB서버명);
			this.Controls.Add(this._txt마감DB데이터명);
			this.Controls.Add(this._lbl상태);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmBsConClose";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BsConClose";
			this.Load += new System.EventHandler(this.frmBsConClose_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Fields are filled in dependency order. The INI store login and path come first, then the
		/// Config values that need that login, then the server check that needs the closing server
		/// name.
		/// </summary>
		private void frmBsConClose_Load(object sender, System.EventArgs e)
		{
			// The same fixed INI path appears again in _btn실제경로_Click, so both must change
			// together.
			string IniPath = "C:\\GalvoNoPlus\\BSConfig.INI";

			// If the file is missing, no field is filled and the application is told to exit.
			if(File.Exists(IniPath) == false)
			{
				MessageBox.Show("밝은매장 환경설정 파일을 읽어올수 없습니다.\r\n\r\n밝은매장이 정상적으로 설치되어있는지 확인하시기 바랍니다.");
				Application.Exit();
			}
			else
			{
				//데이터 SQL Server DB로그인 정보
				this._txt매장DB서버명.Text = GetIniValue("DATA", "데이터_SQLServer", IniPath);
				this._txt매장DB데이터명.Text = GetIniValue("DATA", "데이터_SQLDataName", IniPath);
				this._txt매장DB아이디.Text = GetIniValue("DATA", "데이터_SQLID", IniPath);
				this._txt매장DB패스워드.Text = GetIniValue("DATA", "데이터_SQLPass", IniPath);

				//마감DB 실제경로
				this._txt마감DB실제경로.Text = GetIniValue("DATA", "데이터_마감실제경로", IniPath);

				//마감DB 로그파일
				if(this._txt마감DB실제경로.Text.Length > 3)
				{
					// The log name is the data path minus its last four characters plus _log.ldf.
					// For example, D:\Data\BSCLOSE.MDF becomes D:\Data\BSCLOSE_log.ldf. A path of
					// three characters or fewer leaves the log box unchanged.
					this._txt마감DB로그파일.Text = this._txt마감DB실제경로.Text.Substring(0, this._txt마감DB실제경로.Text.Length - 4) + "_log.ldf";
				}

				//마감DB 설정로드
				if (Sub마감DB설정로드() == false) return;

				//마감서버여부 확인
				if(Fun마감서버여부() == false)
				{
					// This is only a warning; the attach status check below still runs.
					MessageBox.Show("현재PC는 마감서버PC가 아닙니다.\r\n\r\n밝은매장 마감서버PC에서 실행해 주시기 바랍니다.");
				}

				//마감DB 연결여부 확인
				Fun마감DB연결여부();
			}
		}

		private void _btn실제경로_Click(object sender, System.EventArgs e)
		{
			string IniPath = "C:\\GalvoNoPlus\\BSConfig.INI";

			// The dialog suggests BSCLOSE.MDF in the startup folder. An empty result means the
			// dialog was not confirmed, and nothing changes.
			string ls_FileName = GetOpenFileName("mdf","MS-SQL File (*.mdf)|*.mdf","BSCLOSE.MDF");

			if(ls_FileName != "")
			{
				//마감DB 실제경로
				this._txt마감DB실제경로.Text = ls_FileName;

				//마감DB 로그파일
				if(this._txt마감DB실제경로.Text.Length > 3)
				{
					this._txt마감DB로그파일.Text = this._txt마감DB실제경로.Text.Substring(0, this._txt마감DB실제경로.Text.Length - 4) + "_log.ldf";
				}
				else
				{
					// Clearing the log path keeps attach from receiving a log name left over from
					// an earlier pick.
					this._txt마감DB로그파일.Text = "";
				}

				//마감DB 실제경로 저장
				SetIniValue("DATA", "데이터_마감실제경로", this._txt마감DB실제경로.Text.Trim(), IniPath);
			}
		}

		/// <summary>
		/// Copies the closing database server, name, login and password from the store database
		/// Config rows 0000000146 to 0000000149. A missing row leaves its field as it was. Each
		/// query uses its own connection, so one failure does not skip the others. Any SqlException
		/// marks the whole load as failed, and then it returns false.
		/// </summary>
		private bool Sub마감DB설정로드()
		{
			bool lb_로드성공;

			lb_로드성공 = true;
			string ls_connectionString;
			// SQL Server authentication uses the store fields read from the INI, so Load must fill
			// them before this runs.
			ls_connectionString = string.Format("data source={0};initial catalog={1};uid={2};pwd={3}",
				                                this._txt매장DB서버명.Text,
				                                this._txt매장DB데이터명.Text,
				                                this._txt매장DB아이디.Text,
				                                this._txt매장DB패스워드.Text);
			SqlConnection connection = null;
			try
			{
				connection = new SqlConnection(ls_connectionString);
				connection.Open();
				SqlCommand sqlCommand1;
				sqlCommand1 = new SqlCommand("SELECT 적용 FROM Config WHERE 환경코드 = '0000000146'", connection);
				if (sqlCommand1.ExecuteScalar() != null)
				{
					this._txt마감DB서버명.Text = sqlCommand1.ExecuteScalar().ToString();
				}

				connection.Close();
			}
			catch (SqlException)
			{
				connection.Close();
				lb_로드성공 = false;
			}
			try
			{
				connection = new SqlConnection(ls_connectionString);
				connection.Open();
				SqlCommand sqlCommand2;
				sqlCommand2 = new SqlCommand("SELECT 적용 FROM Config WHERE 환경코드 = '0000000147'", connection);
				if (sqlCommand2.ExecuteScalar() != null)
				{
					this._txt마감DB데이터명.Text = sqlCommand2.ExecuteScalar().ToString();
				}

				connection.Close();
			}
			catch (SqlException)
			{
				connection.Close();
				lb_로드성공 = false;
			}
			try
			{
				connection = new SqlConnection(ls_connectionString);
				connection.Open();
				SqlCommand sqlCommand3;
				sqlCommand3 = new SqlCommand("SELECT 적용 FROM Config WHERE 환경코드 = '0000000148'", connection);
				if (sqlCommand3.ExecuteScalar() != null)
				{
					this._txt마감DB아이디.Text = sqlCommand3.ExecuteScalar().ToString();
				}

				connection.Close();
			}
			catch (SqlException)
			{
				connection.Close();
				lb_로드성공 = false;
			}
			try
			{
				connection = new SqlConnection(ls_connectionString);
				connection.Open();
				SqlCommand sqlCommand4;
				sqlCommand4 = new SqlCommand("SELECT 적용 FROM Config WHERE 환경코드 = '0000000149'", connection);
				if (sqlCommand4.ExecuteScalar() != null)
				{
					this._txt마감DB패스워드.Text = sqlCommand4.ExecuteScalar().ToString();
				}

				connection.Close();
			}
			catch (SqlException)
			{
				connection.Close();
				lb_로드성공 = false;
			}
			// On failure the application is told to exit, and the false return makes Load stop
			// before the server and status checks.
			if (lb_로드성공 == false)
			{
				MessageBox.Show("밝은매장 데이터에 연결할수 없습니다.\r\n\r\n밝은매장이 정상적으로 설치되어있는지 확인하시기 바랍니다.");
				Application.Exit();
			}
			return lb_로드성공;
		}
		/// <summary>
		/// Returns an empty string when the section or key is absent, because that is the default
		/// passed to the API. Longer values are cut to fit the 255-character buffer.
		/// </summary>
		private string GetIniValue(string Section, string Key, string iniPath)
		{
			// The retVal StringBuilder object is used to retrieve values from Windows .ini file
			StringBuilder retVal = new StringBuilder(255);
			// GetPrivateProfileString retrieves values from an .ini file
			GetPrivateProfileString(Section, Key, "", retVal, 255, iniPath);
			return retVal.ToString();
		}
		private void SetIniValue(string Section, string Key, string Value, string iniPath)
		{
			// WritePrivateProfileString writes strings to an .ini file
			WritePrivateProfileString(Section, Key, Value, iniPath);
		}
		/// <summary>
		/// Returns the chosen full path, or an empty string unless the dialog ends with OK. The
		/// using block disposes the dialog either way.
		/// </summary>
		private static string GetOpenFileName(string strExtension, string strFilter, string strFileName)
		{
			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				openFileDialog.InitialDirectory = Application.StartupPath;   //현재 프로그램이 실행중인 디렉토리
				openFileDialog.Filter = strFilter;     //확장자 이름
				openFileDialog.FileName = strFileName;
				openFileDialog.DefaultExt = strExtension;

				if (openFileDialog.ShowDialog() == DialogResult.OK) return openFileDialog.FileName;
			}

			return string.Empty;
		}
		/// <summary>
		/// Shows the inner exception once, if there is one, then one message box for each SqlError
		/// in the exception.
		/// </summary>
		public static void DisplaySQLErrors(SqlException e)
		{
			SqlErrorCollection errorCollection = e.Errors;
			StringBuilder bld = new StringBuilder();
			Exception inner = e.InnerException;

			if (null != inner)
			{
				MessageBox.Show("Inner Exception: " + inner.ToString());
			}
			// Enumerate the errors to a message box.
			foreach (SqlError err in errorCollection)
			{
				// The error number is shown in hexadecimal, so 255 appears as FF.
				bld.Append("\n Error No: " + err.Number.ToString("X"));
				bld.Append("\n Message : " + err.Message);
				bld.Append("\n Server  : " + err.Server);
				bld.Append("\n Source  : " + err.Source);
				MessageBox.Show(bld.ToString());
				// Clearing the builder makes each message box hold just one error.
				bld.Remove(0, bld.Length);
			}
		}
		/// <summary>
		/// Attaches the closing data and log files under the closing database name, using the store
		/// server login.
		/// </summary>
		private void _btn연결하기_Click(object sender, System.EventArgs e)
		{
			string ls_connectionString;
			SqlConnection conn;
			SqlCommand sqlCommand1;

			// With no data path, the file picker runs first. If it is cancelled, the path stays
			// empty and the attach below is still attempted with it.
			if(this._txt마감DB실제경로.Text == "")
			{
				this._btn실제경로_Click(null,null);
			}

			// The attach runs on the store server, so that server resolves the data and log paths.
			ls_connectionString = string.Format("data source={0};initial catalog={1};uid={2};pwd={3}",
			this._txt매장DB서버명.Text,
			this._txt매장DB데이터명.Text,
			this._txt매장DB아이디.Text,
			this._txt매장DB패스워드.Text);

			conn = new SqlConnection(ls_connectionString);
			
			try
			{
				conn.Open();
				sqlCommand1 = conn.CreateCommand();
				sqlCommand1.CommandText = "exec sp_attach_db @dbname, @filename1, @filename2";
				sqlCommand1.Parameters.AddWithValue("@dbname", this._txt마감DB데이터명.Text);
				sqlCommand1.Parameters.AddWithValue("@filename1", this._txt마감DB실제경로.Text);
				sqlCommand1.Parameters.AddWithValue("@filename2", this._txt마감DB로그파일.Text);
				sqlCommand1.ExecuteNonQuery();
				// The success message appears only if the name now exists in sysdatabases; the
				// check also updates the status label.
				if (Fun마감DB연결여부() == true)
				{
					MessageBox.Show("마감데이터 연결을 완료하였습니다.");
				}
			}
			catch(SqlException se)
			{
				DisplaySQLErrors(se);
			}
			finally
			{
				conn.Close();
			}
		}
		private void _btn해제하기_Click(object sender, System.EventArgs e)
		{
			string ls_connectionString;
			SqlConnection conn;
			SqlCommand sqlCommand1;

			ls_connectionString = string.Format("data source={0};initial catalog={1};uid={2};pwd={3}",
			this._txt매장DB서버명.Text,
			this._txt매장DB데이터명.Text,
			this._txt매장DB아이디.Text,
			this._txt매장DB패스워드.Text);

			conn = new SqlConnection(ls_connectionString);
			
			try
			{
				conn.Open();
				sqlCommand1 = conn.CreateCommand();
				// Detach needs only the database name. Success is shown only when the status check
				// no longer finds it.
				sqlCommand1.CommandText = "exec sp_detach_db @dbname";
				sqlCommand1.Parameters.AddWithValue("@dbname", this._txt마감DB데이터명.Text);
				sqlCommand1.ExecuteNonQuery();
				if (Fun마감DB연결여부() == false)
				{
					MessageBox.Show("마감데이터 해제를 완료하였습니다.");
				}
			}
			catch(SqlException se)
			{
				DisplaySQLErrors(se);
			}
			finally
			{
				conn.Close();
			}
		}
		/// <summary>
		/// Looks up the closing database name in master.dbo.sysdatabases on the store server. It
		/// sets the status label to blue and returns true if the name is found, otherwise red and
		/// false.
		/// </summary>
		private bool Fun마감DB연결여부()
		{
			string ls_connectionString;

			ls_connectionString = string.Format("data source={0};initial catalog={1};uid={2};pwd={3}",
				                                this._txt매장DB서버명.Text,
												this._txt매장DB데이터명.Text,
												this._txt매장DB아이디.Text,
												this._txt매장DB패스워드.Text);

			string ls_마감DB데이터명 = "";
			SqlConnection conn = new SqlConnection(ls_connectionString);
			
			try
			{
				conn.Open();
				SqlCommand sqlCommand1;
				// A parameterized exact-name lookup; if no row is returned, the name stays empty.
				sqlCommand1 = new SqlCommand("SELECT name FROM master.dbo.sysdatabases WHERE name = @name", conn);
				sqlCommand1.Parameters.AddWithValue("@name", this._txt마감DB데이터명.Text);
				if (sqlCommand1.ExecuteScalar() != null)
				{
					ls_마감DB데이터명 = sqlCommand1.ExecuteScalar().ToString();
				}

				conn.Close();
			}
			catch(SqlException se)
			{
				conn.Close();
				// After an error the name stays empty, so the label shows detached and false is
				// returned.
				DisplaySQLErrors(se);
			}

			if(ls_마감DB데이터명.Length > 0)
			{
				this._lbl상태.Text = "마감데이터가 연결되어 있습니다.";
				this._lbl상태.ForeColor = Color.Blue;
				return true;
			}
			else
			{
				this._lbl상태.Text = "마감데이터가 해제되어 있습니다.";
				this._lbl상태.ForeColor = Color.Red;
				return false;
			}
		}

		private void _btn종료하기_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}
		/// <summary>
		/// Keeps the text before the first comma, so srv,1433 becomes srv. Input with no comma, or
		/// with a comma only at index 0, is returned unchanged.
		/// </summary>
		private static string Fun콤마제거명(string sTmpStr)
		{
			if(sTmpStr.IndexOf(',') > 0)
			{
				return sTmpStr.Substring(0, sTmpStr.IndexOf(','));
			}
			else
			{
				return sTmpStr;
			}

		}
		/// <summary>
		/// Keeps the text before the first backslash, so srv\inst becomes srv. Input with no
		/// backslash, or with one only at index 0, is returned unchanged.
		/// </summary>
		private static string Fun빽슬래쉬제거명(string sTmpStr)
		{
			if(sTmpStr.IndexOf('\\') > 0)
			{
				return sTmpStr.Substring(0, sTmpStr.IndexOf('\\'));
			}
			else
			{
				return sTmpStr;
			}

		}
		/// <summary>
		/// Decides whether the closing server name refers to this PC, so Load can warn when it does
		/// not.
		/// </summary>
		private bool Fun마감서버여부()
		{
			// The port is stripped before the instance, so srv\inst,1433 becomes srv\inst and then
			// srv. Lowercasing makes every comparison case-insensitive.
			string ServerName = Fun빽슬래쉬제거명(Fun콤마제거명(this._txt마감DB서버명.Text.ToLower().Trim()));

			IPHostEntry localHostIP = Dns.GetHostEntry(Dns.GetHostName());
			bool lb_IP;

			lb_IP = false;
			// Each address resolved for this host's name is compared as text with the server name,
			// and any match sets the flag.
			for(int i=0;i<localHostIP.AddressList.Length;i++)
			{
				if(ServerName == localHostIP.AddressList[i].ToString().ToLower())
				{
					lb_IP = true;
				}
			}

			// The closing server counts as this PC when it is ".", "(local)", "local", "localhost",
			// this machine's name, or any of its addresses.
			if (ServerName == "." || ServerName == "(local)" || ServerName == "local" || ServerName == "localhost" || ServerName == System.Environment.MachineName.ToLower() || lb_IP == true)
			{
				return true;
			}

			return false;
		}
	}
}
