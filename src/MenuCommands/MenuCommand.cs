/*
 * Binds one click action and its display state to any number of tool strip items. Attach copies
 * the command's text, shortcut keys, enabled and visible values onto an item and routes the item's
 * clicks to Execute. Later, ApplyState pushes only the enabled and visible values to every
 * attached item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MenuCommands
{
    public class MenuCommand
    {
        private string name;
        private Keys shortcutKeys;
        /// <summary>
        /// enabled and visible default to false, so an item attached before they are set appears
        /// disabled and hidden.
        /// </summary>
        private bool enabled;
        private bool visible;
        private List<ToolStripItem> items = new List<ToolStripItem>();
        private Action<object> action;

        public MenuCommand() 
        { }

        public MenuCommand(string name, Action<object> action)
            : this()
        {
            Name = name;
            Action = action;
        }

        public void Attach(ToolStripItem it)
        {
            // The clicked item arrives as sender, so the action receives the item that was
            // clicked.
            it.Click += new EventHandler(delegate(object sender, EventArgs e)
            {
                Execute(sender);
            });
            // Only menu items get the shortcut keys; other item types keep their own.
            if (it is ToolStripMenuItem)
            {
                (it as ToolStripMenuItem).ShortcutKeys = ShortcutKeys;
            }
            // Text is copied once here, so renaming the command later does not update items
            // already attached.
            it.Text = Name;
            it.Enabled = Enabled;
            it.Visible = Visible;
            items.Add(it);
        }


        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public Keys ShortcutKeys
        {
            get
            {
                return shortcutKeys;
            }
            set
            {
                shortcutKeys = value;
            }
        }

        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                visible = value;
            }
        }

        public Action<object> Action
        {
            get
            {
                return action;
            }
            set
            {
                action = value;
            }
        }

        public void Execute(object sender)
        {
            // The delegate is called directly, so a null Action raises NullReferenceException.
            Action(sender);
        }

        /// <summary>
        /// Call this after changing Enabled or Visible; Name and ShortcutKeys are not sent again.
        /// </summary>
        public void ApplyState()
        {
            foreach (ToolStripItem it in items)
            {
                it.Enabled = Enabled;
                it.Visible = Visible;
            }
        }
    }
}
