namespace WuxiaSaveEditor.Wuxia
{
    public class TimeTypeConverter : Custom.DictionaryTypeConverter
    {
        /// <summary>
        /// Keys are the stored m_iNowTime slots 1 to 12, two hours a slot from hour 0 (子时).
        /// </summary>
        public TimeTypeConverter()
        {
            string names = "子丑寅卯辰巳午未申酉戌亥";
            for (int i = 0; i < names.Length; i++)
                _dic.Add((i + 1).ToString(), names[i] + "时");
        }
    }
}
