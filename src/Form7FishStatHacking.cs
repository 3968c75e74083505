using System.Drawing;
using System.Windows.Forms;

namespace Breath_of_Fire_4_Editor
{
    /// <summary>
    /// A helper window for hacking fish stats with a hex editor. The text box takes notes, and
    /// they stay while the window is open.
    /// </summary>
    public class Form7FishStatHacking : Form
    {
        public Form7FishStatHacking()
        {
            Text = "Fish stat hacking";
            ClientSize = new Size(420, 300);
            Controls.Add(new TextBox
            {
                Dock = DockStyle.Fill,
                Multiline = true,
                ScrollBars = ScrollBars.Vertical,
                Text = "Fish stats are not edited by this editor.  With a hex editor you can change these stats for each fish:\r\n\r\n" +
                    "- Length for max point bonus\r\n- Bonus points\r\n- Bait that the fish likes/dislikes\r\n- Strength/Stamina\r\n\r\n" +
                    "Use this box for your own notes (addresses, values) while the window is open."
            });
        }
    }
}
