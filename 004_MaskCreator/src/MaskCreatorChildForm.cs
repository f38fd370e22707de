/*
 * Provides the MDI child window that hosts a single MaskCreatorPanel, and forwards most editing,
 * grid and event members straight to that panel. One constructor builds a blank document from grid
 * options, and the loading constructor chains to it, then sets the file name and loads point
 * arrays into the panel's vector sources. The static CreateInstance methods read a file through
 * Setup.Recall and take grid options from Settings.Default. Save picks a target name, showing a
 * dialog if needed, lets the panel write the file, and updates FileName only after that succeeds;
 * FormClosing uses the panel's Changed flag to decide whether to ask and call Save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security;
using System.Windows.Forms;
using Talvolia;
using MaskCreator.Properties;

namespace MaskCreator
{
    /// <summary>
    /// マスク作成画面のMDI子ウインドウ
    /// </summary>
    public partial class MaskCreatorChildForm : Form
    {
        /// <summary>
        /// An empty name means the document has no file yet, which makes Save open the dialog.
        /// </summary>
        private string fileName = string.Empty;

        /// <summary>
        /// 新規作成
        /// </summary>
        /// <param name="showMinorGrid">補助グリッド</param>
        /// <param name="minorGridSpacing">補助グリッドの間隔</param>
        /// <param name="snapToMinorGrid">補助グリッドに吸着</param>
        public MaskCreatorChildForm(bool showMinorGrid, Size minorGridSpacing, bool snapToMinorGrid)
        {
            // The panel gets its designer defaults here (minor grid hidden, no snapping), so the
            // caller's grid options must be applied after this call.
            InitializeComponent();
            this.maskCreatorPanel.ShowMinorGrid = showMinorGrid;
            this.maskCreatorPanel.MinorGridSpacing = minorGridSpacing;
            this.maskCreatorPanel.SnapToMinorGrid = snapToMinorGrid;
            // The loading constructor may later replace this title through the FileName setter.
            this.Text = Resources.FILE_UNTITLED;
        }

        /// <summary>
        /// 読み込み
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="points">頂点の一覧</param>
        /// <param name="showMinorGrid">補助グリッド</param>
        /// <param name="minorGridSpacing">補助グリッドの間隔</param>
        /// <param name="snapToMinorGrid">補助グリッドに吸着</param>
        public MaskCreatorChildForm(string fileName, Point[][] points,
            bool showMinorGrid, Size minorGridSpacing, bool snapToMinorGrid)
            : this(showMinorGrid, minorGridSpacing, snapToMinorGrid)
        {
            // With no file name the points did not come from a mask file, so the panel is marked
            // changed; closing will then ask to save, and the title stays untitled.
            if (string.IsNullOrEmpty(fileName))
            {   // マスクファイルじゃない
                this.maskCreatorPanel.Changed = true;
            }
            else
            {
                this.FileName = fileName;
            }

            // The loop runs over the panel's vector count, not over points, so points needs at
            // least that many entries or an IndexOutOfRangeException is thrown.
            for (int i = 0; i < this.maskCreatorPanel.VectorSources.Length; i++)
            {
                this.maskCreatorPanel.VectorSources[i].New(points[i], false);
            }
        }

        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName
        {
            get { return this.fileName; }
            // The title shows only the file part of the path, e.g. "dir\shape.ext" becomes
            // "shape.ext".
            private set
            {
                this.fileName = value;
                this.Text = Path.GetFileName(this.fileName);
            }
        }

        /// <summary>
        /// ファイルから生成
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>生成されたインスタンス。生成できなかった場合はnull</returns>
        public static MaskCreatorChildForm CreateInstance(string fileName)
        {
            Point[][] points = null;

            // The third out value from Recall is discarded; when Recall fails, callers get null
            // and must check for it.
            if (Setup.Recall(fileName, out points, out _))
            {
                return CreateInstance(fileName, points);
            }
            else
            {   // 読み込むことができなかった
                return null;
            }
        }

        /// <summary>
        /// ファイルから生成
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="points">頂点座標</param>
        /// <returns>生成されたインスタンス</returns>
        public static MaskCreatorChildForm CreateInstance(string fileName, Point[][] points)
        {
            // Every form created this way starts with the grid options currently stored in user
            // settings.
            Settings settings = Settings.Default;

            return new MaskCreatorChildForm(fileName, points, settings.ShowMinorGrid,
                settings.MinorGridSpacing, settings.SnapToMinorGrid);
        }

        /// <summary>
        /// 選択されたベクタの参照
        /// </summary>
        public VectorSource SelectedVectorSource
        {
            get
            {
                // An index of -1, the designer's initial value, means nothing is selected, and
                // VectorSource.Empty is returned instead of null.
                if (this.maskCreatorPanel.SelectedMaskIndex >= 0)
                {
                    return this.maskCreatorPanel.VectorSources[this.maskCreatorPanel.SelectedMaskIndex];
                }
                else
                {   // 未選択
                    return VectorSource.Empty;
                }
            }
        }

        /// <summary>
        /// マスク領域
        /// </summary>
        public MaskArea[] MaskAreas
        {
            get { return this.maskCreatorPanel.MaskAreas; }
        }

        /// <summary>
        /// メニューの状態
        /// </summary>
        public void GetMenuStatus(out MaskCreatorPanel.MenuInfo info)
        {
            this.maskCreatorPanel.GetMenuStatus(out info);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="saveAs">「名前をつけて保存」を示すtrue</param>
        /// <returns>保存した場合にtrue</returns>
        public bool Save(bool saveAs)
        {
            string fileName = this.FileName;

            // The extension check ignores case. A file opened with another extension is never
            // overwritten, because saveAs is forced and the proposed name gets the mask extension,
            // e.g. "shape.txt" becomes "shape" plus MaskCreatorExtension.
            if (!string.IsNullOrEmpty(fileName) &&
                !Path.GetExtension(fileName).Equals(Setup.MaskCreatorExtension, StringComparison.CurrentCultureIgnoreCase))
            {   // マスクファイルの拡張子じゃない
                saveAs = true;
                fileName = Path.ChangeExtension(fileName, Setup.MaskCreatorExtension);
            }

            // The dialog appears when the caller asks for Save As, when this was forced above, or
            // when the document has never been saved.
            if (saveAs || string.IsNullOrEmpty(fileName))
            {
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.FileName = fileName;
                    dlg.Filter = Resources.FILE_SAVE_FILTER;
                    // ファイル名の安全性をチェックするイベント
                    dlg.FileOk += new CancelEventHandler(dlg_FileOk);

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        fileName = dlg.FileName;
                    }
                    else
                    {   // キャンセルされた
                        // Cancelling leaves FileName unchanged and returns false, which
                        // FormClosing turns into keeping the form open.
                        return false;
                    }
                }
            }

            if (!string.IsNullOrEmpty(fileName))
            {
                try
                {
                    this.maskCreatorPanel.Save(fileName);

                    // FileName and the title change only after panel.Save returns, so a failed
                    // write keeps the previous name.
                    this.FileName = fileName;
                    return true;
                }
                catch (ArgumentException)           // Save メソッド
                {   // 保存に失敗した
                    // Argument and IO failures are reported with an error icon, and permission
                    // failures below with a warning; each path ends at the final return false, and
                    // other exception types propagate to the caller.
                    MessageBox.Show(this, string.Format(Resources.DIALOG_FAILED_TO_SAVE, fileName),
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (IOException)
                {   // 保存に失敗した
                    MessageBox.Show(this, string.Format(Resources.DIALOG_FAILED_TO_SAVE, fileName),
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (SecurityException)
                {   // 保存に失敗した
                    MessageBox.Show(this, string.Format(Resources.DIALOG_NO_PERMISSION_TO_WRITE, fileName),
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                catch (UnauthorizedAccessException)
                {   // 保存に失敗した
                    MessageBox.Show(this, string.Format(Resources.DIALOG_NO_PERMISSION_TO_WRITE, fileName),
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            return false;
        }

        /// <summary>
        /// ファイル名の安全性をチェックする
        /// </summary>
        /// <param name="sender">ダイアログ</param>
        /// <param name="e">データ</param>
        public void dlg_FileOk(object sender, CancelEventArgs e)
        {
            // The message is shown only when Setup.CheckFileName rejects the name; answering Yes
            // cancels the OK so the user can type another name, while No accepts the name as it
            // is.
            if (sender is SaveFileDialog dlg && !Setup.CheckFileName(dlg.FileName) &&
                // ファイル名に特殊文字が使われている
                MessageBox.Show(this, string.Format(Resources.DIALOG_INVALID_FILE_NAME, Resources.DSO_MODEL_NAME),
                    Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 切り取り
        /// </summary>
        public void Cut()
        {
            // These editing commands hold no state of their own and act on the panel's current
            // selection and contents.
            this.maskCreatorPanel.Cut();
        }

        /// <summary>
        /// コピー
        /// </summary>
        public void Copy()
        {
            this.maskCreatorPanel.Copy();
        }

        /// <summary>
        /// 貼り付け
        /// </summary>
        public void Paste()
        {
            this.maskCreatorPanel.Paste();
        }

        /// <summary>
        /// 削除
        /// </summary>
        public void Remove()
        {
            // The form's Remove maps to the panel's Delete.
            this.maskCreatorPanel.Delete();
        }

        /// <summary>
        /// 頂点を追加
        /// </summary>
        public void AddPoint()
        {
            this.maskCreatorPanel.AddPoint();
        }

        /// <summary>
        /// マスクを追加
        /// </summary>
        public void AddMask()
        {
            this.maskCreatorPanel.AddMask();
        }

        /// <summary>
        /// 必ず選択中のベクタが先頭になるように変更
        /// </summary>
        /// <param name="points">頂点座標</param>
        public void Swap(out Point[][] points)
        {
            // The reordered arrays are returned through the out parameter; this method does not
            // load them back into the panel.
            Setup.Swap(this.maskCreatorPanel.MaskAreas, out points);
        }

        /// <summary>
        /// すべてのベクタを反転
        /// </summary>
        public void Flip()
        {
            this.maskCreatorPanel.Flip();
        }

        /// <summary>
        /// すべて選択
        /// </summary>
        public void SelectAll()
        {
            this.maskCreatorPanel.SelectAll();
        }

        /// <summary>
        /// 取り消し
        /// </summary>
        public void Undo()
        {
            this.maskCreatorPanel.Undo();
        }

        /// <summary>
        /// やり直し
        /// </summary>
        public void Redo()
        {
            this.maskCreatorPanel.Redo();
        }

        #region パネル読み書き

        /// <summary>
        /// 補助グリッドの間隔
        /// </summary>
        public Size MinorGridSpacing
        {
            // The grid properties keep no copy in the form, so reads always reflect the panel and
            // writes take effect on it at once.
            get { return this.maskCreatorPanel.MinorGridSpacing; }
            set { this.maskCreatorPanel.MinorGridSpacing = value; }
        }

        /// <summary>
        /// 補助グリッドを表示するかどうか
        /// </summary>
        public bool ShowMinorGrid
        {
            get { return this.maskCreatorPanel.ShowMinorGrid; }
            set { this.maskCreatorPanel.ShowMinorGrid = value; }
        }

        /// <summary>
        /// 補助グリッドに吸着するかどうか
        /// </summary>
        public bool SnapToMinorGrid
        {
            get { return this.maskCreatorPanel.SnapToMinorGrid; }
            set { this.maskCreatorPanel.SnapToMinorGrid = value; }
        }

        #endregion

        /// <summary>
        /// フォームが閉じられようとしている
        /// </summary>        
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">データ</param>
        private void MaskCreatorChildForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unchanged documents close without asking.
            if (this.maskCreatorPanel.Changed)
            {   // 保存する
                // ParentForm owns the message box, and this.Text supplies the name shown, which is
                // the file name or the untitled title.
                DialogResult result = MessageBox.Show(ParentForm, string.Format(Resources.DIALOG_SAVE, this.Text),
                    this.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                switch (result)
                {
                    case DialogResult.Yes:
                        // Save(false) still opens the dialog for untitled or non-mask files; if
                        // that is cancelled or the write fails, the form stays open.
                        if (!Save(false))
                        {   // 保存せずに閉じる場合はキャンセル
                            e.Cancel = true;
                            return;
                        }
                        break;
                    // Only Cancel keeps the form open here; No falls out of the switch, and the
                    // form closes, discarding changes.
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        return;
                }
            }
        }

        /// <summary>
        /// Handlers are added to and removed from the panel's events directly, so the form stores
        /// no subscriber list and raises nothing itself.
        /// </summary>
        public event EventHandler<EventArgs> SelectedMaskIndexChanged
        {
            add { maskCreatorPanel.SelectedMaskIndexChanged += value; }
            remove { maskCreatorPanel.SelectedMaskIndexChanged -= value; }
        }
        public event EventHandler<StatusMessageChangedEventArgs> StatusMessageChanged
        {
            add { maskCreatorPanel.StatusMessageChanged += value; }
            remove { maskCreatorPanel.StatusMessageChanged -= value; }
        }
    }
}
