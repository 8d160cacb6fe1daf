/*
 * Simplifies a line of Point2D objects against threshold D by setting each point's State to "pass"
 * or "remove". ReadPoints must run first to fill Points. Compress splits recursively at the
 * farthest point between two given points, while GetResult scores each point against its cyclic
 * neighbours and returns those kept. GetResult reassigns every State, so marks left by Compress do
 * not change its result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GalbeRo.CommonTypes;

namespace GalbeRo.Util
{
    partial class DouglasUtil
    {
        //定义主要变化量：
        //Points：点集合，Points存储着导入的点集合，是必须的数据。
        //D： Double型，D值即误差阈值，误差阈值越大，简化越厉害，D值是必须的数据。
        public List<Point2D> Points;
        /// <summary>
        /// Compared with strict greater-than, so a point at exactly distance D is dropped.
        /// </summary>
        public double D;

        public void ReadPoints(List<Point2D> points)
        {
            if (points != null)
            {
                this.Points = new List<Point2D>();
                // Only the list is copied; the Point2D objects stay shared with the caller, so
                // State marks set later appear on the caller's points.
                this.Points.AddRange(points);
            }
        }

        public void Compress(Point2D from, Point2D to)
        {

            //--指针点初始化--
            int indexStart = this.Points.IndexOf(from);
            // IndexOf finds the first equal point, so with duplicates the span runs between first
            // occurrences.
            int indexEnd = this.Points.IndexOf(to);
            if (indexEnd - indexStart < 2)//short
            {
                //==跳出递归==
                return;
            }//if

            //得到首尾两点
            Point2D a = Points[indexStart];
            Point2D d = Points[indexEnd];

            //--弯曲点初始化--
            double max_D = 0;
            int index = indexStart + 1;
            //--求出弯曲点m中离首尾连线最远的弯曲点--
            for (int i = indexStart + 1; i < indexEnd; i++)
            {
                Point2D mi = this.Points[i];
                //在点集合中取出一个点mi，用mi和首尾点a、d生成一个三角形
                //用三角形的方法求出点mi到首尾连线的垂直距离
                double Di = Math.Abs((d.X - a.X) * (a.Y - mi.Y) - (a.X - mi.X) * (d.Y - a.Y)) / Math.Sqrt(Math.Pow(d.X - a.X, 2) + Math.Pow(d.Y - a.Y, 2));
                // Example: a=(0,0), d=(4,0), mi=(2,3) gives |4·(0−3) − (−2)·0| / 4 = 3, the height
                // above the chord; ties keep the earlier index.
                if (Di > max_D)
                {
                    max_D = Di;
                    index = i;
                }//if
            }//for

            //--特征点保留--
            if (max_D > this.D)
            {
                //===递归===
                //递归调用Compress函数，分别以a到mi、mi到d为首尾点

                //递归操作
                if (this.Points[index].State != "pass" && this.Points[index].State != "remove")
                {
                    // Marking first stops another split at this point; a point already marked
                    // "remove" ends this branch with neither half visited.
                    this.Points[index].State = "pass";
                    Compress(from, this.Points[index]);
                }

                // A point that was already passed skips its left half but still has its right half
                // simplified.
                if (this.Points[index].State == "pass")
                {
                    this.Points[index].State = "pass";
                    Compress(this.Points[index], to);
                }
            }
            else
            {
                //--点信息处理--
                //把from点和to点中间的点状态变成remove
                for (int i = indexStart + 1; i < indexEnd; i++)
                {
                    if (this.Points[i].State != "pass" && this.Points[i].State != "remove")
                    {
                        this.Points[i].State = "remove";
                    }
                }
                //==跳出递归==
                return;
            }
        }//function

        public List<Point2D> GetResult()
        {
            List<Point2D> temp = new List<Point2D>();
            List<Point2D> TPoints = this.Points;
            int length = this.Points.Count - 1;

            Point2D atPoint, fromPoint, toPoint;
            for (int i = 0; i <= length; i++)
            {
                atPoint = TPoints[i];

                // Neighbours wrap around as in a closed ring; a single point throws because index
                // 1 does not exist.
                if (i == 0)
                {
                    fromPoint = TPoints[length];
                    toPoint = TPoints[i + 1];
                }
                else if (i == length)
                {
                    fromPoint = TPoints[i - 1];
                    toPoint = TPoints[0];
                }
                else
                {
                    fromPoint = TPoints[i - 1];
                    toPoint = TPoints[i + 1];
                }//结束

                double Di = Math.Abs((toPoint.X - fromPoint.X) * (fromPoint.Y - atPoint.Y) - (fromPoint.X - atPoint.X) * (toPoint.Y - fromPoint.Y)) / Math.Sqrt(Math.Pow(toPoint.X - fromPoint.X, 2) + Math.Pow(toPoint.Y - fromPoint.Y, 2));
                // Example: from (0,0), at (1,1), to (2,0) gives |2·(0−1) − (0−1)·0| / 2 = 1, so
                // the point is kept when D is below 1.
                if (Di > this.D)
                {
                    atPoint.State = "pass";
                }
                else
                {
                    atPoint.State = "remove";
                }

                if (atPoint.State == "pass")
                {
                    temp.Add(atPoint);
                }
            }

            return temp;
        }
    }
}
