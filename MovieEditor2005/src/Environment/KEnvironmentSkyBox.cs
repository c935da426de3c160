/*
 * Edits the sky box held under the top sky system effect in KEnvironmentManager. It covers five
 * numeric bands (fTopPercent, fTop_MidBlendPercent, fMidPercent, fMid_BotmBlendPercent,
 * fBotmPercent), each shown as a text box paired with a scroll bar, plus top and middle colours
 * picked in modeless dialogs. The form registers itself as a view when built and unregisters when
 * closed; manager calls to UpdateView drive its refreshes. Every edit follows one path: GetSkyBox
 * finds the effect, its Data descriptor is read, one field changes, and the descriptor is written
 * back to Data and sent to the engine through CommandHelper.SetEnvEffectData. Text boxes and
 * scroll bars update each other, and comparisons against the stored value keep that loop from
 * sending a second write.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace MovieEditor2005.Environment
{
    public partial class KEnvironmentSkyBox : Office2007Form, IEnvironmentView
    {
        /// <summary>
        /// Set of colour targets whose picker dialog is open; key and value are the same flag. A
        /// button click adds its flag after showing the dialog and CloseColorDialog removes it, so
        /// each colour has at most one dialog at a time.
        /// </summary>
        private Dictionary<KG3DENVEFFSKYBOX_MDO, KG3DENVEFFSKYBOX_MDO> m_ColorCtrl =
            new Dictionary<KG3DENVEFFSKYBOX_MDO, KG3DENVEFFSKYBOX_MDO>();
        public KEnvironmentSkyBox()
        {
            InitializeComponent();
            // The controls must exist before ReFreshView fills them. It runs before registration,
            // so the first fill does not wait for a manager event.
            ReFreshView();
            KEnvironmentManager.Instance.AddView(this);
            // Unregisters on close so the manager stops calling UpdateView on a closed form.
            this.FormClosed += delegate { KEnvironmentManager.Instance.RemoveView(this); };
        }

        /// <summary>
        /// Shows the panel only while a top sky-system effect exists, then fills it from the sky
        /// box. With no system the panel is hidden and FillCtl is not called.
        /// </summary>
        public void ReFreshView()
        {
            KEnvEffect Systm = KEnvironmentManager.Instance.GetTopEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SYSTEM) as KEnvEffect; 
            if (Systm != null)
            {
                VisibleControl(true);
                FillCtl();
            }
            else
            {
                VisibleControl(false);
            }
        }

		/// <summary>
		/// Every editing control sits inside this one group panel, so toggling it shows or hides
		/// the whole editor.
		/// </summary>
		private void VisibleControl(bool b )
		{
            groupPanel1.Visible = b;
		}

        public void UpdateView(object pSender, EnvironmentEventArg e)
        {
            // Notifications sent with this form as sender are skipped. The create and delete
            // handlers pass this form to the manager and call FillCtl themselves.
            if (pSender == (object)this)
                return;
            switch (e.EventId)
            {
                // Add carries the effect type in Param2, while Remove carries the effect object,
                // so the two are cast differently.
                case EnvironmentEventEventId.AddEnvEffect:
                    OnAddEnvEffect((EnumENVEFF_TYPE)e.Param2);
                    break;
                case EnvironmentEventEventId.RemoveEnvEffect:
                    OnEnvEffectRemove(e.Param2 as KEnvEffect);
                    break;
                case EnvironmentEventEventId.ReFreshData:
                    OnReFreshData();
                    break;
            }
        }

        private void OnAddEnvEffect(EnumENVEFF_TYPE EnvType)
        {
            // Other effect types are ignored, so only the sky system appearing re-runs
            // ReFreshView.
            if (EnvType == EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SYSTEM)
            {
                ReFreshView();
            }
        }
        private void OnEnvEffectRemove(KEnvEffect EnvEffect)
        {
            // As with adding, only removal of the sky system itself changes panel visibility.
            if (EnvEffect.Type == EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SYSTEM)
            {
                ReFreshView();
            }
        }

        private void OnReFreshData()
        {
            // Refills values without touching visibility. If no sky box exists, FillCtl returns
            // and the controls keep their last values.
            FillCtl();
        }
        /// <summary>
        /// Returns the first SKYBOX sub-effect of the top sky system, or null when there is no
        /// system or it has no sky box. Each handler calls this instead of caching the effect, so
        /// it works on whatever is current.
        /// </summary>
        private KEnvEffect GetSkyBox()
        {
            KEnvEffect SkySystem = KEnvironmentManager.Instance.GetTopEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SYSTEM) as KEnvEffect; 
            if (SkySystem == null)
            {
                return null;
            }
            KEnvEffect[] subEffs = SkySystem.SubEnvEffects;
            KEnvEffect SkyBox = null;
            foreach ( KEnvEffect item in subEffs  )
            {
                if (item.Type == EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX)
                {
                    SkyBox = item;
                    break;
                }
            }
            return SkyBox;
        }

        private void FillCtl()
        {
            KEnvEffect SkyBox = GetSkyBox();
            if (SkyBox == null)
            {
                return;
            }
            try
            {
                KENVEFFSKYBOX_DESCSTRUCT desc = (KENVEFFSKYBOX_DESCSTRUCT)SkyBox.Data;
                // Adding 0.1 before truncating keeps a stored value just under a whole number from
                // dropping one: 49.95 + 0.1 = 50.05, which truncates to 50. Each text assignment
                // raises that box's TextChanged handler, which finds the value equal to the stored
                // one and sends nothing to the engine.
                textBoxX_TOPP.Text = ((int)(desc.fTopPercent + 0.1f)).ToString();
                textBoxX_TOPPBLEND.Text =((int)(desc.fTop_MidBlendPercent+0.1f)).ToString();
                textBoxX_MIDP.Text = ((int)(desc.fMidPercent + 0.1f)).ToString();
                textBoxX_MIDPBLEND.Text = ((int)(desc.fMid_BotmBlendPercent + 0.1f)).ToString();
                textBoxX_BOTTOMP.Text = ((int)(desc.fBotmPercent + 0.1f)).ToString();
                // The stored 32-bit colour is reinterpreted as a signed ARGB value;
                // SetColorToEngine converts back with ToArgb.
                button_TOPCOL.BackColor = Color.FromArgb((int)desc.d3dc_xrgb_TopColor);
                button_MIDCOl.BackColor = Color.FromArgb((int)desc.d3dc_xrgb_MidColor);

                // Setting Value in code does not raise Scroll, so these lines write nothing to the
                // engine. A stored value outside a bar's range (minimum 0 or 1 depending on the
                // bar, maximum 1000) throws, and the catch shows the message.
                hScrollBar_TOPP.Value = (int)(desc.fTopPercent + 0.1f);
                hScrollBar_MIDP.Value = (int)(desc.fMidPercent + 0.1f);
                hScrollBar_BOTTOMP.Value = (int)(desc.fBotmPercent + 0.1f); 
                hScrollBar_TOPPBLEND.Value = (int)(desc.fTop_MidBlendPercent + 0.1f);
                hScrollBar_MIDPBLEND.Value = (int)(desc.fMid_BotmBlendPercent + 0.1f); 
              

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        private void button_TOPCOL_Click(object sender, EventArgs e)
        {
            // A second click while this colour's dialog is open does nothing.
            if (m_ColorCtrl.ContainsKey(KG3DENVEFFSKYBOX_MDO.KG3DENVEFFSKYBOX_MDO_TOPCOLOR))
            {
                return;
            }
            // The dialog starts from the button's colour, which FillCtl or an earlier OK set.
            EditorControl.ColorPickerDialog dialog = new EditorControl.ColorPickerDialog(button_TOPCOL.BackColor);
            string oldText = dialog.Text; ;

            dialog.Tag = KG3DENVEFFSKYBOX_MDO.KG3DENVEFFSKYBOX_MDO_TOPCOLOR;
            dialog.Text = oldText;
            // Starting the new colour at the old one makes the dialog open showing no change.
            dialog.colorNew = dialog.colorOld;
            dialog.updateValue();

            // Each colour the dialog reports reaches AfterColorChangeEvent and is written to the
            // engine at once as a preview; the button colour changes only when the dialog closes
            // with OK.
            dialog.AfterColorChangeEvent += new EditorControl.ColorChangeEvent(this.AfterColorChangeEvent);
            dialog.FormClosing += new FormClosingEventHandler(CloseColorDialog);
            // Show is modeless and returns at once. The flag recorded next is what blocks a second
            // dialog until CloseColorDialog runs.
            dialog.Show(this); 
            m_ColorCtrl[KG3DENVEFFSKYBOX_MDO.KG3DENVEFFSKYBOX_MDO_TOPCOLOR] = KG3DENVEFFSKYBOX_MDO.KG3DENVEFFSKYBOX_MDO_TOPCOLOR;
        }

        private void button_MIDCOl_Click(object sender, EventArgs e)
        {
            // Same flow as the top colour button, keyed by the MIDCOLOR flag and reading
            // button_MIDCOl.
            if (m_ColorCtrl.ContainsKey(KG3DENVEFFSKYBOX_MDO.KG3DENVEFFSKYBOX_MDO_MIDCOLOR))
            {
                return;
            }
            EditorControl.ColorPickerDialog dialog = new EditorControl.ColorPickerDialog(button_MIDCOl.BackColor);
            string oldText = dialog.Text; ;

            dialog.Tag = KG3DENVEFFSKYBOX_MDO.KG3DENVEFFSKYBOX_MDO_MIDCOLOR;
            dialog.Text = oldText;
            dialog.colorNew = dialog.colorOld;
            dialog.updateValue();

            dialog.AfterColorChangeEvent += new EditorControl.ColorChangeEvent(this.AfterColorChangeEvent);
            dialog.FormClosing += new FormClosingEventHandler(CloseColorDialog);
            dialog.Show(this);
            m_ColorCtrl[KG3DENVEFFSKYBOX_MDO.KG3DENVEFFSKYBOX_MDO_MIDCOLOR] = KG3DENVEFFSKYBOX_MDO.KG3DENVEFFSKYBOX_MDO_MIDCOLOR;
        }

        /// <summary>
        /// Applies a typed top value. Text that does not parse, including an empty box, is
        /// swallowed by the catch so typing can continue. Out-of-range numbers are clamped by
        /// rewriting the text, e.g. 1500 becomes "1000". That assignment raises this handler again,
        /// and the nested call applies 1000, so the outer call returns without writing.
        /// </summary>
        private void textBoxX_TOPP_TextChanged(object sender, EventArgs e)
        {
            KEnvEffect SkyBox = GetSkyBox();
            if (SkyBox == null)
            {
                return;
            }
            KENVEFFSKYBOX_DESCSTRUCT desc = (KENVEFFSKYBOX_DESCSTRUCT)SkyBox.Data;

            try
            {
                int nP = int.Parse(textBoxX_TOPP.Text);
                if (nP < 1)
                {
                    textBoxX_TOPP.Text = "1";
                    return;
                }
                else if (nP > 1000)
                {
                    textBoxX_TOPP.Text = "1000";
                    return;
                }
                // Writes only when the value differs from the stored one, so text set by FillCtl
                // or a scroll handler does not send a duplicate command.
                int nCur = (int)(desc.fTopPercent+0.1f);
                if (nP != nCur)
                {
                    desc.fTopPercent = (float)nP;
                    // The descriptor goes back to the effect's Data as well as to the engine, so
                    // later reads through GetSkyBox see the new value.
                    SkyBox.Data = desc;
                    CommandHelper.SetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, SkyBox.Handle, desc);
                }
                // Keeps the bar in step; assigning Value does not raise Scroll, so this does not
                // loop back.
                hScrollBar_TOPP.Value = nP;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same parse, clamp to 1..1000, compare and write steps as the top box, applied to
        /// fTop_MidBlendPercent and its bar.
        /// </summary>
        private void textBoxX_TOPPBLEND_TextChanged(object sender, EventArgs e)
        {
            KEnvEffect SkyBox = GetSkyBox();
            if (SkyBox == null)
            {
                return;
            }
            KENVEFFSKYBOX_DESCSTRUCT desc = (KENVEFFSKYBOX_DESCSTRUCT)SkyBox.Data;

            try
            {
                int nP = int.Parse(textBoxX_TOPPBLEND.Text);
                if (nP < 1)
                {
                    textBoxX_TOPPBLEND.Text = "1";
                    return;
                }
                else if (nP > 1000)
                {
                    textBoxX_TOPPBLEND.Text = "1000";
                    return;
                }

                int nCur = (int)(desc.fTop_MidBlendPercent+0.1f);
                if (nCur != nP)
                {
                    desc.fTop_MidBlendPercent = (float)nP;
                    SkyBox.Data = desc;
                    CommandHelper.SetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, SkyBox.Handle, desc);
                }
                hScrollBar_TOPPBLEND.Value = nP;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same steps as the top box, applied to fMidPercent and hScrollBar_MIDP.
        /// </summary>
        private void textBoxX_MIDP_TextChanged(object sender, EventArgs e)
        {
            KEnvEffect SkyBox = GetSkyBox();
            if (SkyBox == null)
            {
                return;
            }
            KENVEFFSKYBOX_DESCSTRUCT desc = (KENVEFFSKYBOX_DESCSTRUCT)SkyBox.Data;

            try
            {
                int nP = int.Parse(textBoxX_MIDP.Text);
                if (nP < 1)
                {
                    textBoxX_MIDP.Text = "1";
                    return;
                }
                else if (nP > 1000)
                {
                    textBoxX_MIDP.Text = "1000";
                    return;
                }
                int nCur = (int)(desc.fMidPercent+0.1f);
                if (nP != nCur)
                {
                    desc.fMidPercent = (float)nP;
                    SkyBox.Data = desc;
                    CommandHelper.SetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, SkyBox.Handle, desc);
                }
                hScrollBar_MIDP.Value = nP;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same steps as the top box, applied to fMid_BotmBlendPercent and hScrollBar_MIDPBLEND.
        /// </summary>
        private void textBoxX_MIDPBLEND_TextChanged(object sender, EventArgs e)
        {
            KEnvEffect SkyBox = GetSkyBox();
            if (SkyBox == null)
            {
                return;
            }
            KENVEFFSKYBOX_DESCSTRUCT desc = (KENVEFFSKYBOX_DESCSTRUCT)SkyBox.Data;

            try
            {
                int nP = int.Parse(textBoxX_MIDPBLEND.Text);
                if (nP < 1)
                {
                    textBoxX_MIDPBLEND.Text = "1";
                    return;
                }
                else if (nP > 1000)
                {
                    textBoxX_MIDPBLEND.Text = "1000";
                    return;
                }
                int nCur = (int)(desc.fMid_BotmBlendPercent+0.1f);
                if (nCur != nP)
                {
                    desc.fMid_BotmBlendPercent = (float)nP;
                    SkyBox.Data = desc;
                    CommandHelper.SetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, SkyBox.Handle, desc);
                }
                hScrollBar_MIDPBLEND.Value = nP;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same steps as the top box, applied to fBotmPercent and hScrollBar_BOTTOMP.
        /// </summary>
        private void textBoxX_BOTTOMP_TextChanged(object sender, EventArgs e)
        {
            KEnvEffect SkyBox = GetSkyBox();
            if (SkyBox == null)
            {
                return;
            }
            KENVEFFSKYBOX_DESCSTRUCT desc = (KENVEFFSKYBOX_DESCSTRUCT)SkyBox.Data;

            try
            {
                int nP = int.Parse(textBoxX_BOTTOMP.Text);
                if (nP < 1)
                {
                    textBoxX_BOTTOMP.Text = "1";
                    return;
                }
                else if (nP > 1000)
                {
                    textBoxX_BOTTOMP.Text = "1000";
                    return;
                }

                int nCur = (int)(desc.fBotmPercent+0.1f);
                if (nCur != nP)
                {
                    desc.fBotmPercent = (float)nP;
                    SkyBox.Data = desc;
                    CommandHelper.SetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, SkyBox.Handle, desc);
                }
                hScrollBar_BOTTOMP.Value = nP;
            }
            catch
            {
            }
        }

        private void button_CreateSkyBox_Click(object sender, EventArgs e)
        {
            // A sky box can only be added under the top sky system, so without one the click does
            // nothing.
            KEnvEffect SkySystem = KEnvironmentManager.Instance.GetTopEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SYSTEM) as KEnvEffect;
            if (SkySystem == null)
            {
                return;
            }
            KEnvironmentManager.Instance.AddNewEnvEffect(this, SkySystem, EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, true);
            // Loads the new sky box's values into the controls.
            FillCtl();
        }

        private void button_DeleteSkyBox_Click(object sender, EventArgs e)
        {
            // Removes the first sky box found under the top sky system; if either is missing,
            // nothing happens.
            KEnvEffect SkySystem = KEnvironmentManager.Instance.GetTopEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SYSTEM) as KEnvEffect;
            if (SkySystem == null)
            {
                return;
            }
            KEnvEffect SkyBox = GetSkyBox();
            if (SkyBox == null)
            {
                return;
            }
            KEnvironmentManager.Instance.RemoveEnvEffect(this, SkySystem, SkyBox, true);
            // FillCtl returns early unless another sky box remains, in which case it loads that
            // one.
            FillCtl();
        }

        /// <summary>
        /// Preview path for colour changes from either dialog. The Tag set on the dialog comes back
        /// in the event args and selects which colour to write.
        /// </summary>
        private void AfterColorChangeEvent(object sender, EditorControl.ColorChangeEventArgs e)
        {
            if (e.Tag != null)
            {
                KG3DENVEFFSKYBOX_MDO Mdo = (KG3DENVEFFSKYBOX_MDO)e.Tag;
                this.SetColorToEngine(Mdo, e.NewColor);
            }
        }
        /// <summary>
        /// The target is tested as bit flags, so a value holding both TOPCOLOR and MIDCOLOR would
        /// set both colours to newColor.
        /// </summary>
        private void SetColorToEngine(KG3DENVEFFSKYBOX_MDO Mdo , Color newColor)
        {
           
            KEnvEffect SkyBox = GetSkyBox();
            if (SkyBox == null)
            {
                return;
            }
            KENVEFFSKYBOX_DESCSTRUCT desc = (KENVEFFSKYBOX_DESCSTRUCT)SkyBox.Data;

            if ((Mdo & KG3DENVEFFSKYBOX_MDO.KG3DENVEFFSKYBOX_MDO_TOPCOLOR) != 0)
            {
                desc.d3dc_xrgb_TopColor = (uint)newColor.ToArgb();
            }
            if ((Mdo & KG3DENVEFFSKYBOX_MDO.KG3DENVEFFSKYBOX_MDO_MIDCOLOR) != 0)
            {
                desc.d3dc_xrgb_MidColor = (uint)newColor.ToArgb();
            }

            SkyBox.Data = desc;
            CommandHelper.SetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, SkyBox.Handle, desc);
        }

        /// <summary>
        /// Ends a colour edit. Any close other than OK writes colorOld back to the engine, undoing
        /// the previewed changes; OK updates only the button and writes nothing to the engine here.
        /// </summary>
        private void CloseColorDialog(object sender, FormClosingEventArgs e)
        {
            try
            {
                EditorControl.ColorPickerDialog dlg = sender as EditorControl.ColorPickerDialog;
                if (dlg == null)
                {
                    return;
                }
                if (dlg.Tag == null)
                {
                    return;
                }
                KG3DENVEFFSKYBOX_MDO Mdo = (KG3DENVEFFSKYBOX_MDO)dlg.Tag;
                if (dlg.DialogResult != DialogResult.OK)
                {
                    this.SetColorToEngine(Mdo, dlg.colorOld);
                }
                else
                {
                    SetButtonColor(Mdo, dlg.colorNew);
                }
                // Removing the flag lets that colour's button open a dialog again.
                m_ColorCtrl.Remove(Mdo);
            }
            catch { };
        }

        /// <summary>
        /// Flags other than the two single colours leave both buttons unchanged.
        /// </summary>
        private void SetButtonColor(KG3DENVEFFSKYBOX_MDO Mdo, Color newColor)
        {
            switch (Mdo)
            {
                case KG3DENVEFFSKYBOX_MDO.KG3DENVEFFSKYBOX_MDO_TOPCOLOR:
                    button_TOPCOL.BackColor = newColor;
                    break;
                case KG3DENVEFFSKYBOX_MDO.KG3DENVEFFSKYBOX_MDO_MIDCOLOR:
                    button_MIDCOl.BackColor = newColor;
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Applies a dragged top value. The engine is written only when NewValue differs from the
        /// stored value, which also absorbs repeated Scroll events at one position. Setting the
        /// text afterwards raises textBoxX_TOPP_TextChanged, which sees the matching stored value
        /// and only re-sets the bar.
        /// </summary>
        private void hScrollBar_TOPP_Scroll(object sender, ScrollEventArgs e)
        {
            int nP = e.NewValue;
            KEnvEffect SkyBox = GetSkyBox();
            if (SkyBox == null)
            {
                return;
            }
            KENVEFFSKYBOX_DESCSTRUCT desc = (KENVEFFSKYBOX_DESCSTRUCT)SkyBox.Data;

            int nCur = (int)(desc.fTopPercent+0.1f);
            if (nCur != nP)
            {
                desc.fTopPercent = (float)nP;
                SkyBox.Data = desc;
                CommandHelper.SetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, SkyBox.Handle, desc);
            }
            textBoxX_TOPP.Text = nP.ToString();

        }

        /// <summary>
        /// Same compare, write and text sync as the top bar, for fTop_MidBlendPercent.
        /// </summary>
        private void hScrollBar_TOPPBLEND_Scroll(object sender, ScrollEventArgs e)
        {
            int nP = e.NewValue;
            KEnvEffect SkyBox = GetSkyBox();
            if (SkyBox == null)
            {
                return;
            }
            KENVEFFSKYBOX_DESCSTRUCT desc = (KENVEFFSKYBOX_DESCSTRUCT)SkyBox.Data;

            int nCur = (int)(desc.fTop_MidBlendPercent + 0.1f);
            if (nCur != nP)
            {
                desc.fTop_MidBlendPercent = (float)nP;
                SkyBox.Data = desc;
                CommandHelper.SetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, SkyBox.Handle, desc);
            }
            textBoxX_TOPPBLEND.Text = nP.ToString();
        }

        /// <summary>
        /// Same compare, write and text sync as the top bar, for fMidPercent.
        /// </summary>
        private void hScrollBar_MIDP_Scroll(object sender, ScrollEventArgs e)
        {
            int nP = e.NewValue;
            KEnvEffect SkyBox = GetSkyBox();
            if (SkyBox == null)
            {
                return;
            }
            KENVEFFSKYBOX_DESCSTRUCT desc = (KENVEFFSKYBOX_DESCSTRUCT)SkyBox.Data;

            int nCur = (int)(desc.fMidPercent + 0.1f);
            if (nCur != nP)
            {
                desc.fMidPercent = (float)nP;
                SkyBox.Data = desc;
                CommandHelper.SetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, SkyBox.Handle, desc);
            }
            textBoxX_MIDP.Text = nP.ToString(); 
        }

        /// <summary>
        /// Same compare, write and text sync as the top bar, for fMid_BotmBlendPercent.
        /// </summary>
        private void hScrollBar_MIDPBLEND_Scroll(object sender, ScrollEventArgs e)
        {
            int nP = e.NewValue;
            KEnvEffect SkyBox = GetSkyBox();
            if (SkyBox == null)
            {
                return;
            }
            KENVEFFSKYBOX_DESCSTRUCT desc = (KENVEFFSKYBOX_DESCSTRUCT)SkyBox.Data;

            int nCur = (int)(desc.fMid_BotmBlendPercent + 0.1f);
            if (nCur != nP)
            {
                desc.fMid_BotmBlendPercent = (float)nP;
                SkyBox.Data = desc;
                CommandHelper.SetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, SkyBox.Handle, desc);
            }
            textBoxX_MIDPBLEND.Text = nP.ToString();

        }

        /// <summary>
        /// Same compare, write and text sync as the top bar, for fBotmPercent; this bar's minimum
        /// of 1 matches the text box clamp.
        /// </summary>
        private void hScrollBar_BOTTOMP_Scroll(object sender, ScrollEventArgs e)
        {
            int nP = e.NewValue;
            KEnvEffect SkyBox = GetSkyBox();
            if (SkyBox == null)
            {
                return;
            }
            KENVEFFSKYBOX_DESCSTRUCT desc = (KENVEFFSKYBOX_DESCSTRUCT)SkyBox.Data;

            int nCur = (int)(desc.fBotmPercent + 0.1f);
            if (nCur != nP)
            {
                desc.fBotmPercent = (float)nP;
                SkyBox.Data = desc;
                CommandHelper.SetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, SkyBox.Handle, desc);
            }
            textBoxX_BOTTOMP.Text = nP.ToString(); 
        }

    }
}
