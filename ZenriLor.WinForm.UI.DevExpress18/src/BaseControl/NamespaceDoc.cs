namespace ZenriLor.WinForm.UI.DevExpress18.BaseControl
{
    /// <summary>
    /// 命名空間的含意
    /// </summary>
    class NamespaceDoc
    {
    }
}
