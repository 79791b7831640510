// A part of the sign-in stand-in: reads the multipart/form-data bodies of the program's uploads
// (HttpDataRequest with MultiPartParameters: strings and files by name).
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace SignInServer
{
    public static class Multipart
    {
        /// <summary>The parts of a multipart body by their names, as bytes (empty when the body is none).</summary>
        public static Dictionary<string, byte[]> Parts(Request request)
        {
            var parts = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
            Match boundary = Regex.Match(request.Http.ContentType ?? "", "boundary=\"?([^\";]+)\"?");
            if (!boundary.Success)
                return parts;
            byte[] body = request.Raw;
            byte[] mark = Encoding.ASCII.GetBytes("--" + boundary.Groups[1].Value);
            int start = IndexOf(body, mark, 0);
            while (start >= 0)
            {
                int headStart = start + mark.Length + 2;
                int next = IndexOf(body, mark, headStart);
                int headEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), headStart);
                if (next < 0 || headEnd < 0 || headEnd > next)
                    break;
                string head = Encoding.UTF8.GetString(body, headStart, headEnd - headStart);
                Match name = Regex.Match(head, "name=\"?([^\";\r\n]+)\"?");
                int dataStart = headEnd + 4, dataEnd = next - 2;
                if (name.Success && dataEnd >= dataStart)
                {
                    var data = new byte[dataEnd - dataStart];
                    Array.Copy(body, dataStart, data, 0, data.Length);
                    parts[name.Groups[1].Value] = data;
                }
                start = next;
            }
            return parts;
        }

        /// <summary>A text part, "" when there is none.</summary>
        public static string Text(Dictionary<string, byte[]> parts, string name)
        {
            byte[] data;
            return parts.TryGetValue(name, out data) ? Encoding.UTF8.GetString(data) : "";
        }

        static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                    j++;
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }
    }
}
