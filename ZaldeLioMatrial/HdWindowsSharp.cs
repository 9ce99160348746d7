/*
 * Holds one window or door line of an order as a DataContract record with its product, size,
 * colour, hardware, glass, placement and price fields. Width and Height store through backing
 * fields and, while Area is still 0, fill both Area and AreaPrice from their product. Setting the
 * size therefore fills the areas once, and later size changes leave them alone. The constructor
 * starts text fields empty, Id at -1 and Number at 1.
 */
namespace ZaldeLioMatrial
{
    using System;
    using System.Runtime.Serialization;

    #region [ 门窗管理档案信息 ]

    [DataContract()]
    public class HdWindowsSharp
    {

        /// <summary>
        /// Backing stores for Width and Height, needed so their setters can run the area rule after
        /// storing the new value.
        /// </summary>
        private double _width = 0;
        private double _height = 0;

        [DataMember()]
        public bool Check { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        [DataMember()]
        public int Id { get; set; }

        /// <summary>
        /// 订单号（适合于订单）
        /// </summary>
        [DataMember()]
        public string SheetCode { get; set; }

        /// <summary>
        /// 产品编码
        /// </summary>
        [DataMember()]
        public string PrdCode { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        [DataMember()]
        public string PrdName { get; set; }

        /// <summary>
        /// 门号
        /// </summary>
        [DataMember()]
        public string WindowCode { get; set; }

        /// <summary>
        /// 宽
        /// </summary>
        [DataMember()]
        public double Width
        {
            get { return _width; }
            // Area is derived only while it is 0. For example, Width 1500 and Height 1200 give
            // 1500*1200/1000000 = 1.8, which goes into both Area and AreaPrice; a later size
            // change keeps 1.8 unless Area is reset to 0 first. While the other side is still 0
            // the product is 0, so the rule stays armed until both sides are set. Very small
            // sizes, such as 50 by 50, round to 0.00 and also keep it armed.
            set { _width = value; if (Area == 0) AreaPrice = Area = Math.Round(Width * Height / 1000000, 2); }
        }

        /// <summary>
        /// 高
        /// </summary>
        [DataMember()]
        public double Height
        {
            get { return _height; }
            // Same rule as Width, so the areas fill on whichever side is set second.
            set { _height = value; if (Area == 0) AreaPrice = Area = Math.Round(Width * Height / 1000000, 2); }
        }

        /// <summary>
        /// 计费面积
        /// </summary>
        [DataMember()]
        public double Area { get; set; }

        /// <summary>
        /// 计价面积
        /// </summary>
        [DataMember()]
        public double AreaPrice { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [DataMember()]
        public int Number { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        [DataMember()]
        public double PrdPrice { get; set; }

        /// <summary>
        /// 开启部分价格
        /// </summary>
        [DataMember()]
        public double OpenCountPrice { get; set; }

        /// <summary>
        /// 其它部分价格
        /// </summary>
        [DataMember()]
        public double OtherCountPrice { get; set; }

        /// <summary>
        /// 室内颜色编码
        /// </summary>
        [DataMember()]
        public string ColorInCode { get; set; }

        /// <summary>
        /// 室内颜色名称
        /// </summary>
        [DataMember()]
        public string ColorInName { get; set; }

        /// <summary>
        /// 室外颜色编码
        /// </summary>
        [DataMember()]
        public string ColorOutCode { get; set; }

        /// <summary>
        /// 室外颜色名称
        /// </summary>
        [DataMember()]
        public string ColorOutName { get; set; }

        /// <summary>
        /// 五金编码
        /// </summary>
        [DataMember()]
        public string HardwareCode { get; set; }

        /// <summary>
        /// 五金名称
        /// </summary>
        [DataMember()]
        public string HardwareName { get; set; }

        /// <summary>
        /// 玻璃编码
        /// </summary>
        [DataMember()]
        public string GlassCode { get; set; }

        /// <summary>
        /// 玻璃名称
        /// </summary>
        [DataMember()]
        public string GlassName { get; set; }

        /// <summary>
        /// 所在位置
        /// </summary>
        [DataMember()]
        public string Location { get; set; }

        /// <summary>
        /// 窗台距地高度
        /// </summary>
        [DataMember()]
        public double WallHeight { get; set; }

        /// <summary>
        /// 窗台厚度
        /// </summary>
        [DataMember()]
        public double WallThink { get; set; }

        /// <summary>
        /// 执手高度
        /// </summary>
        [DataMember()]
        public double HandleHeight { get; set; }

        /// <summary>
        /// 玻璃来料
        /// </summary>
        [DataMember()]
        public string GlassSource { get; set; }

        /// <summary>
        /// 包装形式
        /// </summary>
        [DataMember()]
        public string PackageStyle { get; set; }

        /// <summary>
        /// 缩略图
        /// </summary>
        [DataMember()]
        public string Image { get; set; }

        /// <summary>
        /// 门窗配置文件
        /// </summary>
        [DataMember()]
        public string WindowFile { get; set; }

        /// <summary>
        /// 多附件路径,以;号隔开
        /// </summary>
        [DataMember()]
        public string AnnexFile { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember()]
        public string Info { get; set; }


        /// <summary>
        /// Gives every string member a non-null empty value, while sizes and prices start at 0.
        /// </summary>
        public HdWindowsSharp()
        {
            Id = -1;
            SheetCode = "";
            PrdCode = "";
            PrdName = "";
            WindowCode = "";
            Width = 0;
            Height = 0;
            // Width and Height above already leave Area at 0. Setting it here again keeps the area
            // rule armed for the first real sizes assigned.
            Area = 0;
            AreaPrice = 0;
            // A new line counts one piece by default, unlike the other numeric fields.
            Number = 1;
            PrdPrice = 0;
            OpenCountPrice = 0;
            OtherCountPrice = 0;
            ColorInCode = "";
            ColorInName = "";
            ColorOutCode = "";
            ColorOutName = "";
            HardwareCode = "";
            HardwareName = "";
            GlassCode = "";
            GlassName = "";
            Location = "";
            // Sill height starts at 900 rather than 0, unlike the other measurements.
            WallHeight = 900;
            WallThink = 0;
            HandleHeight = 0;
            GlassSource = "";
            PackageStyle = "";
            Image = "";
            WindowFile = "";
            Info = "";
            AnnexFile = "";
        }
    }

    #endregion
}
