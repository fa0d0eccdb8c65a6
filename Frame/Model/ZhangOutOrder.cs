using System;

namespace Frame.Model
{
    /// <summary>A row of an order being put together: one goods, its quantity and amount.</summary>
    public class ZhangOutOrder : ViewModelBase
    {
        private decimal _数量;
        private decimal _订单金额;

        public Guid Guid { get; } = Guid.NewGuid();
        public int 商品ID { get; set; }
        public string 品名 { get; set; }
        public string 规格 { get; set; }
        public string 品牌 { get; set; }
        public string 单位 { get; set; }
        public decimal 售价 { get; set; }

        /// <summary>Setting the quantity recomputes the amount.</summary>
        public decimal 数量 { get => _数量; set { _数量 = value; OnPropertyChanged(); 订单金额 = 售价 * value; } }

        public decimal 订单金额 { get => _订单金额; private set { _订单金额 = value; OnPropertyChanged(); } }
    }
}
