/*
 * Builds the main window's menus and sends each editing command to the active mask document. Grid
 * and language choices live in Settings.Default. A menu click changes the setting, then UpdateGrid
 * copies it onto the menu checks and onto every open document. Nothing is written to disk until
 * the window closes. On each idle pass, the command states reported by the active document enable
 * or disable the File and Edit items. Documents from New, Open and Transfer all pass through
 * ShowChild, which also routes their status text to the status bar.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MaskCreator.Properties;

namespace MaskCreator
{
    /// <summary>
    /// MDI parent: opens mask documents, forwards the menu commands to the active one, keeps the
    /// grid and language settings and saves them when it closes.
    /// </summary>
    public class MaskCreatorForm : Form
    {
        private readonly MenuStrip menuStrip = new MenuStrip();
        private readonly StatusStrip statusStrip = new StatusStrip();
        /// <summary>
        /// Shows each document's status messages. transferLabel beside it keeps the outcome of the
        /// last transfer until the next one replaces it.
        /// </summary>
        private readonly ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();
        private readonly ToolStripStatusLabel transferLabel = new ToolStripStatusLabel();
        /// <summary>
        /// Kept as fields so Application_Idle can enable or disable them on every idle pass.
        /// </summary>
        private ToolStripMenuItem saveMenuItem, saveAsMenuItem;
        private ToolStripMenuItem undoMenuItem, redoMenuItem, cutMenuItem, copyMenuItem, pasteMenuItem, deleteMenuItem;
        private ToolStripMenuItem selectAllMenuItem, addPointMenuItem, addMaskMenuItem, flipMenuItem;
        /// <summary>
        /// Their checks are refreshed from the settings by UpdateGrid. The sub-items of
        /// spacingMenuItem carry their Size in Tag.
        /// </summary>
        private ToolStripMenuItem showMinorGridMenuItem, snapToMinorGridMenuItem, spacingMenuItem;
        private ToolStripMenuItem systemLanguageMenuItem, englishMenuItem, japaneseMenuItem;

        public MaskCreatorForm()
        {
            // Every lambda below reads and writes this same Settings.Default instance, so a menu
            // change is seen by later New documents and by UpdateGrid.
            var settings = Settings.Default;
            Text = Application.ProductName;
            IsMdiContainer = true;
            ClientSize = new Size(800, 660);

            // A new document starts from the grid settings current at the click. Later changes
            // reach it through UpdateGrid.
            var file = new ToolStripMenuItem("&File");
            file.DropDownItems.AddRange(new ToolStripItem[] {
                Item("&New", Keys.Control | Keys.N, (s, e) => ShowChild(new MaskCreatorChildForm(
                    settings.ShowMinorGrid, settings.MinorGridSpacing, settings.SnapToMinorGrid))),
                Item("&Open...", Keys.Control | Keys.O, (s, e) => Open()),
                saveMenuItem = Item("&Save", Keys.Control | Keys.S, (s, e) => ActiveChild?.Save(false)),
                saveAsMenuItem = Item("Save &As...", Keys.None, (s, e) => ActiveChild?.Save(true)),
                new ToolStripSeparator(),
                Item("&Transfer...", Keys.Control | Keys.T, (s, e) => Transfer()),
                new ToolStripSeparator(),
                Item("E&xit", Keys.None, (s, e) => Close()),
            });

            // Each command goes to the active document only. With no document, the ?. turns the
            // click into nothing, and Application_Idle also disables these items then.
            var edit = new ToolStripMenuItem("&Edit");
            edit.DropDownItems.AddRange(new ToolStripItem[] {
                undoMenuItem = Item("&Undo", Keys.Control | Keys.Z, (s, e) => ActiveChild?.Undo()),
                redoMenuItem = Item("&Redo", Keys.Control | Keys.Y, (s, e) => ActiveChild?.Redo()),
                new ToolStripSeparator(),
                cutMenuItem = Item("Cu&t", Keys.Control | Keys.X, (s, e) => ActiveChild?.Cut()),
                copyMenuItem = Item("&Copy", Keys.Control | Keys.C, (s, e) => ActiveChild?.Copy()),
                pasteMenuItem = Item("&Paste", Keys.Control | Keys.V, (s, e) => ActiveChild?.Paste()),
                deleteMenuItem = Item("&Delete", Keys.Delete, (s, e) => ActiveChild?.Remove()),
                selectAllMenuItem = Item("Select &All", Keys.Control | Keys.A, (s, e) => ActiveChild?.SelectAll()),
                new ToolStripSeparator(),
                addPointMenuItem = Item("Add &Point", Keys.Control | Keys.P, (s, e) => ActiveChild?.AddPoint()),
                addMaskMenuItem = Item("Add &Mask", Keys.Control | Keys.M, (s, e) => ActiveChild?.AddMask()),
                flipMenuItem = Item("&Flip", Keys.Control | Keys.F, (s, e) => ActiveChild?.Flip()),
            });

            spacingMenuItem = new ToolStripMenuItem("Minor Grid &Spacing");
            // Each iteration captures its own spacing, so every item stores its own size. Tag lets
            // UpdateGrid find the item matching the stored size. A stored size equal to none of
            // the three leaves all of them unchecked.
            foreach (var spacing in new[] { new Size(5, 8), new Size(10, 16), new Size(25, 32) })
            {
                var item = Item(string.Format("{0} x {1}", spacing.Width, spacing.Height), Keys.None, (s, e) =>
                {
                    settings.MinorGridSpacing = spacing;
                    UpdateGrid();
                });
                item.Tag = spacing;
                spacingMenuItem.DropDownItems.Add(item);
            }
            // The two toggles invert the stored bool and then push the new state to the menu and
            // every document.
            var view = new ToolStripMenuItem("&View");
            view.DropDownItems.AddRange(new ToolStripItem[] {
                showMinorGridMenuItem = Item("Show &Minor Grid", Keys.None, (s, e) =>
                {
                    settings.ShowMinorGrid = !settings.ShowMinorGrid;
                    UpdateGrid();
                }),
                snapToMinorGridMenuItem = Item("S&nap to Minor Grid", Keys.None, (s, e) =>
                {
                    settings.SnapToMinorGrid = !settings.SnapToMinorGrid;
                    UpdateGrid();
                }),
                spacingMenuItem,
            });

            var language = new ToolStripMenuItem("&Language");
            language.DropDownItems.AddRange(new ToolStripItem[] {
                systemLanguageMenuItem = Item("&System", Keys.None, Language_Click),
                englishMenuItem = Item("&English", Keys.None, Language_Click),
                japaneseMenuItem = Item("&Japanese", Keys.None, Language_Click),
            });
            // Restores the checks from the settings. Any stored LCID other than 1041 shows as
            // English.
            systemLanguageMenuItem.Checked = settings.UseSystemLCID;
            japaneseMenuItem.Checked = !settings.UseSystemLCID && settings.LCID == 1041;
            englishMenuItem.Checked = !settings.UseSystemLCID && settings.LCID != 1041;

            var window = new ToolStripMenuItem("&Window");
            window.DropDownItems.AddRange(new ToolStripItem[] {
                Item("&Cascade", Keys.None, (s, e) => LayoutMdi(MdiLayout.Cascade)),
                Item("Tile &Horizontally", Keys.None, (s, e) => LayoutMdi(MdiLayout.TileHorizontal)),
                Item("Tile &Vertically", Keys.None, (s, e) => LayoutMdi(MdiLayout.TileVertical)),
            });

            menuStrip.Items.AddRange(new ToolStripItem[] { file, edit, view, language, window });
            // The Window menu also lists the open documents, and picking one activates it.
            menuStrip.MdiWindowListItem = window;
            statusStrip.Items.AddRange(new ToolStripItem[] { statusLabel, transferLabel });
            Controls.Add(statusStrip);
            Controls.Add(menuStrip);
            MainMenuStrip = menuStrip;

            // Runs only after all menu items exist, because it sets their checks. No documents are
            // open yet, so it only updates the menu.
            UpdateGrid();
            // Removed again in OnFormClosed.
            Application.Idle += Application_Idle;
        }

        /// <summary>
        /// Null when no child is open or the active child is not a MaskCreatorChildForm. Every
        /// command and Application_Idle rely on that null.
        /// </summary>
        private MaskCreatorChildForm ActiveChild
        {
            get { return ActiveMdiChild as MaskCreatorChildForm; }
        }

        /// <summary>
        /// Keys.None gives an item without a shortcut.
        /// </summary>
        private static ToolStripMenuItem Item(string text, Keys keys, EventHandler click)
        {
            return new ToolStripMenuItem(text, null, click) { ShortcutKeys = keys };
        }

        private void ShowChild(MaskCreatorChildForm child)
        {
            // The parent must be set before Show so the child opens inside this window.
            child.MdiParent = this;
            child.StatusMessageChanged += (s, e) => statusLabel.Text = e.Message;
            child.Show();
        }

        private void Open()
        {
            using (var dlg = new OpenFileDialog { Filter = Resources.FILE_OPEN_FILTER })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // A null result is reported as a failure to open, and the message names the
                    // file.
                    var child = MaskCreatorChildForm.CreateInstance(dlg.FileName);
                    if (child != null)
                    {
                        ShowChild(child);
                    }
                    else
                    {
                        MessageBox.Show(this, string.Format(Resources.DIALOG_FAILED_TO_OPEN, dlg.FileName),
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the active document's masks, or reads a mask into a new document, and shows the
        /// outcome in the status bar (beside the pointer position), as the dialog closes when the
        /// transfer ends.
        /// </summary>
        private void Transfer()
        {
            // With no active document, MaskAreas is null.
            using (var dlg = new RemoteTransferForm { MaskAreas = ActiveChild?.MaskAreas })
            {
                // A result not listed below leaves transferLabel unchanged.
                switch (dlg.ShowTransferDialog())
                {
                    case TransferResult.ReceiveOK:
                        // A received mask always opens as a new document, through ShowChild like
                        // New and Open.
                        ShowChild(MaskCreatorChildForm.CreateInstance(string.Empty, dlg.Points));
                        transferLabel.Text = Resources.REMOTE_STATUS_COMPLETE;
                        break;
                    case TransferResult.SendOK:
                        transferLabel.Text = Resources.REMOTE_STATUS_COMPLETE;
                        break;
                    case TransferResult.Cancelled:
                        transferLabel.Text = Resources.REMOTE_STATUS_CANCELLED;
                        break;
                    case TransferResult.ConnectionFailed:
                        // The model name is inserted into the message.
                        transferLabel.Text = string.Format(Resources.REMOTE_STATUS_NOT_FOUND, Resources.DSO_MODEL_NAME);
                        break;
                    case TransferResult.CommunicationError:
                        transferLabel.Text = Resources.REMOTE_STATUS_COM_ERROR;
                        break;
                    case TransferResult.VersionError:
                        transferLabel.Text = Resources.REMOTE_STATUS_VER_ERROR;
                        break;
                }
            }
        }

        /// <summary>
        /// Stores the grid settings, shows them in the View menu and hands them to every document.
        /// </summary>
        private void UpdateGrid()
        {
            // Only reads the settings. They stay in memory until OnFormClosed saves them.
            var settings = Settings.Default;
            showMinorGridMenuItem.Checked = settings.ShowMinorGrid;
            snapToMinorGridMenuItem.Checked = settings.SnapToMinorGrid;
            foreach (ToolStripMenuItem item in spacingMenuItem.DropDownItems)
            {
                // Tag holds a boxed Size, and Size.Equals compares width and height, so the item
                // with the stored size is checked.
                item.Checked = settings.MinorGridSpacing.Equals(item.Tag);
            }
            // OfType skips any child that is not a mask document.
            foreach (var child in MdiChildren.OfType<MaskCreatorChildForm>())
            {
                child.ShowMinorGrid = settings.ShowMinorGrid;
                child.SnapToMinorGrid = settings.SnapToMinorGrid;
                child.MinorGridSpacing = settings.MinorGridSpacing;
            }
        }

        /// <summary>
        /// The UI culture is set at start (Program), so the choice applies from the next start.
        /// </summary>
        private void Language_Click(object sender, EventArgs e)
        {
            var settings = Settings.Default;
            // Exactly one of the three items ends up checked: the one clicked.
            systemLanguageMenuItem.Checked = sender == systemLanguageMenuItem;
            englishMenuItem.Checked = sender == englishMenuItem;
            japaneseMenuItem.Checked = sender == japaneseMenuItem;
            settings.UseSystemLCID = systemLanguageMenuItem.Checked;
            // Japanese stores 1041. English and System both store 127, and the System choice is
            // carried by UseSystemLCID instead.
            settings.LCID = japaneseMenuItem.Checked ? 1041 : 127;
            MessageBox.Show(this, Resources.DIALOG_LANGUAGE, Application.ProductName,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Keeps the commands enabled as the active document allows.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            // With no active document the call is skipped and info keeps all flags false, so every
            // Edit command is disabled.
            var info = new MaskCreatorPanel.MenuInfo();
            ActiveChild?.GetMenuStatus(out info);
            // Save needs only an open document, not any particular state of it.
            saveMenuItem.Enabled = saveAsMenuItem.Enabled = ActiveChild != null;
            undoMenuItem.Enabled = info.CanUndo;
            redoMenuItem.Enabled = info.CanRedo;
            cutMenuItem.Enabled = info.CanCut;
            copyMenuItem.Enabled = info.CanCopy;
            pasteMenuItem.Enabled = info.CanPaste;
            deleteMenuItem.Enabled = info.CanDelete;
            selectAllMenuItem.Enabled = info.CanSelectAll;
            addPointMenuItem.Enabled = info.CanAddPoint;
            addMaskMenuItem.Enabled = info.CanAddMask;
            flipMenuItem.Enabled = info.CanFlip;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Application.Idle is static. Unsubscribing stops it calling this form after close and
            // keeping the form referenced.
            Application.Idle -= Application_Idle;
            // Persists the grid and language choices made during the session.
            Settings.Default.Save();
            base.OnFormClosed(e);
        }
    }
}
