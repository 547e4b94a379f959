/*
 * Wraps the date editor with fixed disabled, focused and read-only colors, a date-only or
 * date-and-time mask, and keyboard shortcuts for a form's buttons. The constructor creates the
 * component container, then Initialize applies the look once and calls SetMask with the current
 * mask code, which also sets the control's size. Assigning a different MaskType later calls
 * SetMask again. OnKeyDown maps Enter and Escape to the assigned buttons before the base editor
 * handles the key, and DateTime2 reads and writes the value with its time of day dropped.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Utils.Design;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;


namespace ZenriLor.WinForm.UI.DevExpress18.BaseControl
{
	[ToolboxItem(true)]
	public class XDate : DevExpress.XtraEditors.DateEdit 
	{
		protected SimpleButton _sbCommandButton;
		protected SimpleButton _sbCancelButton;
		/// <summary>
		/// Mask code used by Initialize and by the MaskType setter; SetMask compares it against
		/// DateTimeMasks values cast to int.
		/// </summary>
		protected int _nMaskType = 1;

		/// <summary>
		/// Guards Initialize so that a second call does nothing and the appearance and mask are
		/// applied only once.
		/// </summary>
		private bool _bInitialized_XDate = false;
		private bool _bUseEnterFocus = false;

		private System.ComponentModel.IContainer components = null;


		public bool UseReadOnly
		{
			get { return Properties.ReadOnly; }
			set { Properties.ReadOnly = value; }
		}

		public int MaskType
		{
			get { return _nMaskType; }
			set 
			{
				// Returning on an equal value skips SetMask, so assigning the code the control
				// already has does not reset the size that SetMask assigns.
				if (_nMaskType == value) return;

				_nMaskType = value;
				SetMask(_nMaskType);
			}
		}

		public SimpleButton CommandButton
		{
			get { return _sbCommandButton; }
			set { _sbCommandButton = value; }
		}

		public SimpleButton CancelButton
		{
			get { return _sbCancelButton; }
			set { _sbCancelButton = value; }
		}

		public System.DateTime DateTime2
		{
			// Builds a new value from year, month and day only, so 14:30:15 on any day reads back
			// as midnight of that day, with DateTimeKind.Unspecified. The setter truncates the
			// same way before storing.
			get { return new DateTime(base.DateTime.Year, base.DateTime.Month, base.DateTime.Day, 0, 0, 0, 0); }
			set { base.DateTime = new DateTime(value.Year, value.Month, value.Day, 0, 0, 0, 0); }
		}

		public bool UseEnterFocus
		{
			get { return _bUseEnterFocus; }
			set { _bUseEnterFocus = value; }
		}


		public XDate()
		{
			this.InitializeComponent();

			// Initialize must follow InitializeComponent. Because it is virtual, a subclass
			// override runs here, before that subclass's own constructor body.
			this.Initialize();
		}


		#region virtual protected member functions : OnGotFocus(EventArgs pEventArgs)

		protected override void OnGotFocus(EventArgs pEventArgs)
		{
			// Selecting all text before the base handler lets typing replace the whole date on
			// entry.
			this.SelectAll();
			base.OnGotFocus(pEventArgs);
		}

		#endregion


		#region virtual protected member functions : OnKeyDown(KeyEventArgs pKeyEventArgs)

		protected override void OnKeyDown(KeyEventArgs pKeyEventArgs)
		{
			switch (pKeyEventArgs.KeyCode)
			{
				case Keys.Return :
					{
						// A command button takes precedence over UseEnterFocus. With neither set,
						// Enter only reaches the base editor.
						if (_sbCommandButton != null)
							_sbCommandButton.PerformClick();
						else if (_bUseEnterFocus)
							SendKeys.Send("{TAB}");

						break;
					}
				case Keys.Escape :
					{
						// Escape clicks the cancel button only when one is assigned.
						if (_sbCancelButton != null)
							_sbCancelButton.PerformClick();

						break;
					}
			}

			// The base handler runs for every key, including Enter and Escape after the button
			// clicks, so the editor's own handling and KeyDown subscribers still see them.
			base.OnKeyDown(pKeyEventArgs);
		}

		#endregion


		#region virtual protected member functions : Initialize()

		protected virtual void Initialize()
		{
			if (!_bInitialized_XDate)
			{
				this.Margin = new Padding(0, 0, 0, 0);

				this.Properties.Appearance.Options.UseTextOptions = true;
				this.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Default;
				this.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Default;

				// Each back color takes effect only with its UseBackColor option set, which is why
				// every color assignment is paired with one.
				this.Properties.AppearanceDisabled.BackColor			= Color.FromArgb(224, 224 , 224);
				this.Properties.AppearanceDisabled.Options.UseBackColor	= true;

				this.Properties.AppearanceFocused.BackColor				= Color.FromArgb(255, 255 , 128);
				this.Properties.AppearanceFocused.Options.UseBackColor	= true;

				this.Properties.AppearanceReadOnly.BackColor			= Color.FromArgb(224, 224 , 224);
				this.Properties.AppearanceReadOnly.Options.UseBackColor	= true;

				// Applies the initial mask code. A code that matches neither case leaves the
				// editor's default format and size.
				this.SetMask(_nMaskType);

				_bInitialized_XDate = true;
			}
		}

		#endregion


		#region private member functions : SetMask(int nMaskType)

		private void SetMask(int nMaskType)
		{
			// Each case sets the display format and the edit mask to the same pattern, so typed
			// and displayed text match. The size is fixed per pattern, 90 pixels wide for date
			// only and 140 for date and time, and replaces the current size.
			switch (nMaskType)
			{
				case (int) DateTimeMasks.DateTime :
					{
						this.Properties.DisplayFormat.FormatString		= "yyyy-MM-dd";
						this.Properties.DisplayFormat.FormatType		= DevExpress.Utils.FormatType.DateTime;
						this.Properties.Mask.EditMask					= "yyyy-MM-dd";
						this.Size = new Size(90, 21);

						break;
					}
				case (int) DateTimeMasks.FullDateTime :
					{
						this.Properties.DisplayFormat.FormatString		= "yyyy-MM-dd HH:mm:ss";
						this.Properties.DisplayFormat.FormatType		= DevExpress.Utils.FormatType.DateTime;
						this.Properties.Mask.EditMask					= "yyyy-MM-dd HH:mm:ss";
						this.Size = new Size(140, 21);

						break;
					}
			}
		}

		#endregion


		#region Dispose 메서드 정리

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				// Releases the container created by InitializeComponent before the base editor
				// disposes itself.
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#endregion
	}
}
