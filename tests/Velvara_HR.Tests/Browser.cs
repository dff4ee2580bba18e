/*
 * Each Browser holds one cookie session, the path last opened and the HTML last read. Open sets
 * that path, and Click posts back to it. Click builds the form from the current Html through
 * Fields, so Open must come before any Click. Every response passes through Read, which replaces
 * Response and Html. Fields, Text, Table and Chart then scrape that Html with regular expressions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

// Drives the pages as a browser does: GET, then postbacks of the form, the session cookie kept.
public class Browser
{
    /// <summary>
    /// The server is reached on the loopback address, on the port from the PORT environment
    /// variable, or on 8090 when it is unset.
    /// </summary>
    static readonly Uri Site = new Uri("http://127.0.0.1:" + (Environment.GetEnvironmentVariable("PORT") ?? "8090") + "/");
    /// <summary>
    /// The cookie container keeps the session cookie across requests, so each Browser is one
    /// session and a new Browser starts a fresh one.
    /// </summary>
    readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = Site };
    string page;
    public HttpResponseMessage Response;
    public string Html;

    /// <summary>
    /// Offsets today's date by the given number of days and formats it as two-digit day, month and
    /// four-digit year with slashes, independent of the machine's culture.
    /// </summary>
    public static string Day(int days)
    {
        return DateTime.Today.AddDays(days).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
    }

    public string Open(string path)
    {
        page = path;
        return Read(client.GetAsync(path).Result);
    }

    // Posts the form with its current fields and the changes given (a null value unticks a check box), as a click of the button.
    public string Click(string button, params string[] changes)
    {
        Dictionary<string, string> fields = Fields();
        fields["__EVENTTARGET"] = button;
        fields["__EVENTARGUMENT"] = "";
        // The changes come as name, value pairs.
        for (int i = 0; i < changes.Length; i += 2)
        {
            // A browser leaves unticked check boxes out of the post, so removing the field has the
            // same effect.
            if (changes[i + 1] == null) fields.Remove(changes[i]);
            else fields[changes[i]] = changes[i + 1];
        }
        return Read(client.PostAsync(page, new FormUrlEncodedContent(fields)).Result);
    }

    string Read(HttpResponseMessage response)
    {
        Response = response;
        // Waiting on Result makes every request synchronous, so each call returns only once the
        // whole body is read.
        return Html = response.Content.ReadAsStringAsync().Result;
    }

    public Dictionary<string, string> Fields()
    {
        Dictionary<string, string> fields = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(Html, "<input ([^>]*)>"))
        {
            string attributes = input.Groups[1].Value;
            string name = Attribute(attributes, "name");
            bool checkBox = Attribute(attributes, "type") == "checkbox";
            // Inputs without a name are skipped, and so are check boxes without a checked
            // attribute; a ticked box posts "on".
            if (name != null && (!checkBox || attributes.Contains("checked=")))
                fields[name] = checkBox ? "on" : WebUtility.HtmlDecode(Attribute(attributes, "value") ?? "");
        }
        // Each select yields the value of the first option marked selected after its name.
        foreach (Match select in Regex.Matches(Html, "<select name=\"(\\w+)\".*?<option selected=\"selected\" value=\"(.*?)\"", RegexOptions.Singleline))
            fields[select.Groups[1].Value] = select.Groups[2].Value;
        return fields;
    }

    static string Attribute(string attributes, string name)
    {
        // Only double-quoted attribute values are found; a missing attribute gives null.
        Match match = Regex.Match(attributes, "\\b" + name + "=\"(.*?)\"");
        return match.Success ? match.Groups[1].Value : null;
    }

    public string Text(string id)
    {
        // Returns the text between the element with that id and the next tag, or an empty string
        // when the id is absent.
        return Regex.Match(Html, "id=\"" + id + "\">(.*?)<").Groups[1].Value;
    }

    // The cells of each row of a table, header rows left out.
    public static List<string[]> Rows(string html)
    {
        // Header rows hold th cells and no td cells, so they yield empty arrays, which the Where
        // drops; cell text is HTML-decoded.
        return Regex.Matches(html, "<tr>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>()
            .Select(row => Regex.Matches(row.Groups[1].Value, "<td>(.*?)</td>").Cast<Match>().Select(cell => WebUtility.HtmlDecode(cell.Groups[1].Value)).ToArray())
            .Where(cells => cells.Length > 0).ToList();
    }

    public List<string[]> Table(string id)
    {
        // Takes the markup from the element with that id up to the first closing table tag; a
        // missing id gives an empty list.
        return Rows(Regex.Match(Html, "id=\"" + id + "\"[^>]*>(.*?)</table>", RegexOptions.Singleline).Groups[1].Value);
    }

    // A chart of the chart stand-in: its points, argument to value.
    public Dictionary<string, string> Chart(string id)
    {
        // The first cell is the key and the second is the value, so a repeated argument makes
        // ToDictionary throw.
        return Table(id).ToDictionary(cells => cells[0], cells => cells[1]);
    }
}
