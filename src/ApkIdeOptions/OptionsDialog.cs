/*
 * Edits the application settings in a modal dialog. The form builds its controls in code on a
 * 27-pixel row grid and copies the current values from the shared AppSettings into them on Load.
 * On OK it checks the JDK folder, writes every control back, saves the settings and closes with
 * DialogResult.OK. Cancel closes through the form's CancelButton and writes nothing. The keystore
 * fields are enabled only while the jarsigner box is checked, and the apktool combo index maps to
 * version 1 or 2.
 */
namespace ApkIdeOptions
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using App.Messaging;
    using Localization;
    using SdkValidation;

    public class OptionsDialog : Form
    {
        private TextBox tbxJavaSdk;
        private TextBox tbxAndroidSdk;
        private TextBox tbxJvmOptions;
        private CheckBox chkUseJarsigner;
        private TextBox tbxKeystoreFile;
        private TextBox tbxKeystorePassword;
        private TextBox tbxKeyAlias;
        private TextBox tbxKeyPassword;
        private Button btnBrowseKeystore;
        private CheckBox chkDecompileJava;
        private ComboBox cbxApkToolVersion;
        private CheckBox chkTranslation;

        public OptionsDialog()
        {
            this.InitializeComponent();
        }

        private void OptionsDialog_Load(object sender, EventArgs e)
        {
            AppSettings settings = AppEnvironment.AppEnvironment.GetSettings();
            this.tbxJavaSdk.Text = settings.GetJavaSdk();
            this.tbxAndroidSdk.Text = settings.GetAndroidSdk();
            this.tbxJvmOptions.Text = settings.GetJvmOptions();
            this.chkUseJarsigner.Checked = settings.GetUseJarsigner();
            this.tbxKeystoreFile.Text = settings.GetKeystoreFile();
            this.tbxKeystorePassword.Text = settings.GetKeystorePassword();
            this.tbxKeyAlias.Text = settings.GetKeyAlias();
            this.tbxKeyPassword.Text = settings.GetKeyPassword();
            this.chkDecompileJava.Checked = settings.GetUseJad();
            // Versions 2 and above select the "2.x" item (index 1), and anything lower, including
            // 0, selects "1.x"; OK_Click reverses this with index + 1.
            this.cbxApkToolVersion.SelectedIndex = settings.ApkToolVersion >= 2 ? 1 : 0;
            this.chkTranslation.Checked = settings.GetTranslationEnabled();
            // Called directly because assigning Checked raises CheckedChanged only when the value
            // actually changes. An unchecked load would otherwise leave the keystore controls
            // enabled, as they were when created.
            this.UseJarsigner_CheckedChanged(null, null);
            Localizer.ApplyLanguage(this, settings.GetLanguage(), false);
        }

        private void UseJarsigner_CheckedChanged(object sender, EventArgs e)
        {
            this.tbxKeystoreFile.Enabled = this.btnBrowseKeystore.Enabled = this.tbxKeystorePassword.Enabled = this.tbxKeyAlias.Enabled = this.tbxKeyPassword.Enabled = this.chkUseJarsigner.Checked;
        }

        private void BrowseFolder_Click(object sender, EventArgs e)
        {
            // Each folder browse button carries its target TextBox in Tag, set in
            // InitializeComponent, so one handler serves both the JDK row and the Android SDK row.
            TextBox target = (TextBox) ((Button) sender).Tag;
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = target.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    target.Text = dialog.SelectedPath;
                }
            }
        }

        private void BrowseKeystore_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.tbxKeystoreFile.Text = dialog.FileName;
                }
            }
        }

        private void OK_Click(object sender, EventArgs e)
        {
            // On an invalid JDK path the method returns before setting DialogResult, so the dialog
            // stays open and nothing is written to the settings.
            if (!ToolValidator.IsValidJdk(this.tbxJavaSdk.Text))
            {
                MessageBoxHelper.ShowMessage(Localizer.GetString("sTipInvalidJDKPath"));
                return;
            }
            AppSettings settings = AppEnvironment.AppEnvironment.GetSettings();
            settings.SetJavaSdk(this.tbxJavaSdk.Text);
            settings.SetAndroidSdk(this.tbxAndroidSdk.Text);
            settings.SetJvmOptions(this.tbxJvmOptions.Text);
            settings.SetUseJarsigner(this.chkUseJarsigner.Checked);
            settings.SetKeystoreFile(this.tbxKeystoreFile.Text);
            settings.SetKeystorePassword(this.tbxKeystorePassword.Text);
            settings.SetKeyAlias(this.tbxKeyAlias.Text);
            settings.SetKeyPassword(this.tbxKeyPassword.Text);
            settings.SetUseJad(this.chkDecompileJava.Checked);
            // Index 0 or 1 becomes version 1 or 2. The value is also copied into
            // ApkTool.ApkToolVersion, not only stored in the settings.
            settings.ApkToolVersion = this.cbxApkToolVersion.SelectedIndex + 1;
            ApkTool.ApkToolVersion = settings.ApkToolVersion;
            settings.SetTranslationEnabled(this.chkTranslation.Checked);
            settings.SaveSettings();
            // Setting DialogResult on a modal form closes it, so the caller sees OK only after
            // SaveSettings has run.
            this.DialogResult = DialogResult.OK;
        }

        private Label AddLabel(string name, string text, int row)
        {
            Label label = new Label();
            label.Name = name;
            label.Text = text;
            label.AutoSize = true;
            // Rows are 27 pixels apart, and a label sits 3 pixels below the text box in its row;
            // for example, row 4 puts the label at y 123 and the box at y 120.
            label.Location = new Point(12, 15 + row * 27);
            this.Controls.Add(label);
            return label;
        }

        private TextBox AddTextBox(string name, int row, bool password)
        {
            TextBox box = new TextBox();
            box.Name = name;
            box.Location = new Point(150, 12 + row * 27);
            box.Size = new Size(280, 21);
            if (password)
            {
                box.PasswordChar = '*';
            }
            this.Controls.Add(box);
            return box;
        }

        private Button AddButton(string name, string text, Point location, EventHandler click)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.Location = location;
            button.Size = new Size(75, 23);
            button.Click += click;
            this.Controls.Add(button);
            return button;
        }

        private CheckBox AddCheckBox(string name, string text, int row)
        {
            CheckBox box = new CheckBox();
            box.Name = name;
            box.Text = text;
            box.AutoSize = true;
            box.Location = new Point(14, 14 + row * 27);
            this.Controls.Add(box);
            return box;
        }

        /// <summary>
        /// Controls are placed with fixed coordinates. The browse buttons at y 11, 38 and 119 line
        /// up with the text boxes of rows 0, 1 and 4 (y 12, 39 and 120), and the combo at y 255
        /// sits on row 9.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AddLabel("lblJavaSdk", "JDK Path:", 0);
            this.tbxJavaSdk = this.AddTextBox("tbxJavaSdk", 0, false);
            this.AddButton("btnBrowseJavaSdk", "...", new Point(436, 11), new EventHandler(this.BrowseFolder_Click)).Tag = this.tbxJavaSdk;
            this.AddLabel("lblAndroidSdk", "Android SDK Path:", 1);
            this.tbxAndroidSdk = this.AddTextBox("tbxAndroidSdk", 1, false);
            this.AddButton("btnBrowseAndroidSdk", "...", new Point(436, 38), new EventHandler(this.BrowseFolder_Click)).Tag = this.tbxAndroidSdk;
            this.AddLabel("lblJvmOptions", "JVM Options:", 2);
            this.tbxJvmOptions = this.AddTextBox("tbxJvmOptions", 2, false);
            this.chkUseJarsigner = this.AddCheckBox("chkUseJarsigner", "Sign with jarsigner (otherwise signapk with the test key)", 3);
            this.chkUseJarsigner.CheckedChanged += new EventHandler(this.UseJarsigner_CheckedChanged);
            this.AddLabel("lblKeystoreFile", "Keystore File:", 4);
            this.tbxKeystoreFile = this.AddTextBox("tbxKeystoreFile", 4, false);
            this.btnBrowseKeystore = this.AddButton("btnBrowseKeystore", "...", new Point(436, 119), new EventHandler(this.BrowseKeystore_Click));
            this.AddLabel("lblKeystorePassword", "Keystore Password:", 5);
            this.tbxKeystorePassword = this.AddTextBox("tbxKeystorePassword", 5, true);
            this.AddLabel("lblKeyAlias", "Key Alias:", 6);
            this.tbxKeyAlias = this.AddTextBox("tbxKeyAlias", 6, false);
            this.AddLabel("lblKeyPassword", "Key Password:", 7);
            this.tbxKeyPassword = this.AddTextBox("tbxKeyPassword", 7, true);
            this.chkDecompileJava = this.AddCheckBox("chkDecompileJava", "Decompile classes to Java source", 8);
            this.AddLabel("lblApkToolVersion", "Apktool Version:", 9);
            this.cbxApkToolVersion = new ComboBox();
            this.cbxApkToolVersion.Name = "cbxApkToolVersion";
            this.cbxApkToolVersion.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxApkToolVersion.Items.AddRange(new object[] { "1.x", "2.x" });
            this.cbxApkToolVersion.Location = new Point(150, 255);
            this.cbxApkToolVersion.Size = new Size(80, 20);
            this.Controls.Add(this.cbxApkToolVersion);
            this.chkTranslation = this.AddCheckBox("chkTranslation", "Enable online translation", 10);
            base.AcceptButton = this.AddButton("btnOK", "&OK", new Point(274, 305), new EventHandler(this.OK_Click));
            Button cancel = this.AddButton("btnCancel", "&Cancel", new Point(355, 305), null);
            cancel.DialogResult = DialogResult.Cancel;
            base.CancelButton = cancel;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(524, 340);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            base.Name = "OptionsDialog";
            this.Text = "SDK Config";
            base.Load += new EventHandler(this.OptionsDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
