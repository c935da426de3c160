/*
 * Models a property sheet for a PropertyGrid. CustomClass is a collection of CustomProperty items
 * and exposes them through ICustomTypeDescriptor, creating one CustomPropertyDescriptor for each
 * visible item. Edits are not written to data directly: the descriptor looks up handlers by name
 * in the owner's event table and calls PropertyChange, then PropertyAfterChange. CustomEditor
 * handles the "..." button by calling the owner's CustomEditValue handler. Subclasses supply the
 * event table through SetEvents, keyed by the delegate type names as strings.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace MovieEditor2005.Property
{
    /// <summary>
    /// 属性表中值的编辑方式（属性模板中按名字填写）
    /// </summary>
    public enum enumValueType
    {
        /// <summary>
        /// Default editing: the grid edits the value in place with no extra editor attribute.
        /// </summary>
        VT_TEXTBOX,
        /// <summary>
        /// AddEditor attaches CustomEditor for this kind, so the grid shows a "..." button.
        /// </summary>
        VT_CUSTOMEDITOR,
    }

    public class PropertyChangeEventArgs : EventArgs
    {
        public object newvalue;

        public PropertyChangeEventArgs(object newValue)
        {
            newvalue = newValue;
        }
    }

    public class PropertyAfterChangeEventArgs : EventArgs
    {
        public object value;

        public PropertyAfterChangeEventArgs(object value)
        {
            this.value = value;
        }
    }

    public class CustomEditorEventArgs : EventArgs
    {
        public object value;

        public CustomEditorEventArgs(object value)
        {
            this.value = value;
        }
    }

    public class TreeValueEventArgs : EventArgs
    {
        public object value;
    }

    /// <summary>
    /// The handlers are stored in the owner's Hashtable under these delegate type names as string
    /// keys, and looked up by exactly those strings.
    /// </summary>
    public delegate void PropertyChangeEventHandler(CustomProperty sender, PropertyChangeEventArgs e);
    public delegate void PropertyAfterChangeEventHandler(CustomProperty sender, PropertyAfterChangeEventArgs e);
    /// <summary>
    /// Returns the edited value; null means cancelled, and CustomEditor then keeps the old value.
    /// </summary>
    public delegate object CustomEditValueEventHandler(CustomProperty sender, CustomEditorEventArgs e);
    public delegate object TreeValueEventHandler(CustomClass sender, TreeValueEventArgs e);

    /// <summary>
    /// 属性表中的一项
    /// </summary>
    public class CustomProperty
    {
        /// <summary>
        /// SetValue and EditValue reach the event handlers through this back-reference, so it must
        /// be set for every property shown in a grid.
        /// </summary>
        private CustomClass m_Owner;
        private string m_ID;
        private int m_nType;
        private string m_Name;
        private object m_Value;
        private bool m_bReadOnly;
        private bool m_bVisible;
        /// <summary>
        /// The shorter constructor leaves a text-box editor and an empty category.
        /// </summary>
        private enumValueType m_ValueType = enumValueType.VT_TEXTBOX;
        private string m_Category = string.Empty;

        public CustomProperty(CustomClass owner, string id, int type, string name, object value, bool readOnly, bool visible)
        {
            m_Owner = owner;
            m_ID = id;
            m_nType = type;
            m_Name = name;
            m_Value = value;
            m_bReadOnly = readOnly;
            m_bVisible = visible;
        }

        public CustomProperty(CustomClass owner, string id, int type, string name, object value, bool readOnly, bool visible, enumValueType vt, string category)
            : this(owner, id, type, name, value, readOnly, visible)
        {
            m_ValueType = vt;
            m_Category = category;
        }

        public CustomClass Owner { get { return m_Owner; } }
        public string ID { get { return m_ID; } }
        public int Type { get { return m_nType; } }
        public string Name { get { return m_Name; } }
        /// <summary>
        /// The setter changes only this item; SetValue uses it only when no change handler is
        /// registered.
        /// </summary>
        public object Value { get { return m_Value; } set { m_Value = value; } }
        public bool ReadOnly { get { return m_bReadOnly; } }
        /// <summary>
        /// GetProperties rereads this on every call, so a change takes effect the next time the
        /// grid asks for properties.
        /// </summary>
        public bool Visible { get { return m_bVisible; } set { m_bVisible = value; } }
        public enumValueType ValueType { get { return m_ValueType; } }
        public string Category { get { return m_Category; } }
        public bool IsCanHideNode { get; set; }
        /// <summary>
        /// Compared in ShouldSerializeValue. When it is null, any non-null value counts as changed,
        /// which the grid shows in bold.
        /// </summary>
        public object DefaultValue { get; set; }
    }

    /// <summary>
    /// 一组属性项，以ICustomTypeDescriptor的形式交给PropertyGrid
    /// </summary>
    public class CustomClass : CollectionBase, ICustomTypeDescriptor
    {
        /// <summary>
        /// Keyed by delegate type name; SetEvents may replace it with null, which GetEvent allows
        /// for.
        /// </summary>
        private Hashtable m_Events = new Hashtable();

        public string ID { get; set; }
        public string DisplayValue { get; set; }

        public CustomProperty this[int index]
        {
            get { return (CustomProperty)List[index]; }
        }

        public void Add(CustomProperty property)
        {
            List.Add(property);
        }

        protected void SetEvents(Hashtable events)
        {
            m_Events = events;
        }

        /// <summary>
        /// Returns null when the table is null, the key is missing or the stored value is not a
        /// Delegate.
        /// </summary>
        internal Delegate GetEvent(string name)
        {
            return m_Events == null ? null : m_Events[name] as Delegate;
        }

        public override string ToString()
        {
            // This text appears wherever the object is itself shown as a value; a null
            // DisplayValue becomes an empty string.
            return DisplayValue ?? string.Empty;
        }

        public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
        public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
        public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
        public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
        public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
        /// <summary>
        /// With no default property, the grid selects no row when an object is first shown.
        /// </summary>
        public PropertyDescriptor GetDefaultProperty() { return null; }
        public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
        public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
        public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
        /// <summary>
        /// Every descriptor reads from its own CustomProperty, so this object owns all values.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd) { return this; }

        public PropertyDescriptorCollection GetProperties()
        {
            return ((ICustomTypeDescriptor)this).GetProperties(new Attribute[0]);
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            ArrayList list = new ArrayList();
            // Items are visited in insertion order, which gives the order in which descriptors are
            // created.
            for (int i = 0; i < Count; i++)
            {
                CustomProperty cp = this[i];
                // Hidden items get no descriptor, but they stay in the collection, so the indexes
                // seen by this[int] do not shift.
                if (cp.Visible)
                    list.Add(new CustomPropertyDescriptor(ref cp, attributes));
            }
            // ToArray with a type argument produces the typed PropertyDescriptor[] that the
            // collection constructor needs.
            return new PropertyDescriptorCollection((PropertyDescriptor[])list.ToArray(typeof(PropertyDescriptor)));
        }
    }

    /// <summary>
    /// 把属性项的读写交给所属CustomClass的事件：先PropertyChange（由它提交修改），再AfterChange
    /// </summary>
    public class CustomPropertyDescriptor : PropertyDescriptor
    {
        private CustomProperty m_Property;

        /// <summary>
        /// The descriptor name joins type, ID and name. For example, type 3, ID "12" and name "Pos"
        /// give "3_12_Pos", so items sharing a display name still get different names.
        /// </summary>
        public CustomPropertyDescriptor(ref CustomProperty property, Attribute[] attrs)
            : base(property.Type + "_" + property.ID + "_" + property.Name, AddEditor(property, attrs))
        {
            m_Property = property;
        }

        /// <summary>
        /// Static because it runs inside the base-constructor call, before any field is set. A null
        /// attrs array becomes empty, and the custom editor attribute is appended after the
        /// caller's attributes.
        /// </summary>
        private static Attribute[] AddEditor(CustomProperty property, Attribute[] attrs)
        {
            ArrayList list = new ArrayList(attrs ?? new Attribute[0]);
            if (property.ValueType == enumValueType.VT_CUSTOMEDITOR)
                list.Add(new EditorAttribute(typeof(CustomEditor), typeof(UITypeEditor)));
            return (Attribute[])list.ToArray(typeof(Attribute));
        }

        public CustomProperty Property { get { return m_Property; } }
        public override Type ComponentType { get { return typeof(CustomClass); } }
        public override bool IsReadOnly { get { return m_Property.ReadOnly; } }
        /// <summary>
        /// The runtime type of the current value decides the grid's converter and editor; a null
        /// value is treated as string.
        /// </summary>
        public override Type PropertyType { get { return m_Property.Value == null ? typeof(string) : m_Property.Value.GetType(); } }
        public override string DisplayName { get { return m_Property.Name; } }
        public override string Category { get { return m_Property.Category; } }
        /// <summary>
        /// Reset is disabled, so the grid offers no "reset" for any item.
        /// </summary>
        public override bool CanResetValue(object component) { return false; }
        public override void ResetValue(object component) { }
        public override bool ShouldSerializeValue(object component) { return !Equals(m_Property.Value, m_Property.DefaultValue); }
        public override object GetValue(object component) { return m_Property.Value; }

        /// <summary>
        /// When a change handler exists, it alone commits the value and Value is not written here.
        /// The after-change handler still runs afterwards with the value the grid passed, whatever
        /// the change handler did.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            PropertyChangeEventHandler change = m_Property.Owner.GetEvent("PropertyChangeEventHandler") as PropertyChangeEventHandler;
            if (change != null)
                change(m_Property, new PropertyChangeEventArgs(value));
            else
                m_Property.Value = value;
            PropertyAfterChangeEventHandler after = m_Property.Owner.GetEvent("PropertyAfterChangeEventHandler") as PropertyAfterChangeEventHandler;
            if (after != null)
                after(m_Property, new PropertyAfterChangeEventArgs(value));
        }
    }

    /// <summary>
    /// 点"..."时把编辑交给所属CustomClass的CustomEditValue事件（各种选择窗口），返回null为取消
    /// </summary>
    public class CustomEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal style makes the grid show the "..." button, which calls EditValue.
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without a context, or with a descriptor from elsewhere, the value is returned
            // unchanged.
            CustomPropertyDescriptor descriptor = context == null ? null : context.PropertyDescriptor as CustomPropertyDescriptor;
            if (descriptor == null)
                return value;
            CustomEditValueEventHandler handler = descriptor.Property.Owner.GetEvent("CustomEditValueEventHandler") as CustomEditValueEventHandler;
            if (handler == null)
                return value;
            object result = handler(descriptor.Property, new CustomEditorEventArgs(value));
            // A null result from the handler means cancel: the old value is handed back.
            return result ?? value;
        }
    }

    /// <summary>
    /// Inherits all of CustomEditor's behaviour unchanged.
    /// </summary>
    public class TextEditor : CustomEditor
    {
    }
}
