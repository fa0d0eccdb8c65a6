/*
 * One income or expense entry as stored by Save_收支记录; SQLite assigns ID on insert, and 经营分类ID
 * holds a JingYingFenLei's ID.
 */
using System;
using SQLite;

namespace Business.Model
{
    /// <summary>An income or expense record of one category.</summary>
    public class Finance_ShouZhi
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public int 经营分类ID { get; set; }
        public JingYingFenLeiType 收入或支出 { get; set; }
        public decimal 金额 { get; set; }
        public string 备注 { get; set; }
        public DateTime 时间 { get; set; }
    }
}
