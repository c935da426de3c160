/*
 * Lets the user pick an old .Movie file and a frame range, then passes them to
 * CommandHelper.ConversionOldData, which writes a .kmsc file beside the old one. The conversion
 * button swaps images from imageList1 as the mouse moves over it, presses it and leaves it.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace MovieEditor2005
{
    public partial class KOldDataConversionPanel : Office2007Form
    {
        public KOldDataConversionPanel()
        {
            InitializeComponent();
        }

        private void buttonX_SelectOldFile_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "MovieScene (*.Movie)|*.Movie";
            openFileDialog1.Multiselect = false;
            openFileDialog1.InitialDirectory = EditorLayer.SourcesDir;
            // Clearing the name first means an empty name after the dialog closes marks a cancel,
            // so the previously chosen path stays in the text box.
            openFileDialog1.FileName = "";
            openFileDialog1.ShowDialog();

            if (openFileDialog1.FileName == "")
            {
                return;
            }

            textBoxX_OldFile.Text = openFileDialog1.FileName;
        }

        private void buttonX_Conversion_Click(object sender, EventArgs e)
        {
            try
            {
                // Empty or non-numeric frame text throws here, so the catch below shows the error
                // and no conversion runs.
                int nStartFrame = int.Parse(this.textBoxX_StartFrame.Text);
                int nEndFrame = int.Parse(this.textBox_EndFrame.Text);

                // Only the extension changes, e.g. D:\res\a.Movie becomes D:\res\a.kmsc.
                string strOldFile = textBoxX_OldFile.Text;
                /// 获得新文件名
                string strNewFile = System.IO.Path.ChangeExtension(strOldFile, ".kmsc");

                /// 生成新数据
                CommandHelper.ConversionOldData(strOldFile, strNewFile, nStartFrame, nEndFrame);
            }
            catch (System.Exception ep)
            {
                string strError = "KOldDataConversionPanel::ConversionOldData :" + ep.Message;
                MessageBox.Show(strError);
            }
        }

        private void buttonX_Conversion_MouseMove(object sender, MouseEventArgs e)
        {
            // Index 2 is the mouse-over image, 1 the pressed image and 0 the normal image.
            buttonX_Conversion.ImageIndex = 2;
        }

        private void buttonX_Conversion_MouseLeave(object sender, EventArgs e)
        {
            buttonX_Conversion.ImageIndex = 0;
        }

        private void buttonX_Conversion_MouseDown(object sender, MouseEventArgs e)
        {
            buttonX_Conversion.ImageIndex = 1;
        }
    }
}
