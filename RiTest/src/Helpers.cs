using System;
using System.Windows.Forms;
namespace RiTest
{
	static class Helpers
	{
		/// <summary>
		/// Unparseable text falls back to 0 and the box is reset to "0" so it matches the value
		/// used.
		/// </summary>
		public static double ToDouble(this TextBox tb)
		{
			try
			{
				double d = 0;
				d = Convert.ToDouble(tb.Text);
				return d;
			}
			catch
			{
				tb.Text = "0";
				return 0;
			}
		}
		/// <summary>
		/// Parse failures and overflow both return 0 and write "0" back into the box.
		/// </summary>
		public static int ToInt32(this TextBox tb)
		{
			try
			{
				int n = 0;
				n = Convert.ToInt32(tb.Text);
				return n;
			}
			catch
			{
				tb.Text = "0";
				return 0;
			}
		}
	}
}
