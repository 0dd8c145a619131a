/*
 * Integration tests that drive a running funds view page over HTTP. They GET the page, or POST its
 * form after replaying the hidden fields scraped from a fresh GET, and check the returned markup.
 * Side effects are checked through the rmsqs queue count reported by rabbitmqctl and through a
 * local SMTP log file.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

public class FundsViewTests
{
    const string strUrl = "http://127.0.0.1:8080/Reports/fundsview.aspx";
    /// <summary>
    /// Query most tests reuse; it carries user, group, dealer and group codes with Key K1, which
    /// the tests treat as valid.
    /// </summary>
    const string strNetNet = "?UserId=U1&GroupId=G1&DealerCode=D1&GroupCode=GC1&Key=K1";
    /// <summary>
    /// Contains "Mobile" and not "iPad", so Utility.IsMobileDevice returns true for it.
    /// </summary>
    const string strPhone = "Mozilla/5.0 (iPhone; CPU iPhone OS 17_0 like Mac OS X) Mobile/15E148";
    /// <summary>
    /// Redirects are not followed so the Back test can read the 302 status and its Location header;
    /// xUnit builds a new instance per test, so header changes stay within one test.
    /// </summary>
    readonly HttpClient objClient = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
    /// <summary>
    /// When set, Post scrapes the form from this query instead of the posted one, so a form
    /// obtained with a valid key can be posted to a URL with another key.
    /// </summary>
    string strFormQuery;

    string Get(string strQuery)
    {
        // GetStringAsync throws on a non-success status, so a server error fails the test here.
        return objClient.GetStringAsync(strUrl + strQuery).Result;
    }

    /// <summary>
    /// Replays the page's hidden fields, typically view state and event validation, then appends
    /// arrFields as alternating name and value pairs; arrFields needs an even length.
    /// </summary>
    HttpResponseMessage Post(string strQuery, params string[] arrFields)
    {
        List<KeyValuePair<string, string>> lstFields = new List<KeyValuePair<string, string>>();
        // The pattern expects attributes in type, name, id, value order and names made of word
        // characters only.
        foreach (Match objMatch in Regex.Matches(Get(strFormQuery ?? strQuery), "type=\"hidden\" name=\"(\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
        {
            lstFields.Add(new KeyValuePair<string, string>(objMatch.Groups[1].Value, objMatch.Groups[2].Value));
        }
        for (int i = 0; i < arrFields.Length; i += 2)
        {
            lstFields.Add(new KeyValuePair<string, string>(arrFields[i], arrFields[i + 1]));
        }
        return objClient.PostAsync(strUrl + strQuery, new FormUrlEncodedContent(lstFields)).Result;
    }

    static int QueuedRequests()
    {
        // Reading all of the output before WaitForExit keeps a full pipe from stalling the child
        // process.
        Process objProcess = Process.Start(new ProcessStartInfo("rabbitmqctl", "list_queues -q name messages") { RedirectStandardOutput = true });
        Match objMatch = Regex.Match(objProcess.StandardOutput.ReadToEnd(), @"rmsqs\s+(\d+)");
        objProcess.WaitForExit();
        // Returns 0 when the rmsqs queue is not listed yet.
        return objMatch.Success ? int.Parse(objMatch.Groups[1].Value) : 0;
    }

    [Fact]
    public void NetNetLinkShowsFundsRowsAndQueuesOneRequest()
    {
        // The count is taken before the single page load, so the check proves exactly one message
        // was queued by it.
        int nQueued = QueuedRequests();
        string strPage = Get(strNetNet);
        Assert.Equal(nQueued + 1, QueuedRequests());
        Assert.Contains("<option selected=\"selected\" value=\"1\">Daily</option>", strPage);
        // Cells follow GetFundsView's column order (AddLess, Particulars, Trading, IPO, MF,
        // Total), with amounts shown to two decimals, such as 1,234.50.
        Assert.Contains("<td>&nbsp;</td><td class=\"fvAdd\">Deposit</td><td>1,234.50</td><td>0.00</td><td>0.00</td><td>1,234.50</td>", strPage);
        Assert.Contains("<td class=\"fvAdd\">ADD</td><td class=\"fvAdd\">Adhoc Deposit</td><td>200.00</td><td>NA</td><td>NA</td><td>200.00</td>", strPage);
        Assert.Contains("<td class=\"fvLess\">LESS</td><td class=\"fvLess\">Fund blocked for IPO</td><td>NA</td><td>300.00</td><td>NA</td><td>300.00</td>", strPage);
        Assert.Contains("<td>Available Balance</td><td></td><td></td><td></td><td></td>", strPage);
        // The default client sends no user agent, so the page menu renders no list items.
        Assert.DoesNotContain("<li>", strPage);
    }

    [Fact]
    public void DietLinkShowsTheSameReport()
    {
        // The DIET product link spells UserID differently and uses Key K23, which the next test
        // rejects on the plain link.
        Assert.Contains("<td class=\"fvLess\">Margin</td><td>100.00</td>", Get("?Product=DIET&UserID=U1&GroupId=G1&Key=K23"));
    }

    [Fact]
    public void WrongOrMissingKeyShowsNoRows()
    {
        // Cases: a key valid only for another product, no key, and a blank key with the TWS
        // product.
        foreach (string strQuery in new string[] { "?UserId=U1&GroupId=G1&Key=K23", "?UserId=U1&GroupId=G1", "?Product=TWS&UserId=U1&GroupId=G1&Key=" })
        {
            string strPage = Get(strQuery);
            Assert.Contains("Key passed is incorrect or blank", strPage);
            // No "<td" at all means the grid is not rendered.
            Assert.DoesNotContain("<td", strPage);
        }
    }

    [Fact]
    public void SubmitShowsTheChosenPeriodicity()
    {
        string strPage = Post(strNetNet, "cmbPeriodicity", "2", "btnSubmit", "Submit").Content.ReadAsStringAsync().Result;
        Assert.Contains("<td class=\"fvAdd\">Deposit</td><td>7,777.00</td>", strPage);
        Assert.DoesNotContain("Margin", strPage);

        // Scrapes the form under K1 and posts it with K23, so the failure shows the key is checked
        // again on postback.
        strFormQuery = strNetNet;
        strPage = Post("?UserId=U1&GroupId=G1&Key=K23", "cmbPeriodicity", "1", "btnSubmit", "Submit").Content.ReadAsStringAsync().Result;
        Assert.Contains("Key passed is incorrect or blank", strPage);
        Assert.DoesNotContain("Deposit", strPage);
    }

    [Fact]
    public void BackRedirectsToNetNetMenu()
    {
        HttpResponseMessage objResponse = Post(strNetNet, "btnBack", "Back");
        Assert.Equal(HttpStatusCode.Found, objResponse.StatusCode);
        Assert.Equal("/LBS/NetNetM.aspx?MenuId=506&Page=General", objResponse.Headers.Location.ToString());
    }

    [Fact]
    public void ExportDownloadsTheFormattedGrid()
    {
        // An image button click posts its .x and .y coordinates under the control's unique id
        // prefix.
        HttpResponseMessage objResponse = Post(strNetNet, "FTReportGridUC1$ibtnExport.x", "1", "FTReportGridUC1$ibtnExport.y", "1");
        string strFile = objResponse.Content.ReadAsStringAsync().Result;
        Assert.Equal("application/vnd.ms-excel", objResponse.Content.Headers.ContentType.MediaType);
        Assert.Equal("FundsView.xls", objResponse.Content.Headers.ContentDisposition.FileName);
        Assert.Contains("<td class=\"fvAdd\">Adhoc Deposit</td><td>200.00</td><td>NA</td>", strFile);
        // The absence of "<form" shows the response stopped after the grid markup.
        Assert.DoesNotContain("<form", strFile);
    }

    [Fact]
    public void EmailSendsTheGridToTheTypedAddress()
    {
        string strPage = Post(strNetNet, "FTReportGridUC1$txtEmail", "dealer@example.test", "FTReportGridUC1$btnEmail", "E-mail").Content.ReadAsStringAsync().Result;
        Assert.Contains("Mail sent to dealer@example.test", strPage);
        // Path is relative to the test's working directory.
        string strMail = File.ReadAllText("../../../../.run/smtp.log");
        Assert.Contains("To: dealer@example.test", strMail);
        Assert.Contains("Subject: Funds View", strMail);
    }

    [Fact]
    public void UserWithNoFundsRowsGetsNoRecordsForExportAndEmail()
    {
        // U2 with K2 resolves to a user who has no funds rows, so both export and e-mail take the
        // empty-table branch.
        string strQuery = "?UserId=U2&GroupId=G1&Key=K2";
        Assert.Contains("No records found", Post(strQuery, "FTReportGridUC1$ibtnExport.x", "1", "FTReportGridUC1$ibtnExport.y", "1").Content.ReadAsStringAsync().Result);
        Assert.Contains("No records found", Post(strQuery, "FTReportGridUC1$txtEmail", "nobody@example.test", "FTReportGridUC1$btnEmail", "E-mail").Content.ReadAsStringAsync().Result);
    }

    [Fact]
    public void PhoneShowsMenuAndOnlyDescriptionAndTotal()
    {
        objClient.DefaultRequestHeaders.Add("User-Agent", strPhone);
        // Only Key is given; the user is resolved from the stored session.
        string strPage = Get("?Key=K1");
        Assert.Contains("<li><a href=\"/Reports/fundsview.aspx\">Funds View</a></li>", strPage);
        // On a phone each row ends after the Total cell, leaving only the add/less label, the
        // description and the total.
        Assert.Contains("<td class=\"fvAdd\">ADD</td><td class=\"fvAdd\">Adhoc Deposit</td><td>200.00</td>\n", strPage);

        strPage = Get("?Product=DIET&UserID=U1&GroupId=G1&Key=K2");
        Assert.Contains("Key passed is incorrect or blank", strPage);
        Assert.DoesNotContain("Deposit", strPage);
    }

    [Fact]
    public void TabletShowsNoAddLessClasses()
    {
        objClient.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0 (Linux; Android 14; SM-X710) Chrome/120.0");
        string strPage = Get("?Key=K1");
        // On a tablet rows keep the same cells as on a phone but lose the fvAdd and fvLess
        // classes.
        Assert.Contains("<td>LESS</td><td>Margin</td><td>100.00</td>\n", strPage);
        Assert.DoesNotContain("fvAdd", strPage);
    }

    [Fact]
    public void HindiNamesFollowAcceptLanguage()
    {
        // Headers and the NA cell text are expected in Hindi.
        objClient.DefaultRequestHeaders.Add("Accept-Language", "hi");
        string strPage = Get(strNetNet);
        Assert.Contains("<th scope=\"col\">विवरण</th><th scope=\"col\">ट्रेडिंग</th>", strPage);
        Assert.Contains("<td class=\"fvAdd\">तदर्थ जमा</td><td>200.00</td><td>लागू नहीं</td>", strPage);
    }
}
