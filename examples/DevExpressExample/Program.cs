using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenriLor.WinForm.UI.DevExpress18;
using ZenriLor.WinForm.UI.DevExpress18.BaseControl;

namespace DevExpressExample
{
    /// <summary>
    /// ZenriLor.WinForm.UI.DevExpress18 예제 - 컨트롤마다 샘플 값을 넣어 한 폼에 보여준다.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// WinForms needs a single-threaded apartment on the UI thread for clipboard, drag and drop
        /// and common dialogs.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new ExampleForm());
        }
    }

    /// <summary>
    /// 약품 목록에서 고르는 검색 그리드 - 필터 글자가 이름에 든 행만 불러온다.
    /// </summary>
    public class MedicineGrid : XSearchGrid
    {
        public override void FillList(bool bClearFilter)
        {
            base.FillList(bClearFilter);
            // The filter box text goes straight to Medicines, which treats null as empty and so
            // returns every row.
            List = Samples.Medicines(InnerFilterControl.Text);
        }
    }

    /// <summary>
    /// 약품 목록에서 고르는 검색 목록
    /// </summary>
    public class MedicineListBox : XSearchListBox
    {
        public override void FillList(bool bClearFilter)
        {
            base.FillList(bClearFilter);

            foreach (DataRow pRow in Samples.Medicines(InnerFilterControl.Text).Rows)
            {
                // The casts rely on Medicines building ID as int and Name as string.
                AddValue((int)pRow["ID"], (string)pRow["Name"]);
            }
        }
    }

    /// <summary>
    /// 약품 분류 트리
    /// </summary>
    public class CategoryTree : XTree
    {
        public override void FillList()
        {
            base.FillList();
            List = Samples.Categories();
        }
    }

    public static class Samples
    {
        private static readonly string[] Names = { "감기약", "소화제", "진통제", "파스", "연고", "비타민", "해열제", "밴드" };

        /// <summary>
        /// ID, 이름, 가격과 선택 표시(S) - 이름에 strFilter 가 든 것만
        /// </summary>
        public static DataTable Medicines(string strFilter)
        {
            DataTable dtMedicines = new DataTable("Medicines");
            dtMedicines.Columns.Add("S", typeof(bool));
            dtMedicines.Columns.Add("ID", typeof(int));
            dtMedicines.Columns.Add("Name", typeof(string));
            dtMedicines.Columns.Add("Price", typeof(decimal));

            for (int i = 0; i < Names.Length; i++)
            {
                // Contains on an empty string is always true, so an empty filter keeps all eight
                // names. The match is ordinal and case-sensitive.
                if (Names[i].Contains(strFilter ?? string.Empty))
                {
                    // Values go in column order: S, ID, Name, Price. The ID comes from the
                    // position in Names, so an item keeps its ID under any filter. For example,
                    // "파스" at i = 3 gets ID 4 and price 1000 × 4 + 500 = 4500.
                    dtMedicines.Rows.Add(false, i + 1, Names[i], 1000m * (i + 1) + 500m);
                }
            }

            return dtMedicines;
        }

        /// <summary>
        /// ID, ParentID, Name - 0 번 "전체" 아래에 분류와 약품
        /// </summary>
        public static DataTable Categories()
        {
            DataTable dtCategories = new DataTable("Categories");
            dtCategories.Columns.Add("ID", typeof(int));
            dtCategories.Columns.Add("ParentID", typeof(int));
            dtCategories.Columns.Add("Name", typeof(string));
            // The root's ParentID of -1 matches no ID, which makes "전체" the only top node. Every
            // other ParentID must name an existing ID.
            dtCategories.Rows.Add(0, -1, "전체");
            dtCategories.Rows.Add(1, 0, "내복약");
            dtCategories.Rows.Add(2, 0, "외용약");
            dtCategories.Rows.Add(11, 1, "감기약");
            dtCategories.Rows.Add(12, 1, "소화제");
            dtCategories.Rows.Add(21, 2, "파스");
            dtCategories.Rows.Add(22, 2, "연고");

            return dtCategories;
        }

        /// <summary>
        /// PNG 바이트 - 그라데이션 사각형
        /// </summary>
        public static byte[] Picture(int nWidth, int nHeight)
        {
            // A zero or negative size makes Bitmap throw ArgumentException.
            using (Bitmap pBitmap = new Bitmap(nWidth, nHeight))
            using (Graphics pGraphics = Graphics.FromImage(pBitmap))
            using (MemoryStream pStream = new MemoryStream())
            {
                pGraphics.FillRectangle(new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, nWidth, nHeight), Color.SteelBlue, Color.Gold, 45f), 0, 0, nWidth, nHeight);
                pBitmap.Save(pStream, ImageFormat.Png);
                // The bytes are read before the usings dispose the stream.
                return pStream.ToArray();
            }
        }
    }

    public class ExampleForm : Form
    {
        /// <summary>
        /// Add puts a caption and a control side by side, so four columns hold two pairs per row.
        /// </summary>
        private readonly TableLayoutPanel _tlpLayout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, AutoScroll = true, Padding = new Padding(8) };

        public ExampleForm()
        {
            Text = "ZenriLor DevExpress18 controls";
            Size = new Size(980, 720);
            StartPosition = FormStartPosition.CenterScreen;

            // The button is made before pText because pText names it as its CommandButton.
            SimpleButton pSearch = new SimpleButton { Text = "검색" };
            pSearch.Click += (pSender, pEventArgs) => MessageBox.Show("검색 단추를 눌렀습니다.");
            XText pText = new XText { Text = "Enter 는 검색 단추", CommandButton = pSearch, Width = 160 };
            XMemo pMemo = new XMemo { Text = "여러 줄" + Environment.NewLine + "메모", Size = new Size(160, 50), UseEnterFocus = true };
            XDate pDate = new XDate();
            pDate.DateTime = new DateTime(2026, 12, 14);
            XDate pDateTime = new XDate { MaskType = (int)DateTimeMasks.FullDateTime };
            pDateTime.DateTime = new DateTime(2026, 12, 14, 9, 30, 15);
            XTime pTime = new XTime();
            pTime.EditValue = new DateTime(2026, 12, 14, 18, 5, 0);
            XImageComboBox pImageComboBox = new XImageComboBox { Width = 160 };
            pImageComboBox.Properties.Items.Add("정상");
            pImageComboBox.Properties.Items.Add("품절");
            pImageComboBox.SelectedIndex = 0;
            XPicture pPicture = new XPicture { Size = new Size(120, 80) };
            pPicture.SetValue(Samples.Picture(200, 120));
            XProgressBar pProgressBar = new XProgressBar { Message = "마감 자료 정리 중", Elapsed = "00:00:12", Position = 40 };
            XBusinessCode pBusinessCode = new XBusinessCode { Text = "1234567890" };
            XTelephone pTelephone = new XTelephone { TelephoneType = 3 };
            pTelephone.FormatText = "010-1234-5678";

            Add("XText", pText);
            Add("SimpleButton", pSearch);
            Add("XButtonEdit", new XButtonEdit { Text = "단추 편집", Width = 160 });
            Add("XMemo", pMemo);
            Add("XDate", pDate);
            Add("XDate (FullDateTime)", pDateTime);
            Add("XTime", pTime);
            Add("XInteger", new XInteger { Value = 1234567 });
            Add("XLongInteger", new XLongInteger { Value = 9876543210L, Width = 160 });
            Add("XFloat", new XFloat { Value = 1234.5f });
            Add("XDouble (NaN)", new XDouble { Value = double.NaN });
            Add("XDecimal", new XDecimal { Value = 12345.67m, UseMaskType = (int)FloatNumberMasks.DynamicInteger });
            Add("XImageComboBox", pImageComboBox);
            Add("XPicture", pPicture);
            Add("XProgressBar", pProgressBar);
            Add("XBusinessCode", pBusinessCode);
            Add("XTelephone", pTelephone);

            MedicineGrid pGrid = new MedicineGrid { ShowFocusRectangle = true, Size = new Size(220, 170) };
            // The field names "Name" and "Price" must match the columns built in
            // Samples.Medicines. "n0" shows the price with no decimals, so 4500 displays as
            // "4,500".
            pGrid.InnerGridView.Columns.Add(DevExpressManager.GetGridColumn("약품", "Name", DevExpress.Data.UnboundColumnType.Bound, 100, DevExpress.Utils.HorzAlignment.Near, false, DevExpress.Utils.FormatType.None, null, 1, true));
            pGrid.InnerGridView.Columns.Add(DevExpressManager.GetGridColumn("가격", "Price", DevExpress.Data.UnboundColumnType.Bound, 70, DevExpress.Utils.HorzAlignment.Far, false, DevExpress.Utils.FormatType.None, "n0", 2, true));
            pGrid.AutoRefresh = true;
            Add("XSearchGrid", pGrid);

            MedicineListBox pListBox = new MedicineListBox { ShowFocusRectangle = true, SelectionType = SelectionType.Single, Size = new Size(220, 150) };
            pListBox.AutoRefresh = true;
            Add("XSearchListBox", pListBox);

            CategoryTree pTree = new CategoryTree { ShowFocusRectangle = true, SelectionType = SelectionType.Multiple, Size = new Size(220, 170) };
            pTree.AutoRefresh = true;
            Add("XTree", pTree);

            Controls.Add(_tlpLayout);
        }

        private void Add(string strCaption, Control pControl)
        {
            // The larger top margin lowers the caption toward the middle of the control beside it.
            _tlpLayout.Controls.Add(new Label { Text = strCaption, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 8, 3, 3) });
            pControl.Margin = new Padding(3);
            _tlpLayout.Controls.Add(pControl);
        }
    }
}
