using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    public class LinkTests
    {
        [Fact]
        public void SearchFindsDeviceAtNonZeroAddressReadsParametersAndDisconnects()
        {
            using (new Device("/dev/ttyUSB31", 3))
            {
                C_Form1 form = Ui.StartProgram();
                try
                {
                    // Address 2 is silent: the scan must time out there and move on to 3.
                    Assert.True(Device.Connect(form, "/dev/ttyUSB31", 2));
                    Assert.Equal("3", Ui.Get<TextBox>(form, "textBox1").Text);
                    Assert.Equal(50, Ui.Get<int>(form, "MFComMode"));
                    Assert.Equal("Disconnect", Ui.Get<Button>(form, "C_button1_search").Text);
                    Assert.False(Ui.Get<InitParamForm>(form, "InitParamFormHandle").Visible);

                    Device.Disconnect(form);
                    Assert.Equal(0, Ui.Get<int>(form, "MFComMode"));
                    Assert.Equal("Search", Ui.Get<Button>(form, "C_button1_search").Text);
                }
                finally
                {
                    form.Close();
                }
            }
        }
    }
}
