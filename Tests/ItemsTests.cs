/*
 * Checks that Stat.Items.Browser.Get writes a name into each StatItem in place from its ID, and
 * that an ID the table does not know gets "其他".
 */
using System.Collections.Generic;
using Stat.Items;
using Stat.Model;
using Xunit;

namespace Stat.Tests
{
    // 报表把数字编号换成名称：浏览器
    public class ItemsTests
    {
        [Fact]
        public void BrowserCodesBecomeNamesAndUnknownIsOther()
        {
            var list = new List<StatItem> { new StatItem { ID = 12 }, new StatItem { ID = 24 }, new StatItem { ID = 99 } };
            Stat.Items.Browser.Get(list);
            Assert.Equal(new[] { "CHROME", "MSIE 9", "其他" }, list.ConvertAll(i => i.Name));
        }
    }
}
