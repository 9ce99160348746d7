/*
 * Console demo of the drawing and order classes: it builds an opening, a dimension of its bottom
 * edge, a panel and a wedge, stretches, moves and box-selects them, round-trips the wedge through
 * JSON, and turns the stretched opening size into an order line with one accessory.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Json;
using galneVex;
using ZaldeLioMatrial;

namespace Example
{
    /// <summary>
    /// 示例：画一个洞口，加标注、面板和楔，拉伸、移动、框选、保存，再生成订单行
    /// </summary>
    static class Program
    {
        static void Main()
        {
            FrameObj frame = new FrameObj(1, new PointF(0, 0), new PointF(1500, 1200), 1);
            // PointF is a struct, so the dimension gets copies of the frame's first two points and
            // does not follow the frame by itself.
            zaldeLioDim dim = new zaldeLioDim(2, frame.myPoints[0], frame.myPoints[1], 100, true, 1);
            zaldeLioBlObj panel = new zaldeLioBlObj(3, new PointF(50, 50), new PointF(1450, 600));
            AngledSpanObj wedge = new AngledSpanObj(4, new PointF(0, 1200), new PointF(1500, 1200), 60, 45, 45);
            Console.WriteLine("标注: " + dim.bzText);

            frame.sizeChange(300, 0, new PointF(750, 0));
            // The same stretch and reference point are applied to the dimension so that its end
            // and text keep matching the frame's widened edge.
            dim.sizeChange(300, 0, new PointF(750, 0));
            panel.Move(0, 100);
            Console.WriteLine("拉伸后洞口右上角: " + frame.myPoints[2] + ", 标注: " + dim.bzText);
            Console.WriteLine("移动后面板左下角: " + panel.myPoints[0]);
            // The same selection box is tested against all three objects, so their results can be
            // compared side by side.
            Console.WriteLine("框选 (1400,1100)-(1900,1300): 洞口 " + frame.CrossRect(new PointF(1400, 1100), new PointF(1900, 1300))
                + ", 面板 " + panel.CrossRect(new PointF(1400, 1100), new PointF(1900, 1300))
                + ", 楔 " + wedge.CrossRect(new PointF(1400, 1100), new PointF(1900, 1300)));

            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(AngledSpanObj));
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, wedge);
                Console.WriteLine("JSON: " + System.Text.Encoding.UTF8.GetString(ms.ToArray()));
                // The stream must be rewound after writing, or ReadObject would start reading at
                // its end.
                ms.Position = 0;
                AngledSpanObj back = (AngledSpanObj)serializer.ReadObject(ms);
                Console.WriteLine("读回: " + back.objName + " ID " + back.ID + ", 点4 " + back.myPoints[4]);
            }

            HdWindowsSharp window = new HdWindowsSharp { Id = 1, PrdName = "平开窗" };
            // Width and height are taken from opposite corners 0 and 2 after the stretch, so the
            // order line uses the stretched size.
            window.Width = frame.myPoints[2].X - frame.myPoints[0].X;
            window.Height = frame.myPoints[2].Y - frame.myPoints[0].Y;
            HdSharpList accessory = new HdSharpList { Id = 1, WindowsId = window.Id, SharpName = "执手", Unit = "套", Count = 2, PriceCount = 70 };
            Console.WriteLine("订单行: " + window.PrdName + " " + window.Width + "x" + window.Height + ", 面积 " + window.Area);
            Console.WriteLine("附件: " + accessory.SharpName + " " + accessory.Count + accessory.Unit + ", 价格 " + accessory.PriceCount);
        }
    }
}
