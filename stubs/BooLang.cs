// Stand-in for Boo's runtime library (Boo.Lang), which no registry serves: the one call the
// game's scripts make, a string followed by a value's text.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, object rhs) => lhs + rhs;
    }
}
