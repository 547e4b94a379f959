// Stand-in for DevExpress 18 (see README.md): the editors' settings (the Properties of each editor),
// the mask settings and the editor enums and buttons.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>
    /// Only three mask types exist here; DevExpress also has others such as RegEx, Regular and
    /// Simple.
    /// </summary>
    public enum MaskType { None, Numeric, DateTime }

    /// <summary>
    /// EditMask is a .NET numeric or date pattern ("n0", "#########0", "yyyy-MM-dd"). The pattern
    /// and the type may be set in either order.
    /// </summary>
    public class MaskProperties
    {
        private readonly Action _pChanged;
        private string _strEditMask = string.Empty;
        private MaskType _pMaskType;
        private bool _bUseMaskAsDisplayFormat;

        internal MaskProperties(Action pChanged)
        {
            _pChanged = pChanged;
        }

        public string EditMask { get { return _strEditMask; } set { _strEditMask = value ?? string.Empty; _pChanged(); } }

        public MaskType MaskType { get { return _pMaskType; } set { _pMaskType = value; _pChanged(); } }

        public bool UseMaskAsDisplayFormat { get { return _bUseMaskAsDisplayFormat; } set { _bUseMaskAsDisplayFormat = value; _pChanged(); } }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder }

    public enum ProgressViewStyle { Solid, Broken }

    public enum PictureSizeMode { Clip, Squeeze }

    public enum TextEditStyles { Standard, DisableTextEditor }

    /// <summary>
    /// Only four predefined kinds exist here; DevExpress has more, such as Glyph, Delete, OK,
    /// Close, Plus and Minus.
    /// </summary>
    public enum ButtonPredefines { Ellipsis, Combo, SpinUp, SpinDown }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines pKind)
        {
            Kind = pKind;
        }

        internal ButtonPredefines Kind { get; private set; }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        internal event EventHandler Changed;

        public void AddRange(EditorButton[] pButtons)
        {
            foreach (EditorButton pButton in pButtons)
            {
                Add(pButton);
            }
        }

        protected override void InsertItem(int nIndex, EditorButton pButton)
        {
            base.InsertItem(nIndex, pButton);
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A combo box's items: any objects, shown by their ToString().
    /// </summary>
    public class ComboBoxItemCollection : Collection<object>
    {
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings shared by every editor. A change raises PropertiesChanged, so the editor shows it;
    /// between BeginInit and EndInit the changes are gathered into one.
    /// </summary>
    public class RepositoryItem : ISupportInitialize
    {
        private bool _bReadOnly;
        private int _nInitializing;

        internal event EventHandler PropertiesChanged;

        /// <summary>
        /// The constructors of this class and of every editor settings class here are internal, so
        /// only code in this stub can create them. DevExpress's are public, and a repository item
        /// can be built on its own with new.
        /// </summary>
        internal RepositoryItem()
        {
            Appearance = NewAppearance();
            AppearanceDisabled = NewAppearance();
            AppearanceFocused = NewAppearance();
            AppearanceReadOnly = NewAppearance();
        }

        public bool ReadOnly { get { return _bReadOnly; } set { _bReadOnly = value; OnPropertiesChanged(); } }

        public AppearanceObject Appearance { get; private set; }

        public AppearanceObject AppearanceDisabled { get; private set; }

        public AppearanceObject AppearanceFocused { get; private set; }

        public AppearanceObject AppearanceReadOnly { get; private set; }

        public void BeginInit()
        {
            _nInitializing++;
        }

        public void EndInit()
        {
            _nInitializing--;
            OnPropertiesChanged();
        }

        internal void OnPropertiesChanged()
        {
            if (_nInitializing == 0 && PropertiesChanged != null)
            {
                PropertiesChanged(this, EventArgs.Empty);
            }
        }

        private AppearanceObject NewAppearance()
        {
            AppearanceObject pAppearance = new AppearanceObject();
            pAppearance.Changed += (pSender, pEventArgs) => OnPropertiesChanged();
            return pAppearance;
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int _nMaxLength;

        internal RepositoryItemTextEdit()
        {
            Mask = new MaskProperties(OnPropertiesChanged);
            DisplayFormat = new FormatInfo(OnPropertiesChanged);
        }

        public MaskProperties Mask { get; private set; }

        public FormatInfo DisplayFormat { get; private set; }

        /// <summary>
        /// How many characters the user may type; 0 is no limit.
        /// </summary>
        public int MaxLength { get { return _nMaxLength; } set { _nMaxLength = value; OnPropertiesChanged(); } }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        internal RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.Changed += (pSender, pEventArgs) => OnPropertiesChanged();
        }

        /// <summary>
        /// The editor's buttons; while it is empty the editor shows its default button.
        /// </summary>
        public EditorButtonCollection Buttons { get; private set; }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private TextEditStyles _pTextEditStyle;

        internal RepositoryItemComboBox()
        {
            Items = new ComboBoxItemCollection();
        }

        public ComboBoxItemCollection Items { get; private set; }

        /// <summary>
        /// DisableTextEditor makes a pick-only list: the user cannot type.
        /// </summary>
        public TextEditStyles TextEditStyle { get { return _pTextEditStyle; } set { _pTextEditStyle = value; OnPropertiesChanged(); } }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        internal RepositoryItemImageComboBox()
        {
        }
    }

    /// <summary>
    /// Date and time editors mask dates by default.
    /// </summary>
    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        internal RepositoryItemDateEdit()
        {
            Mask.MaskType = MaskType.DateTime;
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        internal RepositoryItemTimeEdit()
        {
            Mask.MaskType = MaskType.DateTime;
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        internal RepositoryItemMemoEdit()
        {
        }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private PictureSizeMode _pSizeMode;

        internal RepositoryItemPictureEdit()
        {
        }

        public PictureSizeMode SizeMode { get { return _pSizeMode; } set { _pSizeMode = value; OnPropertiesChanged(); } }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _strCaption = "Check";

        internal RepositoryItemCheckEdit()
        {
        }

        public string Caption { get { return _strCaption; } set { _strCaption = value; OnPropertiesChanged(); } }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int _nMinimum, _nMaximum = 100, _nStep = 10;
        private bool _bShowTitle;
        private ProgressViewStyle _pProgressViewStyle;

        internal RepositoryItemProgressBar()
        {
        }

        public int Minimum { get { return _nMinimum; } set { _nMinimum = value; OnPropertiesChanged(); } }

        public int Maximum { get { return _nMaximum; } set { _nMaximum = value; OnPropertiesChanged(); } }

        public int Step { get { return _nStep; } set { _nStep = value; OnPropertiesChanged(); } }

        /// <summary>
        /// Shows the percentage on the bar.
        /// </summary>
        public bool ShowTitle { get { return _bShowTitle; } set { _bShowTitle = value; OnPropertiesChanged(); } }

        /// <summary>
        /// Broken draws the bar in segments.
        /// </summary>
        public ProgressViewStyle ProgressViewStyle { get { return _pProgressViewStyle; } set { _pProgressViewStyle = value; OnPropertiesChanged(); } }
    }
}
