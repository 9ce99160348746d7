using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Drawing;

namespace galneVex
{
    #region zaldeLioDim
    /// <summary>
    /// 尺寸标注对象
    /// </summary>
    [DataContract]
    public class zaldeLioDim : WebObject
    {
        /// <summary>
        /// Label shown for the dimension. The full constructor and sizeChange overwrite it with
        /// GetValue's text; the bzText setter can replace it with any string until the next
        /// sizeChange.
        /// </summary>
        private string _bzText;
        /// <summary>
        /// Font height, default 100. It also sets how far the dimension line sits from the measured
        /// points: 1.5 × fontHeight × bzOrder.
        /// </summary>
        private float _fontHeight = 100;
        /// <summary>
        /// True places the dimension line below the measured span and measures along X. False
        /// places it to the left and measures along Y.
        /// </summary>
        private bool _isHdim = true;
        /// <summary>
        /// Stacking index, default 1. Order n puts the dimension line n times 1.5 font heights
        /// away, so dimensions with different orders lie at distinct distances.
        /// </summary>
        private int _bzOrder = 1;

        /// <summary>
        /// 构造函数
        /// </summary>
        public zaldeLioDim()
        {
            objName = "zaldeLioDim";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ID">ID</param>
        /// <param name="firPo">起始点</param>
        /// <param name="secPo">末尾点</param>
        /// <param name="fHight">字体高</param>
        /// <param name="IsHdim">是否水平</param>
        /// <param name="order">序号</param>
        public zaldeLioDim(int ID, PointF firPo, PointF secPo, float fHight, bool IsHdim, int order)
        {
            objName = "zaldeLioDim";
            this.ID = ID;
            _fontHeight = fHight;
            _isHdim = IsHdim;
            _bzOrder = order;
            // Six points. 0 and 1 are the measured ends, 2 and 3 the ends of the offset line, and
            // 4 and 5 lie a further 15 units past 2 and 3 in the same offset direction.
            myPoints = new PointF[6];
            // Min and max are taken per axis, so the two inputs become the lower-left and
            // upper-right corners of their bounding box. For example, (100,50) and (0,0) give
            // (0,0) and (100,50) in either argument order.
            PointF lsPo = new PointF(Math.Min(firPo.X, secPo.X), Math.Min(firPo.Y, secPo.Y));
            PointF rsPo = new PointF(Math.Max(firPo.X, secPo.X), Math.Max(firPo.Y, secPo.Y));//左下、右上
            // Horizontal keeps only the X span at the lower Y. With the corners above, point 0 is
            // (0,0) and point 1 is (100,0), so the measured value is 100 and the Y difference of
            // 50 is dropped.
            if (_isHdim)
            {
                myPoints[0] = new PointF(lsPo.X, lsPo.Y);
                myPoints[1] = new PointF(rsPo.X, lsPo.Y);
            }
            else
            {
                // Vertical keeps only the Y span on the left edge, listing the top point first:
                // (0,50) then (0,0), giving a value of 50.
                myPoints[0] = new PointF(lsPo.X, rsPo.Y);
                myPoints[1] = new PointF(lsPo.X, lsPo.Y);
            }

            // bzOrder is read through the property here, so _bzOrder must already be assigned
            // above. fHight is the same value just stored in _fontHeight.
            if (_isHdim)
            {
                // The offset is downward (negative Y). With fHight 100 and order 1, points 2 and 3
                // lie 150 below points 0 and 1 at (0,-150) and (100,-150), and points 4 and 5 at
                // (0,-165) and (100,-165).
                myPoints[2] = new PointF(myPoints[0].X, myPoints[0].Y - fHight * 1.5f * bzOrder);
                myPoints[3] = new PointF(myPoints[1].X, myPoints[1].Y - fHight * 1.5f * bzOrder);
                myPoints[4] = new PointF(myPoints[2].X, myPoints[2].Y - 15);
                myPoints[5] = new PointF(myPoints[3].X, myPoints[3].Y - 15);
            }
            else
            {
                // The offset is to the left (negative X) by the same 1.5 × height × order, then 15
                // more for points 4 and 5.
                myPoints[2] = new PointF(myPoints[0].X - fHight * 1.5f * bzOrder, myPoints[0].Y);
                myPoints[3] = new PointF(myPoints[1].X - fHight * 1.5f * bzOrder, myPoints[1].Y);
                myPoints[4] = new PointF(myPoints[2].X - 15, myPoints[2].Y);
                myPoints[5] = new PointF(myPoints[3].X - 15, myPoints[3].Y);
            }

            // The text is GetValue: the length of points 0 to 1 rounded to one decimal.
            _bzText = GetValue().ToString();
        }

        /// <summary>
        /// 标注值
        /// </summary>
        /// <returns></returns>
        public double GetValue()
        {
            // Uses only points 0 and 1, so the value follows the measured ends and ignores the
            // offset points. Rounding to one decimal turns 99.96 into 100 and 12.34 into 12.3; the
            // ToString calls on it follow the current culture's decimal separator.
            return Math.Round(WebGeometry.Dist(myPoints[0], myPoints[1]), 1);
        }

        /// <summary>
        /// 标注文字
        /// </summary>
        [DataMember]
        public string bzText
        {
            get
            {
                return _bzText;
            }
            set
            {
                _bzText = value;
            }
        }

        /// <summary>
        /// 标注字符高度
        /// </summary>
        [DataMember]
        public float fontHeight
        {
            get
            {
                return _fontHeight;
            }
            set
            {
                _fontHeight = value;
            }
        }

        /// <summary>
        /// 是否横线
        /// </summary>
        [DataMember]
        public bool IsHdim
        {
            get
            {
                return _isHdim;
            }
            set
            {
                _isHdim = value;
            }
        }

        /// <summary>
        /// 标注序数
        /// </summary>
        [DataMember]
        public int bzOrder
        {
            get
            {
                return _bzOrder;
            }
            set
            {
                _bzOrder = value;
            }
        }

        /// <summary>
        /// 是否与矩形相交
        /// </summary>
        /// <param name="firPo">矩形起始点</param>
        /// <param name="secPo">矩形终止点</param>
        /// <returns></returns>
        public override bool CrossRect(PointF firPo, PointF secPo)
        {
            // Any of the six points lying inside the rectangle ends the test early; the three
            // segments are checked only when none is inside.
            foreach (PointF po in myPoints)
            {
                if (WebMath.HasInRect(po, firPo, secPo))
                    return true;
            }
            // Segment 0→4 also covers 0→2, because point 2 lies between 0 and 4 on the same offset
            // line. Likewise 1→5 covers 1→3, and 2→3 is the offset line itself, so these three
            // calls cover both legs and the line joining them.
            if (WebMath.HasCrossRect(myPoints[0], myPoints[4], firPo, secPo))
                return true;
            else
            {
                if (WebMath.HasCrossRect(myPoints[1], myPoints[5], firPo, secPo))
                    return true;
                else
                {
                    if (WebMath.HasCrossRect(myPoints[2], myPoints[3], firPo, secPo))
                        return true;
                    else
                        return false;
                }
            }
        }

        /// <summary>
        /// 物体大小改变
        /// </summary>
        /// <param name="x">X轴分量</param>
        /// <param name="y">Y轴分量</param>
        /// <param name="mPoint">参考坐标</param>
        public override void sizeChange(float x, float y, PointF mPoint)
        {
            // A nonzero x means a horizontal drag and y is then ignored, even if it is also
            // nonzero. Only a zero x makes y apply.
            if (x != 0)//水平移动
            {
                // Only one measured end moves: point 0 if it lies beyond mPoint on the axis,
                // otherwise point 1. E.g. ends (0,0) and (100,0), mPoint (50,0), x = 20: point 0
                // is not beyond 50, so point 1 moves to (120,0) and the value becomes 120.
                if (myPoints[0].X > mPoint.X)
                    myPoints[0] = new PointF(myPoints[0].X + x, myPoints[0].Y);
                else
                    myPoints[1] = new PointF(myPoints[1].X + x, myPoints[1].Y);
            }
            else//垂直移动
            {
                // Same rule on Y. A point 0 exactly at mPoint's coordinate does not count as
                // beyond it, so point 1 moves in that case.
                if (myPoints[0].Y > mPoint.Y)
                    myPoints[0] = new PointF(myPoints[0].X, myPoints[0].Y + y);
                else
                    myPoints[1] = new PointF(myPoints[1].X, myPoints[1].Y + y);
            }
            // Points 2 to 5 are rebuilt from the moved ends with the constructor's formulas but
            // reading _fontHeight, so changes to fontHeight or bzOrder take effect here. Unlike
            // the constructor, the ends are not re-sorted, so point 1 may end up left of or below
            // point 0.
            if (_isHdim)
            {
                myPoints[2] = new PointF(myPoints[0].X, myPoints[0].Y - _fontHeight * 1.5f * bzOrder);
                myPoints[3] = new PointF(myPoints[1].X, myPoints[1].Y - _fontHeight * 1.5f * bzOrder);
                myPoints[4] = new PointF(myPoints[2].X, myPoints[2].Y - 15);
                myPoints[5] = new PointF(myPoints[3].X, myPoints[3].Y - 15);
            }
            else
            {
                myPoints[2] = new PointF(myPoints[0].X - _fontHeight * 1.5f * bzOrder, myPoints[0].Y);
                myPoints[3] = new PointF(myPoints[1].X - _fontHeight * 1.5f * bzOrder, myPoints[1].Y);
                myPoints[4] = new PointF(myPoints[2].X - 15, myPoints[2].Y);
                myPoints[5] = new PointF(myPoints[3].X - 15, myPoints[3].Y);
            }  
            // The label is reset to the new measured value, discarding any text set through
            // bzText.
            _bzText = GetValue().ToString();
        }
    }
    #endregion

