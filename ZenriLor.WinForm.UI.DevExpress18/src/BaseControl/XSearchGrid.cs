/*
 * A search list control: a filter text box, a check-all box and a search button sit above a
 * DevExpress grid, and callers read and set selected values in single or multiple selection mode.
 * A caller assigns a DataTable to List, which binds the table's DefaultView to the grid. In
 * multiple mode, selection is a boolean column named by SelectionField, written straight into the
 * data view rows. In single mode, selection is the grid's focused row. Enter in the filter box or
 * a click on the button calls the virtual FillList, which here only clears the data and the
 * controls; ValueChanged is raised from the setters, Set methods and grid handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ZenriLor.WinForm.UI.DevExpress18.BaseControl
{
    /// <summary>
    /// 검색 그리드 목록 클래스 입니다.
    /// </summary>
    public class XSearchGrid : UserControl
    {
        #region Field

        /// <summary>
        /// Backing flag for Selected, which shows or hides the gold frame around the grid panel.
        /// </summary>
        protected bool                        _bSelected              ;
        /// <summary>
        /// When true, OnEnter and OnLeave switch Selected on and off as focus enters and leaves the
        /// control.
        /// </summary>
        protected bool                        _bShowFocusRectangle    ;
        /// <summary>
        /// Starts true to match the designer's visible 21 and 5 pixel filter rows, so the UseFilter
        /// setter's equality check keeps the control from being resized twice in the same
        /// direction.
        /// </summary>
        protected bool                        _bUseFilter    =  true  ;
        protected bool                        _bUseReadOnly           ;
        protected bool                        _bUseColumnSorting      ;
        protected bool                        _bAutoRefresh           ;
        /// <summary>
        /// Name of the boolean selection column. It is read on every lookup, both in the grid's
        /// Columns collection and in the data view rows, so the bound table must contain a column
        /// with this name.
        /// </summary>
        protected string                      _strSelectionField = "S";
        /// <summary>
        /// Name of the key column used by SetValue, SetValues, GetValue() and GetValues(); those
        /// unbox it with (int), so the column must hold Int32 values.
        /// </summary>
        protected string                      _strValueField     = "ID";
        /// <summary>
        /// The table, its row collection and its default view are set together in the List setter
        /// and cleared together in ClearData; loops walk _dvList, so they follow view order and
        /// skip rows the view filters out.
        /// </summary>
        protected DataTable                   _dtList                 ;
        protected DataRowCollection           _drcList                ;
        protected DataView                    _dvList                 ;
        /// <summary>
        /// Read once by Initialize to pick the grid's initial multi-select setting; later changes
        /// go through the SelectionType setter.
        /// </summary>
        protected SelectionType               _pSelectionType = SelectionType.Multiple;
        /// <summary>
        /// Set on MouseDown in multiple mode when the press lands on a row cell; MouseUp toggles
        /// selections only when it is set.
        /// </summary>
        protected bool                        _bStartDrag             ;
        protected bool                        _bUseDragDrop           ;
        /// <summary>
        /// Keeps Initialize from adding the selection column and hooking the child handlers more
        /// than once.
        /// </summary>
        private   bool                        _bInitialized_XSearchGrid;
        private   System.ComponentModel.IContainer components     = null;
        protected System.Windows.Forms.TableLayoutPanel _tlpLayout;
        protected System.Windows.Forms.TableLayoutPanel _tlpControl;
        protected DevExpress.XtraEditors.CheckEdit      _pCheckEdit;
        protected DevExpress.XtraEditors.SimpleButton   _pSimpleButton;
        protected DevExpress.XtraGrid.GridControl       _pGridControl;
        private   System.Windows.Forms.Panel            _pnlList;
        protected ZenriLor.WinForm.UI.DevExpress18.BaseControl.XText       _pXText;
        protected DevExpress.XtraGrid.Views.Grid.GridView               _pGridView;

        #endregion

        #region Event
        /// <summary>
        /// 목록의 값이 변할 때 발생합니다.<br/><br/>
        /// 설정을 통한 값 변경에도 반응하니 참고하십시오.
        /// </summary>
        public event EventHandler ValueChanged;

        #endregion

        #region Property

        /// <summary>
        /// 필터 컨트롤을 가져옵니다.
        /// </summary>
        public XText InnerFilterControl
        {
            get { return _pXText; }
        }

        /// <summary>
        /// 검색 버튼 컨트롤을 가져옵니다.
        /// </summary>
        public SimpleButton InnerSearchControl
        {
            get { return _pSimpleButton; }
        }

        /// <summary>
        /// DevExpress의 그리드 컨트롤을 가져옵니다.
        /// </summary>
        public GridControl InnerControl
        {
            get { return _pGridControl; }
        }

        /// <summary>
        /// 목록의 그리드 뷰를 가져옵니다.
        /// </summary>
        public GridView InnerGridView
        {
            get { return _pGridView; }
        }

        /// <summary>
        /// 선택되었는지 여부
        /// </summary>
        public bool Selected
        {
            get { return _bSelected; }
            set
            {
                // The grid fills _pnlList, so a 2-pixel padding exposes the panel's Goldenrod back
                // color as a frame around the grid; zero padding hides it.
                _bSelected = value;

                if (_bSelected == true)
                {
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

        /// <summary>
        /// 포커스 사각형 표시 여부
        /// </summary>
        public bool ShowFocusRectangle
        {
            get { return _bShowFocusRectangle; }
            set { _bShowFocusRectangle = value; }
        }

        /// <summary>
        /// 읽기 전용 사용 여부
        /// </summary>
        public bool UseReadOnly
        {
            get { return _bUseReadOnly; }
            set
            {
                if (_bUseReadOnly == value) return;

                _bUseReadOnly = value;

                // The check box, filter text, search button and grid are all switched together, so
                // read-only mode leaves no control through which the list or its selection can be
                // changed.
                _pCheckEdit.Properties.ReadOnly = _bUseReadOnly;

                _pXText.UseReadOnly = _bUseReadOnly;
                _pSimpleButton.Enabled = !_bUseReadOnly;

                _pGridView.OptionsBehavior.ReadOnly = _bUseReadOnly;
            }
        }

        /// <summary>
        /// 필터 사용 여부
        /// </summary>
        public bool UseFilter
        {
            get { return _bUseFilter; }
            set
            {
                if(_bUseFilter == value) return;

                _bUseFilter = value;

                if(_bUseFilter == false)
                {
                    // Both absolute rows collapse to zero; the list row is percent-sized and takes
                    // the space they free.
                    _tlpLayout.RowStyles[0].Height = 0F;
                    _tlpLayout.RowStyles[1].Height = 0F;
                    // 26 is the 21-pixel filter row plus the 5-pixel gap row, so the list area
                    // keeps its height when the filter is hidden or shown.
                    Size = new Size(Width, Height - 26);
                }
                else
                {
                    _tlpLayout.RowStyles[0].Height = 21F;
                    _tlpLayout.RowStyles[1].Height = 5F;
                    Size = new Size(Width, Height + 26);
                }
            }
        }

        /// <summary>
        /// 열 정렬 사용 여부
        /// </summary>
        public bool UseColumnSorting
        {
            get { return _bUseColumnSorting; }
            set
            {
                if (_bUseColumnSorting == value) return;

                _bUseColumnSorting = value;

                _pGridView.OptionsCustomization.AllowSort = _bUseColumnSorting;
            }
        }

        /// <summary>
        /// 선택 타입
        /// </summary>
        public ZenriLor.WinForm.UI.DevExpress18.SelectionType SelectionType
        {
            get { return _pSelectionType; }
            set
            {
                if (_pSelectionType == value) return;

                _pSelectionType = value;

                // Single mode hides the check box and the selection column and widens the filter
                // box over columns 0 and 1; Multiple moves it back to column 1 and puts the
                // selection column first again.
                switch (_pSelectionType)
                {
                    case DevExpress18.SelectionType.Single:
                        _pCheckEdit.Visible = false;
                        _tlpControl.SetColumn(_pXText, 0);
                        _tlpControl.SetColumnSpan(_pXText, 2);
                        _pGridView.OptionsSelection.MultiSelect = false;
                        _pGridView.Columns[_strSelectionField].Visible = false;
                        break;

                    case DevExpress18.SelectionType.Multiple:
                        _pCheckEdit.Visible = true;
                        _tlpControl.SetColumn(_pXText, 1);
                        _tlpControl.SetColumnSpan(_pXText, 1);
                        _pGridView.OptionsSelection.MultiSelect = true;
                        _pGridView.Columns[_strSelectionField].Visible = true;
                        _pGridView.Columns[_strSelectionField].VisibleIndex = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// 자동 갱신 여부 
        /// </summary>
        public bool AutoRefresh
        {
            get { return _bAutoRefresh; }
            set
            {
                if (_bAutoRefresh == value) return;

                _bAutoRefresh = value;

                // Turning the flag on fills the list at once, keeping the current filter text;
                // turning it off does nothing further.
                if (_bAutoRefresh == true)
                {
                    FillList(false);
                }
            }
        }

        /// <summary>
        /// 선택 필드 (<see cref="SelectionType"/>이 Multiple인 경우에만 사용됩니다.)
        /// </summary>
        public string SelectionField
        {
            get { return _strSelectionField; }
            set { _strSelectionField = value; }
        }

        /// <summary>
        /// 값 필드
        /// </summary>
        public string ValueField
        {
            get { return _strValueField; }
            set { _strValueField = value; }
        }

        /// <summary>
        /// 목록
        /// </summary>
        public DataTable List
        {
            get { return _dtList; }
            set
            {
                // Assigning the same table again is a no-op; any other value first goes through
                // ClearData, which disposes the table held until now.
                if (_dtList == value) return;

                ClearData();

                _dtList = value;

                if (_dtList == null)
                {
                    _drcList = null;
                    _dvList = null;
                }
                else
                {
                    _drcList = _dtList.Rows;
                    _dvList = _dtList.DefaultView;
                }

                // Binds the default view, or null, and clears any grid sorting, so new data
                // appears in view order.
                BindData(_dvList);

                // 콘트롤 이벤트 발생
                if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 목록의 행 집합
        /// </summary>
        public DataRowCollection Rows
        {
            get { return _drcList; }
        }

        /// <summary>
        /// 목록의 데이터 뷰
        /// </summary>
        public DataView View
        {
            get { return _dvList; }
        }

        /// <summary>
        /// 값 존재 여부
        /// </summary>
        public bool HasValues
        {
            get
            {
                // Counts rows in the table, not in the view, so a view filter that hides every row
                // still leaves HasValues true.
                if (_drcList == null || _drcList.Count == 0) return false;

                return true;
            }
        }

        /// <summary>
        /// 드래그 앤 드랍 사용 여부
        /// </summary>
        public bool UseDragDrop
        {
            get { return _bUseDragDrop; }
            set { _bUseDragDrop = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// 검색 그리드 목록 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        public XSearchGrid()
        {
            InitializeComponent();
            Initialize();
        }

        #endregion

        #region Method

        /// <summary>
        /// 목록 데이터를 삭제합니다.
        /// </summary>
        public void ClearData()
        {
            // Only the references are dropped and the table disposed; the grid keeps its
            // DataSource until BindData or ClearControl replaces it.
            if (_dtList != null)
            {
                _drcList = null;
                _dvList = null;

                _dtList.Dispose();
                _dtList = null;
            }
        }

        /// <summary>
        /// 콘트롤 내용을 삭제합니다.
        /// </summary>
        /// <param name="bClearFilter">필터 초기화 여부</param>
        public void ClearControl(bool bClearFilter)
        {
            // 전체 선택 해제
            _pCheckEdit.Checked = false;
            // Unchecking the check-all box first raises its CheckedChanged when it was checked,
            // which clears the selection column if a view is still bound and raises ValueChanged.
            if (bClearFilter == true) _pXText.Text = string.Empty;

            BindData(null);
        }

        /// <summary>
        /// 목록 데이터를 바인드 합니다.
        /// </summary>
        /// <param name="pDataSource">목록 데이터 원본</param>
        public void BindData(object pDataSource)
        {
            _pGridControl.DataSource = pDataSource;
            _pGridView.ClearSorting();
        }

        /// <summary>
        /// 목록을 채웁니다.
        /// </summary>
        /// <param name="bClearFilter">필터 초기화 여부</param>
        public virtual void FillList(bool bClearFilter)
        {
            // ClearData runs before ClearControl, so when the check-all handler fires the view is
            // already null and SetChecked does nothing.
            ClearData();
            ClearControl(bClearFilter);
        }

        /// <summary>
        /// 값을 설정합니다.
        /// </summary>
        /// <param name="nValue">값</param>
        public void SetValue(int nValue)
        {
            // Only single mode is handled; in multiple mode the call returns silently, as it does
            // when the table has no rows.
            if (_pSelectionType == ZenriLor.WinForm.UI.DevExpress18.SelectionType.Multiple) return;

            if (!HasValues) return;

            // Also resets every selection cell to false, even though single mode does not show
            // that column.
            SetChecked(false);

            // Linear search in view order; the view index becomes a grid handle through
            // GetRowHandle. Example: key 7 at view index 3 focuses GetRowHandle(3). If no row
            // matches, focus is unchanged but ValueChanged is still raised. A match that moves
            // focus also fires FocusedRowChanged, which raises ValueChanged in single mode.
            for (int i = 0; i < _dvList.Count; i++)
            {
                if ((int)_dvList[i][_strValueField] == nValue)
                {
                    _pGridView.FocusedRowHandle = _pGridView.GetRowHandle(i);
                    break;
                }
            }

            if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 다중 선택에서 값을 설정합니다.
        /// </summary>
        /// <param name="pValues">값 집합</param>
        public void SetValues(List<int> pValues)
        {
            if (_pSelectionType == ZenriLor.WinForm.UI.DevExpress18.SelectionType.Single) return;

            if (!HasValues) return;

            SetChecked(false);

            // For each wanted key, only the first view row with that key is checked; keys not
            // found are skipped. Example: keys {3, 5} over view keys {5, 3, 3} check view rows 0
            // and 1 and leave row 2 unchecked.
            for (int i = 0; i < pValues.Count; i++)
            {
                for (int j = 0; j < _dvList.Count; j++)
                {
                    if (pValues[i] == (int)_dvList[j][_strValueField])
                    {
                        _dvList[j][_strSelectionField] = true;
                        break;
                    }
                }
            }

            if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 단일 선택에서 값을 반환합니다.
        /// </summary>
        /// <param name="strField"></param>
        /// <returns></returns>
        public TField GetValue<TField>(string strField)
        {
            // The single-mode readers throw ArgumentException in multiple mode, where no focused
            // row stands for the selection.
            if (_pSelectionType == ZenriLor.WinForm.UI.DevExpress18.SelectionType.Multiple)
            {
                throw new ArgumentException("다중 선택의 경우 사용할 수 없습니다.");
            }

            DataRow pRow = _pGridView.GetFocusedDataRow();

            if (pRow == null) return default(TField);

            // The cast unboxes, so TField must match the stored type exactly: an Int32 column read
            // as long, or a DBNull cell read as a value type, throws InvalidCastException.
            return (TField)pRow[strField];
        }

        /// <summary>
        /// 단일 선택에서 값을 반환합니다.<br/>
        /// <see cref="ValueField"/>로 지정된 컬럼을 반환합니다.
        /// </summary>
        /// <returns></returns>
        public int GetValue()
        {
            if (_pSelectionType == ZenriLor.WinForm.UI.DevExpress18.SelectionType.Multiple)
            {
                throw new ArgumentException("다중 선택의 경우 사용할 수 없습니다.");
            }

            DataRow pRow = _pGridView.GetFocusedDataRow();

            // -1 stands for no focused row.
            if (pRow == null) return -1;

            return (int)pRow[_strValueField];
        }

        /// <summary>
        /// 단일 선택에서 값을 반환합니다.
        /// </summary>
        /// <param name="strField"></param>
        /// <returns></returns>
        public object GetValue(string strField)
        {
            // Has no selection-mode check, so in multiple mode it returns the field of whichever
            // row has grid focus, whatever its check state.
            DataRow pRow = _pGridView.GetFocusedDataRow();

            if (pRow == null) return null;

            return pRow[strField];
        }

        /// <summary>
        /// 다중 선택에서 값 집합을 반환합니다.
        /// </summary>
        /// <param name="strField">반환할 컬럼명</param>
        /// <returns></returns>
        public List<TField> GetValues<TField>(string strField)
        {
            if (_pSelectionType == ZenriLor.WinForm.UI.DevExpress18.SelectionType.Single)
            {
                throw new ArgumentException("단일 선택의 경우 사용할 수 없습니다.");
            }

            List<TField> pList = new List<TField>();

            // Returns an empty list, never null, when the table has no rows.
            if (!HasValues) return pList;

            for (int i = 0; i < _dvList.Count; i++)
            {
                // Reads the selection cell from the data view, so the table itself must carry this
                // boolean column; a DBNull cell throws on the cast.
                if ((bool)_dvList[i][_strSelectionField])
                {
                    pList.Add((TField)_dvList[i][strField]);
                }
            }

            return pList;
        }

        /// <summary>
        /// 다중 선택에서 값 집합을 반환합니다.<br/>
        /// <see cref="ValueField"/>로 지정된 컬럼을 반환합니다.
        /// </summary>
        /// <returns></returns>
        public List<int> GetValues()
        {
            // Same as GetValues<int> on ValueField.
            return GetValues<int>(_strValueField);
        }

        /// <summary>
        /// 가장 처음인 값을 보여줍니다.
        /// </summary>
        public void ShowFirstValue()
        {
            switch (_pSelectionType)
            {
                case ZenriLor.WinForm.UI.DevExpress18.SelectionType.Single:

                    // A negative handle means no data row is focused, so there is nothing to
                    // scroll to.
                    int nHandle = _pGridView.FocusedRowHandle;

                    if (nHandle < 0) return;

                    _pGridView.MakeRowVisible(nHandle, false);
                    break;

                case ZenriLor.WinForm.UI.DevExpress18.SelectionType.Multiple:

                    if (!HasValues) return;

                    // Scrolls to the first checked row in view order, converting its view index to
                    // a grid handle.
                    for (int i = 0; i < _dvList.Count; i++)
                    {
                        if ((bool)_dvList[i][_strSelectionField])
                        {
                            _pGridView.MakeRowVisible(_pGridView.GetRowHandle(i), false);
                            break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 데이터 원본을 동기화 합니다.
        /// </summary>
        public void SynchronizeDataSource()
        {
            try
            {
                // The handler is detached so that moving focus off and back onto the same handle
                // does not raise ValueChanged twice; finally reattaches it even if the refocus
                // throws.
                _pGridView.FocusedRowChanged -= new FocusedRowChangedEventHandler(_pGridView_FocusedRowChanged);

                int nRowHandle = _pGridView.FocusedRowHandle;
                _pGridView.FocusedRowHandle = -1;
                _pGridView.FocusedRowHandle = nRowHandle;
            }
            finally
            {
                _pGridView.FocusedRowChanged += new FocusedRowChangedEventHandler(_pGridView_FocusedRowChanged);
            }
        }

        /// <summary>
        /// 데이터 원본을 다시 고침입니다.
        /// </summary>
        /// <remarks>
        /// DevExpress 기본 루틴이므로 지우지 마십시오.
        /// </remarks>
        public void RefreshDataSource()
        {
            // Makes the grid re-read its bound source.
            _pGridControl.RefreshDataSource();
        }

        #endregion

        #region 이벤트/대리자

        protected override void OnEnter(EventArgs pEventArgs)
        {
            base.OnEnter(pEventArgs);

            // Entering and leaving only toggle the frame when ShowFocusRectangle is set; otherwise
            // Selected stays as the caller left it.
            if (_bShowFocusRectangle) Selected = true;
        }

        protected override void OnLeave(EventArgs pEventArgs)
        {
            base.OnLeave(pEventArgs);

            if (_bShowFocusRectangle) Selected = false;
        }

        #endregion

        #region 보조메서드

        protected virtual void Initialize()
        {
            if (!_bInitialized_XSearchGrid)
            {
                // Runs from the constructor, so the sorting flag and the multi-select choice come
                // from field defaults; later changes are applied by the UseColumnSorting and
                // SelectionType setters.
                DevExpressManager.SetGridView(
                    _pGridView,
                    string.Empty,
                    _bUseColumnSorting,
                    false,
                    _pSelectionType == ZenriLor.WinForm.UI.DevExpress18.SelectionType.Multiple,
                    GridMultiSelectMode.CellSelect,
                    false,
                    false);

                // Adds the selection column bound to _strSelectionField and shows it first, which
                // suits the default Multiple mode.
                _pGridView.Columns.Add(DevExpressManager.GetGridColumn(
                    "S", _strSelectionField, UnboundColumnType.Boolean, 30, HorzAlignment.Center, false, FormatType.None, null, 0, true));
                _pGridView.Columns[_strSelectionField].VisibleIndex = 0;

                // Handlers are hooked once here; SynchronizeDataSource detaches and reattaches the
                // FocusedRowChanged one.
                _pCheckEdit.CheckedChanged += new EventHandler(_pCheckEdit_CheckedChanged);
                _pXText.KeyDown += new KeyEventHandler(_pXText_KeyDown);
                _pSimpleButton.Click += new EventHandler(_pSimpleButton_Click);
                _pGridView.MouseDown += new MouseEventHandler(_pGridView_MouseDown);
                _pGridView.MouseUp += new MouseEventHandler(_pGridView_MouseUp);
                _pGridView.EndSorting += new EventHandler(_pGridView_EndSorting);
                _pGridView.FocusedRowChanged += new FocusedRowChangedEventHandler(_pGridView_FocusedRowChanged);

                _bInitialized_XSearchGrid = true;
            }
        }

        void _pCheckEdit_CheckedChanged(object pSender, EventArgs pEventArgs)
        {
            // Writes the check state into every view row, then raises ValueChanged even when no
            // list is bound.
            SetChecked(_pCheckEdit.Checked);

            // 콘트롤 이벤트 발생
            if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
        }

        void _pXText_KeyDown(object pSender, KeyEventArgs pKeyEventArgs)
        {
            // Enter runs the same path as the button, FillList(false), which keeps the filter
            // text.
            if (pKeyEventArgs.KeyCode == Keys.Enter)
            {
                _pSimpleButton.PerformClick();
            }
            // Down moves focus into the grid only when it has rows.
            if (pKeyEventArgs.KeyCode == Keys.Down && _pGridControl.DefaultView.RowCount > 0)
            {
                _pGridControl.Focus();
            }

            // Escape only empties the filter text; the list is not refilled.
            if(pKeyEventArgs.KeyCode == Keys.Escape)
            {
                _pXText.Text = string.Empty;
            }
        }

        void _pSimpleButton_Click(object pSender, EventArgs pEventArgs)
        {
            FillList(false);
        }

        void _pGridView_MouseDown(object pSender, MouseEventArgs pMouseEventArgs)
        {
            // In single mode with drag-and-drop on, a press on a cell focuses that row and starts
            // a Move drag carrying its DataRow; DoDragDrop returns only after the drop ends.
            if (_pSelectionType == ZenriLor.WinForm.UI.DevExpress18.SelectionType.Single)
            {
                if (_bUseDragDrop)
                {
                    GridHitInfo pHI = _pGridView.CalcHitInfo(pMouseEventArgs.Location);

                    if (pHI.InRowCell)
                    {
                        _pGridView.FocusedRowHandle = pHI.RowHandle;

                        DataRow pRow = _pGridView.GetDataRow(pHI.RowHandle);
                        _pGridControl.DoDragDrop(pRow, DragDropEffects.Move);
                    }
                }
            }
            else
            {
                // In multiple mode the press only records whether it hit a row cell, for MouseUp
                // to act on.
                GridHitInfo pHI = _pGridView.CalcHitInfo(pMouseEventArgs.Location);

                _bStartDrag = (pHI.InRowCell);
            }
        }

        void _pGridView_MouseUp(object pSender, MouseEventArgs pMouseEventArgs)
        {
            if (_pSelectionType == ZenriLor.WinForm.UI.DevExpress18.SelectionType.Single) return;

            // Flips the selection cell of every row the grid has selected, then clears the grid
            // selection. Example: selected rows holding false and true become true and false.
            if (_bStartDrag)
            {
                // With no rows in the table there is nothing to toggle.
                if (_drcList == null || _drcList.Count == 0) return;

                int[] nRows = _pGridView.GetSelectedRows();
                DataRow pRow = null;
                for (int i = 0; i < nRows.Length; i++)
                {
                    pRow = _pGridView.GetDataRow(nRows[i]);
                    pRow[_strSelectionField] = !(bool)pRow[_strSelectionField];
                }
                _pGridView.ClearSelection();

                _bStartDrag = false;

                // ValueChanged is raised only when at least one row was toggled.
                if (nRows.Length != 0 && ValueChanged != null) ValueChanged(this, EventArgs.Empty);
            }
        }

        void _pGridView_EndSorting(object pSender, EventArgs pEventArgs)
        {
            // After every sort the first row is focused and scrolled into view.
            _pGridView.FocusedRowHandle = 0;
            _pGridView.MakeRowVisible(0, false);
        }

        void _pGridView_FocusedRowChanged(object pSender, FocusedRowChangedEventArgs pFocusedRowChangedEventArgs)
        {
            // In multiple mode focus is not the selection, so only single mode reports focus moves
            // as value changes.
            if (_pSelectionType == ZenriLor.WinForm.UI.DevExpress18.SelectionType.Multiple) return;
            if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 모두 선택/선택 해제 설정을 합니다.
        /// </summary>
        /// <param name="bChecked">설정 값</param>
        private void SetChecked(bool bChecked)
        {
            // Rows hidden by the view's filter are not in _dvList and keep their selection values.
            if (_dvList == null) return;

            for (int i = 0; i < _dvList.Count; i++)
            {
                _dvList[i][_strSelectionField] = bChecked;
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; base.Dispose disposes the child
            // controls in Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this._tlpLayout = new System.Windows.Forms.TableLayoutPanel();
            this._pnlList = new System.Windows.Forms.Panel();
            this._pGridControl = new DevExpress.XtraGrid.GridControl();
            this._pGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._tlpControl = new System.Windows.Forms.TableLayoutPanel();
            this._pCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this._pSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this._pXText = new ZenriLor.WinForm.UI.DevExpress18.BaseControl.XText();
            this._tlpLayout.SuspendLayout();
            this._pnlList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pGridView)).BeginInit();
            this._tlpControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pXText.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _tlpLayout
            // 
            this._tlpLayout.ColumnCount = 1;
            this._tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tlpLayout.Controls.Add(this._pnlList, 0, 2);
            this._tlpLayout.Controls.Add(this._tlpControl, 0, 0);
            this._tlpLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tlpLayout.Location = new System.Drawing.Point(0, 0);
            this._tlpLayout.Margin = new System.Windows.Forms.Padding(0);
            this._tlpLayout.Name = "_tlpLayout";
            this._tlpLayout.RowCount = 3;
            this._tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this._tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this._tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tlpLayout.Size = new System.Drawing.Size(205, 127);
            this._tlpLayout.TabIndex = 0;
            // 
            // _pnlList
            // 
            this._pnlList.Controls.Add(this._pGridControl);
            this._pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlList.Location = new System.Drawing.Point(0, 26);
            this._pnlList.Margin = new System.Windows.Forms.Padding(0);
            this._pnlList.Name = "_pnlList";
            this._pnlList.Size = new System.Drawing.Size(205, 101);
            this._pnlList.TabIndex = 1;
            // 
            // _pGridControl
            // 
            this._pGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pGridControl.Location = new System.Drawing.Point(0, 0);
            this._pGridControl.MainView = this._pGridView;
            this._pGridControl.Margin = new System.Windows.Forms.Padding(0);
            this._pGridControl.Name = "_pGridControl";
            this._pGridControl.Size = new System.Drawing.Size(205, 101);
            this._pGridControl.TabIndex = 1;
            this._pGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._pGridView});
            // 
            // _pGridView
            // 
            this._pGridView.GridControl = this._pGridControl;
            this._pGridView.Name = "_pGridView";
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
            // XSearchGrid
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._tlpLayout);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "XSearchGrid";
            this.Size = new System.Drawing.Size(205, 127);
            this._tlpLayout.ResumeLayout(false);
            this._pnlList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._pGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pGridView)).EndInit();
            this._tlpControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._pCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pXText.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
