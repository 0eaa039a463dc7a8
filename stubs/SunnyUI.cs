// Stand-in for the Sunny.UI control library (not served by the registry): each type is the plainest subclass of its
// Windows Forms twin, with only the members this program calls.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIForm : Form
    {
        public void ShowWarningDialog(string message)
        {
            using (var dialog = new Form { Text = "Warning", StartPosition = FormStartPosition.CenterParent })
            {
                dialog.Controls.Add(new Label { Text = message, Dock = DockStyle.Fill });
                dialog.ShowDialog(this);
            }
        }
    }

    public class UIEditForm : UIForm { }
    public class UIButton : Button { }
    public class UITextBox : TextBox { }
    public class UICheckBox : CheckBox { }
    public class UILabel : Label { }
    public class UIProcessBar : ProgressBar { }

    /// <summary>A checked-list picker: its Text is made of the checked nodes.</summary>
    public class UIComboTreeView : TreeView
    {
        public UIComboTreeView()
        {
            CheckBoxes = true;
        }

        public override string Text
        {
            get { return string.Join("; ", Checked(Nodes)); }
            set { base.Text = value; }
        }

        static IEnumerable<string> Checked(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => (n.Checked ? new[] { n.Text } : new string[0]).Concat(Checked(n.Nodes)));
        }
    }
}
