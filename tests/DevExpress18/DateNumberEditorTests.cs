/*
 * Checks the date, time and number editors by setting values in code and asserting the text, width
 * and typed-back value, then hosting two controls with Ui.Host and Ui.Run and typing real keys
 * into them. Ui.Host focuses the first control passed, so the first typed text goes there, and Tab
 * or shift+Tab moves between the pair. The asserts on typed values sit inside Ui.Step actions,
 * which Ui.Run plays only after the keys before them have been typed. Some tests end by setting
 * EditValue to null to check the value an empty editor reads back.
 */
using System;
using System.Drawing;
using Tests.Helpers;
using Xunit;
using ZenriLor.WinForm.UI.DevExpress18;
using ZenriLor.WinForm.UI.DevExpress18.BaseControl;

namespace Tests.DevExpress18Controls
{
    /// <summary>
    /// 004's date and number boxes in a running form: masks, sizes and typed values.
    /// </summary>
    public class DateNumberEditorTests
    {
        [Fact]
        public void XDate_MaskTypesSetFormatAndSize_TypedDatesAndDateTime2()
        {
            XDate pDate = new XDate();
            // The full mask is expected to add the time with seconds to the text and widen the box
            // to 140, against 90 for the default date-only mask.
            XDate pFullDate = new XDate { MaskType = (int)DateTimeMasks.FullDateTime };
            pFullDate.DateTime = new DateTime(2026, 12, 14, 9, 30, 15);
            // Only pDate gets DateTime2; the asserts expect pDate.DateTime to read midnight of
            // that day and pFullDate.DateTime2 to drop its 09:30:15 time.
            pDate.DateTime2 = new DateTime(2026, 12, 14, 23, 59, 59);

            // Mono keeps a one-line box at its font's height, so only the widths are the set ones.
            Assert.Equal(90, pDate.Width);
            Assert.Equal(140, pFullDate.Width);
            Assert.Equal("2026-12-14", pDate.Text);
            Assert.Equal(new DateTime(2026, 12, 14), pDate.DateTime);
            Assert.Equal("2026-12-14 09:30:15", pFullDate.Text);
            Assert.Equal(new DateTime(2026, 12, 14), pFullDate.DateTime2);

            // pDate has focus, so the typed date goes there; Tab then moves to pFullDate, where
            // all 19 characters of "2026-12-14 09:30:15" are expected selected.
            Ui.Run(Ui.Host(pDate, pFullDate),
                Ui.Type("2027-03-04"),
                Ui.Press("Tab"),
                Ui.Step(() =>
                {
                    Assert.Equal(new DateTime(2027, 3, 4), pDate.DateTime);
                    Assert.True(pFullDate.Focused);
                    Assert.Equal(19, pFullDate.SelectionLength);
                }));

            // A null EditValue is expected to read back as DateTime.MinValue.
            pDate.EditValue = null;
            Assert.Equal(DateTime.MinValue, pDate.DateTime);
        }

        [Fact]
        public void XTime_ShowsHoursMinutesSeconds_AndEnterTabsOnByDefault()
        {
            XTime pTime = new XTime();
            XText pNext = new XText();
            // The date part of this value does not show: the text holds only 18:05:00.
            pTime.EditValue = new DateTime(2026, 12, 14, 18, 5, 0);

            Assert.Equal(90, pTime.Width);
            Assert.Equal("18:05:00", pTime.Text);

            // Return alone moves focus to pNext here, with no UseEnterFocus set on pTime.
            Ui.Run(Ui.Host(pTime, pNext),
                Ui.Type("07:45:30"),
                Ui.Press("Return"),
                Ui.Step(() =>
                {
                    // EditValue is still a DateTime after typing, so only its TimeOfDay is
                    // compared.
                    Assert.Equal(new TimeSpan(7, 45, 30), ((DateTime)pTime.EditValue).TimeOfDay);
                    Assert.True(pNext.Focused);
                }));
        }

