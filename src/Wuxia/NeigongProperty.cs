/*
 * Binds an internal-skill save object to the shared level and experience editor, reading its id
 * and name from neigong-specific JSON keys.
 */
using Newtonsoft.Json.Linq;

namespace WuxiaSaveEditor.Wuxia
{
    public class NeigongProperty : RoutineBaseProperty
    {
        public NeigongProperty(JObject coreProperty) : base(coreProperty) { }

        public override string Id
        {
            get
            {
                return JsonObject["m_iNeigongID"].ToString();
            }
        }

        public override string Name
        {
            get
            {
                return JsonObject["m_strNeigongName"].ToString();
            }
        }


    }
}
