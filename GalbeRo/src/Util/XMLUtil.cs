using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace GalbeRo.Util
{
    public static class XMLUtil
    {
        #region 反序列化相关

        /// <summary>
        /// 从指定一个标签节点，然后在该节点下的所有相同名字的字节处理返回一个数组 结束
        /// </summary>
        /// <param name="node">对节点</param>
        /// <param name="childNodeName">子节点名称</param>
        /// <returns>数组</returns>
        public static List<string> GetStringArrayFromChilds(XmlElement node, string childNodeName)
        {
            return null;
        }

        /// <summary>
        /// 获取单个想要的节点的值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="childNodeName"></param>
        /// <returns></returns>
        public static string GetStringFromChilds(XmlElement node, string childNodeName)
        {
            return null;
        }


        /// <summary>
        /// 判断是否存在节点名 如果不存在则
        /// </summary>
        /// <param name="elemt"></param>
        /// <param name="childNodeName"></param>
        public static void CheckAddElement(XmlElement elemt, string childNodeName)
        {
        }

        /// <summary>
        /// 对XmlElement反序列化
        /// 原型：反序列化时：xmlnodeToString
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <param name="type">The type.</param>
        /// <returns>object.</returns>
        public static object DeSearilize(this XmlElement elem, Type type)
        {
            return null;
        }

        /// <summary>
        /// An extension on any object. The XML declaration is left out unless containXmlHead is
        /// true, and xmlRoot may be left null.
        /// </summary>
        public static string ToXML(this object obj, bool containXmlHead = false, string xmlRoot = null)
        {
            return null;
        }
        #endregion

    }
}
