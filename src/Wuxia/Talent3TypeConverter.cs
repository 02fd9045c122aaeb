/*
 * Builds the third talent slot's choices from TalentData rows whose second column is "3". Each key
 * is the first column's number, and each label is the third column.
 */
using System.Linq;

namespace WuxiaSaveEditor.Wuxia
{
    public class Talent3TypeConverter : Custom.DictionaryTypeConverter
    {
        public Talent3TypeConverter()
        {
            foreach (var talent in GameData.TalentData.Where(s => s[1] == "3").Select(s => new { Key = short.Parse(s[0]), Text = s[2] }).ToArray())
                _dic.Add(talent.Key.ToString(), talent.Text);
        }
    }
}
