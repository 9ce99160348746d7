using System;
using System.Drawing;

namespace galneVex
{
    #region WebMath
    /// <summary>
    /// 图元常用计算
    /// </summary>
    public static class WebMath
    {
        /// <summary>
        /// 点是否在矩形内（含边线）
        /// </summary>
        /// <param name="po">坐标点</param>
        /// <param name="firPo">矩形起始点</param>
        /// <param name="secPo">矩形终止点</param>
        /// <returns></returns>
        public static bool HasInRect(PointF po, PointF firPo, PointF secPo)
        {
            return po.X >= Math.Min(firPo.X, secPo.X) && po.X <= Math.Max(firPo.X, secPo.X) &&
                po.Y >= Math.Min(firPo.Y, secPo.Y) && po.Y <= Math.Max(firPo.Y, secPo.Y);
        }

        /// <summary>
        /// 线段是否与矩形边线相交
        /// </summary>
        /// <param name="po1">线段起始点</param>
        /// <param name="po2">线段终止点</param>
        /// <param name="firPo">矩形起始点</param>
        /// <param name="secPo">矩形终止点</param>
        /// <returns></returns>
        public static bool HasCrossRect(PointF po1, PointF po2, PointF firPo, PointF secPo)
        {
            LINESEG l = new LINESEG(po1, po2);
            PointF[] rect = { firPo, new PointF(secPo.X, firPo.Y), secPo, new PointF(firPo.X, secPo.Y) };
            for (int i = 0; i < 4; i++)
            {
                if (WebGeometry.Intersect(l, new LINESEG(rect[i], rect[(i + 1) % 4])))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 两点方向角度（逆时针，从X轴正向）
        /// </summary>
        /// <param name="p1">起始点</param>
        /// <param name="p2">终止点</param>
        /// <returns>角度值</returns>
        public static double GetAngle(PointF p1, PointF p2)
        {
            return WebGeometry.RadToAngle(Math.Atan2(p2.Y - p1.Y, p2.X - p1.X));
        }

        /// <summary>
        /// 求距离点po为length、方向为angle的点
        /// </summary>
        /// <param name="po">原始点</param>
        /// <param name="angle">角度值</param>
        /// <param name="length">距离</param>
        /// <returns></returns>
        public static PointF RelativePoint(PointF po, double angle, double length)
        {
            double rad = angle / 180 * Math.PI;
            return new PointF(Convert.ToSingle(po.X + length * Math.Cos(rad)), Convert.ToSingle(po.Y + length * Math.Sin(rad)));
        }
    }
    #endregion
}
