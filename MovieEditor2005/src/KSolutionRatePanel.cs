/*
 * Tool window for a SceneForm that shows and changes its view resolution and toggles screen
 * reference lines. The constructor fills the height and width boxes from the parent and each
 * reference-line checkbox from CommandHelper. The Max checkbox follows whether viewControlForm is
 * docked to fill, and it is read again on every activation. The modify button parses both boxes
 * and passes them with the Max state to SetResolutionRatio, while each reference-line checkbox
 * sends its new state to CommandHelper as soon as it changes.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace MovieEditor2005
{
    public partial class KSolutionRatePanel : DevComponents.DotNetBar.Office2007Form
    {
        SceneForm m_Parent = null;

        public KSolutionRatePanel(SceneForm _Parent)
        {
            InitializeComponent();
            m_Parent = _Parent;

            int nHeight = 0;
            int nWidth = 0;
            bool bMax = false;

            m_Parent.GetResolutionRatio(out nHeight, out nWidth, out bMax);

            textBox_Height.Text = nHeight.ToString();
            textBox_Width.Text = nWidth.ToString();

            // Max reflects the view's current docking, so the box matches the layout that is
            // actually on screen.
            if (m_Parent.viewControlForm.Dock == DockStyle.Fill)
                checkBox_Max.Checked = true;
            else
                checkBox_Max.Checked = false;

            // The handlers are already wired at this point, so a box that switches from false to
            // true raises CheckedChanged and writes the same state back through
            // EnableScreenRefLine.
            checkBox_1p1.Checked = CommandHelper.GetScreenRefLineEnabled(EnumRefLineType.REFLINE_VIEWFINDER_1P1);
            checkBox_4p3.Checked = CommandHelper.GetScreenRefLineEnabled(EnumRefLineType.REFLINE_VIEWFINDER_4P3);
            checkBox_16p10.Checked = CommandHelper.GetScreenRefLineEnabled(EnumRefLineType.REFLINE_VIEWFINDER_16P10);
            checkBox_16p9.Checked = CommandHelper.GetScreenRefLineEnabled(EnumRefLineType.REFLINE_VIEWFINDER_16P9);
            checkBox_centercross.Checked = CommandHelper.GetScreenRefLineEnabled(EnumRefLineType.REFLINE_CENTERCROSS);
        }

        private void button_ModifySolutionRatio_Click(object sender, EventArgs e)
        {
            // An empty, non-numeric or out-of-range entry makes int.Parse throw, and the exception
            // is swallowed. Both values are parsed before SetResolutionRatio is called, so nothing
            // is applied unless both parse.
            try
            {
                int nHeight = int.Parse(textBox_Height.Text);
                int nWidth = int.Parse(textBox_Width.Text);
                bool bMax = checkBox_Max.Checked;

                m_Parent.SetResolutionRatio(nHeight, nWidth, bMax);
            }
            catch (Exception)
            {
            }
        }

        private void KSolutionRatePanel_Activated(object sender, EventArgs e)
        {
            // The check is repeated here because the view's docking can change while this window
            // stays open.
            if (m_Parent.viewControlForm.Dock == DockStyle.Fill)
                checkBox_Max.Checked = true;
            else
                checkBox_Max.Checked = false;

        }

        /// <summary>
        /// Each reference-line handler maps one checkbox to one EnumRefLineType and forwards its
        /// current Checked state.
        /// </summary>
        private void checkBox_1p1_CheckedChanged(object sender, EventArgs e)
        {
            CommandHelper.EnableScreenRefLine(checkBox_1p1.Checked, EnumRefLineType.REFLINE_VIEWFINDER_1P1);
        }

        private void checkBox_4p3_CheckedChanged(object sender, EventArgs e)
        {
            CommandHelper.EnableScreenRefLine(checkBox_4p3.Checked, EnumRefLineType.REFLINE_VIEWFINDER_4P3);
        }

        private void checkBox_16p10_CheckedChanged(object sender, EventArgs e)
        {
            CommandHelper.EnableScreenRefLine(checkBox_16p10.Checked, EnumRefLineType.REFLINE_VIEWFINDER_16P10);
        }

        private void checkBox_16p9_CheckedChanged(object sender, EventArgs e)
        {
            CommandHelper.EnableScreenRefLine(checkBox_16p9.Checked, EnumRefLineType.REFLINE_VIEWFINDER_16P9);
        }

        private void checkBox_centercross_CheckedChanged(object sender, EventArgs e)
        {
            CommandHelper.EnableScreenRefLine(checkBox_centercross.Checked, EnumRefLineType.REFLINE_CENTERCROSS);
        }

    }
}
