/*
 * Shows a small fixed tool window whose text box and two buttons pass the typed text, with a
 * search direction, to the telegram window stored in m_telegram. A caller must set that field
 * first, or the buttons do nothing.
 */
using System;
using System.Windows.Forms;

namespace velvaRix
{
    /// <summary>
    /// Search window of a telegram window: finds the text forwards or backwards in its list.
    /// </summary>
    public class SearchDialog : Form
    {
        public Telegram m_telegram;
        public TextBox textSearch = new TextBox();
        Button buttonNext = new Button();
        Button buttonPrevious = new Button();

        public SearchDialog()
        {
            Name = "SearchDialog";
            Text = MainDialog.Translate("Id_Search");
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new System.Drawing.Size(330, 40);
            textSearch.SetBounds(8, 10, 150, 20);
            buttonNext.SetBounds(166, 8, 75, 24);
            buttonNext.Text = ">>";
            buttonNext.Click += delegate { Search(true); };
            buttonPrevious.SetBounds(247, 8, 75, 24);
            buttonPrevious.Text = "<<";
            buttonPrevious.Click += delegate { Search(false); };
            Controls.AddRange(new Control[] { textSearch, buttonNext, buttonPrevious });
            // Pressing Enter in the box acts as the forward button.
            AcceptButton = buttonNext;
        }

        void Search(bool bNext)
        {
            // A telegram window that has been closed, or an empty box, also skips the search.
            if (m_telegram != null && !m_telegram.IsDisposed && textSearch.Text.Length > 0)
            {
                m_telegram.SearchForString(textSearch.Text, bNext);
            }
        }
    }
}
