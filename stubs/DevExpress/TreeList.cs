// Stand-in for DevExpress 18 (see README.md): XtraTreeList on WinForms' TreeView. The tree is built
// from the data source's flat rows: KeyFieldName ("ID") keys a row, ParentFieldName ("ParentID")
// names its parent, and a row whose parent is no other row's key is a root. A node
// shows the row's other fields and carries the row's DataRowView. AfterFocusNode fires for every
// focus change; AfterCheckNode only for a check the user makes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode pNode)
        {
            Node = pNode;
        }

        public TreeListNode Node { get; private set; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class TreeListOptionsView
    {
        private readonly TreeList _pTreeList;

        internal TreeListOptionsView(TreeList pTreeList)
        {
            _pTreeList = pTreeList;
        }

        public bool ShowCheckBoxes
        {
            get { return _pTreeList.CheckBoxes; }
            set { _pTreeList.CheckBoxes = value; }
        }

        /// <summary>
        /// The expand and collapse buttons.
        /// </summary>
        public bool ShowButtons
        {
            get { return _pTreeList.ShowPlusMinus; }
            set { _pTreeList.ShowPlusMinus = value; _pTreeList.ShowRootLines = value; }
        }
    }

    public class TreeListOptionsBehavior
    {
        private readonly TreeList _pTreeList;

        internal TreeListOptionsBehavior(TreeList pTreeList)
        {
            _pTreeList = pTreeList;
        }

        /// <summary>
        /// The user may rename a node's text in place.
        /// </summary>
        public bool Editable
        {
            get { return _pTreeList.LabelEdit; }
            set { _pTreeList.LabelEdit = value; }
        }
    }

    public class TreeList : TreeView, ISupportInitialize
    {
        private object _pDataSource;
        private int _nSelects;
        private Dictionary<string, TreeListNode> _pNodesByKey = new Dictionary<string, TreeListNode>();

        public event NodeEventHandler AfterFocusNode;

        public event NodeEventHandler AfterCheckNode;

        public TreeList()
        {
            HideSelection = false;
            KeyFieldName = "ID";
            ParentFieldName = "ParentID";
            OptionsView = new TreeListOptionsView(this);
            OptionsBehavior = new TreeListOptionsBehavior(this);
        }

        public string KeyFieldName { get; set; }

        public string ParentFieldName { get; set; }

        public TreeListOptionsView OptionsView { get; private set; }

        public TreeListOptionsBehavior OptionsBehavior { get; private set; }

        /// <summary>
        /// A DataView, or null for an empty tree.
        /// </summary>
        public object DataSource
        {
            get { return _pDataSource; }
            set
            {
                _pDataSource = value;
                RefreshDataSource();
            }
        }

        public new TreeListNodes Nodes
        {
            get { return new TreeListNodes(base.Nodes); }
        }

        /// <summary>
        /// Setting it raises AfterFocusNode when the focus changes, also where the TreeView
        /// raises no AfterSelect (before it is shown, or for no node).
        /// </summary>
        public TreeListNode FocusedNode
        {
            get { return SelectedNode as TreeListNode; }
            set
            {
                TreeNode pPrevious = SelectedNode;
                int nSelects = _nSelects;

                SelectedNode = value;

                if (nSelects == _nSelects && pPrevious != value)
                {
                    AfterFocusNode?.Invoke(this, new NodeEventArgs(value));
                }
            }
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        /// <summary>
        /// The nodes keep the rows' order, so there is no sorting to clear.
        /// </summary>
        public void ClearSorting()
        {
        }

        public TreeListNode FindNodeByKeyID(object pKey)
        {
            TreeListNode pNode;

            return _pNodesByKey.TryGetValue(Key(pKey), out pNode) ? pNode : null;
        }

        /// <summary>
        /// The row behind the node: a DataRowView.
        /// </summary>
        public object GetDataRecordByNode(TreeListNode pNode)
        {
            return pNode == null ? null : pNode.Tag;
        }

        /// <summary>
        /// Builds the tree again from the data source and keeps the focused key, if it is still there.
        /// </summary>
        public void RefreshDataSource()
        {
            DataView pDataView = _pDataSource as DataView;
            string strFocusedKey = FocusedNode == null ? null : FocusedNode.Key;
            Dictionary<string, TreeListNode> pNodesByKey = new Dictionary<string, TreeListNode>();

            BeginUpdate();
            base.Nodes.Clear();

            if (pDataView != null && pDataView.Table.Columns.Contains(KeyFieldName) && pDataView.Table.Columns.Contains(ParentFieldName))
            {
                string[] astrShown = pDataView.Table.Columns.Cast<DataColumn>().Select(pColumn => pColumn.ColumnName).Where(strName => strName != KeyFieldName && strName != ParentFieldName).ToArray();

                foreach (DataRowView pRowView in pDataView)
                {
                    TreeListNode pNode = new TreeListNode(Key(pRowView[KeyFieldName]), string.Join("  ", astrShown.Select(strName => Convert.ToString(pRowView[strName], CultureInfo.CurrentCulture)))) { Tag = pRowView };
                    pNodesByKey[pNode.Key] = pNode;
                }

                foreach (TreeListNode pNode in pNodesByKey.Values)
                {
                    string strParent = Key(((DataRowView)pNode.Tag)[ParentFieldName]);
                    TreeListNode pParent;

                    if (strParent != pNode.Key && pNodesByKey.TryGetValue(strParent, out pParent))
                    {
                        pParent.BaseNodes.Add(pNode);
                    }
                    else
                    {
                        base.Nodes.Add(pNode);
                    }
                }
            }

            _pNodesByKey = pNodesByKey;
            ExpandAll();
            EndUpdate();

            FocusedNode = strFocusedKey == null ? null : FindNodeByKeyID(strFocusedKey);
        }

        private static string Key(object pValue)
        {
            return Convert.ToString(pValue, CultureInfo.InvariantCulture);
        }

        protected override void OnAfterSelect(TreeViewEventArgs pTreeViewEventArgs)
        {
            _nSelects++;
            base.OnAfterSelect(pTreeViewEventArgs);
            AfterFocusNode?.Invoke(this, new NodeEventArgs(pTreeViewEventArgs.Node as TreeListNode));
        }

        protected override void OnAfterCheck(TreeViewEventArgs pTreeViewEventArgs)
        {
            base.OnAfterCheck(pTreeViewEventArgs);

            if (pTreeViewEventArgs.Action != TreeViewAction.Unknown)
            {
                AfterCheckNode?.Invoke(this, new NodeEventArgs(pTreeViewEventArgs.Node as TreeListNode));
            }
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode : TreeNode
    {
        internal TreeListNode(string strKey, string strText) : base(strText)
        {
            Key = strKey;
        }

        internal string Key { get; private set; }

        internal TreeNodeCollection BaseNodes
        {
            get { return base.Nodes; }
        }

        public new TreeListNodes Nodes
        {
            get { return new TreeListNodes(base.Nodes); }
        }
    }

    public class TreeListNodes
    {
        private readonly TreeNodeCollection _pNodes;

        internal TreeListNodes(TreeNodeCollection pNodes)
        {
            _pNodes = pNodes;
        }

        public int Count
        {
            get { return _pNodes.Count; }
        }

        public TreeListNode this[int nIndex]
        {
            get { return (TreeListNode)_pNodes[nIndex]; }
        }
    }
}
