/*
 * Binds an actor's object to CustomPropertyGrid using the shipped property template. It checks
 * that edits made through the grid's property descriptors reach the object and that each edit
 * notifies the registered views.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using MovieEditor2005;
using MovieEditor2005.DataLayer;
using MovieEditor2005.Property;
using Xunit;

namespace Tests.Movie
{
    /// <summary>
    /// Shares the "Movie" collection so it never runs alongside other tests using the singleton
    /// manager.
    /// </summary>
    [Collection("Movie")]
    public class PropertyGridTests : MovieTestBase
    {
        [Fact]
        public void PropertyGrid_ListsTemplateRows_AndWritesEditsBack()
        {
            // the template shipped beside the program
            PropertyTemplate.Instance.Load(Path.Combine(Path.GetDirectoryName(typeof(PropertyTemplate).Assembly.Location), "Config", "PropertyTemplate.tab"));
            KElement element = AddElement(EnumObjectType.MOT_ACTOR, "演员", 1);
            CustomPropertyGrid grid = new CustomPropertyGrid();
            Manager.AddView(grid);
            try
            {
                grid.AttchPropertyGrid(element.MovieObject, "演员", false);
                CustomClassEx rows = grid.SelectedClass;
                Assert.Equal(20, rows.Count);
                // The descriptors are fetched the way a PropertyGrid fetches them, through
                // ICustomTypeDescriptor, so setting them exercises the grid's write-back path.
                PropertyDescriptor[] props = ((ICustomTypeDescriptor)rows).GetProperties(new Attribute[0]).Cast<PropertyDescriptor>().ToArray();
                PropertyDescriptor name = props.Single(p => p.DisplayName == "名称");
                Assert.Equal("演员", name.GetValue(rows));

                name.SetValue(rows, "主角");
                // InitTrans is split into several rows; this picks its Y component under the 位置
                // category.
                props.Single(p => ((CustomPropertyDescriptor)p).Property.Type == (int)EnumPropertyType.EPT_Object_InitTrans && p.Category == "位置" && p.DisplayName == "Y").SetValue(rows, 6f);

                Assert.Equal("主角", element.MovieObject.Text);
                Assert.Equal(6f, ((KTRSValue)element.MovieObject[EnumPropertyType.EPT_Object_InitTrans]).TranY);
                // X keeps the 1 given by AddElement, so only the edited component changes.
                Assert.Equal(1f, ((KTRSValue)element.MovieObject[EnumPropertyType.EPT_Object_InitTrans]).TranX);
                Assert.All(View.Of(ViewEventId.ValueChanged), e => Assert.Same(element.MovieObject, e.Param1));
                // One ValueChanged per edit, two in all.
                Assert.Equal(2, View.Of(ViewEventId.ValueChanged).Count);
            }
            finally
            {
                // Detaching the grid keeps it from receiving notifications in later tests that
                // share the manager.
                Manager.RemoveView(grid);
            }
            Assert.Empty(Dialogs);
        }
    }
}
