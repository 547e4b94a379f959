namespace ZenriLor.WinForm.UI.DevExpress18.BaseControl
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing;

	using DevExpress.XtraEditors;

	/// <summary>
	/// A filter box, a search button and a list. Subclasses override FillList to load items through
	/// AddValue. Values and Names map each value to its list text and back.
	/// </summary>
	public class XSearchListBox : UserControl
	{
		#region Field...
		protected bool _bSelected;
		protected bool _bShowFocusRectangle;
		protected bool _bUseReadOnly;
		protected bool _bUseFilter = true;
		protected bool _bAutoRefresh;

		private bool _bInitialized_XSearchListBox;
		// Group:Control-------------------------------------------------------------------------------
		protected TableLayoutPanel _tlpLayout;
		protected TableLayoutPanel _tlpControl;
		protected SimpleButton _pSimpleButton;
		protected ListBoxControl _pListBoxControl;
		protected CheckEdit _pCheckEdit;
		private Panel _pnlList;
		protected XText _pXText;
		#endregion

		#region Event...
		public event EventHandler ValueChanged;
		#endregion

		#region Property...
		public XText InnerFilterControl
		{
			get { return _pXText; }
		}
		public SimpleButton InnerSearchControl
		{
			get { return _pSimpleButton; }
		}
		public ListBoxControl InnerControl
		{
			get { return _pListBoxControl; }
		}

		public bool Selected
		{
			get { return _bSelected; }
			set
			{
				_bSelected = value;
				if (_bSelected)
				{
					// The 2-pixel padding lets the panel's back color show as a border around the
					// list.
					_pnlList.Padding = new Padding(2, 2, 2, 2);
					_pnlList.BackColor = Color.Goldenrod;
				}
				else
				{
					_pnlList.Padding = new Padding(0, 0, 0, 0);
					_pnlList.BackColor = SystemColors.Control;
				}
			}
		}
		public bool ShowFocusRectangle
		{
			get { return _bShowFocusRectangle; }
			set { _bShowFocusRectangle = value; }
		}

		public bool UseReadOnly
		{
			get { return _bUseReadOnly; }
			set
			{
				if (_bUseReadOnly == value) return;

				_bUseReadOnly = value;

				_pCheckEdit.Properties.ReadOnly = _bUseReadOnly;
				_pXText.UseReadOnly = _bUseReadOnly;
				_pSimpleButton.Enabled = !_bUseReadOnly;
				_pListBoxControl.Enabled = !_bUseReadOnly;
			}
		}
		public bool UseFilter
		{
			get { return _bUseFilter; }
			set
			{
				if (_bUseFilter == value) return;

				_bUseFilter = value;

				// The hidden rows were 21 + 5 = 26 pixels, so the control shrinks by 26 and the
				// list keeps its height. Turning the filter back on grows it by the same amount.
				if (!_bUseFilter)
				{
					_tlpLayout.RowStyles[0].Height = 0;
					_tlpLayout.RowStyles[1].Height = 0;

					Size = new Size(Width, Height - 26);
				}
				else
				{
					_tlpLayout.RowStyles[0].Height = 21;
					_tlpLayout.RowStyles[1].Height = 5;

					Size = new Size(Width, Height + 26);
				}
			}
		}
		public bool AutoRefresh
		{
			get { return _bAutoRefresh; }
			set
			{
				if (_bAutoRefresh == value) return;

				_bAutoRefresh = value;

				// Turning this on fills the list at once; turning it off leaves the current items.
				if (_bAutoRefresh) FillList(false);
			}
		}
		// Group:Data-----------------------------------------------------------------------------------
		protected System.Collections.Generic.SortedList<int, string> _slValue = new System.Collections.Generic.SortedList<int, string>();
		/// <summary>
		/// This returns the live list, so changes made through it do not reach the list box.
		/// </summary>
		public System.Collections.Generic.SortedList<int, string> Values
		{
			get { return _slValue; }
		}
		protected System.Collections.Generic.SortedList<string, int> _slName = new System.Collections.Generic.SortedList<string, int>();
		public System.Collections.Generic.SortedList<string, int> Names
		{
			get { return _slName; }
		}

		//--------------------------------------------------------------------------------------------
		protected SelectionType _pSelectionType = SelectionType.Multiple;
		public SelectionType SelectionType
		{
			get { return _pSelectionType; }
			set
			{
				if (_pSelectionType == value) return;

				_pSelectionType = value;

				switch (_pSelectionType)
				{
					case SelectionType.Single:
						{
							_pCheckEdit.Visible = false;
							// With the check box hidden, the filter box moves to column 0 and
							// spans two columns to take its place.
							_tlpControl.SetColumn(_pXText, 0);
							_tlpControl.SetColumnSpan(_pXText, 2);

							_pListBoxControl.SelectionMode = SelectionMode.One;
						}
						break;
					case SelectionType.Multiple:
						{
							_pCheckEdit.Visible = true;
							_tlpControl.SetColumn(_pXText, 1);
							_tlpControl.SetColumnSpan(_pXText, 1);

							_pListBoxControl.SelectionMode = SelectionMode.MultiExtended;
						}
						break;
				}
			}
		}
		#endregion

		#region Constructor...
		public XSearchListBox()
		{
			InitializeComponent();
			Initialize();
		}

		#endregion

		#region Function...
		#region Public...
		public void ClearData()
		{
			_slValue.Clear();
			_slName.Clear();
		}
		public void ClearControl()
		{
			_pListBoxControl.Items.Clear();
		}
		//--------------------------------------------------------------------------------------------
		/// <param name="nValue"></param>
		/// <param name="strName"></param>
		public void AddValue(int nValue, string strName)
		{
			// Values and names must both be unique, because SortedList.Add throws on a duplicate
			// key. A duplicate name throws after the value was already stored.
			_slValue.Add(nValue, strName);
			_slName.Add(strName, nValue);

			_pListBoxControl.Items.Add(strName);
		}
		//--------------------------------------------------------------------------------------------
		/// <param name="bClearFilter"></param>
		public virtual void FillList(bool bClearFilter)
		{
			// The base only clears. Items and both maps are emptied together so they stay in step.
			ClearData();
			ClearControl();
		}
		//--------------------------------------------------------------------------------------------
		/// <param name="nValue"></param>
		public void SetValue(int nValue)
		{
			if (_pSelectionType == SelectionType.Multiple) return;

			if (_pListBoxControl.Items.Count == 0) return;

			// The indexer throws KeyNotFoundException when nValue is not in Values.
			_pListBoxControl.SelectedItem = _slValue[nValue];
		}
		/// <param name="pValues"></param>
		public void SetValues(System.Collections.Generic.List<int> pValues)
		{
			if (_pSelectionType == SelectionType.Single) return;

			// Detaching the handler keeps each SetSelected from raising ValueChanged; the event
			// fires once after all items are set.
			_pListBoxControl.SelectedIndexChanged -= _pListBoxControl_SelectedIndexChanged;
			{
				// 초기화
				for (int i = 0; i < _pListBoxControl.Items.Count; i++) _pListBoxControl.SetSelected(i, false);

				for (int i = 0; i < pValues.Count; i++)
				{
					for (int j = 0; j < _pListBoxControl.Items.Count; j++)
					{
						// Each list text is mapped back through Names; values with no matching
						// item are skipped.
						if (pValues[i] != _slName[_pListBoxControl.Items[j] as string]) continue;

						_pListBoxControl.SetSelected(j, true);

						break;
					}
				}

				if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
			}
			_pListBoxControl.SelectedIndexChanged += _pListBoxControl_SelectedIndexChanged;
		}
		//--------------------------------------------------------------------------------------------
		/// <returns></returns>
		public int GetValue()
		{
			if (_pSelectionType == SelectionType.Multiple)
				throw new ArgumentException("다중 선택의 경우 사용할 수 없습니다.");

			// -1 means an empty list or no selection, so it cannot be told apart from a stored
			// value of -1.
			if (_pListBoxControl.Items.Count == 0) return -1;

			if (_pListBoxControl.SelectedItem == null) return -1;

			return _slName[_pListBoxControl.SelectedItem as string];
		}
		public string GetName()
		{
			if (_pSelectionType == SelectionType.Multiple)
				throw new ArgumentException("다중 선택의 경우 사용할 수 없습니다.");

			if (_pListBoxControl.Items.Count == 0) return string.Empty;

			if (_pListBoxControl.SelectedItem == null) return string.Empty;

			return _pListBoxControl.SelectedItem as string;
		}
		/// <returns></returns>
		public System.Collections.Generic.List<int> GetValues()
		{
			if (_pSelectionType == SelectionType.Single)
				throw new ArgumentException("단일 선택의 경우 사용할 수 없습니다.");

			System.Collections.Generic.List<int> pValues = new System.Collections.Generic.List<int>();

			if (_pListBoxControl.Items.Count == 0) return pValues;

			for (int i = 0; i < _pListBoxControl.SelectedItems.Count; i++)
				pValues.Add(_slName[_pListBoxControl.SelectedItems[i] as string]);

			return pValues;
		}
		/// <summary>
		/// This scrolls only to the first selected item; with nothing selected it does nothing.
		/// </summary>
		public void ShowFirstValue()
		{
			for (int i = 0; i < _pListBoxControl.SelectedIndices.Count; i++)
			{
				_pListBoxControl.MakeItemVisible(_pListBoxControl.SelectedIndices[i]);

				break;
			}
		}
		#endregion

		#region Protected...
		protected override void OnEnter(EventArgs pEventArgs)
		{
			base.OnEnter(pEventArgs);

			// With ShowFocusRectangle set, focus entering and leaving toggles the border through
			// Selected.
			if (_bShowFocusRectangle) Selected = true;
		}
		protected override void OnLeave(EventArgs pEventArgs)
		{
			base.OnLeave(pEventArgs);

			if (_bShowFocusRectangle) Selected = false;
		}

		protected virtual void Initialize()
		{
			// The flag keeps the handlers from being attached twice if a subclass calls Initialize
			// again.
			if (!_bInitialized_XSearchListBox)
			{

				_pCheckEdit.CheckedChanged += _pCheckEdit_CheckedChanged;
				_pXText.KeyDown += _pXText_KeyDown;
				_pSimpleButton.Click += _pSimpleButton_Click;

				_pListBoxControl.SelectedIndexChanged += _pListBoxControl_SelectedIndexChanged;

				_bInitialized_XSearchListBox = true;
			}
		}
		#endregion
		#region Event...
		/// <param name="pSender"></param>
		/// <param name="pEventArgs"></param>
		private void _pCheckEdit_CheckedChanged(object pSender, EventArgs pEventArgs)
		{
			try
			{
				// Select-all or clear-all raises one ValueChanged instead of one per item. Finally
				// puts the handler back even if a handler throws.
				_pListBoxControl.SelectedIndexChanged -= _pListBoxControl_SelectedIndexChanged;

				SetChecked(_pCheckEdit.Checked);

				if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
			}
			finally
			{
				_pListBoxControl.SelectedIndexChanged += _pListBoxControl_SelectedIndexChanged;
			}
		}
		/// <param name="pSender"></param>
		/// <param name="pKeyEventArgs"></param>
		private void _pXText_KeyDown(object pSender, KeyEventArgs pKeyEventArgs)
		{
			// Enter in the filter box runs the same search as the button.
			if (pKeyEventArgs.KeyCode == Keys.Return) _pSimpleButton.PerformClick();
		}
		private void _pSimpleButton_Click(object pSender, EventArgs pEventArgs)
		{
			FillList(false);
		}
		private void _pListBoxControl_SelectedIndexChanged(object pSender, EventArgs pEventArgs)
		{
			if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
		}
		//--------------------------------------------------------------------------------------------
		/// <param name="bChecked"></param>
		private void SetChecked(bool bChecked)
		{
			for (int i = 0; i < _pListBoxControl.Items.Count; i++) _pListBoxControl.SetSelected(i, bChecked);
		}
		#endregion

		#endregion


		#region Designer...
		/// <summary> 
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private IContainer components = null;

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

		#region 구성 요소 디자이너에서 생성한 코드

		/// <summary> 
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
		/// </summary>
		private void InitializeComponent()
		{
			this._tlpLayout = new System.Windows.Forms.TableLayoutPanel();
			this._tlpControl = new System.Windows.Forms.TableLayoutPanel();
			this._pCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this._pSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			this._pXText = new ZenriLor.WinForm.UI.DevExpress18.BaseControl.XText();
			this._pnlList = new System.Windows.Forms.Panel();
			this._pListBoxControl = new DevExpress.XtraEditors.ListBoxControl();
			this._tlpLayout.SuspendLayout();
			this._tlpControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._pCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._pXText.Properties)).BeginInit();
			this._pnlList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._pListBoxControl)).BeginInit();
			this.SuspendLayout();
			// 
			// _tlpLayout
			// 
			this._tlpLayout.ColumnCount = 1;
			this._tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tlpLayout.Controls.Add(this._tlpControl, 0, 0);
			this._tlpLayout.Controls.Add(this._pnlList, 0, 2);
			this._tlpLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tlpLayout.Location = new System.Drawing.Point(0, 0);
			this._tlpLayout.Margin = new System.Windows.Forms.Padding(0);
			this._tlpLayout.Name = "_tlpLayout";
			this._tlpLayout.RowCount = 3;
			this._tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this._tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this._tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tlpLayout.Size = new System.Drawing.Size(205, 117);
			this._tlpLayout.TabIndex = 0;
			// 
			// _tlpControl
			// 
			this._tlpControl.ColumnCount = 4;
			this._tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this._tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this._tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 49F));
			this._tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this._tlpControl.Controls.Add(this._pCheckEdit, 0, 0);
			this._tlpControl.Controls.Add(this._pSimpleButton, 3, 0);
			this._tlpControl.Controls.Add(this._pXText, 1, 0);
			this._tlpControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tlpControl.Location = new System.Drawing.Point(0, 0);
			this._tlpControl.Margin = new System.Windows.Forms.Padding(0);
			this._tlpControl.Name = "_tlpControl";
			this._tlpControl.RowCount = 1;
			this._tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tlpControl.Size = new System.Drawing.Size(205, 21);
			this._tlpControl.TabIndex = 0;
			// 
			// _pCheckEdit
			// 
			this._pCheckEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this._pCheckEdit.Location = new System.Drawing.Point(5, 0);
			this._pCheckEdit.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
			this._pCheckEdit.Name = "_pCheckEdit";
			this._pCheckEdit.Properties.Caption = "";
			this._pCheckEdit.Size = new System.Drawing.Size(25, 21);
			this._pCheckEdit.TabIndex = 0;
			// 
			// _pSimpleButton
			// 
			this._pSimpleButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this._pSimpleButton.Location = new System.Drawing.Point(156, 0);
			this._pSimpleButton.Margin = new System.Windows.Forms.Padding(0);
			this._pSimpleButton.Name = "_pSimpleButton";
			this._pSimpleButton.Size = new System.Drawing.Size(49, 21);
			this._pSimpleButton.TabIndex = 2;
			this._pSimpleButton.Text = "Search";
			// 
			// _pXText
			// 
			this._pXText.CancelButton = null;
			this._pXText.CommandButton = null;
			this._pXText.Dock = System.Windows.Forms.DockStyle.Fill;
			this._pXText.Location = new System.Drawing.Point(30, 0);
			this._pXText.Margin = new System.Windows.Forms.Padding(0);
			this._pXText.Name = "_pXText";
			this._pXText.Properties.Appearance.Options.UseTextOptions = true;
			this._pXText.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this._pXText.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this._pXText.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this._pXText.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this._pXText.Properties.AppearanceFocused.Options.UseBackColor = true;
			this._pXText.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this._pXText.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this._pXText.Size = new System.Drawing.Size(121, 21);
			this._pXText.TabIndex = 3;
			this._pXText.UseReadOnly = false;
			// 
			// _pnlList
			// 
			this._pnlList.Controls.Add(this._pListBoxControl);
			this._pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
			this._pnlList.Location = new System.Drawing.Point(0, 26);
			this._pnlList.Margin = new System.Windows.Forms.Padding(0);
			this._pnlList.Name = "_pnlList";
			this._pnlList.Size = new System.Drawing.Size(205, 91);
			this._pnlList.TabIndex = 1;
			// 
			// _pListBoxControl
			// 
			this._pListBoxControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this._pListBoxControl.Location = new System.Drawing.Point(0, 0);
			this._pListBoxControl.Margin = new System.Windows.Forms.Padding(0);
			this._pListBoxControl.Name = "_pListBoxControl";
			this._pListBoxControl.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this._pListBoxControl.Size = new System.Drawing.Size(205, 91);
			this._pListBoxControl.TabIndex = 1;
			// 
			// XSearchListBox
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this._tlpLayout);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "XSearchListBox";
			this.Size = new System.Drawing.Size(205, 117);
			this._tlpLayout.ResumeLayout(false);
			this._tlpControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._pCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._pXText.Properties)).EndInit();
			this._pnlList.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._pListBoxControl)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
