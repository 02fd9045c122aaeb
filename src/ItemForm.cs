namespace WuxiaSaveEditor
{
    /// <summary>
    /// Picks items to put in the backpack from all rows of ItemData.txt.
    /// </summary>
    public class ItemForm : SelectForm
    {
        public Wuxia.ItemSaveObject[] AllItemData { get; set; }

        public void LoadList()
        {
            LoadList(AllItemData);
        }

        public Wuxia.ItemSaveObject[] GetSelectItems()
        {
            return GetSelectObjects<Wuxia.ItemSaveObject>();
        }
    }
}