    #region FrameObj
    /// <summary>
    /// 门窗洞口对象
    /// </summary>
    [DataContract]
    public class FrameObj : WebObject
    {
        /// <summary>
        /// Stored as given; this class does not check it against the documented codes 1 to 5.
        /// </summary>
        private int _kqStyle;
        /// <summary>
        /// Both flags start false and are only stored and serialized here; no geometry in this
        /// class depends on them.
        /// </summary>
        private bool _hasSc;
        private bool _hasFdg;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrameObj()
        {
            objName = "zaldeLioKqObj";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="minPoint">左下角点</param>
        /// <param name="maxPoint">右上角点</param>
        /// <param name="kqIndex">洞口类别1窗，2平开门，3子母门，4提升门,5悬臂门</param>
        public FrameObj(int ID, PointF minPoint, PointF maxPoint, int kqIndex)
        {
            objName = "zaldeLioKqObj";
            this.ID = ID;
            // Corners are stored counterclockwise from minPoint for an axis-aligned box: min,
            // (maxX,minY), max, (minX,maxY). The inputs are not sorted, so the order of corners
            // depends on which corner is passed as minPoint.
            myPoints = new PointF[4];
            myPoints[0] = minPoint;
            myPoints[1] = new PointF(maxPoint.X, minPoint.Y);
            myPoints[2] = maxPoint;
            myPoints[3] = new PointF(minPoint.X, maxPoint.Y);
            // Assigned through the property, which simply stores it in _kqStyle.
            kqStyle = kqIndex;
            _hasSc = false;
            _hasFdg = false;
        }

        /// <summary>
        /// 门窗类型
        /// </summary>
        [DataMember]
        public int kqStyle
        {
            get
            {
                return _kqStyle;
            }
            set
            {
                _kqStyle = value;
            }
        }

        /// <summary>
        /// 是否有上门槛
        /// </summary>
        [DataMember]
        public bool hasSc
        {
            get
            {
                return _hasSc;
            }
            set
            {
                _hasSc = value;
            }
        }

        /// <summary>
        /// 是否有防盗梗
        /// </summary>
        [DataMember]
        public bool hasFdg
        {
            get
            {
                return _hasFdg;
            }
            set
            {
                _hasFdg = value;
            }
        }

        /// <summary>
        /// 物体大小改变
        /// </summary>
        /// <param name="x">X轴分量</param>
        /// <param name="y">Y轴分量</param>
        /// <param name="mPoint">参考坐标</param>
        public override void sizeChange(float x, float y, PointF mPoint)
        {
            // Every vertex beyond mPoint on the drag axis shifts by the same amount while the rest
            // stay put, so the box stretches or shrinks on one side. E.g. a box spanning X 0 to
            // 100 with mPoint.X 50 and x 10: the two corners at 100 move to 110, and corners
            // exactly at 50 would not move.
            for (int i = 0; i < myPoints.Length; i++)
            {
                if (x != 0)//水平移动
                {
                    if (myPoints[i].X > mPoint.X)
                        myPoints[i] = new PointF(myPoints[i].X + x, myPoints[i].Y);
                }
                else//垂直移动
                {
                    if (myPoints[i].Y > mPoint.Y)
                        myPoints[i] = new PointF(myPoints[i].X, myPoints[i].Y + y);
                }
            }
        }
    }
    #endregion

    #region WebStructure常用函数
    /// <summary>
    /// 直线起止点
    /// </summary>
    public struct LINESEG
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="starPoint">起始点</param>
        /// <param name="endPoint">终止点</param>
        public LINESEG(PointF starPoint, PointF endPoint)
        {
            Start = starPoint;
            End = endPoint;
        }

        /// <summary>
        /// 起始点
        /// </summary>
        public PointF Start;
        /// <summary>
        /// 终止点
        /// </summary>
        public PointF End;
    }

    /// <summary>
    /// 直线方程ax+by+c=0的参数
    /// </summary>
    public struct LINE
    {
        /// <summary>
        /// 参数a
        /// </summary>
        public double a;
        /// <summary>
        /// 参数b
        /// </summary>
        public double b;
        /// <summary>
        /// 参数c
        /// </summary>
        public double c;
    }

