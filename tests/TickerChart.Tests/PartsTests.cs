using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using Common;
using TickerChartLive_Properties;
using Xunit;

namespace TickerChart.Tests
{
    // Parts 003, 008, 010 and 013, each through its own code.
    public class PartsTests
    {
        static readonly Assembly Program = typeof(GlobalLinks).Assembly;

        // 008: the login settings are written with the user name and password encrypted, and come
        // back as they were.
        [Fact]
        public void LoginSettingsAreWrittenEncryptedAndReadBack()
        {
            var login = new clsApplicationProperties_LoginInfo { UserName = "trader1", UserPassword = "s3cret!", CountryCode = 962 };
            var serializer = new XmlSerializer(typeof(clsApplicationProperties_LoginInfo));
            var xml = new StringWriter();
            serializer.Serialize(xml, login);

            Assert.DoesNotContain("s3cret!", xml.ToString());
            Assert.DoesNotContain("trader1", xml.ToString());
            var read = (clsApplicationProperties_LoginInfo)serializer.Deserialize(new StringReader(xml.ToString()));
            Assert.Equal("trader1", read.UserName);
            Assert.Equal("s3cret!", read.UserPassword);
            Assert.Equal(962, read.CountryCode);
        }

        // 008: a window's settings are written and read back; a settings file that no longer reads
        // is replaced by the copy kept at the last good read.
        [Fact]
        public void WindowSettingsAreReadBackAndABrokenFileFromItsLastGoodCopy()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.DarkTheme);
            var settings = new clsMarketPreOpenMarketWatch { ShowColumnsSummary = true };
            settings.ColumnsSummaryProperties.RowsCount = 2;
            settings.ColumnsSummaryProperties.SummaryCells.Add(new ColumnsSummaryCellSettings { ColName = "VOLUME", UsedFunction = AggregationFunctions.Sum, RowIndex = 1 });
            string file = Path.Combine(Path.GetTempPath(), "tcset-" + Guid.NewGuid().ToString("N"), "clsMarketPreOpenMarketWatch.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            clsProperties written = settings;
            clsPropertiesReadWrite.WriteProperties(ref written, file);

            clsProperties read;
            Assert.True(clsPropertiesReadWrite.ReadProperties(typeof(clsMarketPreOpenMarketWatch), file, out read));
            var back = (clsMarketPreOpenMarketWatch)read;
            Assert.True(back.ShowColumnsSummary);
            Assert.Equal(2, back.ColumnsSummaryProperties.RowsCount);
            Assert.Equal("VOLUME", back.ColumnsSummaryProperties.SummaryCells[0].ColName);
            Assert.Equal(AggregationFunctions.Sum, back.ColumnsSummaryProperties.SummaryCells[0].UsedFunction);

            File.WriteAllText(file, "<clsMarketPreOpenMarketWatch><ShowColumnsSummary>");
            Assert.True(clsPropertiesReadWrite.ReadProperties(typeof(clsMarketPreOpenMarketWatch), file, out read));
            Assert.Equal(2, ((clsMarketPreOpenMarketWatch)read).ColumnsSummaryProperties.RowsCount);
        }

        // 010: a link is read from the shared settings; a missing one takes its default and the
        // default is stored, while a stored value wins even when empty.
        [Fact]
        public void GlobalLinksReadTheSettingOrStoreTheDefault()
        {
            var settings = new Dictionary<string, string> { { "Link_ServerLiveDataLoader", "http://127.0.0.1:8080/" }, { "IndexCalculationURL", "" } };
            var links = new GlobalLinks(settings);

            Assert.Equal("http://127.0.0.1:8080/", links.Link_ServerLiveDataLoader);
            Assert.Equal("", links.IndexCalculationURL);
            Assert.Equal("https://portal.example/#USER_ID#/ideas", links.Link_Community_Portal_Ideas);
            Assert.Equal("https://portal.example/#USER_ID#/ideas", settings["Link_Community_Portal_Ideas"]);
            links.Link_Community_Portal_Ideas = "http://127.0.0.1/ideas";
            Assert.Equal("http://127.0.0.1/ideas", settings["Link_Community_Portal_Ideas"]);
        }

        // 010: an exception marked as local information is kept as information even while error
        // logs are off.
        [Fact]
        public void LocalInfoExceptionIsLoggedEvenWithErrorLogsOff()
        {
            var logger = Common.ServerLogger.ServerLogger.Instance;
            string oldPath = logger.LogFilePath;
            logger.LogFilePath = Path.Combine(Path.GetTempPath(), "tclog-" + Guid.NewGuid().ToString("N"), "log.txt");
            logger.Application_EnableExceptionLogs = false;
            try
            {
                logger.LogError(new InvalidOperationException("hidden error"));
                logger.LogError(new LoggedAsLocalInfoException("file is locked"));
                string log = File.ReadAllText(logger.LogFilePath);
                Assert.Contains("INFO", log);
                Assert.Contains("file is locked", log);
                Assert.DoesNotContain("hidden error", log);
            }
            finally
            {
                logger.Application_EnableExceptionLogs = true;
                logger.LogFilePath = oldPath;
            }
        }

