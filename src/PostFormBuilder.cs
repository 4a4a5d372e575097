/*
 * Collects a multipart/form-data body in memory. AddFields appends one part for each pair, End
 * writes the closing delimiter, and GetBytes returns whatever has been written so far, so End must
 * come before GetBytes for a complete body. ContentType carries the same boundary that the parts
 * use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ZallaTra
{
    /// <summary>
    /// Builds a multipart/form-data body for a post
    /// </summary>
    public class PostFormBuilder
    {
        /// <summary>
        /// Writing the tick count in hex makes the boundary differ between builders created at
        /// different times.
        /// </summary>
        private readonly string boundary = "----ZallaTra" + DateTime.Now.Ticks.ToString("x");
        private readonly MemoryStream body = new MemoryStream();

        public string ContentType
        {
            get { return "multipart/form-data; boundary=" + boundary; }
        }

        public void AddFields(Dictionary<string, string> fields)
        {
            foreach (KeyValuePair<string, string> field in fields)
                Write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + field.Key + "\"\r\n\r\n" + field.Value + "\r\n");
        }

        public void End()
        {
            Write("--" + boundary + "--\r\n");
        }

        public byte[] GetBytes()
        {
            return body.ToArray();
        }

        private void Write(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            body.Write(bytes, 0, bytes.Length);
        }
    }
}