    /// <summary>
    /// 网格几何计算
    /// </summary>
    public static class WebGeometry
    {
        /// <summary>
        /// 无穷大
        /// </summary>
        public const double Infinity = 1e200;
        /// <summary>
        /// 精度
        /// </summary>
        public const double Epsilon = 0.1;
        /// <summary>
        /// 最大点数
        /// </summary>
        public const int MaxVertices = 300;
        /// <summary>
        /// 弧度转换为角度
        /// </summary>
        /// <param name="value">弧度值</param>
        /// <returns></returns>
        public static double RadToAngle(double value)
        {
            // Converts by value / π × 180 and rounds to three decimals: π/2 gives 90, and 1 radian
            // gives 57.296.
            return Math.Round(value / Math.PI * 180, 3);
        }

        /// <summary>
        /// 角度转换为弧度
        /// </summary>
        /// <param name="value">角度值</param>
        /// <returns></returns>
        public static double AngleToRad(double value)
        {
            // Rounds the radians to three decimals, so results differ from the exact value by up
            // to 0.0005: 90° gives 1.571 and 30° gives 0.524 rather than 0.5235988. Callers that
            // divide by the sine of the result, as the span objects below do, carry that
            // difference.
            return Math.Round(value / 180 * Math.PI, 3);
        }

        /// <summary>
        /// 求两点之间距离
        /// </summary>
        /// <param name="p1">坐标点1</param>
        /// <param name="p2">坐标点2</param>
        /// <returns>距离</returns>
        public static double Dist(PointF p1, PointF p2)
        {
            // The differences and squares are computed in float, and only the square root runs in
            // double. (0,0) to (3,4) gives 5.
            return Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));
        }

        /// <summary>
        /// 判断两个PointF是否相等
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns>true相等，false不相等</returns>
        public static bool Equal_PointF(PointF p1, PointF p2)
        {
            // Both axes must differ by strictly less than Epsilon (0.1), so (1,1) and (1.05,0.95)
            // are equal while a gap of 0.1 or more on either axis is not. The test is a square
            // window, not a circle.
            return Math.Abs(p1.X - p2.X) < Epsilon && Math.Abs(p1.Y - p2.Y) < Epsilon;
        }

        /// <summary>
        /// 叉乘 叉积
        /// </summary>
        /// <param name="sp">点1</param>
        /// <param name="ep">点2</param>
        /// <param name="op">点3</param>
        /// <returns>乘积</returns>
        public static double Multiply(PointF sp, PointF ep, PointF op)
        {
            // Cross product of (sp−op) and (ep−op). It is positive when ep lies counterclockwise
            // of sp as seen from op, negative when clockwise, and zero when all three are
            // collinear. With op (0,0), sp (1,0) and ep (0,1) it is 1.
            return ((sp.X - op.X) * (ep.Y - op.Y) - (ep.X - op.X) * (sp.Y - op.Y));
        }

        /// <summary>
        /// 点乘 点积
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p0"></param>
        /// <returns></returns>
        public static double Dotmultiply(PointF p1, PointF p2, PointF p0)
        {
            // Dot product of (p1−p0) and (p2−p0). It is zero for perpendicular directions and
            // negative when the angle at p0 exceeds 90°.
            return ((p1.X - p0.X) * (p2.X - p0.X) + (p1.Y - p0.Y) * (p2.Y - p0.Y));
        }

        /// <summary>
        /// 三点共线
        /// </summary>
        /// <param name="l"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool OnLine(LINESEG l, PointF p)
        {
            // Requires an exactly zero cross product, with no Epsilon, then checks that p lies
            // within the segment's X and Y range. (2,2) is on (0,0)–(4,4), while (5,5) is
            // collinear but fails the range test.
            return Multiply(l.End, p, l.Start) == 0 && ((p.X - l.Start.X) * (p.X - l.End.X) <= 0) && ((p.Y - l.Start.Y) * (p.Y - l.End.Y) <= 0);
        }

        /// <summary>
        /// 点p绕点o逆时针旋转alpha(弧度值)后所在的位置
        /// </summary>
        /// <param name="o">旋转中心</param>
        /// <param name="alpha">旋转角度</param>
        /// <param name="p">原始点</param>
        /// <returns>返回值旋转后的点</returns>
        public static PointF Rotate(PointF o, double alpha, PointF p)
        {
            // p is a struct passed by value, so subtracting o below changes only the local copy
            // and leaves the caller's point untouched.
            PointF tp = new PointF();
            p.X -= o.X;
            p.Y -= o.Y;
            // Rotates the offset vector by alpha and shifts it back by o. Rotating (1,0) about the
            // origin by π/2 gives about (0,1), with float rounding leaving a tiny X.
            tp.X = Convert.ToSingle(p.X * Math.Cos(alpha) - p.Y * Math.Sin(alpha) + o.X);
            tp.Y = Convert.ToSingle(p.Y * Math.Cos(alpha) + p.X * Math.Sin(alpha) + o.Y);
            return tp;
        }

        /// <summary>
        /// 3点求角度
        /// </summary>
        /// <param name="o">远点</param>
        /// <param name="s">起始点</param>
        /// <param name="e">结束点</param>
        /// <returns>两矢量所成的角度(弧度值)</returns>
        public static double Angle(PointF o, PointF s, PointF e)
        {
            double cosfi, fi, norm;
            double dsx = s.X - o.X;
            double dsy = s.Y - o.Y;
            double dex = e.X - o.X;
            double dey = e.Y - o.Y;

            // cosfi becomes the dot product divided by the product of both lengths. If either
            // vector has zero length, norm is zero and the result ends up NaN, since none of the
            // later comparisons match.
            cosfi = dsx * dex + dsy * dey;
            norm = (dsx * dsx + dsy * dsy) * (dex * dex + dey * dey);
            cosfi /= Math.Sqrt(norm);

            // The bounds keep Acos away from values that rounding pushed just past ±1. Opposite
            // vectors return −3.1415926 rather than +π.
            if (cosfi >= 1.0) return 0;
            if (cosfi <= -1.0) return -3.1415926;

            fi = Math.Acos(cosfi);
            // For o (0,0), s (1,0), e (0,1): cosfi is 0, fi is π/2 and the cross product is 1, so
            // the result is +π/2. Swapping s and e returns −π/2.
            if (dsx * dey - dsy * dex > 0) return fi;     // 说明矢量os 在矢量 oe的顺时针方向
            return -fi;
        }

        /// <summary>
        /// 判断点与线段的关系，用途很广泛
        /// 本函数是根据下面的公式推导出来的：
        /// AC•AB
        /// r=———
        /// ║AB║2
        /// 
        /// (Cx-Ax)(Bx-Ax)+(Cy-Ay)(By-Ay)
        /// ＝———————————
        /// ║AB║2
        /// 
        /// AC=(Cx-Ax,Cy-Ay) AB=(Bx-Ax,By-Ay)
        /// </summary>
        /// <param name="p"></param>
        /// <param name="l"></param>
        /// <returns>返回点是否在线段上，如果x小于0，点c在线段ab所在直线的ba方向上；当x大于1，点c在线段ab所在直线的ab方向上；当x等于0，c的坐标即是a的坐标,依次类推</returns>
        public static double Relation(PointF p, LINESEG l)
        {
            // Divides the dot product of (p−Start) and (End−Start) by the squared length. For
            // Start (0,0) and End (10,0), p (5,3) gives 50/100 = 0.5 and p (−2,0) gives −0.2. A
            // zero-length segment divides by zero.
            return Dotmultiply(p, l.End, l.Start) / (Dist(l.Start, l.End) * Dist(l.Start, l.End));
        }

