/*
 * Extension methods parse TextBox text as numbers, falling back to zero whenever conversion
 * throws.
 */
using System;
using System.Windows.Forms;
namespace RiTest
{
	static class Helpers
	{
		public static double ToDouble(this TextBox tb)
		{
			try
			{
				return Convert.ToDouble(tb.Text);
			}
			catch
			{
				// Writes the fallback back into the box so its text matches the returned zero.
				tb.Text = "0";
				return 0;
			}
		}
		public static int ToInt32(this TextBox tb)
		{
			try
			{
				return Convert.ToInt32(tb.Text);
			}
			catch
			{
				tb.Text = "0";
				return 0;
			}
		}
	}
}
