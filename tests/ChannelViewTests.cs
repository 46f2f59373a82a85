/*
 * Checks that a value typed into the channel grid of FormChannelInfo lands directly in the
 * DataApplication the view was built with.
 */
using System.Linq;
using System.Windows.Forms;
using CPS_NoneDisplay.Data;
using Xunit;

namespace CPS_NoneDisplay.Tests
{
    public class ChannelViewTests
    {
        [Fact]
        public void AnEditInTheGridReachesTheChannel()
        {
            DataApplication data = new DataApplication();
            using (FormChannelInfo view = new FormChannelInfo(data))
            {
                view.Show();
                DataGridView grid = view.Controls.OfType<DataGridView>().Single();
                // The grid is expected to show 16 rows.
                Assert.Equal(16, grid.Rows.Count);
                grid.CurrentCell = grid.Rows[1].Cells["RxFreq"];
                // BeginEdit must succeed so an editing control exists, and EndEdit then commits
                // its text to channel index 1.
                Assert.True(grid.BeginEdit(true));
                grid.EditingControl.Text = "438.500";
                grid.EndEdit();
                Assert.Equal("438.500", data.dataChannelInfor[1].RxFreq);
            }
        }
    }
}
