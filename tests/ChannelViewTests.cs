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
                Assert.Equal(16, grid.Rows.Count);
                grid.Rows[1].Cells["RxFreq"].Value = "438.500";
                Assert.Equal("438.500", data.dataChannelInfor[1].RxFreq);
            }
        }
    }
}
