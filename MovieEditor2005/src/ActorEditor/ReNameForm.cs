/*
 * Modal dialog that asks for a name, shows the save folder built from EditorLayer.StartupPath, and
 * hands the typed text back through FileName once the button closes it with OK.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace MovieEditor2005.ActorEditor
{
    public partial class ReNameForm : Office2007Form
    {
        public ReNameForm()
        {
            InitializeComponent();

            this.labelX2.Text = EditorLayer.StartupPath + "\\" + "source\\Actor\\";
        }

        public string FileName
        {
            get { return this.textBoxX1.Text; }
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            // Only an exactly empty name keeps the dialog open; text of spaces passes.
            if ( this.textBoxX1.Text == String.Empty )
            {
                MessageBox.Show("请输入文件名");
                return;
            }
       
            this.DialogResult = DialogResult.OK;
            this.Close();
        }      
    }
}
