/*
 * Checks that getStockInfoByCode posts a SOAP request through the default proxy and returns the
 * string elements of the response, in order, as an array.
 */
using NHG_Price.My_WS;
using Xunit;

namespace NHGPrice.Tests
{
    public class WebServiceTests
    {
        [Fact]
        public void GetStockInfoByCodeSendsSoapCallAndReadsStringArray()
        {
            using (FakeProxy proxy = new FakeProxy(r =>
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                "<getStockInfoByCodeResponse xmlns=\"http://WebXml.com.cn/\"><getStockInfoByCodeResult><string>sh600000</string><string>示例银行</string><string>10.35</string></getStockInfoByCodeResult></getStockInfoByCodeResponse>" +
                "</soap:Body></soap:Envelope>"))
            {
                // The reply is marked as XML before the call, because the proxy reads ContentType
                // for each request.
                proxy.ContentType = "text/xml; charset=utf-8";
                string[] info = new ChinaStockWebService().getStockInfoByCode("sh600000");

                Assert.Equal(new[] { "sh600000", "示例银行", "10.35" }, info);
                // Through a proxy, the request line carries the absolute service URI, and the
                // SOAPAction header and the theStockCode element show which operation and argument
                // were sent.
                string request = proxy.Snapshot()[0];
                Assert.StartsWith("POST http://www.webxml.com.cn/WebServices/ChinaStockWebService.asmx ", request);
                Assert.Contains("SOAPAction: \"http://WebXml.com.cn/getStockInfoByCode\"", request);
                Assert.Contains("<theStockCode>sh600000</theStockCode>", request);
            }
        }
    }
}
