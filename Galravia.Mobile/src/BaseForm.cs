/*
 * Wraps a Windows Forms form and flattens its control tree, form included, into an array by
 * recursive depth-first traversal.
 */
using System.Windows.Forms;

namespace Galravia.Mobile
{
    public class BaseForm
    {
        private System.Windows.Forms.Form form;

        public BaseForm(Form form)
        {
            this.form = form;
        }

        private System.Collections.ArrayList controls;

        private void traverseControls(Control container)
        {
            // Parents are added before their children, so the form itself is element zero.
            controls.Add(container);
            foreach (Control control in container.Controls)
            {
                traverseControls(control);
            }
        }

        public Control[] PlainControls
        {
            get
            {
                // The list is built on first read and then cached, so controls added later never
                // appear.
                if (controls == null)
                {
                    controls = new System.Collections.ArrayList();
                    traverseControls(form);
                }
                return (Control[])controls.ToArray(typeof(Control));
            }
        }
    }
}
