/*
 * Runs every business call against the SQLite file of the current 账套. Each public method hands Run
 * a lambda, and Run opens a fresh connection, creates any missing tables, runs the lambda and
 * closes the connection, so no connection is shared between calls. Failures never throw out of
 * here. They come back as ErrorMessage, with Result_Data left at its default, so callers check
 * ErrorMessage first. Every call, failed or not, appends one InterNetNote. Save picks insert or
 * update from the row's key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Business.Model;
using Frame;
using SQLite;

namespace Business
{
    /// <summary>
    /// Every business call, on the SQLite database of the current 账套
    /// (global_Set.Instance.NowDatabaseName), opened anew by each call.
    /// </summary>
    public static class Biz_所有业务
    {
        /// <summary>Goods rows that one goods query returns.</summary>
        public const int 每页商品数 = 20;

        /// <summary>
        /// Runs one call: an exception becomes the ErrorMessage, and the call and its outcome are
        /// noted in global_Set.Instance.InterNetNotes.
        /// </summary>
        private static BizResult<T> Run<T>(string 调用, Func<SQLiteConnection, T> work)
        {
            var result = new BizResult<T>();
            try
            {
                var name = global_Set.Instance.NowDatabaseName;
                // A rooted name is used as the path as it stands; any other name becomes a .db3
                // file in the Personal folder, so "Stock" opens Stock.db3 there.
                var path = Path.IsPathRooted(name) ? name : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), name + ".db3");
                using (var db = new SQLiteConnection(path))
                {
                    // Creates whichever of the five tables are missing before the work runs, so
                    // the first call on a new file works.
                    db.CreateTables(CreateFlags.None, typeof(Finance_ZiChan), typeof(JingYingFenLei), typeof(Finance_ShouZhi), typeof(JiFenDuiXian_Query), typeof(GoodsInfo));
                    result.Result_Data = work(db);
                }
            }
            catch (Exception ex)
            {
                result.ErrorMessage = ex.Message;
            }
            // Added after the try so failures are noted too; a null ErrorMessage is recorded as
            // 成功.
            global_Set.Instance.InterNetNotes.Add(new InterNetNote { 时间 = DateTime.Now, 调用 = 调用, 结果 = result.ErrorMessage ?? "成功" });
            return result;
        }

        /// <summary>Inserts a new row (its key still 0) or updates the stored one.</summary>
        private static BizResult<int> Save(string 调用, object row, int key)
        {
            // Key 0 means the row was never stored, so it is inserted; any other key updates the
            // stored row with that key.
            return Run(调用, db => key == 0 ? db.Insert(row) : db.Update(row));
        }

        public static class finance_资金管理
        {
            public static BizResult<IList<Finance_ZiChan>> Query_资产(ZiChanType type, string 关键字)
            {
                return Run<IList<Finance_ZiChan>>("Query_资产", db => db.Table<Finance_ZiChan>()
                    .Where(x => x.资产类型 == type && x.名称.Contains(关键字)).ToList());
            }

            public static BizResult<int> Save_资产(Finance_ZiChan 资产)
            {
                return Save("Save_资产", 资产, 资产.资产分类ID);
            }

            public static BizResult<IList<JingYingFenLei>> Query_经营分类(JingYingFenLeiType type, string 关键字)
            {
                return Run<IList<JingYingFenLei>>("Query_经营分类", db => db.Table<JingYingFenLei>()
                    .Where(x => x.收入或支出 == type && x.名称.Contains(关键字)).ToList());
            }

            public static BizResult<int> Save_经营分类(JingYingFenLei 分类)
            {
                return Save("Save_经营分类", 分类, 分类.ID);
            }

            public static BizResult<int> Save_收支记录(Finance_ShouZhi 记录)
            {
                return Save("Save_收支记录", 记录, 记录.ID);
            }
        }

        public static class libOut_查询
        {
            public static BizResult<IList<JiFenDuiXian_Query>> Query_JiFen(string 关键字)
            {
                // Sorted by 积分 in SQL, then filtered in memory on the text of 积分, so 关键字 "10"
                // matches 10, 100 and 210, and "" keeps every rule.
                return Run<IList<JiFenDuiXian_Query>>("Query_JiFen", db => db.Table<JiFenDuiXian_Query>().OrderBy(x => x.积分)
                    .ToList().Where(x => x.积分.ToString().Contains(关键字)).ToList());
            }

            public static BizResult<int> Save_JiFen(JiFenDuiXian_Query 积分设置)
            {
                return Save("Save_JiFen", 积分设置, 积分设置.ID);
            }

            /// <summary>The goods whose pinyin code holds 拼音码, of one category ("" for all), from the 跳过+1th on.</summary>
            public static BizResult<IList<GoodsInfo>> Query_商品(string 拼音码, string 分类, int 跳过)
            {
                // 分类 is bound twice: "" makes the first test true and drops the filter, while null
                // matches no row. 跳过 40 returns rows 41 to 60 in code order.
                return Run<IList<GoodsInfo>>("Query_商品", db => db.Query<GoodsInfo>(
                    "select * from GoodsInfo where pinyin like ? and (? = '' or category = ?) order by code limit ? offset ?",
                    "%" + 拼音码 + "%", 分类, 分类, 每页商品数, 跳过));
            }

            public static BizResult<IList<string>> Query_商品分类()
            {
                return Run<IList<string>>("Query_商品分类", db => db.QueryScalars<string>("select distinct category from GoodsInfo order by category"));
            }
        }
    }
}
