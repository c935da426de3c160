// Stands in for the tool chain's ResourcePackMaker: scans a source folder into Root\官方资源, saves
// that pack to the out folder and leaves ResourceHelper.Instance holding the new entries; a source
// folder that does not exist is refused with a message box.
using System;
using System.IO;
using System.Windows.Forms;
using ResourcePack;

namespace ResourcePackMaker
{
    public class Main : Form
    {
        const string OfficialShellPath = "Root\\官方资源";

        TextBox textBox_Source = new TextBox();
        Button button_Browse = new Button();
        Button button_Make = new Button();
        Label label_Out = new Label();
        string m_SourceRoot = "";
        string m_OutFolder = "";

        public string WorkPath { get; set; }

        public Main()
        {
            Text = "资源包生成";
            ClientSize = new System.Drawing.Size(520, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            textBox_Source.SetBounds(10, 10, 410, 22);
            button_Browse.SetBounds(430, 9, 80, 24);
            button_Browse.Text = "浏览...";
            button_Browse.Click += button_Browse_Click;
            label_Out.SetBounds(10, 45, 410, 22);
            button_Make.SetBounds(430, 44, 80, 24);
            button_Make.Name = "button_Make";
            button_Make.Text = "生成";
            button_Make.Click += button_Make_Click;
            Controls.AddRange(new Control[] { textBox_Source, button_Browse, label_Out, button_Make });
        }

        // sourceRoot is the client root the resource paths are relative to; its data\source folder
        // is scanned when present.
        public void SetInOutPath(string sourceRoot, string outFolder)
        {
            m_SourceRoot = sourceRoot ?? "";
            m_OutFolder = outFolder ?? "";
            string dataSource = Path.Combine(m_SourceRoot, "data", "source");
            textBox_Source.Text = Directory.Exists(dataSource) ? dataSource : m_SourceRoot;
            label_Out.Text = "输出: " + m_OutFolder;
        }

        void button_Browse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.SelectedPath = textBox_Source.Text;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    textBox_Source.Text = dlg.SelectedPath;
            }
        }

        void button_Make_Click(object sender, EventArgs e)
        {
            if (!Directory.Exists(textBox_Source.Text))
            {
                MessageBox.Show(this, "目录不存在：" + textBox_Source.Text);
                return;
            }
            try
            {
                ResourceHelper.Instance.ReFreshPackData(OfficialShellPath, m_SourceRoot, textBox_Source.Text);
                ResourceHelper.Instance.SavePackData(OfficialShellPath, m_OutFolder);
                ResourceHelper.Instance.RootResourcePack.DeterMinePackHasWhichChildType();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
            }
        }
    }
}
