// Replacement of Boo's runtime, which is not served on NuGet: only the `+` of a string and a value
// that Manager's labels call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
	}
}
