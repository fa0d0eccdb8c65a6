using System;
using System.Collections.ObjectModel;
using System.Linq;
using Business;
using Frame.Model;
using Xamarin.Forms;

namespace Stock
{
    /// <summary>The order goods page: the chosen goods are order rows with quantity and amount.</summary>
    public class OrderSelectGoodsViewModel : SelectGoodsViewModel
    {
        public OrderSelectGoodsViewModel()
        {
            RefreshGoods_Command = new Command(() => LoadGoods(false));
            Confirm_Command = new Command(() => 选好了(ZhangOutOrders.ToList()));
        }

        public ObservableCollection<ZhangOutOrder> ZhangOutOrders { get; } = new ObservableCollection<ZhangOutOrder>();

        /// <summary>Puts the goods into the cart, or adds 1 to its quantity when it is there already.</summary>
        public void AddGoods(GoodsInfo goods)
        {
            var row = ZhangOutOrders.FirstOrDefault(x => x.商品ID == goods.ID);
            if (row == null)
            {
                ZhangOutOrders.Add(new ZhangOutOrder
                {
                    商品ID = goods.ID, 品名 = goods.goodsname, 规格 = goods.规格, 品牌 = goods.品牌, 单位 = goods.单位, 售价 = goods.price, 数量 = 1
                });
            }
            else
            {
                row.数量 += 1;
            }
            重新计算();
        }

        public void Delete(Guid guid)
        {
            ZhangOutOrders.Remove(ZhangOutOrders.First(x => x.Guid == guid));
            重新计算();
        }

        public void 重新计算()
        {
            更新购物车(ZhangOutOrders.Count, ZhangOutOrders.Sum(x => x.订单金额));
        }
    }
}
