/*
 * Modal dialog that gathers a look-at setup: a bind type from three radio buttons, a target object
 * picked from the scene, and, for bone or socket binds, a bind name picked on that object. The
 * three fields at the bottom hold this state, and the radio handlers, pickers and both DoModel
 * overloads read or write them. Each DoModel shows the dialog, and only btnOK_Click closes it with
 * OK after checking the fields, so results are read only after that check.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Collections.Generic;

using KMovieEngine;

using MovieEditor2005.DataLayer;
using MovieEditor2005.Property;

namespace MovieEditor2005
{
    public partial class ActorLookAtPanel : Office2007Form
    {

        public ActorLookAtPanel()
        {
            InitializeComponent();

            // The designer checks the origin radio button before hooking its handler, so no event
            // sets the type; this line makes the field match that button.
            m_nBindType = (int)CharacterBindType.BindNone;
            // -1 marks "no object chosen", which btnOK_Click refuses.
            m_nLookAtObjectID = -1;
            m_lookAtBindName = "";
        }

        private void button_SelectObjForBind_MouseClick(object sender, MouseEventArgs e)
        {
            List<EnumObjectType> arrObjType = new List<EnumObjectType>
            { 
                EnumObjectType.MOT_ACTOR,
                EnumObjectType.MOT_PLAYER,
                EnumObjectType.MOT_POINTLIGHT,
            };

            ObjSelectEditor formObjSelect = new ObjSelectEditor(arrObjType);

            if (formObjSelect.bSelectSuccess == false)
            {
                return;

            }

            // Rejects picking the ID already stored; the uint and int compare as long, so a stored
            // -1 never matches.
            if ( formObjSelect.SelectedElementID != uint.MaxValue && formObjSelect.SelectedElementID == this.m_nLookAtObjectID )
            {
                String strText = "目标跟源不能是同一个";

                MessageBox.Show(strText);
                return;
            }

            // In the default unchecked context, uint.MaxValue casts to -1, so that selection reads
            // as "no object" to btnOK_Click.
            m_nLookAtObjectID = (int)formObjSelect.SelectedElementID;
            KElement element = PlotDataManager.Instance.PlotData.GetElement(formObjSelect.SelectedElementID);

            this.textBoxBindObjectName.Text = element.MovieObject.Text;
        }
 
        public bool DoModel(uint elementId, ref List<KValue> listValues, ref string strText)
        {
            // The element here is the source the action belongs to, used only for the caption; if
            // it is missing the dialog is never shown.
            KElement element = PlotDataManager.Instance.PlotData.GetElement(elementId);

            if ( null == element )
            {
                return false;
            }
           
            DialogResult dr = this.ShowDialog();

            if (DialogResult.OK == dr)
            {
                KValue kvBindType = new KValue(EnumPropertyType.EPT_Action_LookAt_BindType, this.m_nBindType);

                // Values are appended, not replacing earlier entries, in the fixed order bind
                // type, object, bind name.
                listValues.Add(kvBindType);

                KValue kvLookAtObj = new KValue(EnumPropertyType.EPT_Action_LookAt_Object, this.m_nLookAtObjectID);

                listValues.Add(kvLookAtObj);

                KValue kvBindName = new KValue(EnumPropertyType.EPT_Action_LookAt_BindName, this.m_lookAtBindName);

                listValues.Add(kvBindName);

                // The caption is the action prefix plus the source's resource name, e.g. a
                // resource "hero" gives prefix + "_[hero]".
                strText = Helper.GetActionPrefix(EnumActionType.EAT_LookAt) + "_[" + element.MovieObject.ResourceName + "]";

                return true;
            }

            return false;

        }

        public bool DoModel(ref int bindType, ref int bindObj, ref string bindName)
        {
            // Checking a button raises its handler, which sets m_nBindType; BindNone needs no
            // event because the constructor already set it. An unknown value leaves the radio
            // buttons as they are.
            switch(bindType)
            {
                case (int)CharacterBindType.BindBone:
                    this.btnRatioBone.Checked = true;
                    break;
                case (int)CharacterBindType.BindSocket:
                    this.btnRatioSocket.Checked = true;
                    break;
                case (int)CharacterBindType.BindNone:
                    this.btnRatioOrg.Checked = true;
                    break;
            }

            KElement element = PlotDataManager.Instance.PlotData.GetElement((uint)bindObj);

            // On a missing object it returns before showing the dialog, leaving the ref values as
            // they came in.
            if (null == element)
            {
                return false;
            }

            this.m_nLookAtObjectID = bindObj;
 
            this.textBoxBindObjectName.Text = element.MovieObject.Text;
            this.textBoxBind.Text = bindName;
            this.m_lookAtBindName = bindName;
 
            DialogResult dr = this.ShowDialog();

            // On cancel the ref values stay unchanged even if the user edited the fields.
            if ( dr != DialogResult.OK )
            {
                return false;
            }

            
            bindType = this.m_nBindType;
            bindObj = this.m_nLookAtObjectID;
            bindName = this.m_lookAtBindName;
           
            return true;
        }


        private void btnOK_Click(object sender, EventArgs e)
        {
            if (-1 == m_nLookAtObjectID)
            {
                 MessageBox.Show("没有选择有效的MovieObject");

                 return;
            }

            // A bone or socket bind needs a name; the origin bind needs none.
            if ( m_nBindType != (int)CharacterBindType.BindNone && "" == m_lookAtBindName)
            {
                MessageBox.Show("没有选择有效的绑定位置");

                return;
            }

            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonSelectBindLoc_Click(object sender, EventArgs e)
        {
            // With no object chosen, the pickers get (uint)-1, which is 4294967295.
            switch (this.m_nBindType)
            {
                case (int)CharacterBindType.BindBone:

                    BoneSelectPlane boneSelPanel = new BoneSelectPlane((uint)m_nLookAtObjectID);
                    if (boneSelPanel.ShowDialog() == DialogResult.OK)
                    {
                        string currentBone = boneSelPanel.SelectedBone;
                        this.textBoxBind.Text = EditorConfig.Instance.GetBoneReadableName(currentBone);
                        // The text box shows a readable name while the field keeps the raw bone
                        // name that DoModel returns.
                        this.m_lookAtBindName = currentBone;
                    }

                    break;
                case (int)CharacterBindType.BindSocket:
                    SocketSelectPanel socketSelPanel = new SocketSelectPanel((uint)m_nLookAtObjectID);

                    if (socketSelPanel.ShowDialog() == DialogResult.OK)
                    {
                        string currentSocket = socketSelPanel.SocketName;
                        this.textBoxBind.Text = EditorConfig.Instance.GetBoneReadableName(currentSocket);
                        this.m_lookAtBindName = currentSocket;
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// These handlers run on both check and uncheck and ignore which, so m_nBindType holds the
        /// type set by whichever handler ran last.
        /// </summary>
        private void btnRatioBone_CheckedChanged(object sender, EventArgs e)
        {
            m_nBindType = (int)CharacterBindType.BindBone;

            this.buttonSelectBindLoc.Enabled = true;
        }

        private void btnRatioSocket_CheckedChanged(object sender, EventArgs e)
        {
            m_nBindType = (int)CharacterBindType.BindSocket;

            this.buttonSelectBindLoc.Enabled = true;
        }

        private void btnRatioOrg_CheckedChanged(object sender, EventArgs e)
        {
            m_nBindType = (int)CharacterBindType.BindNone;

            // The origin bind has no bone or socket to choose, so the picker button is disabled.
            this.buttonSelectBindLoc.Enabled = false;
        }

        private int m_nBindType;
        private int m_nLookAtObjectID;
        private string m_lookAtBindName;
    }
}