        [Fact]
        public void XInteger_TypedDigitsGiveAnInt_MaskType2DropsSeparators()
        {
            XInteger pInteger = new XInteger();
            XInteger pPlain = new XInteger { UseMaskType = 2 };

            // The letter and the point in 12a34.567 are expected to be dropped, giving 1234567,
            // which the default mask shows as 1,234,567; mask type 2 shows 7654321 with no
            // separators.
            Ui.Run(Ui.Host(pInteger, pPlain),
                Ui.Type("12a34.567"),
                Ui.Press("Tab"),
                Ui.Type("7654321"),
                Ui.Press("shift+Tab"),
                Ui.Step(() =>
                {
                    Assert.Equal(1234567, pInteger.Value);
                    Assert.Equal("1,234,567", pInteger.Text);
                    Assert.Equal(7654321, pPlain.Value);
                    Assert.Equal("7654321", pPlain.Text);
                    Assert.Equal(System.Windows.Forms.HorizontalAlignment.Right, pInteger.TextAlign);
                }));

            // An empty integer box is expected to read 0.
            pInteger.EditValue = null;
            Assert.Equal(0, pInteger.Value);
        }

        [Fact]
        public void XLongInteger_TypedDigitsGiveALong()
        {
            XLongInteger pLong = new XLongInteger { UseMaskType = 0 };

            // The second control gives Tab a place to move; 9876543210 is above int.MaxValue, so
            // it checks the long range.
            Ui.Run(Ui.Host(pLong, new XText()),
                Ui.Type("9876543210"),
                Ui.Press("Tab"),
                Ui.Step(() =>
                {
                    Assert.Equal(9876543210L, pLong.Value);
                    Assert.Equal("##################0", pLong.Mask);
                    Assert.Equal("9876543210", pLong.Text);
                }));
        }

        [Fact]
        public void XFloat_KeepsAFloat_ShowsNoFractionsAndNaNInRed()
        {
            // 1234.5 shows as 1,235: no fraction digits, with the half rounded up.
            XFloat pFloat = new XFloat { Value = 1234.5f };
            XFloat pNaN = new XFloat { Value = float.NaN };

            Assert.Equal("1,235", pFloat.Text);
            // NaN is shown in red while an ordinary value stays black.
            Assert.Equal(Color.Red, pNaN.ForeColor);
            Assert.Equal(Color.Black, pFloat.ForeColor);

            Ui.Run(Ui.Host(pFloat, pNaN),
                Ui.Type("250"),
                Ui.Press("Tab"),
                Ui.Step(() => Assert.Equal(250f, pFloat.Value)));
        }

        [Fact]
        public void XDouble_And_XDecimal_KeepTheirTypes_WithEitherMask()
        {
            // NaN shows as the literal text NaN, in red.
            XDouble pDouble = new XDouble { Value = double.NaN };
            // The "n2" mask keeps two decimal places, so 1234.56 shows as 1,234.56.
            XDecimal pDecimal = new XDecimal { Mask = "n2" };

            Assert.Equal(Color.Red, pDouble.ForeColor);
            Assert.Equal("NaN", pDouble.Text);

            Ui.Run(Ui.Host(pDouble, pDecimal),
                Ui.Type("4321"),
                Ui.Press("Tab"),
                Ui.Type("1234.56"),
                Ui.Press("shift+Tab"),
                Ui.Step(() =>
                {
                    Assert.Equal(4321d, pDouble.Value);
                    Assert.Equal("4,321", pDouble.Text);
                    Assert.Equal(1234.56m, pDecimal.Value);
                    Assert.Equal("1,234.56", pDecimal.Text);
                }));

            // Switching the mask after typing reformats the same 4321 without separators.
            pDouble.UseMaskType = (int)FloatNumberMasks.DynamicInteger;
            Assert.Equal("4321", pDouble.Text);
            pDecimal.UseMaskType = 3;
            Assert.Equal("#########0", pDecimal.Mask);
            // With this mask the decimal 1234.56 shows rounded to 1,235.
            pDecimal.UseMaskType = (int)FloatNumberMasks.Dinamic;
            Assert.Equal("1,235", pDecimal.Text);
        }
    }
}
