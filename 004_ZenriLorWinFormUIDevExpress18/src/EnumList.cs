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

    #endregion
}
