/*
 * Exercises the search grid, search list box and tree through small subclasses whose FillList
 * overrides load fixed data: Medicines builds medicine rows filtered by the filter box text, and
 * CategoryTree builds a six-row parent/child table. Setting AutoRefresh to true is expected to
 * load the rows at once, so the asserts that follow it read loaded data. Most tests set values in
 * code with SetValue or SetValues, check that the call for the other selection type throws
 * ArgumentException, and then click, drag, type or press keys in a hosted form and check the
 * values and ValueChanged counts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using Tests.Helpers;
using Xunit;
using ZenriLor.WinForm.UI.DevExpress18;
using ZenriLor.WinForm.UI.DevExpress18.BaseControl;

namespace Tests.DevExpress18Controls
{
    /// <summary>
    /// 004's search grid, search list box and tree as forms use them: a subclass's FillList loads
    /// the rows, and the user picks with the mouse and the keyboard.
    /// </summary>
    public class ListControlTests
    {
        /// <summary>
        /// Keeps the names containing strFilter and numbers them from 1 in the order kept, so an ID
        /// depends on the filter: with "ta" beta gets 1 and delta 2, while an empty filter keeps
        /// all four, alpha 1 to delta 4.
        /// </summary>
        private static DataTable Medicines(string strFilter)
        {
            DataTable dtMedicines = new DataTable();
            dtMedicines.Columns.Add("S", typeof(bool));
            dtMedicines.Columns.Add("ID", typeof(int));
            dtMedicines.Columns.Add("Name", typeof(string));

            foreach (string strName in new[] { "alpha", "beta", "gamma", "delta" }.Where(strName => strName.Contains(strFilter)))
            {
                // Rows.Count is read before the add, so it yields the next ID; every row starts
                // with S false.
                dtMedicines.Rows.Add(false, dtMedicines.Rows.Count + 1, strName);
            }

            return dtMedicines;
        }

        /// <summary>
        /// Counts its loads in Fills and replaces List with the rows matching the current filter
        /// text.
        /// </summary>
        private sealed class MedicineGrid : XSearchGrid
        {
            public int Fills;

            public MedicineGrid()
            {
                Size = new Size(260, 200);
                InnerGridView.Columns.Add(DevExpressManager.GetGridColumn("Name", "Name", UnboundColumnType.Bound, 120, HorzAlignment.Near, false, FormatType.None, null, 1, true));
            }

            public override void FillList(bool bClearFilter)
            {
                // The base call runs first and List is set after it, so the filter text read here
                // is the one in the box when the load starts.
                base.FillList(bClearFilter);
                Fills++;
                List = Medicines(InnerFilterControl.Text);
            }
        }

        /// <summary>
        /// Returns the centre of a cell in the grid's client coordinates, which Ui.Click and
        /// Ui.Drag turn into screen points; the rectangle call takes the column before the row.
        /// </summary>
        private static Point Cell(GridControl pGrid, int nRow, int nColumn)
        {
            Rectangle pCell = pGrid.GetCellDisplayRectangle(nColumn, nRow, false);
            return new Point(pCell.X + pCell.Width / 2, pCell.Y + pCell.Height / 2);
        }

        [Fact]
        public void XSearchGrid_FillListLoadsRows_FilterEnterAndSearchReload()
        {
            MedicineGrid pGrid = new MedicineGrid();
            // Setting AutoRefresh loads the unfiltered list, so all four rows are in View straight
            // away.
            pGrid.AutoRefresh = true;
            Assert.Equal(4, pGrid.View.Count);

            // Typing "ta" then Return in the filter box is expected to reload with only beta and
            // delta; after Escape and a click on the search button the filter is expected empty,
            // all four rows back and three loads counted in all.
            Ui.Run(Ui.Host(pGrid),
                Ui.Step(() => pGrid.InnerFilterControl.Focus()),
                Ui.Type("ta"),
                Ui.Press("Return"),
                Ui.Step(() =>
                {
                    Assert.Equal(new[] { "beta", "delta" }, pGrid.View.Cast<DataRowView>().Select(pRow => (string)pRow["Name"]));
                    Assert.Equal(2, pGrid.InnerGridView.RowCount);
                }),
                Ui.Press("Escape"),
                Ui.Click(pGrid.InnerSearchControl, () => new Point(10, 10)),
                Ui.Step(() =>
                {
                    Assert.Equal(string.Empty, pGrid.InnerFilterControl.Text);
                    Assert.Equal(4, pGrid.InnerGridView.RowCount);
                    Assert.Equal(3, pGrid.Fills);
                    // Focus goes back to the filter box so the Down that follows can be checked to
                    // move focus into the grid.
                    pGrid.InnerFilterControl.Focus();
                }),
                Ui.Press("Down"),
                Ui.Step(() => Assert.True(pGrid.InnerControl.Focused)));
        }

        [Fact]
        public void XSearchGrid_Single_SetValueGetValueAndClickedRows()
        {
            MedicineGrid pGrid = new MedicineGrid { SelectionType = SelectionType.Single };
            int nValueChanged = 0;
            // Before a list is loaded there is no row to focus.
            pGrid.SetValue(3);
            pGrid.AutoRefresh = true;
            pGrid.ValueChanged += (pSender, pEventArgs) => nValueChanged++;

            // Once the list is loaded, ID 3 is gamma, so GetValue and both ways of reading Name
            // find that row.
            pGrid.SetValue(3);
            Assert.Equal(3, pGrid.GetValue());
            Assert.Equal("gamma", pGrid.GetValue<string>("Name"));
            Assert.Equal("gamma", pGrid.GetValue("Name"));
            Assert.True(nValueChanged >= 1);
            // A single-selection grid refuses the many-value call.
            Assert.Throws<ArgumentException>(() => pGrid.GetValues());

            // The counter is reset so only the click is counted; row 1 is beta, ID 2, and the S
            // check column is expected hidden in single mode.
            Ui.Run(Ui.Host(pGrid),
                Ui.Step(() => nValueChanged = 0),
                Ui.Click(pGrid.InnerControl, () => Cell(pGrid.InnerControl, 1, 1)),
                Ui.Step(() =>
                {
                    Assert.Equal(2, pGrid.GetValue());
                    Assert.Equal(1, nValueChanged);
                    Assert.False(pGrid.InnerGridView.Columns["S"].Visible);
                }));
        }

        [Fact]
        public void XSearchGrid_Multiple_ClickAndDragToggleChecks_SelectAllAndSetValues()
        {
            // No SelectionType is set, and the test treats the default as multiple: GetValues
            // works and GetValue throws.
            MedicineGrid pGrid = new MedicineGrid();
            int nValueChanged = 0;
            // Before a list is loaded there is no checked row to show.
            pGrid.ShowFirstValue();
            pGrid.AutoRefresh = true;
            pGrid.ValueChanged += (pSender, pEventArgs) => nValueChanged++;
            // The select-all check box is a private field, reached by reflection.
            CheckBox pSelectAll = Private.Field<CheckBox>(pGrid, "_pCheckEdit");

            pGrid.SetValues(new List<int> { 1, 3 });
            Assert.Equal(new[] { 1, 3 }, pGrid.GetValues());
            Assert.Throws<ArgumentException>(() => pGrid.GetValue());

            // A click on row 1 toggles beta, ID 2, on, giving 1, 2, 3; dragging from row 2 to row
            // 3 toggles gamma off and delta on, giving 1, 2, 4; select-all then checks all four.
            Ui.Run(Ui.Host(pGrid),
                Ui.Click(pGrid.InnerControl, () => Cell(pGrid.InnerControl, 1, 1)),
                Ui.Step(() => Assert.Equal(new[] { 1, 2, 3 }, pGrid.GetValues())),
                Ui.Drag(pGrid.InnerControl, () => Cell(pGrid.InnerControl, 2, 1), () => Cell(pGrid.InnerControl, 3, 1)),
                Ui.Step(() => Assert.Equal(new[] { 1, 2, 4 }, pGrid.GetValues())),
                Ui.Click(pSelectAll, () => new Point(8, pSelectAll.Height / 2)),
                Ui.Step(() =>
                {
                    Assert.Equal(new[] { 1, 2, 3, 4 }, pGrid.GetValues());
                    Assert.True(nValueChanged >= 4);
                }));
        }

        [Fact]
        public void XSearchGrid_ReadOnlyFilterAndSorting()
        {
            MedicineGrid pGrid = new MedicineGrid { SelectionType = SelectionType.Single };
            pGrid.AutoRefresh = true;

            // Read-only is expected to pass to the filter box and grid and to disable the search
            // button.
            pGrid.UseReadOnly = true;
            Assert.True(pGrid.InnerFilterControl.UseReadOnly);
            Assert.False(pGrid.InnerSearchControl.Enabled);
            Assert.True(pGrid.InnerControl.ReadOnly);

            int nHeight = pGrid.Height;
            // Hiding the filter is expected to shrink the control by 26 and collapse the first
            // layout row to height 0.
            pGrid.UseFilter = false;
            Assert.Equal(nHeight - 26, pGrid.Height);
            Assert.Equal(0f, Private.Field<TableLayoutPanel>(pGrid, "_tlpLayout").RowStyles[0].Height);

            pGrid.UseColumnSorting = true;
            pGrid.SetValue(2);

            // After each header click the focused row is expected to be the first in the new
            // order: alpha after the first click and gamma after the second, which the test
            // expects to reverse it.
            Ui.Run(Ui.Host(pGrid),
                Ui.Click(pGrid.InnerControl, () => { Rectangle pHeader = pGrid.InnerControl.GetCellDisplayRectangle(1, -1, false); return new Point(pHeader.X + 20, pHeader.Y + pHeader.Height / 2); }),
                Ui.Step(() =>
                {
                    Assert.Equal("alpha", pGrid.GetValue<string>("Name"));
                    // Sort reads like "[Name] ASC", so the first word with its brackets trimmed is
                    // the column name.
                    Assert.Equal("Name", pGrid.View.Sort.Split(' ')[0].Trim('[', ']'));
                }),
                Ui.Click(pGrid.InnerControl, () => { Rectangle pHeader = pGrid.InnerControl.GetCellDisplayRectangle(1, -1, false); return new Point(pHeader.X + 60, pHeader.Y + pHeader.Height / 2); }),
                Ui.Step(() => Assert.Equal("gamma", pGrid.GetValue<string>("Name"))));
        }
    
        /// <summary>
        /// Gives each medicine the value ID × 10, so with no filter alpha is 10 and delta 40.
        /// </summary>
        private sealed class MedicineListBox : XSearchListBox
        {
            public override void FillList(bool bClearFilter)
            {
                base.FillList(bClearFilter);

                foreach (DataRow pRow in Medicines(InnerFilterControl.Text).Rows)
                {
                    AddValue((int)pRow["ID"] * 10, (string)pRow["Name"]);
                }
            }
        }

        [Fact]
        public void XSearchListBox_Single_AddValueSetValueAndClickedItems()
        {
            MedicineListBox pListBox = new MedicineListBox { SelectionType = SelectionType.Single, Size = new Size(200, 150) };
            int nValueChanged = 0;
            pListBox.AutoRefresh = true;
            pListBox.ValueChanged += (pSender, pEventArgs) => nValueChanged++;

            // Values maps a value to its name and Names maps a name back to its value.
            Assert.Equal("gamma", pListBox.Values[30]);
            Assert.Equal(40, pListBox.Names["delta"]);
            pListBox.SetValue(30);
            Assert.Equal(30, pListBox.GetValue());
            Assert.Equal("gamma", pListBox.GetName());
            // The handler was added after the AutoRefresh load, so this one change comes from
            // SetValue alone.
            Assert.Equal(1, nValueChanged);
            Assert.Throws<ArgumentException>(() => pListBox.GetValues());

            // Clicking item 1 picks beta, 20; then "mm" with Return in the filter box is expected
            // to leave only gamma.
            Ui.Run(Ui.Host(pListBox),
                Ui.Click(pListBox.InnerControl, () => { Rectangle pItem = pListBox.InnerControl.GetItemRectangle(1); return new Point(pItem.X + 10, pItem.Y + pItem.Height / 2); }),
                Ui.Step(() =>
                {
                    Assert.Equal(20, pListBox.GetValue());
                    Assert.Equal(2, nValueChanged);
                    pListBox.InnerFilterControl.Focus();
                }),
                Ui.Type("mm"),
                Ui.Press("Return"),
                Ui.Step(() => Assert.Equal(new object[] { "gamma" }, pListBox.InnerControl.Items.Cast<object>())));
        }

        [Fact]
        public void XSearchListBox_Multiple_SetValuesSelectAllReadOnlyAndFilter()
        {
            MedicineListBox pListBox = new MedicineListBox { Size = new Size(200, 150) };
            CheckBox pSelectAll = Private.Field<CheckBox>(pListBox, "_pCheckEdit");
            int nValueChanged = 0;
            pListBox.AutoRefresh = true;
            pListBox.ValueChanged += (pSender, pEventArgs) => nValueChanged++;

            // The values given out of order come back in ascending order, with one ValueChanged
            // for the whole call.
            pListBox.SetValues(new List<int> { 40, 10 });
            Assert.Equal(new[] { 10, 40 }, pListBox.GetValues());
            Assert.Equal(1, nValueChanged);
            Assert.Throws<ArgumentException>(() => pListBox.GetName());

            // Select-all checks all four values and raises just one more change.
            Ui.Run(Ui.Host(pListBox),
                Ui.Click(pSelectAll, () => new Point(8, pSelectAll.Height / 2)),
                Ui.Step(() =>
                {
                    Assert.Equal(new[] { 10, 20, 30, 40 }, pListBox.GetValues());
                    Assert.Equal(2, nValueChanged);
                }));

            // Read-only is expected to disable the list and the search button; hiding the filter
            // is expected to shrink the box by 26, as in the grid.
            pListBox.UseReadOnly = true;
            Assert.False(pListBox.InnerControl.Enabled);
            Assert.False(pListBox.InnerSearchControl.Enabled);
            int nHeight = pListBox.Height;
            pListBox.UseFilter = false;
            Assert.Equal(nHeight - 26, pListBox.Height);
        }

        /// <summary>
        /// Builds a tree from ID and ParentID: All is the only root, with Internal and External
        /// under it, Cold and Digestion under Internal and Patch under External.
        /// </summary>
        private sealed class CategoryTree : XTree
        {
            public CategoryTree()
            {
                Size = new Size(200, 200);
            }

            public override void FillList()
            {
                base.FillList();

                DataTable dtCategories = new DataTable();
                dtCategories.Columns.Add("ID", typeof(int));
                dtCategories.Columns.Add("ParentID", typeof(int));
                dtCategories.Columns.Add("Name", typeof(string));
                dtCategories.Rows.Add(0, -1, "All");
                dtCategories.Rows.Add(1, 0, "Internal");
                dtCategories.Rows.Add(2, 0, "External");
                dtCategories.Rows.Add(11, 1, "Cold");
                dtCategories.Rows.Add(12, 1, "Digestion");
                dtCategories.Rows.Add(21, 2, "Patch");
                List = dtCategories;
            }
        }

        [Fact]
        public void XTree_Single_BuildsTheTree_SetValueGetValueAndClickedNodes()
        {
            CategoryTree pTree = new CategoryTree();
            int nValueChanged = 0;
            pTree.AutoRefresh = true;
            pTree.ValueChanged += (pSender, pEventArgs) => nValueChanged++;

            // One root, two children under it, and two grandchildren under Internal.
            Assert.Equal(1, pTree.InnerControl.Nodes.Count);
            Assert.Equal("All", pTree.InnerControl.Nodes[0].Text);
            Assert.Equal(new[] { "Internal", "External" }, new[] { pTree.InnerControl.Nodes[0].Nodes[0].Text, pTree.InnerControl.Nodes[0].Nodes[1].Text });
            Assert.Equal(2, pTree.InnerControl.Nodes[0].Nodes[0].Nodes.Count);

            // ID 12 is Digestion, and FocusedData is its row, whose ParentID is 1.
            pTree.SetValue(12);
            Assert.Equal(12, pTree.GetValue());
            Assert.Equal("Digestion", pTree.GetName());
            Assert.Equal(1, (int)pTree.FocusedData["ParentID"]);
            Assert.Equal(1, nValueChanged);
            Assert.Throws<ArgumentException>(() => pTree.GetValues());

            // Clicking the External node is expected to pick ID 2 with exactly one change.
            Ui.Run(Ui.Host(pTree),
                Ui.Step(() => nValueChanged = 0),
                Ui.Click(pTree.InnerControl, () => { Rectangle pNode = pTree.InnerControl.Nodes[0].Nodes[1].Bounds; return new Point(pNode.X + pNode.Width / 2, pNode.Y + pNode.Height / 2); }),
                Ui.Step(() =>
                {
                    Assert.Equal(2, pTree.GetValue());
                    Assert.Equal(1, nValueChanged);
                }));

            // An ID that is in no row leaves no node focused.
            pTree.SetValue(99);
            Assert.Null(pTree.FocusedNode);
            pTree.UseReadOnly = true;
            Assert.False(pTree.InnerControl.Enabled);
        }

        [Fact]
        public void XTree_Multiple_AUsersCheckCascades_SetValuesGetValuesAndClearCheck()
        {
            CategoryTree pTree = new CategoryTree { SelectionType = SelectionType.Multiple };
            int nValueChanged = 0;
            pTree.AutoRefresh = true;
            pTree.ValueChanged += (pSender, pEventArgs) => nValueChanged++;

            // GetValues order is not fixed by this assert, so both sides are sorted.
            pTree.SetValues(new List<int> { 11, 2 });
            Assert.Equal(new[] { 2, 11 }.OrderBy(nId => nId), pTree.GetValues().OrderBy(nId => nId));
            // A check made in code does not cascade: 2's child 21 stays unchecked.
            Assert.False(pTree.InnerControl.FindNodeByKeyID(21).Checked);
            Assert.Equal(1, nValueChanged);

            // A space on node 1 checks it as a user would, which is expected to check its children
            // 11 and 12 as well and raise one more change; 11 was already checked.
            Ui.Run(Ui.Host(pTree),
                Ui.Step(() => pTree.InnerControl.FocusedNode = pTree.InnerControl.FindNodeByKeyID(1)),
                Ui.Press("space"),
                Ui.Step(() =>
                {
                    Assert.Equal(new[] { 1, 2, 11, 12 }, pTree.GetValues().OrderBy(nId => nId));
                    Assert.Equal(2, nValueChanged);
                }));

            // After ClearCheck nothing is checked, and a multiple-selection tree refuses GetName.
            pTree.ClearCheck();
            Assert.Empty(pTree.GetValues());
            Assert.Throws<ArgumentException>(() => pTree.GetName());

            // With several roots, checks under each are read, and SetValues clears them all, roots too.
            DataTable dtRoots = pTree.List.Clone();
            // Clone copies the columns without the rows; with no row of ID 0, Internal and
            // External both sit at the top.
            dtRoots.Rows.Add(1, 0, "Internal");
            dtRoots.Rows.Add(2, 0, "External");
            dtRoots.Rows.Add(21, 2, "Patch");
            pTree.List = dtRoots;
            pTree.SetValues(new List<int> { 1, 21 });
            Assert.Equal(new[] { 1, 21 }, pTree.GetValues());
            pTree.SetValues(new List<int> { 2 });
            Assert.Equal(new[] { 2 }, pTree.GetValues());

            // A tree with no nodes has no checks to clear.
            new CategoryTree { SelectionType = SelectionType.Multiple }.SetValues(new List<int> { 1 });
        }
    }
}
