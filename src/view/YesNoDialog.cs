using System;

using System.Windows.Forms;

namespace com.rennebex.kybernetes.view
{
    public class YesNoDialog
    {

        /// <summary>
        /// Modal; blocks until answered. Runs exactly one callback for the button pressed and
        /// returns true only for Yes.
        /// </summary>
        public static Boolean show(string prompt, ActionForMessage actionForYes, ActionForMessage actionForNo)
        {
            Boolean hasYes = false;

            DialogResult dr = MessageBox.Show(
                prompt, "Kybernetes Input System", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            switch (dr)
            {
                case DialogResult.Yes:
                    actionForYes();
                    hasYes = true;
                    break;
                case DialogResult.No:
                    actionForNo();
                    break;
            }
            return hasYes;
        }

        /// <summary>
        /// Variant without callbacks. Any result other than Yes counts as no.
        /// </summary>
        public static Boolean show(string prompt)
        {

            DialogResult dr = MessageBox.Show(
                prompt, "Kybernetes Input System", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            return (dr == DialogResult.Yes);
        }
    }
}
