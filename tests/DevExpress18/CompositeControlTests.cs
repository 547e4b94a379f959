/*
 * Tests four composite editors: a picture box that loads from a path or from bytes, a progress bar
 * with a clamped position, a segmented business-code box, and a telephone box whose area-code list
 * depends on its type. Png encodes a blank bitmap so the image tests have real PNG bytes of a
 * known length. The keyboard tests host each control beside an XText through Ui.Run, type and
 * press keys, then read the private segment editors by field name to check text and focus. After
 * each run the remaining checks set Text directly and read the joined and dashed forms.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Tests.Helpers;
using Xunit;
using ZenriLor.WinForm.UI.DevExpress18.BaseControl;

namespace Tests.DevExpress18Controls
{
    /// <summary>
    /// 004's picture, progress, business-code and telephone controls.
    /// </summary>
    public class CompositeControlTests
    {
        /// <summary>
        /// A new Bitmap starts fully transparent; the returned array is the whole PNG file, so its
        /// Length is what FileSize should report.
        /// </summary>
        private static byte[] Png(int nWidth, int nHeight)
        {
            using (Bitmap pBitmap = new Bitmap(nWidth, nHeight))
            using (MemoryStream pStream = new MemoryStream())
            {
                pBitmap.Save(pStream, ImageFormat.Png);
                return pStream.ToArray();
            }
        }

        [Fact]
        public void XPicture_LoadsFromAFileOrBytes_AndClears()
        {
            string strFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            byte[] abyImage = Png(400, 300);
            File.WriteAllBytes(strFilePath, abyImage);
            XPicture pPicture = new XPicture { Size = new Size(200, 100) };

            // A path string loads the file: FileName drops the extension, FileExtension keeps the
            // dot, and EditValue is the very array held in ImageBuffers.
            pPicture.SetValue(strFilePath);

            Assert.Equal(Path.GetFileNameWithoutExtension(strFilePath), pPicture.FileName);
            Assert.Equal(".png", pPicture.FileExtension);
            Assert.Equal(abyImage.Length, pPicture.FileSize);
            Assert.Equal(abyImage, pPicture.ImageBuffers);
            Assert.Same(pPicture.ImageBuffers, pPicture.EditValue);

            byte[] abySmall = Png(20, 10);
            // Assigning bytes directly leaves no source file, so FilePath becomes empty and
            // FileSize follows the new array.
            pPicture.ImageBuffers = abySmall;
            Assert.Equal(string.Empty, pPicture.FilePath);
            Assert.Equal(abySmall.Length, pPicture.FileSize);

            // Bytes that are no image leave the box empty.
            pPicture.SetValue(new byte[] { 1, 2, 3 });
            Assert.Null(pPicture.EditValue);
            Assert.Null(pPicture.ImageBuffers);

            // ClearValue resets the file details that FilePath brought in, as well as the image.
            pPicture.FilePath = strFilePath;
            pPicture.ClearValue();
            Assert.Null(pPicture.EditValue);
            Assert.Equal(string.Empty, pPicture.FileName);
            Assert.Equal(0, pPicture.FileSize);
        }

        [Fact]
        public void XProgressBar_ShowsMessageElapsedAndAPositionWithinTheRange()
        {
            // The initializer sets Minimum and Maximum before Position, so 15 lands inside 10 to
            // 20 and is kept.
            XProgressBar pProgressBar = new XProgressBar { Message = "마감 중", Elapsed = "00:01", Minimum = 10, Maximum = 20, Position = 15 };

            Assert.Equal("마감 중", pProgressBar.Message);
            Assert.Equal("00:01", pProgressBar.Elapsed);
            Assert.Equal(15, pProgressBar.Position);

            // Out-of-range positions clamp: 99 becomes the maximum 20, and 0 becomes the minimum
            // 10.
            pProgressBar.Position = 99;
            Assert.Equal(20, pProgressBar.Position);
            pProgressBar.Position = 0;
            Assert.Equal(10, pProgressBar.Position);
        }

        [Fact]
        public void XBusinessCode_TakesDigitsOnly_AdvancesAndBacksUpAcrossSegments()
        {
            XBusinessCode pBusinessCode = new XBusinessCode();
            TextEdit[] apGroups = { Private.Field<TextEdit>(pBusinessCode, "_teGroup1"), Private.Field<TextEdit>(pBusinessCode, "_teGroup2"), Private.Field<TextEdit>(pBusinessCode, "_teGroup3") };

            // Typing 12x3456-7890 drops the x and the dash, fills segments of three, two and five
            // digits, and moves focus on as each one fills; Text joins the digits and FormatText
            // adds dashes.
            Ui.Run(Ui.Host(pBusinessCode, new XText()),
                Ui.Type("12x3456-7890"),
                Ui.Step(() =>
                {
                    Assert.Equal(new[] { "123", "45", "67890" }, apGroups.Select(pGroup => pGroup.Text));
                    Assert.True(apGroups[2].Focused);
                    Assert.Equal("1234567890", pBusinessCode.Text);
                    Assert.Equal("123-45-67890", pBusinessCode.FormatText);
                    // With the caret at the start of the last segment, the BackSpace below steps
                    // back into the middle segment and deletes its last digit, so 45 becomes 4;
                    // Text then pads that short segment with a space.
                    apGroups[2].SelectionStart = 0;
                }),
                Ui.Press("BackSpace"),
                Ui.Step(() =>
                {
                    Assert.Equal("4", apGroups[1].Text);
                    Assert.True(apGroups[1].Focused);
                    Assert.Equal("1234 67890", pBusinessCode.Text);
                }));

            // Text splits as three, two and the rest, so 987654 gives 987, 65 and 4.
            pBusinessCode.Text = "987654";
            Assert.Equal("987-65-4", pBusinessCode.FormatText);
            // A shorter value clears the segments it does not reach.
            pBusinessCode.Text = "12345";
            Assert.Equal("123-45-", pBusinessCode.FormatText);
            pBusinessCode.Text = "12";
            Assert.Equal("12--", pBusinessCode.FormatText);
            // The dashed value 1-2 leaves every segment empty rather than filling the first two.
            pBusinessCode.FormatText = "1-2";
            Assert.Equal("--", pBusinessCode.FormatText);
        }

        [Fact]
        public void XTelephone_AreaCodesByType_TypedNumberAndItsForms()
        {
            XTelephone pTelephone = new XTelephone();
            ComboBoxEdit pAreaCode = Private.Field<ComboBoxEdit>(pTelephone, "_cbeAreaCode");
            TextEdit pOffice = Private.Field<TextEdit>(pTelephone, "_teOfficeCode");
            TextEdit pSubscriber = Private.Field<TextEdit>(pTelephone, "_teSubscriberCode");

            // The list stays empty until TelephoneType is set, and each type replaces the whole
            // list: 18 entries for type 1, the 01x prefixes for type 2, only the first entry for
            // an unlisted type such as 9, and 24 for type 3.
            Assert.Empty(pAreaCode.Properties.Items);
            pTelephone.TelephoneType = 1;
            Assert.Equal(18, pAreaCode.Properties.Items.Count);
            Assert.Equal("070", pAreaCode.Properties.Items.Last());
            pTelephone.TelephoneType = 2;
            Assert.Equal(new object[] { "미정", "010", "011", "016", "017", "018", "019" }, pAreaCode.Properties.Items);
            pTelephone.TelephoneType = 9;
            Assert.Equal(new object[] { "미정" }, pAreaCode.Properties.Items);
            pTelephone.TelephoneType = 3;
            Assert.Equal(24, pAreaCode.Properties.Items.Count);
            // After a type change, AreaCode holds the list's first entry.
            Assert.Equal("미정", pTelephone.AreaCode);

            // Down moves from the first entry to 010 and Tab enters the office part; the x is
            // dropped, four digits fill the office part and focus jumps to the subscriber part.
            Ui.Run(Ui.Host(pTelephone, new XText()),
                Ui.Press("Down", "Tab"),
                Ui.Type("1234x5678"),
                Ui.Step(() =>
                {
                    Assert.Equal("010", pTelephone.AreaCode);
                    Assert.True(pSubscriber.Focused);
                    Assert.Equal("01012345678", pTelephone.Text);
                    Assert.Equal("010-1234-5678", pTelephone.FormatText);
                    // The BackSpace below, pressed at the start of the subscriber part, returns to
                    // the office part and removes its last digit, leaving 123.
                    pSubscriber.SelectionStart = 0;
                }),
                Ui.Press("BackSpace"),
                Ui.Step(() =>
                {
                    Assert.Equal("123", pOffice.Text);
                    Assert.True(pOffice.Focused);
                }));

            // The area-code length follows the digits: 02 takes two here, and 031 below takes
            // three; the space in this value is not kept.
            pTelephone.Text = "02 12345678";
            Assert.Equal("02-1234-5678", pTelephone.FormatText);
            // A shorter value clears the parts it does not reach.
            pTelephone.Text = "0311234";
            Assert.Equal("031-1234-", pTelephone.FormatText);
            pTelephone.Text = "02";
            Assert.Equal("02--", pTelephone.FormatText);
            pTelephone.Text = string.Empty;
            Assert.Equal("--", pTelephone.FormatText);
        }
    }
}
