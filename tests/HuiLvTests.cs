/*
 * UpDateHuiLv.GetHuiLv replaces the exchange rates in DataSJZDMX with those from the local server.
 * When no server answers, it returns false and leaves the 6.50 rate in place.
 */
using System.Diagnostics;
using Xunit;

namespace norneto.Tests
{
    public class HuiLvTests
    {
        [Fact]
        public void 本地汇率换成服务器的()
        {
            TestEnv.Prepare();
            TestEnv.Database("hl");
            using (Process server = TestEnv.StartServer("127.0.0.14"))
            {
                Assert.True(UpDateHuiLv.GetHuiLv());
                server.Kill();
            }
            // The boolean ORDER BY terms put the three named currencies first, in a fixed order,
            // so the joined string is stable.
            Assert.Equal("7.10 7.80 0.0480 0.91", TestEnv.Scalar("select group_concat(mrz order by name='美元' desc, name='欧元' desc, name='日元' desc separator ' ') from DataSJZDMX"));
            // Every rate row gets a new AlterDate.
            Assert.Equal("0", TestEnv.Scalar("select count(*) from DataSJZDMX where AlterDate<='2026-01-01 00:00:00'"));
        }

        [Fact]
        public void 服务器不通时返回false且汇率不变()
        {
            TestEnv.Prepare();
            TestEnv.Database("hl_down");
            DebugFoldClass.ServerIP = "127.0.0.19";
            Assert.False(UpDateHuiLv.GetHuiLv());
            Assert.Equal("6.50", TestEnv.Scalar("select mrz from DataSJZDMX where name='美元'"));
        }
    }
}
