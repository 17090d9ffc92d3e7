// Replaces Boo.Lang's RuntimeServices, which no registry here serves: it is not Boo.Lang.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(object left, object right)
		{
			return string.Concat(left, right);
		}
	}
}
