/*
 * Registers the two known player model id strings with their display labels.
 */
using WuxiaSaveEditor.Custom;

namespace WuxiaSaveEditor.Wuxia
{
    public class PlayerModelTypeConverter : Custom.DictionaryTypeConverter
    {
        public PlayerModelTypeConverter()
        {
            _dic.Add("Player", "默认模型");
            _dic.Add("TL_eastxi", "东方曦");
        }
    }
}
