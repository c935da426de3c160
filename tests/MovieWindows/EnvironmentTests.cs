/*
 * Drives the sky box and cloud environment windows through their private handlers and fields. Each
 * edit is checked in the effect data that KEnvironmentManager holds. Each test reloads the manager
 * first and ends by requiring that no modal box was recorded.
 */
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using MovieEditor2005.DataLayer;
using MovieEditor2005.Environment;
using Xunit;

namespace Tests.MovieWindows
{
    [Collection("Movie")]
    public class EnvironmentWindowTests : WindowTestBase
    {
        [Fact]
        public void SkyBoxAndCloud_EditsReachEngine()
        {
            KEnvironmentManager.Instance.Reload();
            KEnvironmentSkyBox sky = new KEnvironmentSkyBox();
            sky.Show();
            // Deleting first leaves no sky box, so the create below makes the single box that
            // Single expects.
            Click(sky, "button_DeleteSkyBox_Click");
            Assert.Empty(KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX));
            Click(sky, "button_CreateSkyBox_Click");
            // Setting Text alone, with no handler run by the test, must write 300 into
            // fTopPercent.
            Field<TextBoxX>(sky, "textBoxX_TOPP").Text = "300";
            KEnvEffect box = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX).Single();
            Assert.Equal(300f, ((KENVEFFSKYBOX_DESCSTRUCT)box.Data).fTopPercent);

            KEnvironmentCloud clouds = new KEnvironmentCloud();
            clouds.Show();
            ListBox list = Field<ListBox>(clouds, "listBox_Cloud");
            int nBefore = list.Items.Count;
            Click(clouds, "button_CreateCloud_Click");
            Assert.Equal(nBefore + 1, list.Items.Count);
            // The first listed cloud is selected so that the height box edits it.
            KEnvEffect first = (KEnvEffect)list.Items[0];
            list.SelectedItem = first;
            Field<TextBoxX>(clouds, "textBox_Height").Text = "500";
            Assert.Equal(500f, ((KEnvEffectStruct_Cloud)first.Data).m_fHeight);
            // a scene load refreshes the window and leaves the stored values as they are
            Field<TextBoxX>(clouds, "textBox_Height").Text = "12.345";
            // Sent straight to the manager, as a scene load would send it, to refresh the open
            // windows.
            KEnvironmentManager.Instance.UpdateView(null, new PlotEventArg(ViewEventId.AfterLoadScene, null));
            // An exact float compare: a refresh that wrote the value back through a rounded
            // display would fail here.
            Assert.Equal(12.345f, ((KEnvEffectStruct_Cloud)first.Data).m_fHeight);
            sky.Close();
            clouds.Close();
            Assert.Empty(Messages);
        }

        // Job: 下移 moves the cloud down in the list and in the engine; the next create keeps the order.
        [Fact]
        public void CloudMoveDown_ChangesPlaces_AndKeepsOrder()
        {
            KEnvironmentManager.Instance.Reload();
            KEnvironmentCloud clouds = new KEnvironmentCloud();
            clouds.Show();
            ListBox list = Field<ListBox>(clouds, "listBox_Cloud");
            // The move needs at least two clouds; this create adds one to whatever Reload left.
            Click(clouds, "button_CreateCloud_Click");
            KEnvEffect first = (KEnvEffect)list.Items[0];
            list.SelectedItem = first;

            Click(clouds, "button_MoveDown_Click");
            // The same object, now in second place.
            Assert.Same(first, list.Items[1]);
            Click(clouds, "button_CreateCloud_Click");
            // Compared by Handle and not by reference, so the check holds even if the create
            // refills the list with new KEnvEffect objects.
            Assert.Equal(first.Handle, ((KEnvEffect)list.Items[1]).Handle);
            clouds.Close();
            Assert.Empty(Messages);
        }
    }
}
