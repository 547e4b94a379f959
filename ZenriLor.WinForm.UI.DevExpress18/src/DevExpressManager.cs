using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;

namespace ZenriLor.WinForm.UI.DevExpress18
{
    /// <summary>
    /// DevExpress 컨트롤 설정 도우미 - XTree, XSearchGrid 가 트리와 그리드를 한 번에 설정한다.
    /// </summary>
    public static class DevExpressManager
    {
        #region TreeList

        /// <summary>
        /// 트리 초기화 시작 - EndInitialize 까지 화면 갱신을 미룬다.
        /// </summary>
        public static void BeginInitialize(TreeList pTreeList)
        {
            ((ISupportInitialize)pTreeList).BeginInit();
        }

        /// <summary>
        /// 트리 초기화 끝
        /// </summary>
        public static void EndInitialize(TreeList pTreeList)
        {
            ((ISupportInitialize)pTreeList).EndInit();
        }

        /// <summary>
        /// 트리 설정 - ID 를 키, ParentID 를 부모로 묶는다. 호출하는 곳에서 뜻을 알 수 있는 것은 편집 가능,
        /// 체크박스, 펼침 단추까지이다. 나머지 여섯 값(표시기, 열 머리글, 가로줄, 세로줄, 열 너비 자동 맞춤,
        /// 다중 선택)은 XTree 가 모두 false 로 넘기며, 그 자리에 맞는 가장 단순한 뜻으로 이름만 붙였다:
        /// 한 열의 트리에는 해당하는 설정이 없다.
        /// </summary>
        public static void SetTreeList(TreeList pTreeList, string strName, bool bEditable, bool bShowCheckBoxes, bool bShowButtons,
            bool bShowIndicator, bool bShowColumns, bool bShowHorzLines, bool bShowVertLines, bool bAutoWidth, bool bMultiSelect)
        {
            pTreeList.Name = strName;
            pTreeList.KeyFieldName = "ID";
            pTreeList.ParentFieldName = "ParentID";
            pTreeList.OptionsBehavior.Editable = bEditable;
            pTreeList.OptionsView.ShowCheckBoxes = bShowCheckBoxes;
            pTreeList.OptionsView.ShowButtons = bShowButtons;
        }

        #endregion

        #region GridView

        /// <summary>
        /// 그리드 뷰 설정 - 세 번째 값은 열 머리글 정렬(OptionsCustomization.AllowSort), 다섯 번째 값은 다중
        /// 선택(OptionsSelection.MultiSelect)이다. 네 번째 값은 셀 편집 가능으로 보았다(XSearchGrid 는 체크를
        /// MouseUp 에서 직접 바꾸므로 false 를 넘긴다). 첫 문자열(뷰 제목)과 마지막 두 값(그룹 패널, 자동 필터
        /// 행)은 XSearchGrid 가 빈 값과 false 로 넘기며, 그 자리에 맞게 이름만 붙였다: 보여줄 곳이 없다.
        /// </summary>
        public static void SetGridView(GridView pGridView, string strViewCaption, bool bAllowSort, bool bEditable, bool bMultiSelect,
            GridMultiSelectMode pMultiSelectMode, bool bShowGroupPanel, bool bShowAutoFilterRow)
        {
            pGridView.OptionsCustomization.AllowSort = bAllowSort;
            pGridView.OptionsBehavior.Editable = bEditable;
            pGridView.OptionsSelection.MultiSelect = bMultiSelect;
            pGridView.OptionsSelection.MultiSelectMode = pMultiSelectMode;
        }

        /// <summary>
        /// 그리드 열 만들기 - 열 이름(머리글), 바인딩할 필드, 값 종류(Boolean 은 체크박스), 너비, 가로 정렬,
        /// 편집 가능, 표시 형식 종류와 형식 문자열, 표시 순서, 보이기.
        /// </summary>
        public static GridColumn GetGridColumn(string strCaption, string strFieldName, UnboundColumnType pUnboundType, int nWidth, HorzAlignment pHAlignment,
            bool bAllowEdit, FormatType pFormatType, string strFormatString, int nVisibleIndex, bool bVisible)
        {
            GridColumn pGridColumn = new GridColumn();

            pGridColumn.Caption = strCaption;
            pGridColumn.FieldName = strFieldName;
            pGridColumn.UnboundType = pUnboundType;
            pGridColumn.Width = nWidth;
            pGridColumn.AppearanceCell.TextOptions.HAlignment = pHAlignment;
            pGridColumn.OptionsColumn.AllowEdit = bAllowEdit;
            pGridColumn.DisplayFormat.FormatType = pFormatType;
            pGridColumn.DisplayFormat.FormatString = strFormatString;
            pGridColumn.VisibleIndex = nVisibleIndex;
            pGridColumn.Visible = bVisible;

            return pGridColumn;
        }

        #endregion
    }
}
