// Stand-in for DevExpress 18 (see README.md): appearance, alignment and format settings
// (DevExpress.Utils), the unbound column types (DevExpress.Data), and one placeholder type for each
// namespace that 004 imports but takes no type from.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Center }

    public enum FormatType { None, DateTime }

    /// <summary>
    /// A format pattern, such as the unfocused text of a date box.
    /// </summary>
    public class FormatInfo
    {
        private readonly Action _pChanged;
        private string _strFormatString = string.Empty;
        private FormatType _pFormatType;

        internal FormatInfo(Action pChanged)
        {
            _pChanged = pChanged;
        }

        public string FormatString
        {
            get { return _strFormatString; }
            set { _strFormatString = value ?? string.Empty; _pChanged(); }
        }

        public FormatType FormatType
        {
            get { return _pFormatType; }
            set { _pFormatType = value; _pChanged(); }
        }
    }

    /// <summary>
    /// Which of an appearance's settings take effect. Setting a colour or an alignment turns its
    /// flag on, as DevExpress does.
    /// </summary>
    public class AppearanceOptions
    {
        private readonly Action _pChanged;
        private bool _bUseBackColor, _bUseForeColor, _bUseTextOptions;

        internal AppearanceOptions(Action pChanged)
        {
            _pChanged = pChanged;
        }

        public bool UseBackColor { get { return _bUseBackColor; } set { _bUseBackColor = value; _pChanged(); } }

        public bool UseForeColor { get { return _bUseForeColor; } set { _bUseForeColor = value; _pChanged(); } }

        public bool UseTextOptions { get { return _bUseTextOptions; } set { _bUseTextOptions = value; _pChanged(); } }
    }

    public class TextOptions
    {
        private readonly AppearanceObject _pOwner;
        private HorzAlignment _pHAlignment;
        private VertAlignment _pVAlignment;

        internal TextOptions(AppearanceObject pOwner)
        {
            _pOwner = pOwner;
        }

        public HorzAlignment HAlignment
        {
            get { return _pHAlignment; }
            set { _pHAlignment = value; _pOwner.Options.UseTextOptions = true; }
        }

        public VertAlignment VAlignment
        {
            get { return _pVAlignment; }
            set { _pVAlignment = value; _pOwner.Options.UseTextOptions = true; }
        }

        /// <summary>
        /// The horizontal alignment as a WinForms one: Far is right, Center is centre, else left.
        /// </summary>
        internal HorizontalAlignment Horizontal
        {
            get
            {
                if (!_pOwner.Options.UseTextOptions || _pHAlignment == HorzAlignment.Default || _pHAlignment == HorzAlignment.Near)
                {
                    return HorizontalAlignment.Left;
                }
                return _pHAlignment == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Center;
            }
        }
    }

    public class AppearanceObject
    {
        private Color _pBackColor = Color.Empty;
        private Color _pForeColor = Color.Empty;
        private LinearGradientMode _pGradientMode;

        internal event EventHandler Changed;

        internal AppearanceObject()
        {
            Options = new AppearanceOptions(OnChanged);
            TextOptions = new TextOptions(this);
        }

        public AppearanceOptions Options { get; private set; }

        public TextOptions TextOptions { get; private set; }

        public Color BackColor
        {
            get { return _pBackColor; }
            set { _pBackColor = value; Options.UseBackColor = true; }
        }

        public Color ForeColor
        {
            get { return _pForeColor; }
            set { _pForeColor = value; Options.UseForeColor = true; }
        }

        /// <summary>
        /// Kept as set; with a single BackColor the fill is plain.
        /// </summary>
        public LinearGradientMode GradientMode
        {
            get { return _pGradientMode; }
            set { _pGradientMode = value; OnChanged(); }
        }

        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }
}

namespace DevExpress.Utils.Design
{
    /// <summary>Placeholder: 004 imports this namespace but takes no type from it.</summary>
    public static class NamespacePlaceholder { }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>Placeholder: 004 imports this namespace but takes no type from it.</summary>
    public static class NamespacePlaceholder { }
}

namespace DevExpress.Data
{
    /// <summary>
    /// A column's value type; Boolean shows the column as a check box.
    /// </summary>
    public enum UnboundColumnType { Bound, Boolean }
}

namespace DevExpress.Data.Filtering
{
    /// <summary>Placeholder: 004 imports this namespace but takes no type from it.</summary>
    public static class NamespacePlaceholder { }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>Placeholder: 004 imports this namespace but takes no type from it.</summary>
    public static class NamespacePlaceholder { }
}

namespace DevExpress.Skins
{
    /// <summary>Placeholder: 004 imports this namespace but takes no type from it.</summary>
    public static class NamespacePlaceholder { }
}

namespace DevExpress.XtraBars
{
    /// <summary>Placeholder: 004 imports this namespace but takes no type from it.</summary>
    public static class NamespacePlaceholder { }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>Placeholder: 004 imports this namespace but takes no type from it.</summary>
    public static class NamespacePlaceholder { }
}
