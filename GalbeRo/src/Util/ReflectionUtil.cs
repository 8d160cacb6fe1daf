namespace GalbeRo.Util
{
	/// <summary>
	/// 反射辅助类
	/// </summary>
	public static class ReflectionUtil
	{
		/// <summary>
		/// 转化类
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public static object ConvertObjectToType(object obj, System.Type type)
		{
			// Callers test the result with "as" and a null check, so null means no conversion was
			// made.
			return null;
		}

		/// <summary>
		/// get type
		/// </summary>
		/// <param name="objType"></param>
		/// <param name="attrType"></param>
		/// <returns></returns>
		public static System.Type GetImplementAttributeType(System.Type objType, System.Type attrType)
		{
			return null;
		}

		/// <summary>
		/// 获读配置中的类
		/// </summary>
		/// <param name="typeName"></param>
		/// <returns></returns>
		public static System.Type GetType(string typeName)
		{
			return null;
		}
	}
}
