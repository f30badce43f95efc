/*
 * Drives the price window Form1 against a FakeProxy whose Answer function builds each reply from
 * the requested URL. Each test opens the form and sets a code, either through the stock text box
 * or through the combo. It then waits until the form has polled often enough to check the
 * requested URL or the quote text. Quote writes a reply in the quoted-string form that the form
 * parses: the code is taken from the request, followed by a name and fixed field values.
 */
using System.Linq;
using System.Windows.Forms;
using NHG_Price;
using Xunit;

namespace NHGPrice.Tests
{
    /// <summary>
    /// The price window as Program opens it, polling a quote server that is a FakeProxy.
    /// </summary>
    public class PriceWindowTests
    {
        /// <summary>
        /// The fields in the order the form reads them: open 10.20, previous close 10.15, current
        /// 10.35, high 10.40, low 10.10, then two prices, volume and amount. Five bid pairs follow,
        /// volume then price, from 1200 at 10.34 down, then five ask pairs from 1500 at 10.35 up.
        /// </summary>
        const string Fields = "10.20,10.15,10.35,10.40,10.10,10.34,10.35,12345600,127800000.00,1200,10.34,3400,10.33,5600,10.32,7800,10.31,9000,10.30,1500,10.35,2500,10.36,3500,10.37,4500,10.38,5500,10.39,2026-12-14,15:00:00";

        static string Quote(string request)
        {
            // The request's second word is the URL, and the part after its '=' is the
            // market-prefixed code, such as sh600000.
            string code = request.Split(' ')[1].Split('=')[1];
            return "var hq_str_" + code + "=\"示例银行," + Fields + "\";\n";
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        static string RequestedUrl(FakeProxy proxy)
        {
            // The second word of the latest request line is the URL that was asked for.
            return proxy.Snapshot().Last().Split(' ')[1];
        }

        [Fact]
        public void StartsWithStockCodeInputOnly()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                Assert.Equal("股票报价查询", form.Text);
                Assert.NotNull(form.BackgroundImage);
                Assert.True(Find<RadioButton>(form, "rdoStock").Checked);
                Assert.True(Find<Control>(form, "myTextBox1").Enabled);
                // Stock mode enables only the code text box; checking the other radio button swaps
                // which input is enabled.
                Assert.False(Find<Control>(form, "myCombox1").Enabled);

                Find<RadioButton>(form, "rdoNHG").Checked = true;
                Assert.False(Find<Control>(form, "myTextBox1").Enabled);
                Assert.True(Find<Control>(form, "myCombox1").Enabled);
            }
        }

        [Fact]
        public void ShowsQuoteOfSh60CodeAndKeepsItOnShortReply()
        {
            using (FakeProxy proxy = new FakeProxy(Quote))
            using (Form1 form = new Form1())
            {
                form.Show();
                Control quote = Find<Control>(form, "myTextBox2");
                Find<Control>(form, "myTextBox1").Text = "600000";
                // Setting the code is enough to start polling; the wait ends once any quote text
                // appears.
                Assert.True(UI.PumpUntil(() => quote.Text.Length > 0, 5000));

                // A code starting with 6 is requested with the sh prefix.
                Assert.Equal("http://hq.sinajs.cn/list=sh600000", RequestedUrl(proxy));
                string[] lines = quote.Text.Split(new[] { "\r\n" }, System.StringSplitOptions.None);
                Assert.Equal("示例银行 600000", lines[0]);
                // Volumes show in hundreds: ask 5 is 5500 at 10.39, shown as 55, and ask 1 is 1500
                // at 10.35, shown as 15.
                Assert.Equal("卖5: 10.39  ( 55)", lines[2]);
                Assert.Equal("卖1: 10.35  ( 15)", lines[6]);
                Assert.Equal("买1: 10.34  ( 12)", lines[8]);
                Assert.Equal("买5: 10.30  ( 90)", lines[12]);
                Assert.Equal("现价: 10.35 开盘: 10.20", lines[14]);
                Assert.Equal("最低: 10.10 最高: 10.40", lines[15]);
                Assert.Equal("昨收: 10.15", lines[16]);

                string shown = quote.Text;
                // A reply with only two fields after the name must leave the last full quote on
                // screen.
                proxy.Answer = r => "var hq_str_sh600000=\"示例银行,10.20,10.15\";\n";
                int asked = proxy.Snapshot().Length;
                // Waiting for two more requests ensures at least one short reply was handled
                // before the text is compared.
                Assert.True(UI.PumpUntil(() => proxy.Snapshot().Length > asked + 1, 5000));
                Assert.Equal(shown, quote.Text);

                // A non-numeric volume is ignored the same way, while a changed current price
                // replaces the quote.
                proxy.Answer = r => Quote(r).Replace(",5500,", ",x,");
                asked = proxy.Snapshot().Length;
                Assert.True(UI.PumpUntil(() => proxy.Snapshot().Length > asked + 1, 5000));
                Assert.Equal(shown, quote.Text);
                proxy.Answer = r => Quote(r).Replace("10.20,10.15,10.35", "10.20,10.15,10.36");
                Assert.True(UI.PumpUntil(() => quote.Text.Contains("现价: 10.36"), 5000));
            }
        }

        [Fact]
        public void MapsStockCodePrefixToMarket()
        {
            using (FakeProxy proxy = new FakeProxy(Quote))
            using (Form1 form = new Form1())
            {
                form.Show();
                Control code = Find<Control>(form, "myTextBox1");
                code.Text = "000001";
                Assert.True(UI.PumpUntil(() => proxy.Snapshot().Length > 0, 5000));
                // A code starting with 000 is requested with the sz prefix.
                Assert.Equal("http://hq.sinajs.cn/list=sz000001", RequestedUrl(proxy));

                code.Text = "300001";
                // After a settling pause, no request goes out for a code starting with 300: the
                // count stays the same over the next 1200 ms.
                UI.Pump(600);
                int asked = proxy.Snapshot().Length;
                UI.Pump(1200);
                Assert.Equal(asked, proxy.Snapshot().Length);
            }
        }

        [Fact]
        public void FetchesPickedReverseRepoCode()
        {
            using (FakeProxy proxy = new FakeProxy(Quote))
            using (Form1 form = new Form1())
            {
                form.Show();
                Find<RadioButton>(form, "rdoNHG").Checked = true;
                ComboBox list = Find<ComboBox>(form, "myCombox1");

                list.SelectedItem = "131910";
                // Picking 131910 in the combo requests it with sz and shows its quote; 204001 goes
                // out with sh.
                Assert.True(UI.PumpUntil(() => proxy.Snapshot().Any(r => r.Contains("list=sz131910")), 5000));
                Assert.StartsWith("示例银行 131910", Find<Control>(form, "myTextBox2").Text);

                list.SelectedItem = "204001";
                Assert.True(UI.PumpUntil(() => RequestedUrl(proxy).EndsWith("list=sh204001"), 5000));
            }
        }
    }
}
