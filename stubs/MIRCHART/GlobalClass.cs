// Stand-in for the GlobalClass of the chart library MIRCHART, a build of ZedGraph that the
// project was compiled against. ZedGraph has no such class; MCHART only needs the background
// colour that every chart in the process shares.
using System.Drawing;

namespace MIRCHART
{
    public static class GlobalClass
    {
        /// <summary>
        /// White until MCHART's C031 sets a colour.
        /// </summary>
        public static Color BColor = Color.White;
    }
}
