using System.Drawing;
using System.Windows.Forms;

namespace Breath_of_Fire_4_Editor
{
    /// <summary>
    /// A reference window: one read-only list of "ID Name" lines. The names are placeholders,
    /// since the game's name tables are not part of this project.
    /// </summary>
    public class HexListForm : Form
    {
        public HexListForm(string title, string lines)
        {
            Text = title;
            ClientSize = new Size(260, 400);
            Controls.Add(new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, Text = lines });
        }
    }
}
