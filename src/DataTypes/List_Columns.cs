using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Valralio.DataTypes
{
    /// <summary>
    /// Names a list column (as GENERIC_List_FORM's column_headers give it, e.g. "EXT. PORT") that
    /// shows the property of the given name. Put on a class; derived classes inherit it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class List_ColumnAttribute : Attribute
    {
        public string Column { get; private set; }
        public string Property { get; private set; }

        public List_ColumnAttribute(string column, string property)
        {
            Column = column;
            Property = property;
        }
    }

    /// <summary>
    /// Adds to a type's properties one more per List_Column attribute, named as the column, so a
    /// grid column bound by that name finds it. A list holds items of several types (the log
    /// buffer), so the value is read from the property of that name on each row's own type; a
    /// row without it shows "".
    /// </summary>
    public class List_Columns_Provider : TypeDescriptionProvider
    {
        public List_Columns_Provider() : base(TypeDescriptor.GetProvider(typeof(object)))
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new Columns_Descriptor(base.GetTypeDescriptor(objectType, instance), objectType);
        }

        private class Columns_Descriptor : CustomTypeDescriptor
        {
            private readonly Type type;

            public Columns_Descriptor(ICustomTypeDescriptor parent, Type _type) : base(parent)
            {
                type = _type;
            }

            public override PropertyDescriptorCollection GetProperties()
            {
                return GetProperties(null);
            }

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                // The columns come first: a grid matches names without case, and "Function"
                // must find its column before the FUNCTION property.
                List<PropertyDescriptor> list = new List<PropertyDescriptor>();
                foreach (List_ColumnAttribute column in type.GetCustomAttributes(typeof(List_ColumnAttribute), true))
                {
                    list.Add(new Column_Descriptor(column.Column, column.Property));
                }
                foreach (PropertyDescriptor pd in base.GetProperties(attributes))
                {
                    list.Add(pd);
                }
                return new PropertyDescriptorCollection(list.ToArray());
            }
        }

        private class Column_Descriptor : PropertyDescriptor
        {
            private readonly string property;

            public Column_Descriptor(string column, string _property) : base(column, null)
            {
                property = _property;
            }

            public override Type ComponentType { get { return typeof(object); } }
            public override bool IsReadOnly { get { return true; } }
            public override Type PropertyType { get { return typeof(string); } }
            public override bool CanResetValue(object component) { return false; }
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { }
            public override bool ShouldSerializeValue(object component) { return false; }

            public override object GetValue(object component)
            {
                PropertyInfo info = (component == null) ? null : component.GetType().GetProperty(property);
                object value = (info == null) ? null : info.GetValue(component, null);
                return (value == null) ? "" : value.ToString();
            }
        }
    }
}
