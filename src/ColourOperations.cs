/*
 * Static helpers for XNA colours: they jitter a colour by a random amount per channel, make random
 * colours, swap the alpha, measure how far apart two colours are and blend two colours. Each
 * random helper creates its own Random on every call.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MyFramework
{
	static class ColourOperations
	{

		public static Color RandomizeColour(Color colour, float Factor)
		{
			Random rnd = new Random();
			// The offset is rnd.Next(512·Factor) minus 256·Factor. With Factor 0.1 that is
			// Next(51), giving 0..50, minus 25.6, so roughly −25.6..24.4 is added to the channel.
			// The sum is clamped to 0..255 and then rounded to a byte. Alpha is kept.
			byte Red = Convert.ToByte(MathHelper.Clamp(colour.R + rnd.Next(Convert.ToInt16(256 * Factor * 2)) - Factor * 256f, 0, 255));
			byte Green = Convert.ToByte(MathHelper.Clamp(colour.G + rnd.Next(Convert.ToInt16(256 * Factor * 2)) - Factor * 256f, 0, 255));
			byte Blue = Convert.ToByte(MathHelper.Clamp(colour.B + rnd.Next(Convert.ToInt16(256 * Factor * 2)) - Factor * 256f, 0, 255));

			return new Color(Red, Green, Blue, colour.A);
		}

		public static Color RandomColour()
		{
			Random rnd = new Random();
			return new Color(Convert.ToByte(rnd.Next(256)), Convert.ToByte(rnd.Next(256)), Convert.ToByte(rnd.Next(256)));
		}

		public static Color RandomColour(byte Alpha)
		{
			Random rnd = new Random();
			return new Color(Convert.ToByte(rnd.Next(256)), Convert.ToByte(rnd.Next(256)), Convert.ToByte(rnd.Next(256)), Alpha);
		}

		public static Color ColourAlpha(Color Colour, byte Alpha)
		{
			return new Color(Colour.R, Colour.G, Colour.B, Alpha);
		}

		public static byte ColourDiff(Color Colour1, Color Colour2)
		{
			// Averages the absolute channel differences with integer division and ignores alpha.
			// The largest possible result is 765/3 = 255, which fits a byte. For example,
			// (10,20,30) against (20,20,0) gives (10+0+30)/3 = 13.
			return Convert.ToByte((Math.Abs(Colour1.R - Colour2.R) + Math.Abs(Colour1.G - Colour2.G) + Math.Abs(Colour1.B - Colour2.B)) / 3);
		}

		public static Color InterpolateColours(Color Colour1, Color Colour2, float Factor)
		{
			// Factor is clamped so results stay between the two colours. Red from 0 to 200 at 0.25
			// gives 50. The three-argument Color constructor makes the result fully opaque.
			Factor = MathHelper.Clamp(Factor, 0, 1);
			return new Color(Convert.ToByte(Colour1.R + (Colour2.R - Colour1.R) * Factor), Convert.ToByte(Colour1.G + (Colour2.G - Colour1.G) * Factor), Convert.ToByte(Colour1.B + (Colour2.B - Colour1.B) * Factor));
		}

	}

}
