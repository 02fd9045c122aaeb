/*
 * Fills the base converter's lookup with five labels keyed "0" through "4", the stored values of
 * the month interval.
 */
namespace WuxiaSaveEditor.Wuxia
{
    public class MonthIntervalTypeConverter : Custom.DictionaryTypeConverter
    {
        public MonthIntervalTypeConverter()
        {
            _dic.Add("0", "月初");
            _dic.Add("1", "上旬");
            _dic.Add("2", "中旬");
            _dic.Add("3", "下旬");
            _dic.Add("4", "月底");
        }
    }
}
