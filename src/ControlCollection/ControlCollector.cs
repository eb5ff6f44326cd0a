/*
 * Walks Windows Forms control hierarchies depth-first and appends what it finds to two
 * caller-supplied lists, one of controls and one of tool strip items. The tree walkers sort each
 * child by type: tool strips go to the item collectors, status strips are skipped, and other
 * controls recurse. Both lists must be non-null and are only appended to, never cleared or
 * deduplicated.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ControlCollection {
    public class ControlCollector {
        /// <summary>
        /// Each array entry is walked as its own root, so a control reachable from two entries is
        /// added twice.
        /// </summary>
        public static void CollectControls(Control[] controls, ref List<Control> controlList, ref List<ToolStripItem> itemList) {
            foreach (Control control in controls) {
                CollectControlTree(control, ref controlList, ref itemList);
            }
        }
        /// <summary>
        /// Adds the parent itself, unlike CollectChildControls; tool strips below it contribute
        /// their items but never appear in controlList.
        /// </summary>
        public static void CollectControlTree(Control parent, ref List<Control> controlList, ref List<ToolStripItem> itemList) {
            controlList.Add(parent);
            if (parent.ContextMenuStrip != null) {
                CollectContextMenuItems(parent.ContextMenuStrip, ref itemList);
            }
            foreach (Control child in parent.Controls) {
                // Other children get their context menu collected when recursion visits them as
                // parent, so only tool strips need it here.
                if (child.ContextMenuStrip != null && child is ToolStrip) {
                    CollectContextMenuItems(child.ContextMenuStrip, ref itemList);
                }
                // StatusStrip derives from ToolStrip, so this test must come first; a status strip
                // is neither listed nor searched for items.
                if (child is StatusStrip) {
                }
                else if (child is ToolStrip) {
                    CollectToolStripItems((ToolStrip)child, ref itemList);
                }
                else {
                    CollectControlTree(child, ref controlList, ref itemList);
                }
            }
        }
        /// <summary>
        /// Omits the parent but lists every child, tool strips and status strips included.
        /// </summary>
        public static void CollectChildControls(Control parent, ref List<Control> controlList, ref List<ToolStripItem> itemList) {
            foreach (Control child in parent.Controls) {
                controlList.Add(child);
                if (child.ContextMenuStrip != null) {
                    CollectContextMenuItems(child.ContextMenuStrip, ref itemList);
                }
                if (child is StatusStrip) {
                }
                else if (child is ToolStrip) {
                    CollectToolStripItems((ToolStrip)child, ref itemList);
                }
                else {
                    CollectChildControls(child, ref controlList, ref itemList);
                }
            }
        }
        public static void CollectContextMenuItems(ContextMenuStrip menu, ref List<ToolStripItem> itemList) {
            ToolStripItemCollection items = menu.Items;
            for (int i = 0; i < items.Count; i++) {
                // Separators and other non-menu entries at the top level are dropped, while
                // CollectDropDownItems keeps every entry.
                if (items[i] is ToolStripMenuItem) {
                    itemList.Add(items[i]);
                    CollectDropDownItems((ToolStripMenuItem)items[i], ref itemList);
                }
            }
        }
        public static void CollectToolStripItems(ToolStrip toolStrip, ref List<ToolStripItem> itemList) {
            foreach (ToolStripItem item in toolStrip.Items) {
                itemList.Add(item);
                if (item is ToolStripMenuItem) {
                    CollectDropDownItems((ToolStripMenuItem)item, ref itemList);
                }
                else if (item is ToolStripDropDownButton) {
                    // Drop-down buttons contribute only their direct items, one level deep.
                    CollectDropDownButtonItems((ToolStripDropDownButton)item, ref itemList);
                }
            }
        }
        public static void CollectDropDownButtonItems(ToolStripDropDownButton button, ref List<ToolStripItem> itemList) {
            foreach (ToolStripItem item in button.DropDownItems) {
                itemList.Add(item);
            }
        }
        public static void CollectDropDownItems(ToolStripDropDownItem dropDownItem, ref List<ToolStripItem> itemList) {
            ToolStripItemCollection items = dropDownItem.DropDownItems;
            for (int i = 0; i < items.Count; i++) {
                itemList.Add(items[i]);
                if (items[i] is ToolStripMenuItem) {
                    ToolStripMenuItem menuItem = (ToolStripMenuItem)items[i];
                    // Recursion stops at leaf menu items; a submenu three levels down is reached
                    // through three nested calls.
                    if (menuItem.HasDropDownItems) {
                        CollectDropDownItems(menuItem, ref itemList);
                    }
                }
            }
        }
    }
}
