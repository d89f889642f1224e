// Stand-in for Boo's runtime (Boo.Lang), which DoorInfo was compiled against and which no registry here
// serves: only the text joining that DoorInfo calls.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Joins the two operands as text.
		public static string op_Addition(object lhs, object rhs) => string.Concat(lhs, rhs);
	}
}
