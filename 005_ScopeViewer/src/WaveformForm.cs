/*
 * Hosts one oscilloscope setup in a form: it draws the waveform image, shows five readout panels,
 * a note and a time stamp, and saves, loads and exports that setup. The instrument model in the
 * application settings picks the concrete setup type at construction and the XML type used to read
 * and write files, so the settings and the file must agree. Loading goes through the static
 * Deserialize, then CreateInstance or LoadSetup, then the instance Deserialize, which fills the
 * panels and note. Saving first copies the panel items and the note back into the setup. Mouse
 * drags on the picture run a cursor action supplied by the setup, and the combined Changed flag
 * reports unsaved edits from the form or any panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using ScopeViewer.Properties;
using ScopeViewer.DS5100A;
using Controller;

namespace ScopeViewer
{
    public class WaveformForm : SetupForm, ISave, IExportImage, IExportCsv, IColorScheme
    {
        /// <summary>
        /// Empty until a file is saved or loaded; while empty, Save always asks for a file name.
        /// </summary>
        private string path = string.Empty;
        /// <summary>
        /// Delegate from the setup's ActionCursor, set on left button down, run on each mouse move
        /// and cleared on button up; null means no drag is in progress.
        /// </summary>
        private Action<Point> action;
        /// <summary>
        /// The form's own dirty flag; the Changed property ORs it with the dirty flags of the five
        /// readout panels.
        /// </summary>
        private bool changed;
        private IContainer components;
        private ReadoutPanel readoutPanel1;
        private ReadoutPanel readoutPanel2;
        private ReadoutPanel readoutPanel3;
        private ReadoutPanel readoutPanel4;
        private ReadoutPanel readoutPanel5;
        private PictureBox pictureBox1;
        private Panel panel1;
        private TextBox noteTextBox;
        private Panel panel2;
        private TextBox timeStampTextBox;

        public WaveformForm()
        {
            this.InitializeComponent();
            // If the configured model matches none of the six branches, no Setup is assigned here
            // and it stays whatever the base form holds.
            if (Settings.Default.Model == Models.DS5100A)
                this.Setup = new SetupDS5100A();
            else if (Settings.Default.Model == Models.DS5300)
                this.Setup = new SetupDS5300();
            else if (Settings.Default.Model == Models.DS5400)
                this.Setup = new SetupDS5400();
            else if (Settings.Default.Model == Models.DS5400A)
                this.Setup = new SetupDS5400A();
            else if (Settings.Default.Model == Models.DS5500)
                this.Setup = new SetupDS5500();
            else if (Settings.Default.Model == Models.DS5600)
                this.Setup = new SetupDS5600();
        }

        /// <summary>
        /// Casts Setup with as, so any Setup that does not implement IScope makes this null and the
        /// members below that use it would throw.
        /// </summary>
        private IScope setup => Setup as IScope;

        public event EventHandler UpdateCursor;

        /// <summary>
        /// DrawType.None skips only the redraw; the upgrade, the panel colour refresh and marking
        /// the form changed happen on every call.
        /// </summary>
        public override void RefreshMembers(DrawType drawWaveform)
        {
            if (drawWaveform != DrawType.None)
                this.DrawImage(drawWaveform);
            this.setup.UpgradeSetup();
            this.readoutPanel1.UpdateValues(this.setup.ArgbSetup);
            this.readoutPanel2.UpdateValues(this.setup.ArgbSetup);
            this.readoutPanel3.UpdateValues(this.setup.ArgbSetup);
            this.readoutPanel4.UpdateValues(this.setup.ArgbSetup);
            this.readoutPanel5.UpdateValues(this.setup.ArgbSetup);
            this.Changed = true;
        }

        public bool Serialize(string outputFileName, out string message)
        {
            return this.Serialize(outputFileName, out message, false);
        }

        /// <summary>
        /// With custom false the setup is written as XML for the type chosen by the configured
        /// model; with custom true, each listed setup type writes the file itself through its own
        /// Serialize.
        /// </summary>
        public bool Serialize(string outputFileName, out string message, bool custom)
        {
            // Copies the five panels' items and the note into the setup first, so the written file
            // matches what the form shows rather than the last loaded values.
            this.setup.Readout = new string[5][]
            {
        this.readoutPanel1.Items.ToArray(),
        this.readoutPanel2.Items.ToArray(),
        this.readoutPanel3.Items.ToArray(),
        this.readoutPanel4.Items.ToArray(),
        this.readoutPanel5.Items.ToArray()
            };
            this.setup.Note = this.noteTextBox.Text;
            try
            {
                Type setupType = WaveformForm.GetSetupType();
                if (!custom)
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(setupType);
                    using (XmlWriter xmlWriter = XmlWriter.Create(outputFileName))
                    {
                        xmlSerializer.Serialize(xmlWriter, this.setup);
                        // Setting Path retitles the form and clears Changed for it and all panels;
                        // only the XML branch does this, so a custom write leaves the path and
                        // dirty state as they were.
                        this.Path = outputFileName;
                        message = string.Empty;
                        return true;
                    }
                }
                else
                {
                    // Each typed Serialize returns false on failure; that is reported with the CSV
                    // error text and no exception is involved.
                    if (this.setup is SetupDS5300)
                    {
                        if (!(this.setup as SetupDS5300).Serialize(outputFileName))
                        {
                            message = Resources.DIALOG_CSV_ERROR;
                            return false;
                        }
                    }
                    else if (this.setup is SetupDS5400)
                    {
                        if (!(this.setup as SetupDS5400).Serialize(outputFileName))
                        {
                            message = Resources.DIALOG_CSV_ERROR;
                            return false;
                        }
                    }
                    else if (this.setup is SetupDS5400A)
                    {
                        if (!(this.setup as SetupDS5400A).Serialize(outputFileName))
                        {
                            message = Resources.DIALOG_CSV_ERROR;
                            return false;
                        }
                    }
                    else if (this.setup is SetupDS5500)
                    {
                        if (!(this.setup as SetupDS5500).Serialize(outputFileName))
                        {
                            message = Resources.DIALOG_CSV_ERROR;
                            return false;
                        }
                    }
                    else if (this.setup is SetupDS5600 && !(this.setup as SetupDS5600).Serialize(outputFileName))
                    {
                        message = Resources.DIALOG_CSV_ERROR;
                        return false;
                    }
                    message = string.Empty;
                    return true;
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                message = string.Format(Resources.DIALOG_NO_PERMISSION_TO_WRITE, outputFileName);
            }
            catch (ArgumentNullException ex)
            {
                // Reached, for example, when the configured model has no setup type and a null
                // type is passed to the XmlSerializer constructor.
                message = string.Format(Resources.DIALOG_FAILED_TO_SAVE, System.IO.Path.GetFileName(outputFileName));
            }
            catch (InvalidOperationException ex)
            {
                // XmlSerializer wraps errors raised while writing the object in
                // InvalidOperationException.
                message = string.Format(Resources.DIALOG_FAILED_TO_SAVE, System.IO.Path.GetFileName(outputFileName));
            }
            return false;
        }

        /// <summary>
        /// Maps the configured model to its setup class; any other model yields null, which the
        /// callers turn into an exception and an error message.
        /// </summary>
        private static Type GetSetupType()
        {
            Type setupType = null;
            if (Settings.Default.Model == Models.DS5100A)
                setupType = typeof(SetupDS5100A);
            else if (Settings.Default.Model == Models.DS5300)
                setupType = typeof(SetupDS5300);
            else if (Settings.Default.Model == Models.DS5400)
                setupType = typeof(SetupDS5400);
            else if (Settings.Default.Model == Models.DS5400A)
                setupType = typeof(SetupDS5400A);
            else if (Settings.Default.Model == Models.DS5500)
                setupType = typeof(SetupDS5500);
            else if (Settings.Default.Model == Models.DS5600)
                setupType = typeof(SetupDS5600);
            return setupType;
        }

        /// <summary>
        /// Picks the first default name not already used as a form title, trying numbers 1, 2, 3
        /// and so on. If the names formatted for 1 and 2 are taken, the loop formats 3, finds no
        /// match and uses it.
        /// </summary>
        public static WaveformForm CreateInstance(Form[] forms)
        {
            int num = 1;
            string name;
            do
            {
                name = string.Format(Resources.FILE_NAME_DEFAULT_SETUP, num++);
            }
            while (Array.Exists<Form>(forms, form => form.Text == name));
            return new WaveformForm() { Text = name };
        }

        public static WaveformForm CreateInstance(string inputUri, out string message)
        {
            IScope scope = WaveformForm.Deserialize(inputUri, out message);
            // Path is assigned after Setup, so the new form takes its title from the file name
            // without extension and starts unchanged.
            return scope == null ? null : new WaveformForm() { Setup = scope, Path = inputUri };
        }

        /// <summary>
        /// A null setup returns null without creating a form; otherwise the form gets a fresh
        /// default name before the setup is attached.
        /// </summary>
        public static WaveformForm CreateInstance(Form[] forms, IScope setup)
        {
            if (setup == null)
                return null;
            WaveformForm waveformForm = WaveformForm.CreateInstance(forms);
            waveformForm.Setup = setup;
            return waveformForm;
        }

        /// <summary>
        /// Only swaps the setup; the panels and the note show the new values only after the
        /// instance Deserialize runs.
        /// </summary>
        public void LoadSetup(IScope scope) => this.Setup = scope;

        public static IScope Deserialize(string inputUri, out string message)
        {
            return WaveformForm.Deserialize(inputUri, out message, false);
        }

        /// <summary>
        /// Returns null with a filled message on handled failures; with custom true, the listed
        /// setup types read the file through their own constructors instead of XML.
        /// </summary>
        public static IScope Deserialize(string inputUri, out string message, bool custom)
        {
            try
            {
                Type setupType = WaveformForm.GetSetupType();
                if (!custom)
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(setupType);
                    using (XmlReader xmlReader = XmlReader.Create(inputUri))
                    {
                        message = string.Empty;
                        // The setup types listed below get Initialize after XML reading, which
                        // sets only the members the serializer writes.
                        IScope scope = (IScope)xmlSerializer.Deserialize(xmlReader);
                        if (scope is SetupDS5300)
                            (scope as SetupDS5300).Initialize();
                        else if (scope is SetupDS5400)
                            (scope as SetupDS5400).Initialize();
                        else if (scope is SetupDS5400A)
                            (scope as SetupDS5400A).Initialize();
                        else if (scope is SetupDS5500)
                            (scope as SetupDS5500).Initialize();
                        else if (scope is SetupDS5600)
                            (scope as SetupDS5600).Initialize();
                        return scope;
                    }
                }
                else if (setupType.Equals(typeof(SetupDS5300)))
                {
                    message = string.Empty;
                    return new SetupDS5300(inputUri);
                }
                else if (setupType.Equals(typeof(SetupDS5400)))
                {
                    message = string.Empty;
                    return new SetupDS5400(inputUri);
                }
                else if (setupType.Equals(typeof(SetupDS5400A)))
                {
                    message = string.Empty;
                    return new SetupDS5400A(inputUri);
                }
                else if (setupType.Equals(typeof(SetupDS5500)))
                {
                    message = string.Empty;
                    return new SetupDS5500(inputUri);
                }
                else if (setupType.Equals(typeof(SetupDS5600)))
                {
                    message = string.Empty;
                    return new SetupDS5600(inputUri);
                }
                // Reached for a model outside the custom branches: null is returned with an empty
                // message.
                message = string.Empty;
                return null;
            }
            catch (ArgumentException ex)
            {
                // ArgumentNullException derives from ArgumentException, so a null path or a null
                // setup type also ends up here with the file-not-found text.
                message = string.Format(Resources.DIALOG_CANNOT_OPEN, System.IO.Path.GetFileName(inputUri), Resources.DIALOG_FILE_NOT_EXIST);
                return null;
            }
            catch (System.Security.SecurityException ex)
            {
                message = string.Format(Resources.DIALOG_NO_PERMISSION_TO_READ, inputUri);
                return null;
            }
            catch (FileNotFoundException ex)
            {
                message = string.Format(Resources.DIALOG_CANNOT_OPEN, System.IO.Path.GetFileName(inputUri), Resources.DIALOG_FILE_NOT_EXIST);
                return null;
            }
            catch (UriFormatException ex)
            {
                message = string.Format(Resources.DIALOG_CANNOT_OPEN, System.IO.Path.GetFileName(inputUri), Resources.DIALOG_FILE_NOT_EXIST);
                return null;
            }
            catch (InvalidOperationException ex)
            {
                // XmlSerializer wraps malformed or mismatched XML in InvalidOperationException,
                // reported here as an unsupported format.
                message = string.Format(Resources.DIALOG_CANNOT_OPEN, System.IO.Path.GetFileName(inputUri), Resources.DIALOG_FORMAT_NOT_SUPPORTED);
                return null;
            }
        }

        /// <summary>
        /// Pushes the current setup into the five panels and the note, then redraws everything;
        /// call it after the setup has been replaced.
        /// </summary>
        public void Deserialize()
        {
            ReadoutPanel[] readoutPanelArray = new ReadoutPanel[5]
            {
        this.readoutPanel1,
        this.readoutPanel2,
        this.readoutPanel3,
        this.readoutPanel4,
        this.readoutPanel5
            };
            for (int index = 0; index < readoutPanelArray.Length; ++index)
            {
                ReadoutPanel readoutPanel = readoutPanelArray[index];
                // Runs before each panel takes the setup, so every panel sees the upgraded setup.
                this.setup.UpgradeSetup();
                readoutPanel.Setup = this.setup;
                readoutPanel.RemoveAll();
                // A null Readout leaves all panels empty; a non-null one is read at indexes 0 to
                // 4, matching the five arrays Serialize writes.
                if (this.setup.Readout != null)
                    readoutPanel.Add(this.setup.Readout[index]);
            }
            this.noteTextBox.Text = this.setup.Note;
            // RefreshMembers always marks the form changed, so Changed is cleared after it;
            // otherwise a freshly loaded setup would look modified.
            this.RefreshMembers(DrawType.All);
            this.Changed = false;
        }

        /// <summary>
        /// The setup does the writing; a message box appears only when it reports failure, with the
        /// icon it chose.
        /// </summary>
        public void ExportCsv(string path)
        {
            string message;
            MessageBoxIcon icon;
            if (this.setup.ExportCsv(path, out message, out icon))
                return;
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, icon);
        }

        public void ExportImage(string filename, ImageFormat format)
        {
            using (Bitmap bitmap = this.DrawToBitmap())
            {
                try
                {
                    // Only IOException is turned into a message box; other exceptions from Save
                    // reach the caller, and the bitmap is disposed either way.
                    bitmap.Save(filename, format);
                }
                catch (IOException ex)
                {
                    MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        public Bitmap DrawToBitmap()
        {
            // panel1 holds the readout panels plus panel2, while panel2 holds only the picture,
            // note and time stamp, so the setting decides whether readouts appear in the image.
            Panel panel = Settings.Default.ImageWithReadoutPanels ? this.panel1 : this.panel2;
            return DrawToBitmap(panel);
        }

        /// <summary>
        /// Mono's Control.DrawToBitmap paints the control alone, so there its children are painted
        /// over it here, back to front, each cut to its parent's area; .NET's paints them already.
        /// </summary>
        private static Bitmap DrawToBitmap(Control control)
        {
            // The bitmap has the control's full size, and the control draws into its whole area
            // starting at the origin.
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(new Point(), control.Size));
            // Mono.Runtime exists only under Mono, so on .NET the first bitmap is returned as is.
            if (Type.GetType("Mono.Runtime") == null)
                return bitmap;
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                for (int i = control.Controls.Count - 1; i >= 0; i--)
                {
                    Control child = control.Controls[i];
                    // Hidden children are not painted, and zero-sized ones are skipped because a
                    // Bitmap with zero width or height cannot be created.
                    if (child.Visible && child.Width > 0 && child.Height > 0)
                    {
                        using (Bitmap image = DrawToBitmap(child))
                            graphics.DrawImage(image, child.Location);
                    }
                }
            }
            return bitmap;
        }

        /// <summary>
        /// Colours the note, the time stamp and the form from the setup's colour values before the
        /// image is drawn, then shows the new image and time stamp.
        /// </summary>
        private void DrawImage(DrawType drawAll)
        {
            this.timeStampTextBox.ForeColor = this.noteTextBox.ForeColor = Color.FromArgb(
                this.setup.ArgbSetup.ForeArgb
                );
            this.timeStampTextBox.BackColor = this.noteTextBox.BackColor = this.BackColor = Color.FromArgb(
                this.setup.ArgbSetup.BackArgb
                );
            Image image;
            MessageBoxIcon icon;
            string message;
            // The return value only says whether a status message exists; the image and time stamp
            // are updated either way.
            bool hasMessage = this.setup.DrawImage(out image, out icon, out message, drawAll);
            this.timeStampTextBox.Text = this.setup.TimeStamp.ToString(Thread.CurrentThread.CurrentUICulture);
            this.pictureBox1.Image = image;
            // A status event is raised only when the setup supplied a message.
            if (!hasMessage)
                return;
            this.OnStatusMessageChanged(new StatusEventArgs(icon, message));
        }

        /// <summary>
        /// Only the left button starts a drag; which action is returned is decided by the setup
        /// from the press location.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            // The five listed setup types get a 500 by 400 size and all others get 600 by 400. The
            // size is passed through to ActionCursor unchanged.
            Size size = this.Setup is Controller.DS5300.DS5300Setup || this.Setup is Controller.DS5400.DS5400Setup || this.Setup is Controller.DS5400A.DS5400ASetup || this.Setup is Controller.DS5500.DS5500Setup || this.Setup is Controller.DS5600.DS5600Setup ? new Size(500, 400) : new Size(600, 400);
            // The returned action stays in effect until the button is released.
            this.action = this.setup.ActionCursor(e.Location, size);
        }

        /// <summary>
        /// During a drag, each move runs the action, redraws only the cursors and raises
        /// UpdateCursor; with no drag, the mouse pointer shape is taken from the setup for the
        /// hover position.
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.action != null)
            {
                // When the press hit nothing the setup returns the Empty action; moves then do
                // nothing until the button is released, and the pointer shape is not updated
                // meanwhile.
                if (this.action == ScopeViewer.DS5100A.CursorSetup.Empty)
                    return;
                this.action(e.Location);
                this.DrawImage(DrawType.Cursors);
                if (this.UpdateCursor != null)
                    this.UpdateCursor(this, EventArgs.Empty);
            }
            else
                this.Cursor = this.setup.SetCursor(e.Location);
        }

        /// <summary>
        /// Clearing the action ends the drag, so later moves only update the pointer shape.
        /// </summary>
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e) => this.action = null;

        public string Path
        {
            get
            {
                return this.path;
            }

            // Private, so only Serialize and CreateInstance set it; each assignment also retitles
            // the form and clears all dirty flags.
            private set
            {
                this.path = value;
                this.Text = System.IO.Path.GetFileNameWithoutExtension(this.path);
                this.Changed = false;
            }
        }

        public bool Changed
        {
            get
            {
                // The form counts as changed if its own flag or any of the five panels is set.
                return this.changed || this.readoutPanel1.Changed || this.readoutPanel2.Changed || this.readoutPanel3.Changed || this.readoutPanel4.Changed || this.readoutPanel5.Changed;
            }

            // Setting true touches only the form's flag; setting false also clears every panel, so
            // a save or load resets all of them.
            private set
            {
                this.changed = value;
                if (this.changed)
                    return;
                this.readoutPanel1.Changed = this.changed;
                this.readoutPanel2.Changed = this.changed;
                this.readoutPanel3.Changed = this.changed;
                this.readoutPanel4.Changed = this.changed;
                this.readoutPanel5.Changed = this.changed;
            }
        }

        /// <summary>
        /// Marks the form changed only when the edited note differs from the note stored in the
        /// setup.
        /// </summary>
        private void noteTextBox_Validated(object sender, EventArgs e)
        {
            if (this.setup.Note == this.noteTextBox.Text)
                return;
            this.Changed = true;
        }

        public event EventHandler<StatusEventArgs> StatusMessageChanged;

        /// <summary>
        /// Does nothing when there are no subscribers.
        /// </summary>
        private void OnStatusMessageChanged(StatusEventArgs e)
        {
            if (this.StatusMessageChanged == null)
                return;
            this.StatusMessageChanged(this, e);
        }

        /// <summary>
        /// Loops until a save succeeds or the user cancels the dialog; each failure shows the error
        /// and asks again for a file name, starting from the path that failed.
        /// </summary>
        public void Save(bool saveas)
        {
            bool saveFailed = false;
            string filePath = this.Path;
            while (true)
            {
                // The dialog opens when there is no path yet, when Save As was requested, or after
                // a failed attempt.
                if (string.IsNullOrEmpty(filePath) | saveas || saveFailed)
                {
                    using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                    {
                        // With no saved path, the form title is offered as the default file name.
                        saveFileDialog.FileName = string.IsNullOrEmpty(filePath) ? this.Text : filePath;
                        string extensionFilter = string.Empty;
                        if (this.Setup is SetupDS5100A)
                            extensionFilter = Resources.FILTER_D51;
                        else if (this.Setup is SetupDS5300)
                            extensionFilter = Resources.FILTER_D53;
                        else if (this.Setup is SetupDS5400)
                            extensionFilter = Resources.FILTER_D54;
                        else if (this.Setup is SetupDS5400A)
                            extensionFilter = Resources.FILTER_D54A;
                        else if (this.Setup is SetupDS5500)
                            extensionFilter = Resources.FILTER_D55;
                        else if (this.Setup is SetupDS5600)
                            extensionFilter = Resources.FILTER_D56;
                        saveFileDialog.Filter = extensionFilter;
                        // Cancelling leaves the method without saving, and Path and Changed stay
                        // as they were.
                        if (saveFileDialog.ShowDialog() != DialogResult.OK)
                            break;
                        filePath = saveFileDialog.FileName;
                    }
                }
                string message;
                // Uses the XML form of Serialize, which on success sets Path and clears Changed.
                if (!this.Serialize(filePath, out message))
                {
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    saveFailed = true;
                }
                else
                    break;
            }
        }

        /// <summary>
        /// Returns an empty filter for any model without a case.
        /// </summary>
        public static string GetFileExtensionFilter(Models model)
        {
            string filter;
            switch (model)
            {
                case Models.DS5100A:
                    filter = Resources.FILTER_D51;
                    break;
                case Models.DS5300:
                    filter = Resources.FILTER_D53;
                    break;
                case Models.DS5400:
                    filter = Resources.FILTER_D54;
                    break;
                case Models.DS5400A:
                    filter = Resources.FILTER_D54A;
                    break;
                case Models.DS5500:
                    filter = Resources.FILTER_D55;
                    break;
                case Models.DS5600:
                    filter = Resources.FILTER_D56;
                    break;
                default:
                    filter = string.Empty;
                    break;
            }
            return filter;
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, before the base form
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Control placement and sizes come from the form's resources through ApplyResources;
        /// layout is suspended while the tree is built and resumed at the end. panel1 holds panel2
        /// and the five readout panels, and panel2 holds the picture box, note and time stamp; this
        /// nesting is what DrawToBitmap relies on.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(WaveformForm));
            this.pictureBox1 = new PictureBox();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.timeStampTextBox = new TextBox();
            this.noteTextBox = new TextBox();
            this.readoutPanel1 = new ReadoutPanel();
            this.readoutPanel2 = new ReadoutPanel();
            this.readoutPanel5 = new ReadoutPanel();
            this.readoutPanel3 = new ReadoutPanel();
            this.readoutPanel4 = new ReadoutPanel();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            componentResourceManager.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseMove += new MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseDown += new MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseUp += new MouseEventHandler(this.pictureBox1_MouseUp);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.readoutPanel1);
            this.panel1.Controls.Add(this.readoutPanel2);
            this.panel1.Controls.Add(this.readoutPanel5);
            this.panel1.Controls.Add(this.readoutPanel3);
            this.panel1.Controls.Add(this.readoutPanel4);
            componentResourceManager.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel2.Controls.Add(this.timeStampTextBox);
            this.panel2.Controls.Add(this.noteTextBox);
            this.panel2.Controls.Add(this.pictureBox1);
            componentResourceManager.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.timeStampTextBox.BorderStyle = BorderStyle.None;
            componentResourceManager.ApplyResources(this.timeStampTextBox, "timeStampTextBox");
            this.timeStampTextBox.Name = "timeStampTextBox";
            this.timeStampTextBox.ReadOnly = true;
            componentResourceManager.ApplyResources(this.noteTextBox, "noteTextBox");
            this.noteTextBox.Name = "noteTextBox";
            this.noteTextBox.Validated += new EventHandler(this.noteTextBox_Validated);
            this.readoutPanel1.AllowDrop = true;
            componentResourceManager.ApplyResources(this.readoutPanel1, "readoutPanel1");
            this.readoutPanel1.Changed = false;
            this.readoutPanel1.Name = "readoutPanel1";
            this.readoutPanel1.Setup = null;
            this.readoutPanel2.AllowDrop = true;
            componentResourceManager.ApplyResources(this.readoutPanel2, "readoutPanel2");
            this.readoutPanel2.Changed = false;
            this.readoutPanel2.Name = "readoutPanel2";
            this.readoutPanel2.Setup = null;
            this.readoutPanel5.AllowDrop = true;
            componentResourceManager.ApplyResources(this.readoutPanel5, "readoutPanel5");
            this.readoutPanel5.Changed = false;
            this.readoutPanel5.Name = "readoutPanel5";
            this.readoutPanel5.Setup = null;
            this.readoutPanel3.AllowDrop = true;
            componentResourceManager.ApplyResources(this.readoutPanel3, "readoutPanel3");
            this.readoutPanel3.Changed = false;
            this.readoutPanel3.Name = "readoutPanel3";
            this.readoutPanel3.Setup = null;
            this.readoutPanel4.AllowDrop = true;
            componentResourceManager.ApplyResources(this.readoutPanel4, "readoutPanel4");
            this.readoutPanel4.Changed = false;
            this.readoutPanel4.Name = "readoutPanel4";
            this.readoutPanel4.Setup = null;
            componentResourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.panel1);
            this.Name = nameof(WaveformForm);
            this.ShowInTaskbar = false;
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
