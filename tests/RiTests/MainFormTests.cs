using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RiTests
{
	public class MainFormTests
	{
		[Fact]
		public void SearchFindsAddressAndReportsUnknownStreet()
		{
			using (new Navi())
			{
				Form main = Ui.Main();
				Assert.DoesNotContain("Navigator is not running", main.Text);
				Assert.Contains("DLL: 100", main.Text);
				Ui.Click(main, "cmdSearch");
				// Waits for the y-Pos line, then checks the other result lines that are already
				// logged.
				Ui.Wait(main, "y-Pos");
				Assert.Contains("Result for ID: 1", Ui.Log(main));
				Assert.Contains("Address: D, 12345, Musterstadt, Beispielweg, 1", Ui.Log(main));
				Assert.Contains("x-Pos: 890000", Ui.Log(main));
				Ui.Type(main, "txtAddress", "D, 12345, Musterstadt, Nirgendwo, 3");
				Ui.Click(main, "cmdSearch");
				Ui.Wait(main, "street could not found");
				Assert.Contains("Error: address not found or no GPS", Ui.Log(main));
				main.Close();
			}
		}

		[Fact]
		public void WithoutNavigatorTitleAndSearchSayNotRunning()
		{
			using (new Navi(false))
			{
				Form main = Ui.Main();
				Assert.EndsWith("Navigator is not running", main.Text);
				Ui.Click(main, "cmdSearch");
				// No Wait is needed here, because the error is already the last line right after
				// the click, before any message pumping.
				Assert.Equal("Error: navigation program not found", Ui.Log(main).Last());
				main.Close();
			}
		}

		[Fact]
		public void EveryFunctionMenuPageOpens()
		{
			using (new Navi(false))
			{
				Form main = Ui.Main();
				foreach (MenuItem item in Ui.Get<MenuItem>(main, "mnuFunction").MenuItems)
				{
					item.PerformClick();
					Form page = Ui.Get<Form>(main, "m_frm");
					Assert.True(page.Visible, item.Text);
					page.Close();
				}
				main.Close();
			}
		}

		[Fact]
		public void EndApplicationEndsTheNavigator()
		{
			using (Navi navi = new Navi())
			{
				Form main = Ui.Main();
				Form page = Ui.Page(main, "mnuPage3");
				Ui.Click(page, "cmdEndApplication");
				Ui.Wait(page, "...End application");
				Assert.True(navi.Exited(10000));
				Assert.Equal(0, RiDNWrapper.cRI.RI_GetTNS());
				main.Close();
			}
		}
	}
}
