using System.Collections.Generic;

namespace GameEvent
{
    /// <summary>
    /// The shop: its items and its catalogues, read from the mall data file, mall.json among the
    /// streaming assets (see StreamingAssetHelper). The file holds "Items", the goods on sale,
    /// and "Catalogs", the shop's pages, each listing entries that name goods by template id.
    /// </summary>
    public class ECMall
    {
        public const string DataFile = "mall.json";

        List<ECMallItem> m_items = new List<ECMallItem>();
        List<ECMallCatalog> m_catalogs = new List<ECMallCatalog>();

        class MallData
        {
            public List<ECMallItem> Items;
            public List<ECMallCatalog> Catalogs;
        }

        /// <summary>Empties the shop and loads its data; false if the data cannot be read.</summary>
        public bool Init()
        {
            m_items.Clear();
            m_catalogs.Clear();
            return LoadMallData();
        }

        /// <summary>
        /// Replaces the shop's items and catalogues with those of the data file; false, and the
        /// shop as it was, if the file is missing or is no mall data.
        /// </summary>
        public bool LoadMallData()
        {
            MallData data = StreamingAssetHelper.ReadJson<MallData>(DataFile);
            if (data == null) return false;
            m_items = data.Items ?? new List<ECMallItem>();
            m_catalogs = data.Catalogs ?? new List<ECMallCatalog>();
            return true;
        }

        /// <summary>The item whose ID is id; null if there is none.</summary>
        public ECMallItem GetItem(int id)
        {
            return m_items.Find(i => i.ID == id);
        }

        /// <summary>The first item of template tid; null if there is none.</summary>
        public ECMallItem FindItemByTid(int tid)
        {
            return m_items.Find(i => i.TemplID == tid);
        }

        public List<ECMallCatalog> GetCatalogList()
        {
            return m_catalogs;
        }
    }

    /// <summary>A page of the shop: its name and its entries.</summary>
    public class ECMallCatalog
    {
        public string Name;
        public List<ECMallCatalogItem> ItemList = new List<ECMallCatalogItem>();
    }

    /// <summary>An entry of a catalogue: the goods of template ItemTID, shown as a model or not.</summary>
    public class ECMallCatalogItem
    {
        public int ID;
        public int ItemTID;
        public bool ShowModel;
    }

    /// <summary>
    /// Goods on sale: Count of the item of template TemplID, at CurrentPrice (OriginalPrice before
    /// a promotion), with the buyer's limits and the selling time; values as the data file gives them.
    /// </summary>
    public class ECMallItem
    {
        public int ID;
        public string Name;
        public int TemplID;
        public int Count;
        public bool IsNew;
        public bool IsPromote;
        public bool IsHot;
        public bool IsTimeLimit;
        public int OriginalPrice;
        public int CurrentPrice;
        public int RestrictLevelMin;
        public int RestrictLevelMax;
        public int RestrictVIPLevel;
        public uint RestrictProf;
        public uint RestrictGender;
        public int SellBeginTime;
        public int SellEndTime;
        public int cmn_uselimit_to_buy;
        public int BuyType;
        public int PaymentType;
    }
}
