using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Valdavia.Framework.Business;
using Valdavia.Framework.Utility;
using Xunit;

namespace Valdavia.Tests
{
    /// <summary>The framework rules the jobs rest on: ini files, the bounded cache, sorting, HTTP.</summary>
    public class FrameworkTests
    {
        [Fact]
        public void IniFileWritesReadsAndReplacesValuesPerSection()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
            // The value has padding spaces, there is a comment line, and the key Path appears in
            // two sections.
            File.WriteAllText(path, "; comment\r\n[App]\r\nPath = C:\\Pitaya \r\n[Other]\r\nPath=x\r\n");
            var ini = new IniFile(path);
            // Section and key match regardless of case, and the value comes back trimmed.
            Assert.Equal("C:\\Pitaya", ini.IniReadValue("app", "PATH"));
            ini.IniWriteValue("App", "Path", "/opt/pitaya");
            ini.IniWriteValue("App", "Version", "2.1");
            // A section that is not in the file is added, and a non-ASCII value must round-trip.
            ini.IniWriteValue("New", "Key", "值");
            // A fresh IniFile on the same path shows the writes reached the disk.
            var again = new IniFile(path);
            Assert.Equal("/opt/pitaya", again.IniReadValue("App", "Path"));
            Assert.Equal("2.1", again.IniReadValue("App", "Version"));
            Assert.Equal("x", again.IniReadValue("Other", "Path"));
            Assert.Equal("值", again.IniReadValue("New", "Key"));
            // A missing key reads as an empty string, and so does any key in a missing file.
            Assert.Equal("", again.IniReadValue("Other", "Version"));
            Assert.Equal("", new IniFile(path + ".missing").IniReadValue("App", "Path"));
        }

        [Fact]
        public void MemoryCacheDropsTheOldestEntryPastItsCapacity()
        {
            var cache = new MemoryCacheDictionary<string, string>(2);
            cache.AddObjectSecurity("a", "1");
            cache.AddObjectSecurity("b", "2");
            // Re-adding "a" replaces its value and makes it the newest entry. Adding "c" then
            // drops "b", not "a".
            cache.AddObjectSecurity("a", "1'");
            cache.AddObjectSecurity("c", "3");
            // An evicted key reads as null.
            Assert.Null(cache.GetObjectById("b"));
            Assert.Equal("1'", cache.GetObjectById("a"));
            Assert.Equal("3", cache.GetObjectById("c"));
        }

        private class Item
        {
            public int Rate { get; set; }
        }

        [Fact]
        public void ReverserSortsByPropertyInBothDirections()
        {
            var list = new List<Item> { new Item { Rate = 70 }, new Item { Rate = 100 }, new Item { Rate = 85 } };
            // The comparer reads the property named "Rate" through the given type.
            list.Sort(new Reverser<Item>(typeof(Item), "Rate", ReverserInfo.Direction.Descending));
            Assert.Equal(new[] { 100, 85, 70 }, list.ConvertAll(i => i.Rate));
            list.Sort(new Reverser<Item>(typeof(Item), "Rate", ReverserInfo.Direction.Asc));
            Assert.Equal(new[] { 70, 85, 100 }, list.ConvertAll(i => i.Rate));
        }

        [Fact]
        public void HttpWebGetsWithTheResponseCharsetAndPostsForms()
        {
            // Port 0 lets the system pick a free port, which is read back on the next line.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            string posted = null;
            var server = new Thread(() =>
            {
                // The server serves exactly two connections, the GET and then the POST. Join below
                // returns only after both.
                for (int i = 0; i < 2; i++)
                {
                    using (var client = listener.AcceptTcpClient())
                    {
                        var stream = client.GetStream();
                        var request = ReadRequest(stream);
                        byte[] body;
                        string contentType;
                        if (request.StartsWith("POST"))
                        {
                            // The posted form is everything after the blank line that ends the
                            // headers.
                            posted = request.Substring(request.IndexOf("\r\n\r\n") + 4);
                            body = Encoding.UTF8.GetBytes("ok");
                            contentType = "text/plain";
                        }
                        else
                        {
                            // The body is encoded in gb2312 and echoes the request path. The
                            // assert can pass only if GetMessage decodes with the charset from
                            // Content-Type.
                            body = Encoding.GetEncoding("gb2312").GetBytes("翻译 " + request.Split(' ')[1]);
                            contentType = "text/html; charset=gb2312";
                        }
                        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: " + contentType + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                        stream.Write(head, 0, head.Length);
                        stream.Write(body, 0, body.Length);
                    }
                }
            });
            server.Start();
            try
            {
                string url = "http://127.0.0.1:" + port;
                Assert.Equal("翻译 /word?q=1", HttpWeb.GetMessage(url + "/word?q=1"));
                HttpWeb.PostRecordMessage(url + "/api/statistics/", "type=1&user=u");
                Assert.True(server.Join(5000));
                Assert.Equal("type=1&user=u", posted);
            }
            finally
            {
                // Stopping in finally frees the port even when an assert fails.
                listener.Stop();
            }
        }

        /// <summary>
        /// Reads until the headers are complete and the body holds Content-Length bytes. If the
        /// client closes early, it returns whatever arrived.
        /// </summary>
        private static string ReadRequest(NetworkStream stream)
        {
            var data = new List<byte>();
            var buffer = new byte[4096];
            while (true)
            {
                int n = stream.Read(buffer, 0, buffer.Length);
                if (n <= 0) break;
                for (int i = 0; i < n; i++) data.Add(buffer[i]);
                string text = Encoding.UTF8.GetString(data.ToArray());
                int end = text.IndexOf("\r\n\r\n");
                if (end < 0) continue;
                int length = 0;
                foreach (var line in text.Substring(0, end).Split('\n'))
                {
                    // 15 is the length of "Content-Length:".
                    if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15).Trim());
                }
                // Content-Length counts bytes, so the check uses the UTF-8 byte count. The headers
                // are ASCII, so the char index end is also a byte offset.
                if (Encoding.UTF8.GetByteCount(text) - end - 4 >= length) return text;
            }
            return Encoding.UTF8.GetString(data.ToArray());
        }
    }
}
