using System.Collections.Generic;
using Fendetix;
using Newtonsoft.Json;
using Xunit;

namespace Tests.FendetixAccountSummary
{
    // 039 Fendetix: the account summary job (the socket client's AccountSummaryParser reads the reply and hands the
    // balances table to GetDetails), through the reply record the program deserializes.
    public class FendetixAccountSummaryTests
    {
        private const string Reply =
            "{\"jsonrpc\":\"2.0\",\"id\":\"7\",\"result\":{\"currency\":\"BTC\",\"balance\":1.5,\"equity\":2.25," +
            "\"available_funds\":0.75,\"portfolio_margining_enabled\":true,\"email\":\"a@b.c\"}}";

        [Fact]
        public void AccountSummaryListsTheAmountsInTheAccountCurrency()
        {
            AccountGetAccountSummaryResponse response = JsonConvert.DeserializeObject<AccountGetAccountSummaryResponse>(Reply);
            var currencies = new Dictionary<string, FendetixCurrency> { { "BTC", new FendetixCurrency { Currency = "BTC" } } };

            SortedDictionary<string, string> details = response.Result.GetDetails(currencies);

            Assert.Equal("1.5 BTC", details[Fendetix.Properties.Resources.FendetixBalance]);
            Assert.Equal("2.25 BTC", details[Fendetix.Properties.Resources.FendetixEquityLabel]);
            Assert.Equal("0.75 BTC", details[Fendetix.Properties.Resources.FendetixAvailableFunds]);
            Assert.Equal("BTC", details["Account currency"]);
            Assert.Equal("yes", details["Portfolio margining"]);
            Assert.Equal("a@b.c", details["eMail"]);
        }

        [Fact]
        public void AccountSummaryNeedsTheAccountCurrencyInTheTable()
        {
            AccountGetAccountSummaryResponse response = JsonConvert.DeserializeObject<AccountGetAccountSummaryResponse>(Reply);

            Assert.Null(response.Result.GetDetails(new Dictionary<string, FendetixCurrency> { { "ETH", new FendetixCurrency { Currency = "ETH" } } }));
            Assert.Null(response.Result.GetDetails(null));
        }
    }
}
