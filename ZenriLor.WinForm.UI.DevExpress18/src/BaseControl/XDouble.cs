/*
 * Wraps the text editor as a right-aligned double field that starts at zero, with a numeric mask,
 * fixed state colors and Enter and Escape shortcuts for a form's buttons. The constructor creates
 * the component container, then Initialize sets the value, the appearance and the "n0" mask once.
 * A raw pattern can be assigned through Mask, or a code through UseMaskType, which calls SetMask;
 * neither path updates the other. Value reads and writes EditValue as a boxed double, and writing
 * NaN turns the text red while any other value turns it black.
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
	public class XDouble : DevExpress.XtraEditors.TextEdit 
	{
		protected SimpleButton _sbCommandButton;
		protected SimpleButton _sbCancelButton;
		/// <summary>
		/// Initialize applies "n0" directly instead of through SetMask, so this starting code of 1
		/// is not what produced the initial mask, and assigning 1 later has no effect.
		/// </summary>
		protected int _nUseMaskType = 1;
		private bool _bUseEnterFocus = false;
		private bool _bInitialized_XDouble = false;

		private System.ComponentModel.IContainer components = null;


		public bool UseReadOnly
		{
			get { return Properties.ReadOnly; }
			set { Properties.ReadOnly = value; }
		}

		public string Mask
		{
			get { return base.Properties.Mask.EditMask; }
			set 
			{
				// The mask type is set to numeric before the pattern is stored. The mask code
				// field keeps its old value.
				this.Properties.Mask.MaskType = MaskType.Numeric;
				this.Properties.Mask.EditMask = value; 
			}
		}

		public int UseMaskType
		{
			get { return _nUseMaskType; }
			set 
			{
				// An unchanged code returns without reapplying the mask.
				if (_nUseMaskType == value) return;

				_nUseMaskType = value;
				SetMask(_nUseMaskType);
			}
		}

		public System.Double Value
		{
			get
			{
				// Reading Value replaces a null EditValue with 0d and stores it, so a read can
				// change what the editor shows.
				if (this.EditValue == null) this.EditValue = 0d;

				// The unboxing cast requires a boxed double in EditValue. Any other boxed type
				// throws InvalidCastException.
				return (System.Double) this.EditValue;
			}
			set
			{
				// Double.Equals treats NaN as equal to itself, unlike ==, so this test matches
				// NaN. The chosen color stays on Properties.Appearance until the next write
				// through Value.
				if (value.Equals(System.Double.NaN))
					this.Properties.Appearance.ForeColor = Color.Red;
				else
					this.Properties.Appearance.ForeColor = Color.Black;

				this.EditValue = value;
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

		public bool UseEnterFocus
		{
			get { return _bUseEnterFocus; }
			set { _bUseEnterFocus = value; }
		}


		public XDouble()
		{
			this.InitializeComponent();
			// Initialize is virtual, so a subclass override runs here, before the subclass
			// constructor body and after InitializeComponent.
			this.Initialize();
		}


		#region virtual protected member functions : Initialize()

		protected virtual void Initialize()
		{
			if (!_bInitialized_XDouble)
			{
				this.Margin = new Padding(0, 0, 0, 0);
				// Starting from 0d gives Value a double to unbox before any input.
				this.EditValue										= 0d;

				this.Properties.Appearance.Options.UseTextOptions	= true;
				this.Properties.Appearance.TextOptions.HAlignment	= DevExpress.Utils.HorzAlignment.Far;
				this.Properties.Appearance.TextOptions.VAlignment	= DevExpress.Utils.VertAlignment.Center;

				// Back colors apply only because each UseBackColor flag is also set.
				this.Properties.AppearanceDisabled.BackColor		= Color.FromArgb(224, 224 , 224);
				this.Properties.AppearanceDisabled.Options.UseBackColor = true;

				this.Properties.AppearanceFocused.BackColor			= Color.FromArgb(255, 255 , 128);
				this.Properties.AppearanceFocused.Options.UseBackColor	= true;

				this.Properties.AppearanceReadOnly.BackColor		= Color.FromArgb(224, 224 , 224);
				this.Properties.AppearanceReadOnly.Options.UseBackColor	= true;

				// With "n0", a double is shown with group separators and no decimal places, both
				// while editing and, through UseMaskAsDisplayFormat, when unfocused.
				this.Properties.Mask.EditMask						= "n0";
				this.Properties.Mask.MaskType						= MaskType.Numeric;
				this.Properties.Mask.UseMaskAsDisplayFormat			= true;

				_bInitialized_XDouble = true;
			}
		}

		#endregion


		#region virtual protected member functions : OnGotFocus(EventArgs pEventArgs)

		protected override void OnGotFocus(EventArgs pEventArgs)
		{
			// Selecting all text on focus lets typing overwrite the current number.
			this.SelectAll();
			base.OnGotFocus(pEventArgs);
		}

		#endregion


		#region virtual protected member functions : OnKeyDown(KeyEventArgs pKeyEventArgs)

		protected override void OnKeyDown(KeyEventArgs pKeyEventArgs)
		{
			switch (pKeyEventArgs.KeyCode)
			{
				case Keys.Return:
				{
					// The command button is checked first. Tab is sent only when no command button
					// is assigned and UseEnterFocus is true.
					if (_sbCommandButton != null)
						_sbCommandButton.PerformClick();
					else if (_bUseEnterFocus)
						SendKeys.Send("{TAB}");

					break;
				}
				case Keys.Escape:
				{
					if (_sbCancelButton != null)
						_sbCancelButton.PerformClick();

					break;
				}
			}

			// The base handler still receives every key after the shortcuts above run.
			base.OnKeyDown(pKeyEventArgs);
		}

		#endregion


		private void SetMask(int nMaskType)
		{
			try
			{
				// Matches FloatNumberMasks values cast to int. Every code except Dinamic falls to
				// the "#########0" pattern, which shows at least one digit and no group separator.
				switch (nMaskType)
				{
					case (int) FloatNumberMasks.Dinamic :
					{
						this.Properties.Mask.EditMask						= "n0";
						this.Properties.Mask.MaskType						= MaskType.Numeric;
						this.Properties.Mask.UseMaskAsDisplayFormat			= true;

						break;
					}
					case (int) FloatNumberMasks.DynamicInteger :
					{
						this.Properties.Mask.EditMask						= "#########0";
						this.Properties.Mask.MaskType						= MaskType.Numeric;
						this.Properties.Mask.UseMaskAsDisplayFormat			= true;

						break;
					}
					default :
					{
						this.Properties.Mask.EditMask						= "#########0";
						this.Properties.Mask.MaskType						= MaskType.Numeric;
						this.Properties.Mask.UseMaskAsDisplayFormat			= true;

						break;
					}
				}
			}
			catch (Exception error)
			{
				// Wraps any failure in ExceptionManager with this control, the method name and the
				// original exception.
				throw new ExceptionManager(this, "SetMask(nMaskType)", error);
			}
		}


		#region Dispose 메서드 정리

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				// Disposes the container from InitializeComponent before the base editor disposes.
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
