using System;
using System.Linq;
using System.Windows.Forms;
using SurveyToGo.ControlLib;
using Xunit;

namespace SurveyToGo.Tests
{
	[Collection("WinForms")]
	public class ControlLibMoreTests
	{
		/// <summary>
		/// The scores list's move rules: the frozen top item stays first, the others move one place
		/// per click and stay selected, and nothing moves past the ends.
		/// </summary>
		[Fact]
		public void UpDownListBox_MovesSelectedItemButNotPastFrozenTop()
		{
			using (Form form = new Form())
			{
				UpDownListBox list = new UpDownListBox();
				list.FreezeTop = 1;
				list.ShowUpDown = true;
				form.Controls.Add(list);
				list.Items.Add("Total");
				list.Items.Add("A");
				list.Items.Add("B");
				form.Show();
				Button up = list.Controls.Find("btnUp", true).OfType<Button>().Single();
				Button down = list.Controls.Find("btnDown", true).OfType<Button>().Single();

				list.SelectedIndex = 2;
				up.PerformClick();
				Assert.Equal(new object[] { "Total", "B", "A" }, list.Items.Cast<object>().ToArray());
				Assert.Equal("B", list.SelectedItem);

				up.PerformClick();
				Assert.Equal(new object[] { "Total", "B", "A" }, list.Items.Cast<object>().ToArray());

				down.PerformClick();
				down.PerformClick();
				Assert.Equal(new object[] { "Total", "A", "B" }, list.Items.Cast<object>().ToArray());
				Assert.Equal(2, list.SelectedIndex);

				list.SelectedIndex = 0;
				down.PerformClick();
				Assert.Equal("Total", list.Items[0]);
			}
		}
	}
}
