/*
 * Deserialization binder that rewrites the stored type and assembly names before resolving them.
 * SharpKml names gain the .Dom namespace, and several older namespace prefixes become
 * GalbeRo.Business or GalbeRo.CommonTypes.AppConst.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace GalbeRo.Business.Util
{
	/// <remarks>
	/// 程序集 KMLLibNetFrame4.0（1.0.5.0）切换到1.0.8版时，命名空间从SharpKml.Dom 切换到SharpKml
	/// 导致3.0及以下客户端无法加载单一站点序列化属性文件
	/// </remarks>
	internal sealed class VersionRectifyBinder : SerializationBinder
	{
			public override Type BindToType(string assemblyName, string typeName)
			{
				string ThisAssembly = Assembly.GetExecutingAssembly().FullName;
				Type typeToDeserialize=null;
				//对站点进行序列化中
				if (typeName.Contains("SharpKml") && !typeName.Contains("SharpKml.Dom"))
				{
					typeName=typeName.Replace("SharpKml","SharpKml.Dom");
				}
				// The assembly name is rewritten whenever it contains SharpKml, with no check for
				// an existing .Dom.
				if (assemblyName.Contains("SharpKml"))
				{
					assemblyName = assemblyName.Replace("SharpKml", "SharpKml.Dom");
				}
				if (assemblyName.Contains("AZProDesktop"))
				{
					assemblyName=assemblyName.Replace("AZProDesktop","GalbeRo.Business");
				}
				if(typeName.Contains("OBROVIA.AZPro.Public.Business"))
				{
					typeName=typeName.Replace("OBROVIA.AZPro.Public.Business","GalbeRo.Business");
				}
				if(typeName.Contains("OBROVIA.AZPro.Product.Business"))
				{
					typeName=typeName.Replace("OBROVIA.AZPro.Product.Business","GalbeRo.Business");
					// This GoogleEarth rewrite applies only to names that also carried the
					// Product.Business prefix.
					if(typeName.Contains("OBROVIA.AZPro.Public.GoogleEarth"))
					{
						typeName=typeName.Replace("OBROVIA.AZPro.Public.GoogleEarth","GalbeRo.Business.GoogleEarth");
					}
				}
				if(typeName.Contains("OBROVIA.AZPro.Public.AppConst"))
				{
					typeName=typeName.Replace("OBROVIA.AZPro.Public.AppConst","GalbeRo.CommonTypes.AppConst");
				}
				if(typeName.Contains("OBROVIA.AZPro.Product.AppConst"))
				{
					typeName=typeName.Replace("OBROVIA.AZPro.Product.AppConst","GalbeRo.CommonTypes.AppConst");
				}
				// This broad replacement runs last, so the more specific prefixes above are
				// matched first.
				if(typeName.Contains("AZProDesktop"))
				{
					typeName=typeName.Replace("AZProDesktop","GalbeRo");
				}
                // The two names are joined into an assembly-qualified name; if no type matches,
                // Type.GetType returns null and that null is returned.
                typeToDeserialize = Type.GetType(
                    String.Format("{0}, {1}", typeName, assemblyName));
				return typeToDeserialize;
			}
	}
}
