using SQLite;

namespace Business
{
    public enum ZiChanType
    {
        付款方式
    }

    /// <summary>An asset: a bank or other payment method.</summary>
    public class Finance_ZiChan
    {
        [PrimaryKey, AutoIncrement]
        public int 资产分类ID { get; set; }
        public string 名称 { get; set; }
        public ZiChanType 资产类型 { get; set; }
    }

    public enum JingYingFenLeiType
    {
        收入,
        支出
    }

    /// <summary>An income or expense category.</summary>
    public class JingYingFenLei
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string 名称 { get; set; }
        public JingYingFenLeiType 收入或支出 { get; set; }
    }

    /// <summary>A loyalty-point rule: so many points redeem for so much cash.</summary>
    public class JiFenDuiXian_Query
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public int 积分 { get; set; }
        public decimal 兑现金额 { get; set; }
    }

    /// <summary>A goods row of the goods pages.</summary>
    public class GoodsInfo
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string code { get; set; }
        public string goodsname { get; set; }
        public string pinyin { get; set; }
        public string category { get; set; }
        public string 规格 { get; set; }
        public string 品牌 { get; set; }
        public string 单位 { get; set; }
        public decimal price { get; set; }
        public decimal dss { get; set; }
        public decimal num { get; set; }
    }
}
