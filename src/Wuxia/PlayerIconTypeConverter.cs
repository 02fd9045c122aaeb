/*
 * Maps icon ids to numbered labels: 100014 is icon 1, and the loop adds 900002 through 900006 as
 * icons 2 to 6.
 */
using WuxiaSaveEditor.Custom;

namespace WuxiaSaveEditor.Wuxia
{
    public class PlayerIconTypeConverter : Custom.DictionaryTypeConverter
    {
        public PlayerIconTypeConverter()
        {
            _dic.Add("100014", "<1>号头像");
            for (int i = 2; i <= 6; i++)
            {
                _dic.Add((900000 + i).ToString(), "<" + i + ">号头像");
            }
        }
    }
}