        /// <summary>
        /// 求点c到线段ab所在直线的垂足
        /// </summary>
        /// <param name="p"></param>
        /// <param name="l"></param>
        /// <returns></returns>
        public static PointF Perpendicular(PointF p, LINESEG l)
        {
            // The foot is Start plus r times the segment vector, so r 0.5 on (0,0)–(10,0) gives
            // (5,0). An r outside 0..1 yields a point on the extension beyond an end.
            double r = Relation(p, l);
            return new PointF()
            {
                X = Convert.ToSingle(l.Start.X + r * (l.End.X - l.Start.X)),
                Y = Convert.ToSingle(l.Start.Y + r * (l.End.Y - l.Start.Y))
            };
        }

        /// <summary>
        /// 计算点p到线段l的最短距离,并返回线段上的最近点
        /// </summary>
        /// <param name="p"></param>
        /// <param name="l"></param>
        /// <param name="np">np为线段上的最近点</param>
        /// <returns></returns>
        public static double Ptolinesegdist(PointF p, LINESEG l, ref PointF np)
        {
            // Below 0 the nearest point is Start, above 1 it is End, and otherwise it is the
            // perpendicular foot. p (5,3) returns 3 with np (5,0); p (−2,0) returns 2 with np
            // Start. np is written on every path.
            double r = Relation(p, l);
            if (r < 0)
            {
                np = l.Start;
                return Dist(p, l.Start);
            }
            if (r > 1)
            {
                np = l.End;
                return Dist(p, l.End);
            }
            np = Perpendicular(p, l);
            return Dist(p, np);
        }

        /// <summary>
        /// 求点p关于直线l的对称点
        /// </summary>
        /// <param name="l"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        public static PointF Symmetry(LINE l, PointF p)
        {
            // Reflects p across ax+by+c=0. For x−1=0 (a 1, b 0, c −1), p (3,2) maps to (−1,2). The
            // divisor is a² + b², so a and b must not both be zero.
            return new PointF()
            {
                X = Convert.ToSingle(((l.b * l.b - l.a * l.a) * p.X - 2 * l.a * l.b * p.Y - 2 * l.a * l.c) / (l.a * l.a + l.b * l.b)),
                Y = Convert.ToSingle(((l.a * l.a - l.b * l.b) * p.Y - 2 * l.a * l.b * p.X - 2 * l.b * l.c) / (l.a * l.a + l.b * l.b))
            };
        }

        /// <summary>
        /// 线段夹角余弦
        /// 方向敏感的
        /// </summary>
        /// <param name="l1"></param>
        /// <param name="l2"></param>
        /// <returns></returns>
        public static double Cosine(LINESEG l1, LINESEG l2)
        {
            // Dot product over the product of the lengths. (0,0)→(1,0) against (0,0)→(0,2) gives
            // 0, and reversing either segment's direction flips the sign.
            return ((l1.End.X - l1.Start.X) * (l2.End.X - l2.Start.X) + (l1.End.Y - l1.Start.Y) * (l2.End.Y - l2.Start.Y)) / (Dist(l1.End, l1.Start) * Dist(l2.End, l2.Start));
        }

        /// <summary>
        /// 计算线段l1到线段l2的夹角（单位是弧度数）
        /// 范围 -PI--PI
        /// </summary>
        /// <param name="l1"></param>
        /// <param name="l2"></param>
        /// <returns></returns>
        public static double Lsangle(LINESEG l1, LINESEG l2)
        {
            // o stays at (0,0), so each segment's direction vector is passed to Angle as a point
            // relative to the origin. Only the directions matter, not where the segments lie.
            PointF o = new PointF();
            PointF s = new PointF();
            PointF e = new PointF();
            s.X = l1.End.X - l1.Start.X;
            s.Y = l1.End.Y - l1.Start.Y;
            e.X = l2.End.X - l2.Start.X;
            e.Y = l2.End.Y - l2.Start.Y;
            return Angle(o, s, e);
        }

        /// <summary>
        /// 判断线段相交,包括相交在端点处
        /// </summary>
        /// <param name="u"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static bool Intersect(LINESEG u, LINESEG v)
        {
            // The first four tests reject pairs whose bounding boxes do not overlap. The last two
            // require each segment's ends to lie on opposite sides of, or on, the other's line.
            // Using >= 0 keeps contact at an endpoint and collinear overlap as intersections.
            return (Math.Max(u.Start.X, u.End.X) >= Math.Min(v.Start.X, v.End.X)) &&
               (Math.Max(v.Start.X, v.End.X) >= Math.Min(u.Start.X, u.End.X)) &&
               (Math.Max(u.Start.Y, u.End.Y) >= Math.Min(v.Start.Y, v.End.Y)) &&
               (Math.Max(v.Start.Y, v.End.Y) >= Math.Min(u.Start.Y, u.End.Y)) &&
               (Multiply(v.Start, u.End, u.Start) * Multiply(u.End, v.End, u.Start) >= 0) &&
               (Multiply(u.Start, v.End, v.Start) * Multiply(v.End, u.End, v.Start) >= 0);
        }

        /// <summary>
        /// 判断线段相交,不包括相交在端点处
        /// </summary>
        /// <param name="u"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static bool Intersect_A(LINESEG u, LINESEG v)
        {
            // Any endpoint of either segment lying on the other, per OnLine, rules the pair out.
            // Touching at an end, a T-junction and collinear overlap therefore all return false.
            return Intersect(u, v) &&
               !OnLine(u, v.Start) &&
               !OnLine(u, v.End) &&
               !OnLine(v, u.End) &&
               !OnLine(v, u.Start);
        }

        /// <summary>
        /// 判断直线与线段相交
        /// </summary>
        /// <param name="u"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static bool Intersect_l(LINESEG u, LINESEG v)
        {
            // Checks only that u's ends lie on opposite sides of, or on, the infinite line through
            // v. There is no bounding-box test, so v's own extent plays no part.
            return Multiply(u.Start, v.End, v.Start) * Multiply(v.End, u.End, v.Start) >= 0;
        }

        /// <summary>
        /// 根据两点坐标计算直线参数,直线方程为ax+by+c=0
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        public static LINE makeline(PointF p1, PointF p2)
        {
            // Builds a = y2−y1, b = x1−x2 and c = y1·x2 − x1·y2, flipping all three signs when
            // needed so a is never negative. (0,0) and (2,−2) give a 2, b 2, c 0, i.e. 2x+2y=0.
            LINE l = new LINE();
            int sign = 1;
            l.a = p2.Y - p1.Y;
            if (l.a < 0)
            {
                sign = -1;
                l.a = sign * l.a;
            }
            l.b = sign * (p1.X - p2.X);
            l.c = sign * (p1.Y * p2.X - p1.X * p2.Y);
            return l;
        }

