// Stand-in for the Boo runtime that UnityScript-compiled scripts import: Boo.Lang and
// RuntimeServices.Coerce, which converts a value to a type at run time.
using System;

namespace Boo.Lang
{
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value))
				return value;
			return Convert.ChangeType(value, toType);
		}
	}
}
