// Stand-in for the hosting environment library (Sbo.Dtw.Env): tells whether the program runs
// hosted for many users; here it never is, so it keeps its data beside the program.
namespace Sbo.Dtw
{
    public static class Env
    {
        public static bool IsHosting()
        {
            return false;
        }
    }
}