        /// <summary>
        /// calculate intersection of two lines
        /// </summary>
        /// <param name="l1"></param>
        /// <param name="l2"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool lineintersect(LINE l1, LINE l2, ref PointF p)
        {
            // d is the determinant of the two lines. Below Epsilon (0.1) in absolute value, the
            // lines count as parallel and p is left unchanged.
            double d = l1.a * l2.b - l2.a * l1.b;
            if (Math.Abs(d) < Epsilon)
                return false;
            // Cramer's rule: x−y=0 (1,−1,0) and x+y−2=0 (1,1,−2) give d 2 and p (1,1).
            p.X = Convert.ToSingle((l2.c * l1.b - l1.c * l2.b) / d);
            p.Y = Convert.ToSingle((l2.a * l1.c - l1.a * l2.c) / d);
            return true;
        }

        /// <summary>
        /// 求线段交点
        /// </summary>
        /// <param name="l1"></param>
        /// <param name="l2"></param>
        /// <param name="inter"></param>
        /// <returns></returns>
        public static bool intersection(LINESEG l1, LINESEG l2, ref PointF inter)
        {
            // Works on the infinite lines through the segments, so the point returned can lie
            // outside either segment. The return value only tells whether the lines are
            // non-parallel.
            LINE ll1 = makeline(l1.Start, l1.End);
            LINE ll2 = makeline(l2.Start, l2.End);
            if (lineintersect(ll1, ll2, ref inter))
                return true;
            return false;
        }

        /// <summary>
        /// 求多边形面积
        /// 如果多边形是逆时针方向求出来的是正数
        /// 如果多边形是顺时针方向求出来的是负数
        /// </summary>
        /// <param name="vCount"></param>
        /// <param name="polygon"></param>
        /// <returns></returns>
        public static double Area_of_Polygon(int vCount, PointF[] polygon)
        {
            int i;
            double area;
            // Fewer than three vertices returns 0. The shoelace sum is written as y_i × (x_{i−1} −
            // x_{i+1}), with this first term wrapping index −1 to vCount−1. Only the first vCount
            // points are read, so the array may be longer.
            if (vCount < 3)
                return 0;
            area = polygon[0].Y * (polygon[vCount - 1].X - polygon[1].X);
            for (i = 1; i <= vCount - 1; ++i)
            {
                area += (polygon[i].Y *
                    (polygon[i - 1].X - polygon[(i + 1) % vCount].X));
            }
            // Halving gives the signed area. The square (0,0),(1,0),(1,1),(0,1) sums to 2 and
            // returns 1, while the same square listed clockwise returns −1.
            return area / 2;
        }

