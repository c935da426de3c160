/*
 * Shows the editor's subtitle settings in a dialog and writes each change straight back through
 * CommandHelper. On construction, Init reads each setting with GetEditorProperty and fills the
 * controls: the font list goes into the combo box, the border and shadow widths, spacing and scale
 * go into text boxes, three colors become button backgrounds, and the show-while-playing flag sets
 * the check box. After that, each control's event handler pushes its own value with
 * SetEditorProperty, so there is no separate apply step. The combo box holds only font names, and
 * m_FontInfoList maps each combo index back to a font ID for Init and GetFontID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MovieEditor2005.DataLayer;
using DevComponents.DotNetBar;

namespace MovieEditor2005
{
    public partial class KSubtitlesParamPanel : Office2007Form
    {
        /// <summary>
        /// Pairs a font record with the combo box index its name was added at, because the combo
        /// box items themselves are plain strings.
        /// </summary>
        private class KFontItem
        {
            public int m_nComIndex;
            public KFontInfo m_FontInfo;
        }
        /// <summary>
        /// Filled in Init in the same order as the combo box items; Init and GetFontID use it to
        /// translate between combo index and font ID.
        /// </summary>
        private List<KFontItem> m_FontInfoList = new List<KFontItem>();
        public KSubtitlesParamPanel()
        {
            // InitializeComponent must run first: it creates the controls Init fills and wires
            // their handlers, so values assigned in Init already raise those handlers.
            InitializeComponent();
            Init();
        }
        private void Init()
        {
            //字体
            List<KFontInfo> FontList = (List<KFontInfo>)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_FontList);
            // When the font list property is null, the combo box stays empty, no font is selected
            // and GetFontID returns -1.
            if (FontList != null)
            {
                comboBox_Font.Items.Clear();
                foreach (KFontInfo info in FontList)
                {
                    KFontItem fi = new KFontItem();
                    fi.m_FontInfo = info;
                    // Items.Add returns the index of the new item; it is recorded so a later
                    // selection can be matched back to this font.
                    fi.m_nComIndex = comboBox_Font.Items.Add(info.FontName);
                    m_FontInfoList.Add(fi);
                }
            }
            // The first font whose FontID equals the stored ID is selected; if none matches,
            // SelectedIndex stays -1. Assigning SelectedIndex raises
            // comboBox_Font_SelectedIndexChanged, which writes the same ID back.
            int nFontID = (int)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_SubTitlesFontID);
            foreach (KFontItem item in m_FontInfoList)
            {
                if (item.m_FontInfo.FontID == nFontID)
                {
                    comboBox_Font.SelectedIndex = item.m_nComIndex;
                    break;
                }
            }
            //字体边框
            textBox_byborder.Text = CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_SubTitlesBorder).ToString();
            //字体阴影
            textBox_byShadow.Text = CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_SubTitlesShadow).ToString();
            //字间隔
            textBox_Space.Text = ((float)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_SubTitlesSpace)).ToString("f2");
            //字缩放
            textBox_Scal.Text = ((float)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_SubTitlesScal)).ToString("f2");

            //边框颜色
            int nColor = (int)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_SubTitlesBorderColor);
            // Color.FromArgb(int) unpacks an ARGB value, and the next line rebuilds it from R, G
            // and B only, so the button shows it opaque; for example, 0x00FF0000 has alpha 0 and
            // would be transparent, but rebuilt it is opaque red 0xFFFF0000.
            Color SceneColor = Color.FromArgb(nColor);
            SceneColor = Color.FromArgb(SceneColor.R, SceneColor.G, SceneColor.B);
            button_crBroder.BackColor = SceneColor;

            //字体颜色
            nColor = (int)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_SubTitlesFontColor);
            SceneColor = Color.FromArgb(nColor);
            SceneColor = Color.FromArgb(SceneColor.R, SceneColor.G, SceneColor.B);
            button_crfont.BackColor = SceneColor;

            //阴影颜色
            nColor = (int)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_SubTitlesShadowColor);
            SceneColor = Color.FromArgb(nColor);
            SceneColor = Color.FromArgb(SceneColor.R, SceneColor.G, SceneColor.B);
            button_crShadow.BackColor = SceneColor;


            // Only 1 checks the box; any other value leaves it unchecked. Assigning Checked raises
            // CheckedChanged only when the value actually changes.
            int nShowSub = (int)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_ShowSubTitles);
            checkBox_ShowSubtitlesWhenPlaying.Checked = (nShowSub == 1) ? true : false;
            
        }
        //取得当前选择的字体ID
        private int GetFontID()
        {
            // -1 means nothing is selected, which happens when the list is empty or Init found no
            // matching ID.
            int nCurIndex = comboBox_Font.SelectedIndex;
            if (nCurIndex == -1) return -1;
            // Linear search of the index map; returns -1 when no recorded index matches.
            foreach (KFontItem item in m_FontInfoList)
            {
                if (item.m_nComIndex == nCurIndex)
                {
                    return item.m_FontInfo.FontID;
                }
            }
            return -1;

        }
        private void button_crBroder_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog returns early, leaving both the button and the stored color
            // unchanged.
            EditorControl.ColorPickerDialog dialog = new EditorControl.ColorPickerDialog();
            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            button_crBroder.BackColor = dialog.colorNew;
            // Stores the full ARGB of the picked color, whereas Init drops the alpha when it reads
            // the color back.
            int nColor = button_crBroder.BackColor.ToArgb();
            CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_SubTitlesBorderColor, nColor);


        }

        /// <summary>
        /// Same pattern as the border color, applied to the font color property.
        /// </summary>
        private void button_crfont_Click(object sender, EventArgs e)
        {
            EditorControl.ColorPickerDialog dialog = new EditorControl.ColorPickerDialog();
            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            button_crfont.BackColor = dialog.colorNew;
            int nColor = button_crfont.BackColor.ToArgb();
            CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_SubTitlesFontColor, nColor);
        }

        /// <summary>
        /// Same pattern as the border color, applied to the shadow color property.
        /// </summary>
        private void button_crShadow_Click(object sender, EventArgs e)
        {
            EditorControl.ColorPickerDialog dialog = new EditorControl.ColorPickerDialog();
            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            button_crShadow.BackColor = dialog.colorNew;
            int nColor = button_crShadow.BackColor.ToArgb();
            CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_SubTitlesShadowColor, nColor);
        }

        /// <summary>
        /// Also raised by Init's SelectedIndex assignment; a -1 from GetFontID is passed on as is.
        /// </summary>
        private void comboBox_Font_SelectedIndexChanged(object sender, EventArgs e)
        {
            int nFontID = GetFontID();
            CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_SubTitlesFontID, nFontID);
        }

        /// <summary>
        /// The value is committed only on Enter; typing or leaving the box without Enter changes
        /// nothing. int.Parse throws on empty, non-numeric or out-of-range text, which skips
        /// SetEditorProperty and shows the message instead.
        /// </summary>
        private void textBox_byborder_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    int nValue = int.Parse(textBox_byborder.Text);
                    CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_SubTitlesBorder, nValue);
                }
                catch (Exception ex)
                {
                    string sMessage = "KSubtitlesParamPanel::textBox_byborder_KeyDown :" + ex.Message;
                    MessageBox.Show(sMessage);
                }
            }

        }

        /// <summary>
        /// Same Enter-to-commit and parse-failure handling as the border width, for the shadow
        /// width.
        /// </summary>
        private void textBox_byShadow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    int nValue = int.Parse(textBox_byShadow.Text);
                    CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_SubTitlesShadow, nValue);
                }
                catch (Exception ex)
                {
                    string sMessage = "KSubtitlesParamPanel::textBox_byShadow_KeyDown :" + ex.Message;
                    MessageBox.Show(sMessage);
                }
            }
        }

        /// <summary>
        /// float.Parse uses the current culture, so "1.50" parses only where '.' is the decimal
        /// separator; Init formats with "f2" under that same culture, so the text it writes parses
        /// back.
        /// </summary>
        private void textBox_Space_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    float fValue = float.Parse(textBox_Space.Text);
                    CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_SubTitlesSpace, fValue);
                }
                catch (Exception ex)
                {
                    string sMessage = "KSubtitlesParamPanel::textBox_Space_KeyDown :" + ex.Message;
                    MessageBox.Show(sMessage);
                }
            }
        }

        /// <summary>
        /// Same Enter-to-commit and parse handling as the spacing box, for the scale value.
        /// </summary>
        private void textBox_Scal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    float fValue = float.Parse(textBox_Scal.Text);
                    CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_SubTitlesScal, fValue);
                }
                catch (Exception ex)
                {
                    string sMessage = "KSubtitlesParamPanel::textBox_Scal_KeyDown :" + ex.Message;
                    MessageBox.Show(sMessage);
                }
            }
        }

        /// <summary>
        /// Writes 1 or 0, matching the rule Init uses where only 1 checks the box.
        /// </summary>
        private void checkBox_ShowSubtitlesWhenPlaying_CheckedChanged(object sender, EventArgs e)
        {
            int value = (checkBox_ShowSubtitlesWhenPlaying.Checked) ? 1 : 0;
            CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_ShowSubTitles, value);
        }

    }
}
