namespace ZenriLor.WinForm.UI.DevExpress18
{
    /// <summary>
    /// 命名空間的含意
    /// </summary>
    class NamespaceDoc
    {
    }
}
