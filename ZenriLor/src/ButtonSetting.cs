/*
 * Holds one independent on/off switch per button action, with no logic of its own; every flag
 * starts false until a caller sets it.
 */
using System;

namespace ZenriLor
{
    /// <summary>
    /// 버튼컨트롤 설정
    /// </summary>
    public class ButtonSetting
    {
        /// <summary>
        /// Each flag is a plain auto-property; nothing here links flags to one another, so setting
        /// one never changes another.
        /// </summary>
        public Boolean UseYNExportButton { get; set; }
        public Boolean UseYNImportButton { get; set; }
        public Boolean UseYNSendMailButton { get; set; }
        public Boolean UseYNPrintPreviewButton { get; set; }
        public Boolean UseYNPrintButton { get; set; }
        public Boolean UseYNSelectAllButton { get; set; }
        public Boolean UseYNUnselectAllButton { get; set; }
        public Boolean UseYNInsertButton { get; set; }
        public Boolean UseYNUpdateButton { get; set; }
        public Boolean UseYNDeleteButton { get; set; }
        public Boolean UseYNSaveButton { get; set; }
        public Boolean UseYNCancelButton { get; set; }
        public Boolean UseYNSearchButton { get; set; }
    }
}
