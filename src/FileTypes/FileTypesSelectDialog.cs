/*
 * Lets the user pick and edit a set of file extensions in a checked list. Extensions go in and out
 * as "|"-separated strings. AllExtensions(string) fills the list, and SelectExtensions then checks
 * the ones it names. The two getters join all items, or only the checked ones, back with "|". Add
 * and Remove change the list in place. Closing with OK or Cancel only sets DialogResult, so
 * nothing is applied by the dialog itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FileTypes
{
    public class FileTypesSelectDialog : Form
    {
        private CheckedListBox clbTypes;
        private TextBox tbxNewType;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// The controls are built here, so the list stays empty until AllExtensions(string) fills
        /// it.
        /// </summary>
        public FileTypesSelectDialog()
        {
            this.clbTypes = new CheckedListBox();
            this.tbxNewType = new TextBox();
            this.btnAdd = new Button();
            this.btnRemove = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // CheckOnClick toggles a box on the first click instead of first selecting the row.
            this.clbTypes.CheckOnClick = true;
            this.clbTypes.Location = new Point(8, 8);
            this.clbTypes.Name = "clbTypes";
            this.clbTypes.Size = new Size(180, 214);
            this.tbxNewType.Location = new Point(196, 8);
            this.tbxNewType.Name = "tbxNewType";
            this.tbxNewType.Size = new Size(100, 21);
            this.btnAdd.Location = new Point(196, 36);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(100, 23);
            this.btnAdd.Text = "&Add";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnRemove.Location = new Point(196, 65);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(100, 23);
            this.btnRemove.Text = "&Remove";
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            // OK and Cancel only set DialogResult, which closes the modal dialog without any
            // validation.
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(196, 170);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(100, 23);
            this.btnOK.Text = "&OK";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(196, 199);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(100, 23);
            this.btnCancel.Text = "&Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(304, 230);
            this.Controls.Add(this.clbTypes);
            this.Controls.Add(this.tbxNewType);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileTypesSelectDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "File Types";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void AllExtensions(string extensions)
        {
            // Clearing first makes this replace the list; call it before SelectExtensions, which
            // can only check items already present.
            this.clbTypes.Items.Clear();
            // Empty segments are dropped, so ".xml||.java|" gives two items; duplicate names are
            // still added twice.
            foreach (string ext in Split(extensions))
            {
                this.clbTypes.Items.Add(ext);
            }
        }

        public string AllExtensions()
        {
            List<string> all = new List<string>();
            foreach (object item in this.clbTypes.Items)
            {
                all.Add(item.ToString());
            }
            // Items are joined in list order, for example ".xml|.smali".
            return string.Join("|", all.ToArray());
        }

        public void SelectExtensions(string extensions)
        {
            List<string> selected = new List<string>(Split(extensions));
            for (int i = 0; i < this.clbTypes.Items.Count; i++)
            {
                // Each item is checked only when its exact text appears in the input, compared
                // case-sensitively, so every item not named is unchecked.
                this.clbTypes.SetItemChecked(i, selected.Contains(this.clbTypes.Items[i].ToString()));
            }
        }

        public string CheckedExtensions()
        {
            List<string> selected = new List<string>();
            // CheckedItems follows list order, not the order in which boxes were ticked.
            foreach (object item in this.clbTypes.CheckedItems)
            {
                selected.Add(item.ToString());
            }
            return string.Join("|", selected.ToArray());
        }

        private static string[] Split(string extensions)
        {
            // The split is on "|" only, so spaces around names are kept.
            return extensions.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Only surrounding spaces are trimmed; the letter case of the typed name is kept.
            string ext = this.tbxNewType.Text.Trim();
            if (ext.Length == 0)
                return;
            // A leading dot is added, so "png" and ".png" both become ".png".
            if (!ext.StartsWith("."))
                ext = "." + ext;
            // Contains compares the strings case-sensitively, so ".PNG" can sit beside ".png";
            // each new item starts out checked.
            if (!this.clbTypes.Items.Contains(ext))
                this.clbTypes.Items.Add(ext, true);
            this.clbTypes.Invalidate();
            this.tbxNewType.Clear();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Removes the highlighted row, whether or not it is checked; nothing happens when no
            // row is selected.
            if (this.clbTypes.SelectedIndex >= 0)
                this.clbTypes.Items.RemoveAt(this.clbTypes.SelectedIndex);
        }
    }
}
