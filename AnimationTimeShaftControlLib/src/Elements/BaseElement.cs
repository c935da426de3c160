/*
 * Serves as the base for timeline elements, holding the id, name, render position and width, their
 * logical counterparts, and flags for activation, selection, visibility and removal. The flag and
 * name setters store a value only when it changes and then call an overridable Handle...Changed
 * hook, which is skipped once Uninit has run. Persistence goes through a dictionary: GetData and
 * SetData read and write named entries, subclasses add their own keys, and Save and Load wrap them
 * with Helper's serializer. The Update... methods convert between render and logical values
 * through a graph manager.
 */
using System.Collections.Generic;
using System.Windows;
using AnimationTimeShaftControlLib.Managers;
using AnimationTimeShaftControlLib.Utils;
using Helper = AnimationTimeShaftControlLib.Utils.Helper;


namespace AnimationTimeShaftControlLib.Elements
{
    public class BaseElement
    {
        protected int id;
        protected double width;
        protected double logicalWidth;
        protected string name;
        protected object data;
        protected Point centerPosition;
        protected Point logicalPosition;
        protected bool activated;
        protected bool selected;
        /// <summary>
        /// Set by Uninit; once it is true, the setters still store values but no longer call the
        /// change hooks.
        /// </summary>
        protected bool uninited = false;
        protected bool visible = true;
        protected bool canRemove = true;

        internal BaseElement(int id)
        {
            this.id = id;
        }

        public object Data
        {
            get { return data; }
            set { data = value; }
        }

        public virtual Point CenterPosition
        {
            get { return centerPosition; }
            set { centerPosition = value; }
        }

        public virtual Point LogicalPosition
        {
            get { return logicalPosition; }
            set { logicalPosition = value; }
        }

        public bool Uninited
        {
            get { return uninited; }
        }

        public double Width
        {
            get { return width; }
        }

        public int ID { get { return id; } internal set { id = value; } }
        public bool Activated { get { return activated; } set { if (activated != value) { activated = value; if (!uninited) HandleActivatedChanged(); } } }
        public bool Selected { get { return selected; } set { if (selected != value) { selected = value; if (!uninited) HandleSelectedChanged(); } } }
        public string Name { get { return name; } set { if (name != value) { name = value; if (!uninited) HandleNameChanged(); } } }
        public bool Visible { get { return visible; } set { if (visible != value) { visible = value; if (!uninited) HandleVisibleChanged(); } } }
        public bool CanRemove { get { return canRemove; } set { canRemove = value; } }

        protected virtual void HandleActivatedChanged()
        {
        }

        protected virtual void HandleSelectedChanged()
        {
        }

        protected virtual void HandleNameChanged()
        {
        }

        protected virtual void HandleVisibleChanged()
        {
        }

        internal virtual void Load(byte[] buffer)
        {
            // The as-cast gives null when the deserialized object is not a Dictionary<string,
            // object>, and SetData receives that null.
            var p = Helper.DeserializeData(buffer) as Dictionary<string, object>;
            SetData(p);
        }

        internal virtual byte[] Save()
        {
            var p = GetData();
            var buffer = Helper.SerializeData(p);
            return buffer;
        }

        /// <summary>
        /// The keys must match those written by GetData; a missing key or a value of another type
        /// makes these casts throw.
        /// </summary>
        internal virtual void SetData(Dictionary<string, object> elementData)
        {
            id = (int)elementData["id"];
            centerPosition = (Point)elementData["centerPosition"];
            logicalPosition = (Point)elementData["logicalPosition"];
        }

        internal virtual Dictionary<string, object> GetData()
        {
            var p = new Dictionary<string, object>();
            p["id"] = id;
            p["centerPosition"] = centerPosition;
            p["logicalPosition"] = logicalPosition;
            return p;
        }

        /// <summary>
        /// Point is a value type held in a field, so X and Y can be assigned in place; through the
        /// CenterPosition property only a copy would change.
        /// </summary>
        protected void UpdateLogicalPosition(GraphManager graphManager)
        {
            logicalPosition.X = Helper.RenderValue2LogicalValue(graphManager, centerPosition.X);
            logicalPosition.Y = Helper.RenderValue2LogicalValue(graphManager, centerPosition.Y);
        }

        protected void UpdateCenterPosition(GraphManager graphManager)
        {
            centerPosition.X = Helper.LogicalValue2RenderValue(graphManager, logicalPosition.X);
            centerPosition.Y = Helper.LogicalValue2RenderValue(graphManager, logicalPosition.Y);
        }

        protected void UpdateWidth(GraphManager graphManager)
        {
            width = Helper.LogicalValue2RenderValue(graphManager, logicalWidth);
        }

        protected void UpdateLogicalWidth(GraphManager graphManager)
        {
            logicalWidth = Helper.RenderValue2LogicalValue(graphManager, width);
        }

        internal virtual void ClearData()
        {
        }

        /// <summary>
        /// The overrides shown check uninited first and call this last, so their cleanup still runs
        /// while the flag is false.
        /// </summary>
        internal virtual void Uninit()
        {
            uninited = true;
        }

        public virtual void RefreshControl()
        {
        }
    }
}
