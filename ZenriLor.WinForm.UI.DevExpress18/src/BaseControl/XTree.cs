/*
 * A WinForms user control wraps a DevExpress TreeList bound to the default view of a DataTable. It
 * offers single selection through the focused node and multiple selection through node checkboxes.
 * Setting List disposes the previous table, binds the new view and raises ValueChanged. Values are
 * written by key through FindNodeByKeyID and read from a named column of the DataRowView behind
 * each node. ValueChanged fires on focus changes only in Single mode and on check changes only in
 * Multiple mode, and also after List or SetValues.
 */
using System;
using System.Data;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZenriLor.WinForm.UI.DevExpress18.BaseControl
{
    ///<summary>XtraTree</summary>
    public class XTree : UserControl
    {
        /// <summary>
        /// When true, a check change on a node is copied to all of its descendants by
        /// _pTreeList_AfterCheckNode.
        /// </summary>
        protected bool _bApplySubsidaries = true;

        /// <summary>
        /// Backing state for Selected, which draws the highlight frame.
        /// </summary>
        protected bool _bSelected;
        /// <summary>
        /// When true, OnEnter and OnLeave toggle Selected, so the frame follows keyboard focus.
        /// </summary>
        private bool _bShowFocusRectangle;

        protected bool _bUseReadOnly;
        protected bool _bAutoRefresh;

        /// <summary>
        /// The control owns this table: ClearData disposes it, so a table handed to List must not
        /// be used after it is replaced. _drcList and _dvList are cached from it and are null
        /// whenever it is null.
        /// </summary>
        protected DataTable _dtList;
        protected DataRowCollection _drcList;
        protected DataView _dvList;

        /// <summary>
        /// Single hides checkboxes and reads the focused node; Multiple shows checkboxes and reads
        /// checked nodes.
        /// </summary>
        protected SelectionType _pSelectionType;

        /// <summary>
        /// Makes Initialize attach the TreeList event handlers only once, even if a derived class
        /// calls it again.
        /// </summary>
        private bool _bInitialized_XTree = false;

        protected TreeList _pTreeList;

        public event EventHandler ValueChanged;

        public TreeList InnerControl { get { return _pTreeList; } }
        /// <summary>
        /// The tree fills the control, so a 2-pixel padding leaves a goldenrod border showing
        /// around it.
        /// </summary>
        public bool Selected
        {
            get { return _bSelected; }
            set
            {
                _bSelected = value;
                if (_bSelected)
                {
                    Padding = new Padding(2, 2, 2, 2);
                    BackColor = Color.Goldenrod;
                }
                else
                {
                    Padding = new Padding(0, 0, 0, 0);
                    BackColor = SystemColors.Control;
                }
            }
        }
        public bool ShowFocusRectangle { get { return _bShowFocusRectangle; } set { _bShowFocusRectangle = value; } }
        public bool UseReadOnly
        {
            get { return _bUseReadOnly; }
            set
            {
                if (_bUseReadOnly == value) { return; }

                _bUseReadOnly = value;
                _pTreeList.Enabled = !_bUseReadOnly;
            }
        }
        public bool AutoRefresh
        {
            get { return _bAutoRefresh; }
            set
            {
                if (_bAutoRefresh == value) { return; }

                _bAutoRefresh = value;
                // Turning AutoRefresh on reloads at once through FillList; turning it off does
                // nothing more.
                if (_bAutoRefresh)
                {
                    FillList();
                }
            }
        }
        public DataTable List
        {
            get { return _dtList; }
            set
            {
                // Assigning the same table is a no-op. Any other value, including null, disposes
                // the old table, rebinds and raises ValueChanged.
                if (_dtList == value) { return; }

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
                BindData(_dvList);
                if (ValueChanged != null) { ValueChanged(this, EventArgs.Empty); }
            }
        }
        public DataRowCollection Rows { get { return _drcList; } }
        public DataView View { get { return _dvList; } }
        public bool HasValues
        {
            get
            {
                // Counts the table's rows, not the rows left visible by any filter on the view.
                if (_drcList == null || _drcList.Count == 0) { return false; }

                return true;
            }
        }
        public bool  ApplySubsidaries { get { return _bApplySubsidaries; } set { _bApplySubsidaries = value; } }

        public SelectionType SelectionType
        {
            get { return _pSelectionType; }
            set
            {
                if (_pSelectionType == value) { return; }

                _pSelectionType = value;
                switch (_pSelectionType)
                {
                    case SelectionType.Single:
                        _pTreeList.OptionsView.ShowCheckBoxes = false;
                        break;
                    case SelectionType.Multiple:
                        _pTreeList.OptionsView.ShowCheckBoxes = true;
                        break;
                }
            }
        }
        public TreeListNode FocusedNode { get { return _pTreeList.FocusedNode; } }
        public DataRowView FocusedData
        {
            get
            {
                // Returns null when nothing is focused or the node's record is not a DataRowView.
                if (_pTreeList.FocusedNode == null) { return null; }

                return _pTreeList.GetDataRecordByNode(_pTreeList.FocusedNode) as DataRowView;
            }
        }

        public XTree()
        {
            InitializeComponent();
            Initialize();
        }

        #region Public
        /// <summary>
        /// Drops the cached collections before disposing the table. The tree's DataSource is left
        /// alone, so callers rebind or call ClearControl, as List and FillList do.
        /// </summary>
        public void ClearData()
        {
            if (_dtList != null)
            {
                _drcList = null;
                _dvList = null;
                _dtList.Dispose();
                _dtList = null;
            }
        }
        public void ClearControl() { BindData(null); }
        public void BindData(DataView pDataView)
        {
            _pTreeList.DataSource = pDataView;
            // Sorting is reset on every bind, so a column sort from earlier data does not carry
            // over.
            _pTreeList.ClearSorting();
        }
        /// <summary>
        /// The base version only empties the table and the tree; overrides are expected to load and
        /// bind data.
        /// </summary>
        public virtual void FillList()
        {
            ClearData();
            ClearControl();
        }

        #region Single
        public void SetValue(int nValue)
        {
            // Ignored in Multiple mode. An unknown key clears the focus instead of leaving the old
            // node focused.
            if (_pSelectionType == SelectionType.Multiple) { return; }

            TreeListNode pNode = _pTreeList.FindNodeByKeyID(nValue);

            if (pNode == null)
            {
                _pTreeList.FocusedNode = null;
            }
            else
            {
                _pTreeList.FocusedNode = pNode;
            }
        }
        #endregion
        #region Multiple
        public void SetValues(List<int> pValues)
        {
            // Ignored in Single mode. All checks are cleared first and unknown IDs are skipped:
            // for [3, 7] with no node 7, only node 3 ends up checked. ValueChanged is raised once
            // at the end.
            if (_pSelectionType == SelectionType.Single) { return; }

            ClearCheck();

            TreeListNode pNode = null;
            for (int i = 0; i < pValues.Count; i++)
            {
                pNode = _pTreeList.FindNodeByKeyID(pValues[i]);
                if (pNode != null)
                {
                    pNode.Checked = true;
                }
            }

            if (ValueChanged != null) { ValueChanged(this, EventArgs.Empty); }
        }
        #endregion

        #region Single
        public TField GetValue<TField>(string strField)
        {
            // In Single mode, a missing focus returns default(TField). The cast unboxes, so TField
            // must match the column's stored type exactly: an Int32 column read as long, or a
            // DBNull value, throws InvalidCastException.
            if (_pSelectionType == SelectionType.Multiple) { throw new ArgumentException("다중 선택의 경우 사용할 수 없습니다."); }
            if (_pTreeList.FocusedNode == null) { return default(TField); }

            return (TField)(_pTreeList.GetDataRecordByNode(_pTreeList.FocusedNode) as DataRowView)[strField];
        }
        public int GetValue()
        {
            // Reads the "ID" column and returns 0 when no node is focused.
            return GetValue<int>("ID");
        }
        public string GetName()
        {
            return GetValue<string>("Name");
        }
        #endregion
        #region Multiple
        public List<TField> GetValues<TField>(string strField)
        {
            if (_pSelectionType == SelectionType.Single) { throw new ArgumentException("단일 선택의 경우 사용할 수 없습니다."); }

            List<TField> pValues = new List<TField>();
            // An empty or absent table gives an empty list rather than a walk over the nodes.
            if (!this.HasValues) { return pValues; }

            // The walk goes through the root nodes in order, each depth-first, so each parent comes
            // before its children.
            for (int i = 0; i < _pTreeList.Nodes.Count; i++)
            {
                SetValueList<TField>(_pTreeList.Nodes[i], pValues, strField);
            }

            return pValues;
        }
        public List<int> GetValues()
        {
            // Drops IDs below 1, walking backwards so RemoveAt never shifts an entry that is still
            // to be checked: [0, 4, -1, 9] becomes [4, 9].
            List<int> pValues = GetValues<int>("ID");

            for (int i = pValues.Count - 1; i > -1; i--)
            {
                if (pValues[i] < 1) { pValues.RemoveAt(i); }
            }

            return pValues;
        }
        #endregion

        public void ClearCheck()
        {
            // SetChecked leaves the node passed in alone, so each root is unchecked here.
            for (int i = 0; i < _pTreeList.Nodes.Count; i++)
            {
                _pTreeList.Nodes[i].Checked = false;
                SetChecked(_pTreeList.Nodes[i], false);
            }
        }

        public void SynchronizeDataSource()
        {
            // Clearing the focus and setting it back makes the tree process a focus change again
            // for the same node.
            TreeListNode node = _pTreeList.FocusedNode;
            _pTreeList.FocusedNode = null;
            _pTreeList.FocusedNode = node;
        }

        public void RefreshDataSource()
        {
            _pTreeList.RefreshDataSource();
        }

        #endregion

        #region Override
        protected override void OnEnter(EventArgs pEventArgs)
        {
            base.OnEnter(pEventArgs);
            // The frame follows focus only when ShowFocusRectangle is set.
            if (_bShowFocusRectangle) { Selected = true; }
        }
        protected override void OnLeave(EventArgs pEventArgs)
        {
            base.OnLeave(pEventArgs);
            if (_bShowFocusRectangle) { Selected = false; }
        }
        #endregion

        #region Initialize
        /// <summary>
        /// BeginInitialize and EndInitialize bracket the tree configuration, and the handlers are
        /// attached afterwards. This method runs from the base constructor, so an override runs
        /// before the derived class's constructor body.
        /// </summary>
        protected virtual void Initialize()
        {
            if (this._bInitialized_XTree == false)
            {
                DevExpressManager.BeginInitialize(this._pTreeList);

                DevExpressManager.SetTreeList(_pTreeList, "_pTreeList", false, false, true, false, false, false, false, false, false);

                DevExpressManager.EndInitialize(this._pTreeList);

                _pTreeList.AfterFocusNode += new NodeEventHandler(_pTreeList_AfterFocusNode);
                _pTreeList.AfterCheckNode += new NodeEventHandler(_pTreeList_AfterCheckNode);

                this._bInitialized_XTree = true;
            }
        }
        private void _pTreeList_AfterFocusNode(object pSender, NodeEventArgs pNodeEventArgs)
        {
            // In Multiple mode, focus moves are not selection changes.
            if (_pSelectionType != SelectionType.Single)
            {
                return;
            }

            if (ValueChanged != null) { ValueChanged(this, EventArgs.Empty); }
        }
        private void _pTreeList_AfterCheckNode(object pSender, NodeEventArgs pNodeEventArgs)
        {
            if (_bApplySubsidaries)
            {
                // The handler is detached while descendants are checked, so AfterCheckNode events
                // from the cascade do not reach it. It is reattached afterwards, and an exception
                // inside SetChecked would leave it detached.
                _pTreeList.AfterCheckNode -= new NodeEventHandler(_pTreeList_AfterCheckNode);

                SetChecked(pNodeEventArgs.Node, pNodeEventArgs.Node.Checked);

                _pTreeList.AfterCheckNode += new NodeEventHandler(_pTreeList_AfterCheckNode);
            }

            // Check changes count as value changes only in Multiple mode.
            if (_pSelectionType == SelectionType.Multiple && ValueChanged != null) { ValueChanged(this, EventArgs.Empty); }
        }

        /// <summary>
        /// Sets every descendant of the node, depth-first, but not the node itself.
        /// </summary>
        private void SetChecked(TreeListNode tlnParent, bool bChecked)
        {
            if (tlnParent.Nodes.Count == 0) { return; }

            for (int i = 0; i < tlnParent.Nodes.Count; i++)
            {
                tlnParent.Nodes[i].Checked = bChecked;
                SetChecked(tlnParent.Nodes[i], bChecked);
            }
        }
        /// <summary>
        /// Collects the field of each checked node in pre-order. An unchecked parent does not stop
        /// the walk, so an unchecked root with a checked child whose ID is 5 yields [5]. Nodes
        /// whose record is not a DataRowView are skipped.
        /// </summary>
        private void SetValueList<TField>(TreeListNode tlnParent, List<TField> pValueList, string strField)
        {
            DataRowView pDataRowView = null;

            if (tlnParent.Checked)
            {
                pDataRowView = _pTreeList.GetDataRecordByNode(tlnParent) as DataRowView;
                if (pDataRowView != null)
                {
                    pValueList.Add((TField)pDataRowView[strField]);
                }
            }

            if (tlnParent.Nodes.Count == 0) { return; }
            for (int i = 0; i < tlnParent.Nodes.Count; i++)
            {
                SetValueList<TField>(tlnParent.Nodes[i], pValueList, strField);
            }
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this._pTreeList = new DevExpress.XtraTreeList.TreeList();
            ((System.ComponentModel.ISupportInitialize)(this._pTreeList)).BeginInit();
            this.SuspendLayout();
            // 
            // _pTreeList
            // 
            this._pTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pTreeList.Location = new System.Drawing.Point(0, 0);
            this._pTreeList.Name = "_pTreeList";
            this._pTreeList.Size = new System.Drawing.Size(205, 200);
            this._pTreeList.TabIndex = 0;
            // 
            // XTreeList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._pTreeList);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "XTreeList";
            this.Size = new System.Drawing.Size(205, 200);
            ((System.ComponentModel.ISupportInitialize)(this._pTreeList)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
