// Stand-in for the chart library, a sibling assembly that can't be had here: it holds only
// the types that MzFC uses.
namespace LANNOLOR.Generic.MikeZero.MzChart
{
	public class MzPalette
	{
	}

	public enum EMzColorModel
	{
		MMARGB
	}
}
