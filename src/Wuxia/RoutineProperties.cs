/*
 * Lists every martial-art entry in a save array as grid rows. Each row wraps the JSON object in a
 * RoutineProperty and is labelled by the value of the field named in propertyName.
 */
using WuxiaSaveEditor.Custom;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.ComponentModel;

namespace WuxiaSaveEditor.Wuxia {
    public class RoutineProperties : ArrayTypeDescriptor<CustomTypeDescriptor<RoutineProperty>> {

        private string _propertyName;

        public RoutineProperties(JArray coreProperties,
            string name,
            string propertyName)
            : base(coreProperties, name) {

            _propertyName = propertyName;
        }

        public override PropertyDescriptorCollection GetProperties() {

            List<PropertyDescriptor> arr = new List<PropertyDescriptor>();
            // The foreach casts each element to JObject, so any other token kind throws, and the
            // field named by _propertyName must exist on every element.
            foreach (JObject routineItem in JsonArray) {
                var typeDescriptorItem =
                       new CustomTypeDescriptor<RoutineProperty>(new RoutineProperty(routineItem), //具体一个类型的属性
                           routineItem[_propertyName].ToString(),
                           "点击右键删除这个武功心法");
                arr.Add(typeDescriptorItem);
            }

            return new PropertyDescriptorCollection(arr.ToArray());
        }
    }
}
