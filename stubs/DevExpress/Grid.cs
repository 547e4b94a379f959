// Stand-in for DevExpress 18 (see README.md): XtraGrid on WinForms' DataGridView. GridControl is
// the DataGridView that shows the data source (a DataView); GridView drives it: columns by field
// name, the focused row (FocusedRowChanged also fires when code moves it), row handles in displayed
// order, selected rows, sorting through the headers, hit tests and mouse events in grid
// coordinates.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        private BaseView _pMainView;
        private Point? _pDragStart;

        public GridControl()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            AutoGenerateColumns = false;
            BackgroundColor = SystemColors.Window;
            ViewCollection = new ViewRepositoryCollection();
            // Its own binding context lets the grid show its rows before it is on a form.
            BindingContext = new BindingContext();
        }

        public BaseView MainView
        {
            get { return _pMainView; }
            set
            {
                _pMainView = value;
                value.GridControl = this;
            }
        }

        public BaseView DefaultView
        {
            get { return _pMainView; }
        }

        public ViewRepositoryCollection ViewCollection { get; private set; }

        /// <summary>
        /// Dragging with the left button selects the block of cells from where it started, when
        /// several may be selected.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs pMouseEventArgs)
        {
            HitTestInfo pHitTest = HitTest(pMouseEventArgs.X, pMouseEventArgs.Y);
            _pDragStart = pHitTest.Type == DataGridViewHitTestType.Cell ? new Point(pHitTest.ColumnIndex, pHitTest.RowIndex) : (Point?)null;
            base.OnMouseDown(pMouseEventArgs);
        }

        protected override void OnMouseMove(MouseEventArgs pMouseEventArgs)
        {
            base.OnMouseMove(pMouseEventArgs);

            HitTestInfo pHitTest = HitTest(pMouseEventArgs.X, pMouseEventArgs.Y);

            if (pMouseEventArgs.Button != MouseButtons.Left || _pDragStart == null || !MultiSelect || pHitTest.Type != DataGridViewHitTestType.Cell)
            {
                return;
            }

            Point pStart = _pDragStart.Value;

            for (int nRow = 0; nRow < RowCount; nRow++)
            {
                foreach (DataGridViewCell pCell in Rows[nRow].Cells)
                {
                    pCell.Selected = nRow >= Math.Min(pStart.Y, pHitTest.RowIndex) && nRow <= Math.Max(pStart.Y, pHitTest.RowIndex)
                        && pCell.ColumnIndex >= Math.Min(pStart.X, pHitTest.ColumnIndex) && pCell.ColumnIndex <= Math.Max(pStart.X, pHitTest.ColumnIndex);
                }
            }
        }

        /// <summary>
        /// Shows the data source's rows again after changes made to it.
        /// </summary>
        public void RefreshDataSource()
        {
            if (DataSource != null)
            {
                ((CurrencyManager)BindingContext[DataSource]).Refresh();
            }
            Invalidate();
        }
    }

    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] apViews)
        {
            foreach (BaseView pView in apViews)
            {
                Add(pView);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        private readonly GridColumn _pColumn;
        private bool _bAllowEdit = true;

        internal OptionsColumn(GridColumn pColumn)
        {
            _pColumn = pColumn;
        }

        public bool AllowEdit
        {
            get { return _bAllowEdit; }
            set { _bAllowEdit = value; _pColumn.Apply(); }
        }
    }

    /// <summary>
    /// A column bound to FieldName. UnboundType Boolean shows it as a check box.
    /// </summary>
    public class GridColumn
    {
        private string _strCaption = string.Empty, _strFieldName = string.Empty;
        /// <summary>
        /// A new column starts shown, and a VisibleIndex of -1 leaves it shown. In DevExpress a
        /// column built in code starts hidden, and setting VisibleIndex to -1 hides it.
        /// </summary>
        private int _nWidth = 75, _nVisibleIndex = -1;
        private bool _bVisible = true;
        private UnboundColumnType _pUnboundType;

        public GridColumn()
        {
            AppearanceCell = new AppearanceObject();
            AppearanceCell.Changed += (pSender, pEventArgs) => Apply();
            DisplayFormat = new FormatInfo(Apply);
            OptionsColumn = new OptionsColumn(this);
        }

        internal DataGridViewColumn Column { get; private set; }

        public string Caption { get { return _strCaption; } set { _strCaption = value; Apply(); } }

        public string FieldName { get { return _strFieldName; } set { _strFieldName = value; Apply(); } }

        /// <summary>
        /// UnboundType is read only when CreateColumn picks the cell type, so setting it later has
        /// no effect, and the column still binds to FieldName. In DevExpress a non-Bound type makes
        /// the column unbound, and its values come from the view's unbound data event or expression
        /// rather than from the data source.
        /// </summary>
        public UnboundColumnType UnboundType { get { return _pUnboundType; } set { _pUnboundType = value; } }

        public int Width { get { return _nWidth; } set { _nWidth = value; Apply(); } }

        public bool Visible { get { return _bVisible; } set { _bVisible = value; Apply(); } }

        /// <summary>
        /// The position among the visible columns.
        /// </summary>
        public int VisibleIndex { get { return _nVisibleIndex; } set { _nVisibleIndex = value; Apply(); } }

        public AppearanceObject AppearanceCell { get; private set; }

        public FormatInfo DisplayFormat { get; private set; }

        public OptionsColumn OptionsColumn { get; private set; }

        internal DataGridViewColumn CreateColumn()
        {
            Column = _pUnboundType == UnboundColumnType.Boolean ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
            Apply();
            return Column;
        }

        internal void Apply()
        {
            if (Column == null)
            {
                return;
            }

            Column.DataPropertyName = _strFieldName;
            Column.Name = _strFieldName;
            // An empty Caption leaves the header blank here, while DevExpress shows a caption
            // built from FieldName.
            Column.HeaderText = _strCaption;
            Column.Width = _nWidth;
            Column.Visible = _bVisible;
            Column.ReadOnly = !OptionsColumn.AllowEdit;
            Column.DefaultCellStyle.Format = DisplayFormat.FormatString;

            HorizontalAlignment pAlignment = AppearanceCell.TextOptions.Horizontal;
            Column.DefaultCellStyle.Alignment = pAlignment == HorizontalAlignment.Right ? DataGridViewContentAlignment.MiddleRight : pAlignment == HorizontalAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;

            if (_nVisibleIndex >= 0 && Column.DataGridView != null)
            {
                Column.DisplayIndex = Math.Min(_nVisibleIndex, Column.DataGridView.Columns.Count - 1);
            }
        }
    }

    /// <summary>
    /// The view's columns; this[name] finds a column by its FieldName, or gives null.
    /// </summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView _pView;

        internal GridColumnCollection(GridView pView)
        {
            _pView = pView;
        }

        public GridColumn this[string strFieldName]
        {
            get { return this.FirstOrDefault(pColumn => pColumn.FieldName == strFieldName); }
        }

        protected override void InsertItem(int nIndex, GridColumn pColumn)
        {
            base.InsertItem(nIndex, pColumn);
            _pView.AddColumn(pColumn);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// The focused row changed; 004 reads nothing from it.
    /// </summary>
    public class FocusedRowChangedEventArgs : EventArgs
    {
        /// <summary>
        /// These arguments carry no row handles, unlike DevExpress, whose
        /// FocusedRowChangedEventArgs give PrevFocusedRowHandle and FocusedRowHandle.
        /// </summary>
        internal FocusedRowChangedEventArgs()
        {
        }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    /// <summary>
    /// A view of a GridControl. Its mouse events carry grid coordinates.
    /// </summary>
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl _pGridControl;

        public event MouseEventHandler MouseDown;

        public event MouseEventHandler MouseUp;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return _pGridControl; }
            set
            {
                if (_pGridControl == value)
                {
                    return;
                }

                _pGridControl = value;
                value.MouseDown += (pSender, pMouseEventArgs) => MouseDown?.Invoke(this, pMouseEventArgs);
                value.MouseUp += (pSender, pMouseEventArgs) => MouseUp?.Invoke(this, pMouseEventArgs);
                Attach(value);
            }
        }

        public int RowCount
        {
            get { return _pGridControl == null ? 0 : _pGridControl.RowCount; }
        }

        internal virtual void Attach(GridControl pGridControl)
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class ColumnView : BaseView
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect }

    public class GridOptionsBehavior
    {
        private readonly Action _pChanged;
        private bool _bReadOnly, _bEditable = true;

        internal GridOptionsBehavior(Action pChanged)
        {
            _pChanged = pChanged;
        }

        /// <summary>
        /// The user can focus and select cells but not change them.
        /// </summary>
        public bool ReadOnly { get { return _bReadOnly; } set { _bReadOnly = value; _pChanged(); } }

        public bool Editable { get { return _bEditable; } set { _bEditable = value; _pChanged(); } }
    }

    public class GridOptionsCustomization
    {
        private readonly Action _pChanged;
        private bool _bAllowSort = true;

        internal GridOptionsCustomization(Action pChanged)
        {
            _pChanged = pChanged;
        }

        /// <summary>
        /// A click on a column header sorts by that column.
        /// </summary>
        public bool AllowSort { get { return _bAllowSort; } set { _bAllowSort = value; _pChanged(); } }
    }

    public class GridOptionsSelection
    {
        private readonly Action _pChanged;
        private bool _bMultiSelect;
        private GridMultiSelectMode _pMultiSelectMode;

        internal GridOptionsSelection(Action pChanged)
        {
            _pChanged = pChanged;
        }

        public bool MultiSelect { get { return _bMultiSelect; } set { _bMultiSelect = value; _pChanged(); } }

        public GridMultiSelectMode MultiSelectMode { get { return _pMultiSelectMode; } set { _pMultiSelectMode = value; _pChanged(); } }
    }

    /// <summary>
    /// A row handle is a row's position in the displayed (sorted) order, -1 for none. Sorting
    /// through a header sorts the DataView itself, so a DataView index is also its row handle.
    /// </summary>
    public class GridView : ColumnView
    {
        /// <summary>
        /// In this stub -1 means no focused row. DevExpress uses GridControl.InvalidRowHandle
        /// (int.MinValue) for that and gives negative handles such as -1 to group rows.
        /// </summary>
        private int _nFocusedRowHandle = -1;

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public event EventHandler EndSorting;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            OptionsBehavior = new GridOptionsBehavior(ApplyOptions);
            OptionsCustomization = new GridOptionsCustomization(ApplyOptions);
            OptionsSelection = new GridOptionsSelection(ApplyOptions);
        }

        public GridColumnCollection Columns { get; private set; }

        public GridOptionsBehavior OptionsBehavior { get; private set; }

        public GridOptionsCustomization OptionsCustomization { get; private set; }

        public GridOptionsSelection OptionsSelection { get; private set; }

        public int FocusedRowHandle
        {
            get { return GridControl == null || GridControl.CurrentCell == null ? -1 : GridControl.CurrentCell.RowIndex; }
            set
            {
                if (GridControl == null)
                {
                    return;
                }

                DataGridViewColumn pColumn = GridControl.Columns.Cast<DataGridViewColumn>().Where(pVisible => pVisible.Visible).OrderBy(pVisible => pVisible.DisplayIndex).FirstOrDefault();

                if (value >= 0 && value < GridControl.RowCount && pColumn != null)
                {
                    GridControl.CurrentCell = GridControl.Rows[value].Cells[pColumn.Index];
                }
                else
                {
                    GridControl.CurrentCell = null;
                }

                OnCurrentCellChanged();
            }
        }

        internal override void Attach(GridControl pGridControl)
        {
            pGridControl.CurrentCellChanged += (pSender, pEventArgs) => OnCurrentCellChanged();
            pGridControl.Sorted += (pSender, pEventArgs) => EndSorting?.Invoke(this, EventArgs.Empty);
            pGridControl.ColumnAdded += (pSender, pEventArgs) => ApplyOptions();
            pGridControl.DataBindingComplete += (pSender, pEventArgs) => OnCurrentCellChanged();

            foreach (GridColumn pColumn in Columns)
            {
                AddColumn(pColumn);
            }

            ApplyOptions();
        }

        internal void AddColumn(GridColumn pColumn)
        {
            if (GridControl != null && pColumn.Column == null)
            {
                GridControl.Columns.Add(pColumn.CreateColumn());
                pColumn.Apply();
            }
        }

        private void ApplyOptions()
        {
            if (GridControl == null)
            {
                return;
            }

            GridControl.AutoGenerateColumns = Columns.Count == 0;
            GridControl.ReadOnly = OptionsBehavior.ReadOnly || !OptionsBehavior.Editable;
            GridControl.MultiSelect = OptionsSelection.MultiSelect;
            GridControl.SelectionMode = OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;

            foreach (DataGridViewColumn pColumn in GridControl.Columns)
            {
                pColumn.SortMode = OptionsCustomization.AllowSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
            }
        }

        private void OnCurrentCellChanged()
        {
            int nFocusedRowHandle = FocusedRowHandle;

            if (nFocusedRowHandle != _nFocusedRowHandle)
            {
                _nFocusedRowHandle = nFocusedRowHandle;
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs());
            }
        }

        public DataRow GetDataRow(int nRowHandle)
        {
            if (GridControl == null || nRowHandle < 0 || nRowHandle >= GridControl.RowCount)
            {
                return null;
            }

            DataRowView pRowView = GridControl.Rows[nRowHandle].DataBoundItem as DataRowView;

            return pRowView == null ? null : pRowView.Row;
        }

        public DataRow GetFocusedDataRow()
        {
            return GetDataRow(FocusedRowHandle);
        }

        /// <summary>
        /// The handle of the data source's row at nDataSourceIndex.
        /// </summary>
        public int GetRowHandle(int nDataSourceIndex)
        {
            // An index at or past RowCount gives -1 and a negative index is returned unchanged,
            // while DevExpress gives GridControl.InvalidRowHandle for an index with no row.
            return GridControl == null || nDataSourceIndex >= GridControl.RowCount ? -1 : nDataSourceIndex;
        }

        /// <summary>
        /// The handles of the rows that hold selected cells, in order.
        /// </summary>
        public int[] GetSelectedRows()
        {
            return GridControl == null ? new int[0] : GridControl.SelectedCells.Cast<DataGridViewCell>().Select(pCell => pCell.RowIndex).Distinct().OrderBy(nRow => nRow).ToArray();
        }

        public void ClearSelection()
        {
            if (GridControl != null)
            {
                GridControl.ClearSelection();
            }
        }

        public void ClearSorting()
        {
            DataView pDataView = GridControl == null ? null : GridControl.DataSource as DataView;

            // Only a DataView data source loses its sort here; DevExpress clears the columns' sort
            // orders whatever the data source is.
            if (pDataView != null && !string.IsNullOrEmpty(pDataView.Sort))
            {
                pDataView.Sort = string.Empty;
            }
        }

        public void MakeRowVisible(int nRowHandle, bool bInvalidate)
        {
            if (GridControl == null || nRowHandle < 0 || nRowHandle >= GridControl.RowCount)
            {
                return;
            }

            int nFirst = GridControl.FirstDisplayedScrollingRowIndex;
            int nShown = Math.Max(1, GridControl.DisplayedRowCount(false));

            if (nRowHandle < nFirst || nRowHandle >= nFirst + nShown)
            {
                GridControl.FirstDisplayedScrollingRowIndex = Math.Max(0, nRowHandle < nFirst ? nRowHandle : nRowHandle - nShown + 1);
            }

            if (bInvalidate)
            {
                GridControl.Invalidate();
            }
        }

        public GridHitInfo CalcHitInfo(Point pPoint)
        {
            DataGridView.HitTestInfo pHitTest = GridControl.HitTest(pPoint.X, pPoint.Y);

            return new GridHitInfo(pHitTest.Type == DataGridViewHitTestType.Cell, pHitTest.Type == DataGridViewHitTestType.Cell ? pHitTest.RowIndex : int.MinValue);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        internal GridHitInfo(bool bInRowCell, int nRowHandle)
        {
            InRowCell = bInRowCell;
            RowHandle = nRowHandle;
        }

        public bool InRowCell { get; private set; }

        public int RowHandle { get; private set; }
    }
}
