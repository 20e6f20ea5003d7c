// Stand-in for the game's ad server, not the real server: a small HttpListener on a loopback prefix that
// answers HttpWork's four requests from a registry of apps that the host fills, and keeps each report.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Threading.Tasks;

public class AdServer
{
    /// <summary>
    /// Package name to { appid, reward pos ID, splash pos ID, script id }.
    /// </summary>
    public Dictionary<string, string[]> apps = new Dictionary<string, string[]>();

    /// <summary>
    /// Each report taken, in order.
    /// </summary>
    public List<string> reports = new List<string>();

    HttpListener listener = new HttpListener();

    public AdServer(string prefix)
    {
        this.listener.Prefixes.Add(prefix);
        this.listener.Start();
        Task.Run(this.Serve);
    }

    async Task Serve()
    {
        while (true)
        {
            HttpListenerContext context = await this.listener.GetContextAsync();
            NameValueCollection query = context.Request.QueryString;
            string name = context.Request.Url.AbsolutePath.Trim('/');
            string[] app;
            this.apps.TryGetValue(query["package"] ?? "", out app);
            string answer = "ok";
            if (name == "AddAdvert" || name == "CloseAdvert")
            {
                foreach (string key in query)
                {
                    name += " " + key + "=" + query[key];
                }
                this.reports.Add(name);
                Console.WriteLine("ad server: " + name);
            }
            else if (app != null && name == "GetPosId")
            {
                answer = string.Join(",", app, 0, 3);
            }
            else if (app != null && name == "GetJiaoBenID")
            {
                answer = app[3];
            }
            else
            {
                context.Response.StatusCode = 404;
                answer = "unknown";
            }
            byte[] body = Encoding.UTF8.GetBytes(answer);
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
