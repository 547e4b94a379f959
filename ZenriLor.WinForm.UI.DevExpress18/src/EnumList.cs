namespace ZenriLor.WinForm.UI.DevExpress18
{
    #region [Public Enum Define]

    /// <summary>
    /// Single or multiple selection.
    /// </summary>
    public enum SelectionType
    {
        Single,
        Multiple
    }

    /// <summary>
    /// Explicit numbers keep values stable if they are stored or cast; Preview is not a file
    /// format.
    /// </summary>
    public enum ExportToFileType
    {
        XLSX = 0,
        XLS = 1,
        TEXT = 2,
        HTML = 3,
        PDF = 4,
        RTF = 5,
        MHT = 6,
        CSV = 7,
        Preview = 8
    }

    /// <summary>
    /// Grid Column Menu Header 제공/사용자메뉴/제공안함
    /// </summary>
    public enum EnableColumnMenuType
    {
        Enable,
        Disable,
        UserMenu
    }

    /// <summary>
    /// XDate 의 MaskType: DateTime 은 "yyyy-MM-dd", FullDateTime 은 "yyyy-MM-dd HH:mm:ss".
    /// </summary>
    public enum DateTimeMasks
    {
        None = 0,
        DateTime = 1,
        FullDateTime = 2
    }

    /// <summary>
    /// XDecimal, XDouble 의 UseMaskType (XFloat, XInteger, XLongInteger 도 같은 0/1/2 를 쓴다):
    /// Dinamic 은 "n0", DynamicInteger 와 그 밖의 값은 "#########0".
    /// </summary>
    public enum FloatNumberMasks
    {
        None = 0,
        Dinamic = 1,
        DynamicInteger = 2
    }

    #endregion
}
