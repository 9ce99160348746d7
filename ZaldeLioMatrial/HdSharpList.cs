namespace ZaldeLioMatrial
{
    using System.Runtime.Serialization;

    #region [ 单附件（面板）配置 ]

    /// <summary>
    /// Priced accessory line tied to a window by WindowsId and to an order by SheetCode; every
    /// member travels via DataContract serialization.
    /// </summary>
    [DataContract()]
    public class HdSharpList
    {
        [DataMember()]
        public bool Check { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        [DataMember()]
        public int Id { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        [DataMember()]
        public string SheetCode { get; set; }

        /// <summary>
        /// 门窗ID
        /// </summary>
        [DataMember()]
        public int WindowsId { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [DataMember()]
        public string SharpName { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        [DataMember()]
        public string Unit { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [DataMember()]
        public double Count { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        [DataMember()]
        public double PriceCount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember()]
        public string Info { get; set; }

        /// <summary>
        /// New objects start with empty strings and ids of -1 so nothing is null; DataContract
        /// deserialization skips this constructor, so absent members arrive as null or 0.
        /// </summary>
        public HdSharpList()
        {
            Id = -1;
            SheetCode = "";
            WindowsId = -1;
            SharpName = "";
            Unit = "";
            Count = 0;
            PriceCount = 0;
            Info = "";
        }
    }

    #endregion
}