        // An index with its header slot and one 192-byte entry in slot 1.
        static byte[] IndexWithOneEntry(string id)
        {
            byte[] data = new byte[2 * 192];
            int at = 192;
            Encoding.ASCII.GetBytes(id).CopyTo(data, at + 0);
            data[at + 2] = 7;
            data[at + 6] = 8;
            Encoding.ASCII.GetBytes("ALPHA         ").CopyTo(data, at + 11);
            Encoding.ASCII.GetBytes("Alpha Company   ").CopyTo(data, at + 32);
            data[at + 60] = (byte)'D';
            BitConverter.GetBytes(1240115f).CopyTo(data, at + 64);
            BitConverter.GetBytes(1241231f).CopyTo(data, at + 72);
            BitConverter.GetBytes(930f).CopyTo(data, at + 80);
            BitConverter.GetBytes(1600f).CopyTo(data, at + 84);
            BitConverter.GetBytes(20240115).CopyTo(data, at + 126);
            return data;
        }

        static object ReadRecord(byte[] data, short recordNumber)
        {
            object record = Activator.CreateInstance(Program.GetType("CsvRecords.FileRecord", true));
            try
            {
                record.GetType().GetMethod("Initialize").Invoke(record, new object[] { data, recordNumber });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
            return record;
        }

        static object Field(object record, string name)
        {
            return record.GetType().GetField(name).GetValue(record);
        }

        // 013: record n of an index is read from slot n + 1 (slot 0 is the header).
        [Fact]
        public void FileRecordIsReadFromItsSlotOfTheIndex()
        {
            object record = ReadRecord(IndexWithOneEntry("66"), 0);

            Assert.Equal((short)66, Field(record, "RecordId"));
            Assert.Equal((short)7, Field(record, "FileNumber"));
            Assert.Equal((short)8, Field(record, "FieldCount"));
            Assert.Equal("ALPHA", Field(record, "Symbol"));
            Assert.Equal("Alpha Company", Field(record, "Name"));
            Assert.Equal("D", Field(record, "TimeFrame"));
            Assert.Equal(1240115, Field(record, "FirstDate"));
            Assert.Equal(1241231, Field(record, "LastDate"));
            Assert.Equal(20240115, Field(record, "FirstDateLong"));
            Assert.Equal(930f, Field(record, "StartTime"));
            Assert.Equal(1600f, Field(record, "StopTime"));
        }

        // 013: a record that cannot be read fails as local information, keeping the cause.
        [Fact]
        public void UnreadableFileRecordFailsAsLocalInfo()
        {
            var error = Assert.Throws<LoggedAsLocalInfoException>(() => ReadRecord(IndexWithOneEntry("x6"), 0));
            Assert.IsType<FormatException>(error.InnerException);
            Assert.Throws<LoggedAsLocalInfoException>(() => ReadRecord(IndexWithOneEntry("66"), 1));
        }

        // 003: the wrapped socket reaches its target through a SOCKS5 proxy; here the proxy
        // answers for the target and sends back what it gets.
        [Fact]
        public void WrappedSocksSocketTalksThroughTheProxy()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int requestedPort = -1;
            var proxy = new Thread(() =>
            {
                using (Socket client = listener.AcceptSocket())
                {
                    byte[] buffer = new byte[64];
                    int read = client.Receive(buffer);
                    client.Send(new byte[] { 5, 0 });
                    read = client.Receive(buffer);
                    requestedPort = buffer[8] << 8 | buffer[9];
                    client.Send(new byte[] { 5, 0, 0, 1, 127, 0, 0, 1, 0, 0 });
                    read = client.Receive(buffer);
                    client.Send(buffer, read, SocketFlags.None);
                }
            });
            proxy.Start();

            Type wrappedType = Program.GetType("StreamHub.WrappedSocksProxySocket", true);
            object socket = Activator.CreateInstance(wrappedType, AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp,
                "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, "", "");
            wrappedType.GetMethod("Connect", new[] { typeof(EndPoint) }).Invoke(socket, new object[] { new IPEndPoint(IPAddress.Loopback, 4242) });
            wrappedType.GetMethod("Send").Invoke(socket, new object[] { Encoding.ASCII.GetBytes("ping") });
            byte[] reply = new byte[4];
            int received = (int)wrappedType.GetMethod("Receive").Invoke(socket, new object[] { reply });
            proxy.Join(5000);
            wrappedType.GetMethod("Close").Invoke(socket, null);
            listener.Stop();

            Assert.Equal(4242, requestedPort);
            Assert.Equal("ping", Encoding.ASCII.GetString(reply, 0, received));
        }

        // 003: a proxy that refuses the target makes the timed connect fail with the proxy's error.
        [Fact]
        public void WrappedSocksSocketTimedConnectFailsWhenTheProxyRefuses()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var proxy = new Thread(() =>
            {
                using (Socket client = listener.AcceptSocket())
                {
                    byte[] buffer = new byte[64];
                    client.Receive(buffer);
                    client.Send(new byte[] { 5, 0 });
                    client.Receive(buffer);
                    client.Send(new byte[] { 5, 5, 0, 1, 0, 0, 0, 0, 0, 0 });
                    Thread.Sleep(500);
                }
            });
            proxy.Start();

            Type wrappedType = Program.GetType("StreamHub.WrappedSocksProxySocket", true);
            object socket = Activator.CreateInstance(wrappedType, AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp,
                "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, "", "");
            var error = Assert.Throws<TargetInvocationException>(() => wrappedType.GetMethod("Connect", new[] { typeof(EndPoint), typeof(TimeSpan) })
                .Invoke(socket, new object[] { new IPEndPoint(IPAddress.Loopback, 4242), TimeSpan.FromSeconds(5) }));
            proxy.Join(5000);
            listener.Stop();

            Assert.IsType<Org.Mentalis.Network.ProxySocket.ProxyException>(error.InnerException);
        }
    }
}
