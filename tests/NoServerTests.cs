/*
 * Checks that both client forms show "Connection failed" when nothing listens. The class is
 * outside the "server" collection and tests run one at a time, so no fixture host is open while it
 * runs.
 */
using Xunit;

namespace Tests
{
    public class NoServerTests
    {
        [Fact]
        public void ConnectWithNoServerShowsConnectionFailed()
        {
            using (FormDriver bio = new FormDriver(new BioServicesClient.ClientForm()))
            using (FormDriver cameraMix = new FormDriver(new CameraMixClient.ClientForm()))
            {
                bio.TypeAddress("127.0.0.1");
                bio.Click("connectButton");
                cameraMix.Click("connectButton");
                Assert.Equal(new[] { "Connection failed" }, bio.Output);
                Assert.Equal(new[] { "Connection failed" }, cameraMix.Output);
            }
        }
    }
}
