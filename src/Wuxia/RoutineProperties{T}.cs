/*
 * Shows a JSON array of routines as grid rows: each object becomes a T, wrapped in a row labelled
 * with its Name whose description names this collection. The same name is the collection's display
 * text.
 */
using System;
using WuxiaSaveEditor.Custom;
using Newtonsoft.Json.Linq;
using System.ComponentModel;
using System.Collections.Generic;

namespace WuxiaSaveEditor.Wuxia
{
    public class RoutineProperties<T> : ArrayTypeDescriptor<CustomTypeDescriptor<T>> where T:RoutineBaseProperty
    {
        private string _name;

        public RoutineProperties(JArray coreProperties, string name): base(coreProperties,"")
        {
            _name = name;
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            List<PropertyDescriptor> properties = new List<PropertyDescriptor>();
            // Rows are rebuilt from the array on every call, so they follow additions and
            // deletions.
            foreach (JObject jo in JsonArray)
            {
                // T needs a public constructor that accepts the JObject.
                T routine = Activator.CreateInstance(typeof(T), new object[] { jo }) as T;
                CustomTypeDescriptor<T> row = new CustomTypeDescriptor<T>(routine, routine.Name, "点击右键删除这个"+_name);
                properties.Add(row);
            }
            return new PropertyDescriptorCollection(properties.ToArray());
        }

        public override string ToString()
        {
            return _name;
        }
    }
}
