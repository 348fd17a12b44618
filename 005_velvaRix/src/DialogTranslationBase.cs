/*
 * Gives dialogs a shared base: a list of controls whose texts are reset through
 * MainDialog.Translate, and placement centred over a parent form and kept inside that screen's
 * working area.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace velvaRix
{
    public class DialogTranslationBase : Form
    {
        /// <summary>
        /// Only controls added here get their text updated by OnLanguageChanged.
        /// </summary>
        public List<Control> m_lstDlgObjects = new List<Control>();
        
		public void OnLanguageChanged()

		{ 
            string theTranslation;

            foreach (Control element in m_lstDlgObjects)
            {
			    // The key is the form's Name, a dot, then the control's Name.
			    theTranslation = string.Format("{0}.{1}", Name, element.Name);

			    element.Text = MainDialog.Translate(theTranslation);
             }
        }

        public void AdjustStartPosition(Control parent)
        {
            int newX, newY;
            // Throws InvalidCastException if parent is not a Form.
            var parentForm = (Form)parent;

            // Centres on the parent: parent at X=100, width 400, dialog width 200 gives 100 -
            // (-200)/2 = 200.
            newX = parentForm.Location.X - ((Width - parentForm.Width) / 2);

            if ((newX + Width) > (Screen.GetWorkingArea(parent).Left + Screen.GetWorkingArea(parent).Width))
            {
                newX = (Screen.GetWorkingArea(parent).Left + Screen.GetWorkingArea(parent).Width) - Width;
            }

            // This runs after the right-edge clamp, so a dialog wider than the working area ends
            // up at 0.
            if (newX < 0)
                newX = 0;

            newY = parentForm.Location.Y - ((Height - parentForm.Height) / 2);

            if ((newY + Height) > (Screen.GetWorkingArea(parent).Top + Screen.GetWorkingArea(parent).Height))
            {
                newY = (Screen.GetWorkingArea(parent).Top + Screen.GetWorkingArea(parent).Height) - Height;
            }

            if (newY < 0)
                newY = 0;


            Location = new System.Drawing.Point(newX, newY);

            // Manual makes the form keep the Location set above.
            StartPosition = FormStartPosition.Manual;
        }
    }
}
