/*
 * Provides a picture editor that loads an image from a file path or a byte array and keeps the
 * file's details alongside it. Both SetValue overloads call ClearValue first, so a failed or empty
 * load leaves the editor blank with every detail reset. The path overload reads the whole file
 * into a buffer, shows it, and records name, extension and size. The byte overload records only
 * buffer and size. Enter can move focus to the next control when UseEnterFocus is on.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace ZenriLor.WinForm.UI.DevExpress18.BaseControl
{
    [ToolboxItem(true)]
    public class XPicture : DevExpress.XtraEditors.PictureEdit
    {
        /// <summary>
        /// Stays empty after a byte-array load or any load that finds no file.
        /// </summary>
        protected string _strFilePath = string.Empty; //SetValue()하는 순간 File.Path가 Set된다
        protected string _strFileName = string.Empty;
        protected string _strFileExtension = string.Empty;
        protected long _lFileSize = 0;
        protected byte[] _byImageBuffers = null;
        private bool _bInitialized_XPicture;
        private bool _bUseEnterFocus;
        private System.ComponentModel.IContainer components;

        #region "Properties"
        public bool UseReadOnly
        {
            get
            {
                return Properties.ReadOnly;
            }
            set
            {
                Properties.ReadOnly = value;
            }
        }

        /// <summary>
        /// Assigning an unchanged path does nothing. Any other value reloads through SetValue,
        /// which clears the editor first if the path is empty or missing.
        /// </summary>
        public string FilePath
        {
            get
            {
                return _strFilePath;
            }
            set
            {
                if (_strFilePath == value) { return; }

                SetValue(value);
            }
        }
        /// <summary>
        /// FileName, FileExtension and FileSize have plain setters that change only the stored
        /// detail, not the displayed image.
        /// </summary>
        public string FileName
        {
            get
            {
                return _strFileName;
            }
            set
            {
                _strFileName = value;
            }
        }
        public string FileExtension
        {
            get
            {
                return _strFileExtension;
            }
            set
            {
                _strFileExtension = value;
            }
        }
        public long FileSize
        {
            get
            {
                return _lFileSize;
            }
            set
            {
                _lFileSize = value;
            }
        }
        /// <summary>
        /// The setter compares references, so a different array with the same bytes still triggers
        /// a reload.
        /// </summary>
        public byte[] ImageBuffers
        {
            get
            {
                return _byImageBuffers;
            }
            set
            {
                if (_byImageBuffers == value) { return; }

                SetValue(value);
            }
        }

        public bool UseEnterFocus
        {
            get
            {
                return _bUseEnterFocus;
            }
            set
            {
                _bUseEnterFocus = value;
            }
        }
        #endregion
        #region "Constructor, Destructor"
        public XPicture()
            : base()
        {
            InitializeComponent();
            Initialize();
        }
        #endregion

        /// <summary>
        /// Resets the displayed image and every stored file detail together, so the fields never
        /// describe an image that is no longer shown.
        /// </summary>
        public void ClearValue()
        {
            this.EditValue = null; //Value를 Clear
            _strFilePath = string.Empty;
            _strFileName = string.Empty;
            _strFileExtension = string.Empty;
            _lFileSize = 0;
            _byImageBuffers = null;
        }
        public void SetValue(string strFilePath)
        {
            ClearValue();

            // An empty or missing path returns after the clear, leaving FilePath empty, so
            // assigning the same missing path again goes through the setter once more.
            if (string.IsNullOrEmpty(strFilePath)) { return; }
            if (!File.Exists(strFilePath)) { return; }

            _strFilePath = strFilePath;
            // The buffer is sized from the file length before reading, and the manager is disposed
            // when the block ends.
            using (BinaryFileManager pBFM = new BinaryFileManager(_strFilePath))
            {
                //File binary copy
                _byImageBuffers = new byte[pBFM.FileLength];
                pBFM.Read(_byImageBuffers);

                // The same array is stored in the field and shown, so ImageBuffers returns exactly
                // the bytes that were read.
                this.EditValue = _byImageBuffers; //Image copy

                // For example, "logo.png" gives FileName "logo" and FileExtension ".png", with the
                // dot kept.
                _strFileName = Path.GetFileNameWithoutExtension(_strFilePath);
                _strFileExtension = Path.GetExtension(_strFilePath);
                _lFileSize = pBFM.FileLength;
            }
        }
        public void SetValue(byte[] byBuffers)
        {
            ClearValue();

            if (byBuffers == null || byBuffers.Length == 0) { return; }

            try
            {
                // The caller's array itself is stored and not copied, and FileSize becomes its
                // length. Path, name and extension stay empty.
                this.EditValue = byBuffers;
                _byImageBuffers = byBuffers;
                _lFileSize = byBuffers.Length;
            }
            catch
            {
                // If showing the bytes throws, the image and buffer are reset, while FileSize
                // keeps the length it may already hold.
                this.EditValue = null;
                _byImageBuffers = null;
            }
        }

        protected virtual void Initialize()
        {
            if (!_bInitialized_XPicture)
            {
                Margin = new Padding(0, 0, 0, 0);
                // Squeeze shrinks a larger image to fit the editor and leaves a smaller one at its
                // own size.
                this.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;

                _bInitialized_XPicture = true;
            }
        }
        #region "Event"
        protected override void OnKeyDown(KeyEventArgs pKeyEventArgs)
        {
            // Unlike the other base controls, this editor has no command or cancel button, so
            // Enter only moves focus, and only when UseEnterFocus is set.
            if (pKeyEventArgs.KeyCode == Keys.Return && _bUseEnterFocus)
            {
                SendKeys.Send("{TAB}");
            }

            base.OnKeyDown(pKeyEventArgs);
        }
        #endregion
        #region "Dispose, InitializeComponent"
        /// <summary>
        /// Releases the components container on explicit disposal before the base picture editor
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