        /// <summary>
        /// 判断点q是否在多边形polygon之中。
        /// 返回0-点在多边形内，1-点在多边形边线上，2-点不在多边形内
        /// </summary>
        /// <param name="vcount"></param>
        /// <param name="Polygon"></param>
        /// <param name="q"></param>
        /// <returns></returns>
        public static int InsidePolygon(int vcount, PointF[] Polygon, PointF q)
        {
            // Count tallies crossings of the rightward ray from q with the polygon's edges; the
            // parity at the end decides inside or outside.
            int Count = 0;
            int i, j;
            LINESEG ll = new LINESEG();
            LINESEG l = new LINESEG();
            ll.Start = q;
            ll.End = q;
            // The ray runs right from q to the largest X a float holds. An infinite end would make
            // the cross products NaN wherever the ray meets a vertex.
            ll.End.X = float.MaxValue;
            // j holds vcount for the modulo wraparound. Each pass handles edge i→i+1 and also
            // looks at the next two vertices to settle rays that pass exactly through vertices.
            for (j = vcount, i = 0; i <= vcount - 1; i++)
            {
                l.Start = Polygon[i];
                l.End = Polygon[(i + 1) % j];
                // The edge test comes before any counting, so a point on any edge returns 1
                // whatever later edges would add.
                if (OnLine(l, q))//点q在边线上
                    return 1;
                // Counts proper crossings only. Intersect_A ignores contact at endpoints, so a ray
                // through a vertex is handled by the t2 and t3 tests below instead.
                bool t1 = Intersect_A(ll, l);//q 向右侧射线与多边形的边线相交（存在交点）
                bool t2, t3;
                t2 = OnLine(ll, Polygon[(i + 1) % j]);
                // With q as origin, t34 is positive when vertices i and i+2 lie on opposite sides
                // of the ray through vertex i+1. A ray passing through that vertex then adds one
                // crossing, while one touching a peak or valley vertex adds none. t4 does the same
                // with i and i+3 when the edge i+1→i+2 lies along the ray.
                double t34 = Multiply(Polygon[i], Polygon[(i + 1) % j], ll.Start) * Multiply(Polygon[(i + 1) % j], Polygon[(i + 2) % j], ll.Start);
                t3 = OnLine(ll, Polygon[(i + 2) % j]);
                double t4 = Multiply(Polygon[i], Polygon[(i + 2) % j], ll.Start) * Multiply(Polygon[(i + 2) % j], Polygon[(i + 3) % j], ll.Start);
                if (t1 || t2 && (!t3 && t34 > 0 || t3 && t4 > 0))
                    Count++;
            }
            return Count % 2 == 1 ? 0 : 2; //Count奇数-点q在多边形内，Count偶数-点q在多边形外
        }
    }
    #endregion

    #region ColoredObj
    /// <summary>
    /// 有填充颜色的图元对象
    /// </summary>
    [DataContract]
    public class ColoredObj : WebObject
    {
        /// <summary>
        /// Defaults to the HTML string form of Cyan from ColorTranslator.ToHtml. FillColor stores
        /// any string without checking it.
        /// </summary>
        private string _FillColor = System.Drawing.ColorTranslator.ToHtml(Color.Cyan);

        /// <summary>
        /// 构造函数
        /// </summary>
        public ColoredObj()
        {
            objName = "hdWinBcObj";
        }

        /// <summary>
        /// 填充颜色
        /// </summary>
        [DataMember]
        public string FillColor
        {
            get
            {
                return _FillColor;
            }
            set
            {
                _FillColor = value;
            }
        }

        /// <summary>
        /// 物体大小改变
        /// </summary>
        /// <param name="x">X轴分量</param>
        /// <param name="y">Y轴分量</param>
        /// <param name="mPoint">参考坐标</param>
        public override void sizeChange(float x, float y, PointF mPoint)
        {
            // Same stretch as FrameObj.sizeChange. For an arbitrary polygon, every vertex right of
            // mPoint.X (or above mPoint.Y) shifts by x (or y) and the rest stay.
            for (int i = 0; i < myPoints.Length; i++)
            {
                if (x != 0)//水平移动
                {
                    if (myPoints[i].X > mPoint.X)
                        myPoints[i] = new PointF(myPoints[i].X + x, myPoints[i].Y);
                }
                else//垂直移动
                {
                    if (myPoints[i].Y > mPoint.Y)
                        myPoints[i] = new PointF(myPoints[i].X, myPoints[i].Y + y);
                }
            }
        }
    }
    #endregion

    #region zaldeLioBlObj
    /// <summary>
    /// 不可编辑的骨架集合
    /// </summary>
    [DataContract]
    public class zaldeLioBlObj : ColoredObj
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public zaldeLioBlObj()
        {
            objName = "zaldeLioBlObj";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ID">标识ID</param>
        /// <param name="minPoint">左下角点</param>
        /// <param name="maxPoint">右上角点</param>
        public zaldeLioBlObj(int ID, PointF minPoint, PointF maxPoint)
        {
            // The parameterless ColoredObj constructor runs first and sets its own objName, which
            // this line overwrites. FillColor keeps its Cyan default.
            objName = "zaldeLioBlObj";
            this.ID = ID;
            // Same counterclockwise corner layout as FrameObj, also without sorting minPoint and
            // maxPoint.
            myPoints = new PointF[4];
            myPoints[0] = minPoint;
            myPoints[1] = new PointF(maxPoint.X, minPoint.Y);
            myPoints[2] = maxPoint;
            myPoints[3] = new PointF(minPoint.X, maxPoint.Y);
        }
    }
    #endregion

    #region zaldeLioPolyBlObj
    /// <summary>
    /// 任意多边形的异形板
    /// </summary>
    [DataContract]
    public class zaldeLioPolyBlObj : ColoredObj
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public zaldeLioPolyBlObj()
        {
            objName = "zaldeLioPolyBlObj";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ID">标识ID</param>
        /// <param name="acPoints">所有点</param>
        public zaldeLioPolyBlObj(int ID, PointF[] acPoints)
        {
            objName = "zaldeLioPolyBlObj";
            this.ID = ID;
            // Clone makes a new array, and PointF is a struct, so later changes to acPoints do not
            // reach myPoints. A null acPoints throws NullReferenceException, and any number of
            // points is accepted.
            myPoints = (PointF[])acPoints.Clone();
        }
    }
    #endregion

    #region zaldeLioRailBlObj
    /// <summary>
    /// 横轨板或竖板对象
    /// </summary>
    [DataContract]
    public class zaldeLioRailBlObj : zaldeLioBlObj
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public zaldeLioRailBlObj()
        {
            // The zaldeLioBlObj and ColoredObj parameterless constructors run first and each set
            // objName, so this assignment in the derived body is the one that remains.
            objName = "zaldeLioRailBlObj";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ID">标识ID</param>
        /// <param name="acPoints">所有点</param>
        public zaldeLioRailBlObj(int ID, PointF[] acPoints)
        {
            objName = "zaldeLioRailBlObj";
            this.ID = ID;
            // Takes an arbitrary point array rather than the four-corner layout the base class
            // builds, cloned as in zaldeLioPolyBlObj.
            myPoints = (PointF[])acPoints.Clone();
        }

        /// <summary>
        /// 是否水平板
        /// </summary>
        [DataMember]
        public bool IsHorizontal
        {
            // Auto-property defaulting to false. No constructor sets it and nothing in this class
            // reads it.
            get;
            set;
        }
    }
    #endregion

    #region BayObj
    /// <summary>
    /// 阳台对象
    /// </summary>
    [DataContract]
    public class BayObj : ColoredObj
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public BayObj()
        {
            objName = "zaldeLioByObj";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ID">标识ID</param>
        /// <param name="minPoint">左下角点</param>
        /// <param name="maxPoint">右上角点</param>
        public BayObj(int ID, PointF minPoint, PointF maxPoint)
        {
            objName = "zaldeLioByObj";
            this.ID = ID;
            // Same four-corner counterclockwise layout as zaldeLioBlObj; IsHorizontal stays false
            // unless set.
            myPoints = new PointF[4];
            myPoints[0] = minPoint;
            myPoints[1] = new PointF(maxPoint.X, minPoint.Y);
            myPoints[2] = maxPoint;
            myPoints[3] = new PointF(minPoint.X, maxPoint.Y);
        }

        /// <summary>
        /// 是否水平板
        /// </summary>
        [DataMember]
        public bool IsHorizontal
        {
            get;
            set;
        }
    }
    #endregion

    #region AngledSpanObj
    /// <summary>
    /// 可编辑斜边楔
    /// </summary>
    [DataContract]
    public class AngledSpanObj : SpanObject
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public AngledSpanObj()
        {
            objName = "zaldeLioKxcObj";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ID">标识ID</param>
        /// <param name="firPo"></param>
        /// <param name="secPo"></param>
        /// <param name="width"></param>
        /// <param name="firAngle"></param>
        /// <param name="secAngle"></param>
        public AngledSpanObj(int ID, PointF firPo, PointF secPo, double width, double firAngle, double secAngle)
        {
            objName = "zaldeLioKxcObj";
            this.ID = ID;
            // Points 0 and 1 are the given base ends, and upData fills 2 to 5. Angle1, Angle2 and
            // xcWidth must therefore be set before the upData call below.
            myPoints = new PointF[6];
            myPoints[0] = firPo;
            myPoints[1] = secPo;
            Angle1 = firAngle;
            Angle2 = secAngle;
            xcWidth = width;
            upData();
        }

        /// <summary>
        /// 物体大小改变
        /// </summary>
        /// <param name="x">X轴分量</param>
        /// <param name="y">Y轴分量</param>
        /// <param name="mPoint">参考坐标</param>
        public override void sizeChange(float x, float y, PointF mPoint)
        {
            // Moves only one base end, chosen as in zaldeLioDim.sizeChange: point 0 if it lies
            // beyond mPoint on the drag axis, otherwise point 1.
            if (x != 0)//水平移动
            {
                if (myPoints[0].X > mPoint.X)
                    myPoints[0] = new PointF(myPoints[0].X + x, myPoints[0].Y);
                else
                    myPoints[1] = new PointF(myPoints[1].X + x, myPoints[1].Y);
            }
            else//垂直移动
            {
                if (myPoints[0].Y > mPoint.Y)
                    myPoints[0] = new PointF(myPoints[0].X, myPoints[0].Y + y);
                else
                    myPoints[1] = new PointF(myPoints[1].X, myPoints[1].Y + y);
            }
            // Repeats upData's computation after the move; the two copies have to stay identical
            // for dragging and rebuilding to give the same shape.
            double angle = WebMath.GetAngle(myPoints[0], myPoints[1]);
            double hypotenuse = xcWidth / Math.Sin(WebGeometry.AngleToRad(Angle1));
            myPoints[4] = WebMath.RelativePoint(myPoints[0], Angle1 + angle, hypotenuse);
            myPoints[5] = WebMath.RelativePoint(myPoints[0], Angle1 + angle, hypotenuse / 2);
            hypotenuse = xcWidth / Math.Sin(WebGeometry.AngleToRad(Angle2));
            myPoints[3] = WebMath.RelativePoint(myPoints[1], 180 - Angle2 + angle, hypotenuse);
            myPoints[2] = WebMath.RelativePoint(myPoints[1], 180 - Angle2 + angle, hypotenuse / 2);
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        public override void upData()
        {
            // The base direction from GetAngle is added directly to Angle1 and Angle2, which are
            // in degrees since AngleToRad converts them.
            double angle = WebMath.GetAngle(myPoints[0], myPoints[1]);
            // The slanted side is long enough that its perpendicular reach is xcWidth. Width 100
            // with Angle1 90 gives about 100, and with 30 about 199.86 because of the
            // three-decimal rounding. An Angle1 of 0 makes the sine 0 and the length infinite.
            double hypotenuse = xcWidth / Math.Sin(WebGeometry.AngleToRad(Angle1));
            // Point 4 is the far end of the first slanted side from point 0, and point 5 is its
            // midpoint.
            myPoints[4] = WebMath.RelativePoint(myPoints[0], Angle1 + angle, hypotenuse);
            myPoints[5] = WebMath.RelativePoint(myPoints[0], Angle1 + angle, hypotenuse / 2);
            hypotenuse = xcWidth / Math.Sin(WebGeometry.AngleToRad(Angle2));
            // The second side starts at point 1 with direction 180 − Angle2 plus the base
            // direction, mirroring the first: Angle1 = Angle2 = 90 gives the same direction 90 at
            // both ends. Point 3 is its far end and point 2 its midpoint.
            myPoints[3] = WebMath.RelativePoint(myPoints[1], 180 - Angle2 + angle, hypotenuse);
            myPoints[2] = WebMath.RelativePoint(myPoints[1], 180 - Angle2 + angle, hypotenuse / 2);
        }
    }
    #endregion

    #region TiltedSpanObj
    /// <summary>
    /// 梯形楔类
    /// </summary>
    [DataContract]
    public class TiltedSpanObj : SpanObject
    {
        /// <summary>
        /// These three flags start false and are only stored and serialized; the geometry methods
        /// do not read them.
        /// </summary>
        private bool _IsHide = false;
        private bool _showVcut = false;
        private bool _IsPL = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TiltedSpanObj()
        {
            objName = "zaldeLioTxcObj";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ID">标识ID</param>
        /// <param name="firPo"></param>
        /// <param name="secPo"></param>
        /// <param name="width"></param>
        /// <param name="firAngle"></param>
        /// <param name="secAngle"></param>
        public TiltedSpanObj(int ID, PointF firPo, PointF secPo, double width, double firAngle, double secAngle)
        {
            objName = "zaldeLioTxcObj";
            this.ID = ID;
            _IsHide = false;
            _showVcut = false;
            Angle1 = firAngle;
            Angle2 = secAngle;
            // Points 5 and 2 hold the given ends and stay fixed through upData. Points 0 and 1
            // also start at those ends because upData reads its base direction from them before
            // overwriting them with corners; otherwise the first GetAngle would see two default
            // (0,0) points.
            myPoints = new PointF[6];
            myPoints[5] = firPo;
            myPoints[2] = secPo;
            myPoints[0] = firPo;
            myPoints[1] = secPo;
            xcWidth = width;
            upData();
        }

        /// <summary>
        /// 是否为PL，平行线用于计算组合柱子切割
        /// </summary>
        [DataMember]
        public bool IsPolyLine
        {
            get
            {
                return _IsPL;
            }
            set
            {
                _IsPL = value;
            }
        }

        /// <summary>
        /// 物体是否是隐藏的
        /// </summary>
        [DataMember]
        public bool IsHide
        {
            get
            {
                return _IsHide;
            }
            set
            {
                _IsHide = value;
            }
        }

        /// <summary>
        /// 是否显示中线分线
        /// </summary>
        [DataMember]
        public bool showVcut
        {
            get
            {
                return _showVcut;
            }
            set
            {
                _showVcut = value;
            }
        }

        /// <summary>
        /// 物体大小改变
        /// </summary>
        /// <param name="x">X轴分量</param>
        /// <param name="y">Y轴分量</param>
        /// <param name="mPoint">参考坐标</param>
        public override void sizeChange(float x, float y, PointF mPoint)
        {
            // Moves point 5 or point 2, the ends the corners are built around, rather than points
            // 0 and 1.
            if (x != 0)//水平移动
            {
                if (myPoints[5].X > mPoint.X)
                    myPoints[5] = new PointF(myPoints[5].X + x, myPoints[5].Y);
                else
                    myPoints[2] = new PointF(myPoints[2].X + x, myPoints[2].Y);
            }
            else//垂直移动
            {
                if (myPoints[5].Y > mPoint.Y)
                    myPoints[5] = new PointF(myPoints[5].X, myPoints[5].Y + y);
                else
                    myPoints[2] = new PointF(myPoints[2].X, myPoints[2].Y + y);
            }
            // angle is read from points 0 and 1 as they stand before the lines below replace them,
            // i.e. the corners from the previous update.
            double angle = WebMath.GetAngle(myPoints[0], myPoints[1]);
            double hypotenuse = xcWidth / Math.Sin(WebGeometry.AngleToRad(Angle1));
            myPoints[4] = WebMath.RelativePoint(myPoints[5], Angle1 + angle, hypotenuse / 2);
            myPoints[0] = WebMath.RelativePoint(myPoints[5], 180 + Angle1 + angle, hypotenuse / 2);
            hypotenuse = xcWidth / Math.Sin(WebGeometry.AngleToRad(Angle2));
            myPoints[3] = WebMath.RelativePoint(myPoints[2], 180 - Angle2 + angle, hypotenuse / 2);
            myPoints[1] = WebMath.RelativePoint(myPoints[2], 360 - Angle2 + angle, hypotenuse / 2);
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        public override void upData()
        {
            // On the constructor's call, points 0 and 1 still equal firPo and secPo, so angle is
            // their direction. Later calls read the previous corners 0 and 1.
            double angle = WebMath.GetAngle(myPoints[0], myPoints[1]);
            double hypotenuse = xcWidth / Math.Sin(WebGeometry.AngleToRad(Angle1));
            // Points 4 and 0 lie on opposite sides of point 5, each half the slanted length away,
            // with directions 180 apart, so point 5 is the midpoint of side 0–4. Width 100 and
            // Angle1 90 put each about 50 from point 5.
            myPoints[4] = WebMath.RelativePoint(myPoints[5], Angle1 + angle, hypotenuse / 2);
            myPoints[0] = WebMath.RelativePoint(myPoints[5], 180 + Angle1 + angle, hypotenuse / 2);
            hypotenuse = xcWidth / Math.Sin(WebGeometry.AngleToRad(Angle2));
            // 180 − Angle2 and 360 − Angle2 likewise differ by 180, making point 2 the midpoint of
            // side 1–3.
            myPoints[3] = WebMath.RelativePoint(myPoints[2], 180 - Angle2 + angle, hypotenuse / 2);
            myPoints[1] = WebMath.RelativePoint(myPoints[2], 360 - Angle2 + angle, hypotenuse / 2);
        }
    }
    #endregion

    #region ExtendedSpanObj
    /// <summary>
    /// 折线定位楔
    /// </summary>
    public class ExtendedSpanObj : SpanObject
    {
        /// <summary>
        /// Two extension points once upDataExt has run. It is null after the parameterless
        /// constructor until upDataExt or the property setter fills it.
        /// </summary>
        private PointF[] _myPointsExt;
        /// <summary>
        /// Stored and serialized only; no method here applies it to the geometry.
        /// </summary>
        private float _rotaAngle = 0;
        private string _zjText = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        public ExtendedSpanObj()
        {
            objName = "zaldeLioZxcObj";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ID">标识ID</param>
        /// <param name="firPo"></param>
        /// <param name="secPo"></param>
        /// <param name="width"></param>
        /// <param name="firAngle"></param>
        /// <param name="secAngle"></param>
        public ExtendedSpanObj(int ID, PointF firPo, PointF secPo, double width, double firAngle, double secAngle)
        {
            objName = "zaldeLioZxcObj";
            this.ID = ID;
            Angle1 = firAngle;
            Angle2 = secAngle;
            myPoints = new PointF[6];
            myPoints[5] = firPo;
            myPoints[2] = secPo;
            myPoints[0] = firPo;
            myPoints[1] = secPo;
            xcWidth = width;
            // upData places corners 0, 1, 3 and 4 around ends 5 and 2 exactly as TiltedSpanObj
            // does, and upDataExt then builds the extension points from point 5.
            upData();
            upDataExt();
        }

        /// <summary>
        /// 旋转角度，单位0.001π，真实角度RotaAngle*Π/1000
        /// </summary>
        [DataMember]
        public float RotaAngle
        {
            get
            {
                return _rotaAngle;
            }
            set
            {
                _rotaAngle = value;
            }
        }

        /// <summary>
        /// Z间隙距离
        /// </summary>
        [DataMember]
        public string ZjText
        {
            get
            {
                return _zjText;
            }
            set
            {
                _zjText = value;
            }
        }

        /// <summary>
        /// 扩展点集，延长线
        /// </summary>
        [DataMember]
        public PointF[] myPointsExt
        {
            get
            {
                return _myPointsExt;
            }
            set
            {
                // The setter clones, so the caller's array is not shared, and a null value throws
                // NullReferenceException. The getter returns the internal array itself, so edits
                // through it change the object.
                _myPointsExt = (PointF[])value.Clone();
            }
        }

        /// <summary>
        /// 物体大小改变
        /// </summary>
        /// <param name="x">X轴分量</param>
        /// <param name="y">Y轴分量</param>
        /// <param name="mPoint">参考坐标</param>
        public override void sizeChange(float x, float y, PointF mPoint)
        {
            // Same end selection and corner rebuild as TiltedSpanObj.sizeChange, followed by
            // upDataExt.
            if (x != 0)//水平移动
            {
                if (myPoints[5].X > mPoint.X)
                    myPoints[5] = new PointF(myPoints[5].X + x, myPoints[5].Y);
                else
                    myPoints[2] = new PointF(myPoints[2].X + x, myPoints[2].Y);
            }
            else//垂直移动
            {
                if (myPoints[5].Y > mPoint.Y)
                    myPoints[5] = new PointF(myPoints[5].X, myPoints[5].Y + y);
                else
                    myPoints[2] = new PointF(myPoints[2].X, myPoints[2].Y + y);
            }
            double angle = WebMath.GetAngle(myPoints[0], myPoints[1]);
            double hypotenuse = xcWidth / Math.Sin(WebGeometry.AngleToRad(Angle1));
            myPoints[4] = WebMath.RelativePoint(myPoints[5], Angle1 + angle, hypotenuse / 2);
            myPoints[0] = WebMath.RelativePoint(myPoints[5], 180 + Angle1 + angle, hypotenuse / 2);
            hypotenuse = xcWidth / Math.Sin(WebGeometry.AngleToRad(Angle2));
            myPoints[3] = WebMath.RelativePoint(myPoints[2], 180 - Angle2 + angle, hypotenuse / 2);
            myPoints[1] = WebMath.RelativePoint(myPoints[2], 360 - Angle2 + angle, hypotenuse / 2);
            // The extension points are rebuilt from the moved point 5, replacing the old array.
            upDataExt();
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        public override void upData()
        {
            // Does not touch the extension points. Code that moves point 5 and calls only upData
            // leaves them where they were until upDataExt runs.
            double angle = WebMath.GetAngle(myPoints[0], myPoints[1]);
            double hypotenuse = xcWidth / Math.Sin(WebGeometry.AngleToRad(Angle1));
            myPoints[4] = WebMath.RelativePoint(myPoints[5], Angle1 + angle, hypotenuse / 2);
            myPoints[0] = WebMath.RelativePoint(myPoints[5], 180 + Angle1 + angle, hypotenuse / 2);
            hypotenuse = xcWidth / Math.Sin(WebGeometry.AngleToRad(Angle2));
            myPoints[3] = WebMath.RelativePoint(myPoints[2], 180 - Angle2 + angle, hypotenuse / 2);
            myPoints[1] = WebMath.RelativePoint(myPoints[2], 360 - Angle2 + angle, hypotenuse / 2);
        }

        /// <summary>
        /// 更新扩展集点
        /// </summary>
        public void upDataExt()
        {
            // A new two-point array replaces the old one on each call. Both points sit xcWidth/2
            // above point 5, one xcWidth/2 left and one right, regardless of Angle1, Angle2 and
            // RotaAngle: point 5 at (100,100) with width 40 gives (80,120) and (120,120).
            _myPointsExt = new PointF[2];
            _myPointsExt[0] = new PointF(Convert.ToSingle(myPoints[5].X - xcWidth / 2), Convert.ToSingle(myPoints[5].Y + xcWidth / 2));
            _myPointsExt[1] = new PointF(Convert.ToSingle(myPoints[5].X + xcWidth / 2), Convert.ToSingle(myPoints[5].Y + xcWidth / 2));
        }

        /// <summary>
        /// 物体平移
        /// </summary>
        /// <param name="x">X轴方向</param>
        /// <param name="y">Y轴方向</param>
        public override void Move(float x, float y)
        {
            // base.Move handles myPoints, and the loop shifts the extension points by the same
            // offsets so they stay placed relative to point 5. _myPointsExt must be non-null, set
            // by the full constructor, upDataExt or the property, or the loop throws.
            base.Move(x, y);
            for (int i = 0; i < _myPointsExt.Length; i++)
            {
                // PointF is a struct, so the element is changed in place through the array index;
                // copying it to a local variable first would lose the change.
                _myPointsExt[i].X += x;
                _myPointsExt[i].Y += y;
            }
        }
    }
    #endregion
}
