using System;
using System.ComponentModel;
using Newtonsoft.Json.Linq;

namespace WuxiaSaveEditor.Custom
{
    /// <summary>
    /// One grid row backed by one token of the save's JSON. Subclasses read and write the token
    /// through JsonToken, so an edit lands in the loaded save.
    /// </summary>
    public abstract class CustomPropertyDescriptor : PropertyDescriptor
    {
        private JToken _jsonToken;
        public CustomPropertyDescriptor(JToken jsonToken, string name) : base(name, null)
        {
            _jsonToken = jsonToken;
        }
        internal JToken JsonToken
        {
            get
            {
                return _jsonToken;
            }
        }
        public override bool CanResetValue(object component)
        {
            return false;
        }
        public override Type ComponentType
        {
            get { return this.GetType(); }
        }
        public override bool IsReadOnly
        {
            get { return false; }
        }
        public override void ResetValue(object component)
        {
        }
        public override bool ShouldSerializeValue(object component)
        {
            // Returning false keeps the grid from showing the value in bold as a modified value.
            return false;
        }
    }
}
