using System;
using System.Runtime.Serialization;
using System.Drawing;

namespace galneVex
{
    #region WebObject
    /// <summary>
    /// 图元对象基类
    /// </summary>
    [DataContract]
    public abstract class WebObject
    {
        /// <summary>
        /// 对象名称
        /// </summary>
        [DataMember]
        public string objName
        {
            get;
            set;
        }

        /// <summary>
        /// 标识ID
        /// </summary>
        [DataMember]
        public int ID
        {
            get;
            set;
        }

        /// <summary>
        /// 所有点
        /// </summary>
        [DataMember]
        public PointF[] myPoints
        {
            get;
            set;
        }

        /// <summary>
        /// 是否与矩形相交
        /// </summary>
        /// <param name="firPo">矩形起始点</param>
        /// <param name="secPo">矩形终止点</param>
        /// <returns></returns>
        public virtual bool CrossRect(PointF firPo, PointF secPo)
        {
            // A point inside the rectangle counts first, then each edge of the closed outline.
            foreach (PointF po in myPoints)
            {
                if (WebMath.HasInRect(po, firPo, secPo))
                    return true;
            }
            for (int i = 0; i < myPoints.Length; i++)
            {
                if (WebMath.HasCrossRect(myPoints[i], myPoints[(i + 1) % myPoints.Length], firPo, secPo))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 物体大小改变
        /// </summary>
        /// <param name="x">X轴分量</param>
        /// <param name="y">Y轴分量</param>
        /// <param name="mPoint">参考坐标</param>
        public abstract void sizeChange(float x, float y, PointF mPoint);

        /// <summary>
        /// 物体平移
        /// </summary>
        /// <param name="x">X轴方向</param>
        /// <param name="y">Y轴方向</param>
        public virtual void Move(float x, float y)
        {
            for (int i = 0; i < myPoints.Length; i++)
            {
                myPoints[i].X += x;
                myPoints[i].Y += y;
            }
        }
    }
    #endregion

    #region SpanObject
    /// <summary>
    /// 楔对象基类
    /// </summary>
    [DataContract]
    public abstract class SpanObject : WebObject
    {
        /// <summary>
        /// 起始端角度
        /// </summary>
        [DataMember]
        public double Angle1
        {
            get;
            set;
        }

        /// <summary>
        /// 末尾端角度
        /// </summary>
        [DataMember]
        public double Angle2
        {
            get;
            set;
        }

        /// <summary>
        /// 楔宽度
        /// </summary>
        [DataMember]
        public double xcWidth
        {
            get;
            set;
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        public abstract void upData();
    }
    #endregion
}
