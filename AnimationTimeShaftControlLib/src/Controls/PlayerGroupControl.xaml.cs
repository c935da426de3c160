/*
 * Shows a player group: a header with the group's name and the shared player group context menu,
 * above a stack panel of sequence group controls. Callers add, remove or clear those controls, and
 * the stack panel lays them out in insertion order.
 */
using AnimationTimeShaftControlLib.Elements;
using AnimationTimeShaftControlLib.Utils;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace AnimationTimeShaftControlLib.Controls
{
    /// <summary>
    /// PlayerGroupControl.xaml 的交互逻辑
    /// </summary>
    public partial class PlayerGroupControl : UserControl
    {
        //==========================
        PlayerGroupElement currentPlayerGroupElement;

        //==========================
        #region Public
        public PlayerGroupControl(PlayerGroupElement playerGroupElement)
        {
            this.currentPlayerGroupElement = playerGroupElement;

            this.InitializeComponent();

            this.Init();
        }
        #endregion
        //==========================
        #region Private
        void Init()
        {
            Helper.InitTextBlock(headerTextBlock);

            InitContextMenu();

            // One pixel above and below separates adjacent groups.
            this.Margin = new Thickness(0, 1, 0, 1);

            headerStackPanel.Height = GraphSetting.SequenceGroupDefaultHeight;
        }

        void InitContextMenu()
        {
            // The menu is the graph manager's shared instance and is attached to the header only.
            headerStackPanel.ContextMenu = currentPlayerGroupElement.CurrentGraphManager.PlayerGroupContextMenu;
        }

        internal void Uninit()
        {
            // UpdateHeader must not run after this, because it would pass a null element to the
            // helper.
            currentPlayerGroupElement = null;
        }

        //==========================
        internal void UpdateHeader()
        {
            Helper.UpdateNameTextBlock(headerTextBlock, currentPlayerGroupElement);
        }

        //==========================
        #region Operate Sequence Group
        internal void AddSequenceGroupControl(SequenceGroupControl sequenceGroupControl)
        {
            sequenceGroupStackPanel.Children.Add(sequenceGroupControl);
        }

        internal void RemoveSequenceGroupControl(SequenceGroupControl sequenceGroupControl)
        {
            sequenceGroupStackPanel.Children.Remove(sequenceGroupControl);
        }

        internal void ClearSequenceGroupControl()
        {
            // Clears the panel only; the removed controls and their elements are not uninitialized
            // here.
            sequenceGroupStackPanel.Children.Clear();
        }

        #endregion
        //==========================

        #endregion
    }
}
