/*
 * Drives terrain editing from a small tool window. Each toolbar button first puts the editor into
 * its terrain state through PlotDataManager, then hands a mode number to the engine's terrain
 * object. Two further buttons export or import a height map file through file dialogs. Showing the
 * window repeats the Up button's two calls, so it opens in that mode, and closing it moves the
 * editor back to its select state.
 */
using MovieEditor2005.DataLayer;
using System;
using System.Windows.Forms;

namespace MovieEditor2005
{
    public partial class TerrainForm : DevComponents.DotNetBar.Office2007Form
    {
        //----------------------------------------------------------------------
        public TerrainForm()
        {
            InitializeComponent();
        }

        //----------------------------------------------------------------------
        private void buttonItem_Up_Click(object sender, EventArgs e)
        {
            // Up, Down and Flat differ only in the number passed to SetTerrainState: 100, 101 and
            // 102 respectively.
            PlotDataManager.Instance.ChangeMovieEditorState(this, EnumMovieEditorState.MES_TERRAIN, true);
            EngineLayer.atlTerrain.SetTerrainState(100);
        }

        //----------------------------------------------------------------------
        private void buttonItem_Down_Click(object sender, EventArgs e)
        {
            PlotDataManager.Instance.ChangeMovieEditorState(this, EnumMovieEditorState.MES_TERRAIN, true);
            EngineLayer.atlTerrain.SetTerrainState(101);
        }

        //----------------------------------------------------------------------
        private void buttonItem_Flat_Click(object sender, EventArgs e)
        {
            PlotDataManager.Instance.ChangeMovieEditorState(this, EnumMovieEditorState.MES_TERRAIN, true);
            EngineLayer.atlTerrain.SetTerrainState(102);
        }

        //----------------------------------------------------------------------
        private void buttonX_export_Click(object sender, EventArgs e)
        {
            // The dialog is limited to .r32 files and starts in EditorLayer.SourcesDir. Clearing
            // FileName keeps the previous choice from being offered again.
            this.saveFileDialog1.Filter = "32位浮点高度文件(*.r32)|*.r32";
            this.saveFileDialog1.InitialDirectory = EditorLayer.SourcesDir;
            this.saveFileDialog1.FileName = "";
            if (this.saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Guards against an OK result that still carries no file name, so the engine is only
            // called with a non-empty path.
            if(this.saveFileDialog1.FileName == "")
            {
                return;
            }
            EngineLayer.atlTerrain.ExportHeightMap(this.saveFileDialog1.FileName);
        }

        //----------------------------------------------------------------------
        private void buttonX_import_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Filter = "32位浮点高度文件(*.r32)|*.r32";
            this.openFileDialog1.Multiselect = false;
            this.openFileDialog1.FileName = "";
            this.openFileDialog1.InitialDirectory = EditorLayer.SourcesDir;
            if (this.openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            if(this.openFileDialog1.FileName == "")
            {
                return;
            }
            EngineLayer.atlTerrain.ImportHeightMap(this.openFileDialog1.FileName);
        }

        //----------------------------------------------------------------------
        private void TerrainForm_Shown(object sender, EventArgs e)
        {
            // Same pair of calls as the Up button, so the engine starts in mode 100 whenever the
            // window appears.
            PlotDataManager.Instance.ChangeMovieEditorState(this, EnumMovieEditorState.MES_TERRAIN, true);
            EngineLayer.atlTerrain.SetTerrainState(100);
        }

        //----------------------------------------------------------------------
        private void TerrainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only the editor state is switched back here; no terrain mode number is sent on
            // close.
            PlotDataManager.Instance.ChangeMovieEditorState(this, EnumMovieEditorState.MES_SELECT, true);
        }
         
    }
}
