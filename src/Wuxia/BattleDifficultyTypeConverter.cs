/*
 * Registers the four battle difficulty codes, "0" through "3", with their display labels in the
 * inherited dictionary.
 */
using WuxiaSaveEditor.Custom;

namespace WuxiaSaveEditor.Wuxia
{
    public class BattleDifficultyTypeConverter : Custom.DictionaryTypeConverter
    {
        public BattleDifficultyTypeConverter()
        {
            _dic.Add("0", "吱喳呱喳");
            _dic.Add("1", "初出茅庐");
            _dic.Add("2", "炉火纯青");
            _dic.Add("3", "一代宗师");
        }
    }
}
