/*
 * Provides a container designer that adds one action list built for the designed component. Its
 * Initialize and adornment painting defer to the base.
 */
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace DesignTimeSupport {
	class ActionListDesigner : ParentControlDesigner {
		public ActionListDesigner() {
		}

		public override void Initialize(System.ComponentModel.IComponent e) {
			base.Initialize(e);
		}

		public override DesignerActionListCollection ActionLists {
			get {
				// A new collection is built on every get.
				DesignerActionListCollection e = new DesignerActionListCollection();
				e.Add(new ParentDesignerActionList(Component));
				return e;
			}
		}

		protected override void OnPaintAdornments(PaintEventArgs e) {
			base.OnPaintAdornments(e);
		}
	}

}
