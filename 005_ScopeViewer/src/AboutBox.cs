using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ScopeViewer
{
    /// <summary>
    /// Help > About: the program's title, version, copyright and company, read from the assembly
    /// attributes.
    /// </summary>
    public class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            // InitializeComponent has to run first, because the labels are null until it creates
            // them.
            Text = string.Format("About {0}", AssemblyTitle);
            productLabel.Text = AssemblyProduct;
            versionLabel.Text = string.Format("Version {0}", Assembly.GetExecutingAssembly().GetName().Version);
            copyrightLabel.Text = AssemblyCopyright;
            companyLabel.Text = AssemblyCompany;
        }

        /// <summary>
        /// The title attribute, or the file name when the assembly has none.
        /// </summary>
        public static string AssemblyTitle
        {
            get
            {
                AssemblyTitleAttribute attribute = GetAttribute<AssemblyTitleAttribute>();
                // An empty title counts as missing, so the fallback is the file name without its
                // extension: a location ending in Viewer.exe gives "Viewer".
                if (attribute != null && attribute.Title != string.Empty)
                    return attribute.Title;
                return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);
            }
        }

        public static string AssemblyProduct
        {
            get
            {
                AssemblyProductAttribute attribute = GetAttribute<AssemblyProductAttribute>();
                // A missing attribute yields an empty string, so the label stays blank.
                return attribute != null ? attribute.Product : string.Empty;
            }
        }

        public static string AssemblyCopyright
        {
            get
            {
                AssemblyCopyrightAttribute attribute = GetAttribute<AssemblyCopyrightAttribute>();
                return attribute != null ? attribute.Copyright : string.Empty;
            }
        }

        public static string AssemblyCompany
        {
            get
            {
                AssemblyCompanyAttribute attribute = GetAttribute<AssemblyCompanyAttribute>();
                return attribute != null ? attribute.Company : string.Empty;
            }
        }

        private static T GetAttribute<T>() where T : System.Attribute
        {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), false);
            // Only the first attribute of type T is used; with none the result is null, which each
            // property turns into its fallback.
            return attributes.Length > 0 ? (T)attributes[0] : null;
        }

        #region Designer

        private Label productLabel;
        private Label versionLabel;
        private Label copyrightLabel;
        private Label companyLabel;
        private Button okButton;

        private void InitializeComponent()
        {
            this.productLabel = new Label();
            this.versionLabel = new Label();
            this.copyrightLabel = new Label();
            this.companyLabel = new Label();
            this.okButton = new Button();
            this.SuspendLayout();
            // 
            // productLabel
            // 
            this.productLabel.Location = new Point(12, 12);
            this.productLabel.Name = "productLabel";
            this.productLabel.Size = new Size(276, 18);
            this.productLabel.TabIndex = 0;
            // 
            // versionLabel
            // 
            this.versionLabel.Location = new Point(12, 36);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new Size(276, 18);
            this.versionLabel.TabIndex = 1;
            // 
            // copyrightLabel
            // 
            this.copyrightLabel.Location = new Point(12, 60);
            this.copyrightLabel.Name = "copyrightLabel";
            this.copyrightLabel.Size = new Size(276, 18);
            this.copyrightLabel.TabIndex = 2;
            // 
            // companyLabel
            // 
            this.companyLabel.Location = new Point(12, 84);
            this.companyLabel.Name = "companyLabel";
            this.companyLabel.Size = new Size(276, 18);
            this.companyLabel.TabIndex = 3;
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(208, 112);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(80, 24);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            // 
            // AboutBox
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.okButton;
            this.ClientSize = new Size(300, 148);
            this.Controls.Add(this.productLabel);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.copyrightLabel);
            this.Controls.Add(this.companyLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
