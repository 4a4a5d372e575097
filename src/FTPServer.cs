/*
 * Runs FTP directory listings and uploads without blocking, reporting through caller-supplied
 * callbacks. DownloadFileList and UploadDataAsync build a request with SetupRequest and wrap it
 * with its callbacks in a RequestStateFTP. They then register a thread-pool wait so
 * TimeoutCallback aborts the request if the timeout passes first. Uploads go through OpenWrite,
 * which writes the bytes while reporting progress and then starts the response step with a fresh
 * timer. Listings go straight to GetResponse, which reads the reply as text and passes it, or the
 * caught exception, to the completed callback.
 */
using System;
using System.Net;
using System.IO;
using System.Threading;

namespace ZallaTra
{
    // FTP Server Stuff
    class FTPServer
    {
        /// <summary>
        /// On success error is null and result holds the reply text; on failure result is null and
        /// response may be null as well. It runs on a pool thread, not on the thread that started
        /// the request.
        /// </summary>
        public delegate void RequestCompletedEventHandler(FtpWebRequest request, FtpWebResponse response,
            string result, Exception error);
        public delegate void RequestProgressEventHandler(FtpWebRequest request, int percentage);

        /// <summary>
        /// Passed as AsyncState to each Begin call and as the state of each timer wait, so every
        /// step sees the same request and callbacks.
        /// </summary>
        private class RequestStateFTP
        {
            public RequestCompletedEventHandler CompletedCallback;

            /// <summary>
            /// Each wait gets this full time, first for the request stream and then again for the
            /// response, rather than one limit for the whole operation.
            /// </summary>
            public int MillisecondsTimeout;
            public RequestProgressEventHandler ProgressCallback;
            public FtpWebRequest Request;
            public byte[] UploadData;

            public RequestStateFTP(FtpWebRequest request, byte[] uploadData, int millisecondsTimeout,
                RequestCompletedEventHandler completedCallback, RequestProgressEventHandler progressCallback)
            {
                Request = request;
                UploadData = uploadData;
                MillisecondsTimeout = millisecondsTimeout;
                CompletedCallback = completedCallback;
                ProgressCallback = progressCallback;
            }
        }

        #region FTP Stuff

        /// <summary>
        /// Returns the request at once so the caller can abort it; progressCallback is stored but
        /// never called on this path.
        /// </summary>
        public static FtpWebRequest DownloadFileList(Uri address, int timeOut,
            RequestCompletedEventHandler completedCallback, RequestProgressEventHandler progressCallback)
        {
            FtpWebRequest request = SetupRequest(address, WebRequestMethods.Ftp.ListDirectory);

            var state = new RequestStateFTP(request, null, timeOut, completedCallback, progressCallback);

            // With executeOnlyOnce true the wait fires once, either when the response arrives or
            // as a timeout after timeOut milliseconds.
            ThreadPool.RegisterWaitForSingleObject(
                request.BeginGetResponse(
                    new AsyncCallback(GetResponse), state).AsyncWaitHandle,
                    new WaitOrTimerCallback(TimeoutCallback), state, timeOut, true);

            return request;
        }

        /// <summary>
        /// Every failure, including the one raised when a timeout aborts the request, is caught and
        /// passed as error, so the completed callback runs on success and on failure.
        /// </summary>
        private static void GetResponse(IAsyncResult ar)
        {
            RequestStateFTP state = (RequestStateFTP)ar.AsyncState;
            FtpWebResponse response = null;
            Exception exception = null;

            string result = null;
            try
            {
                // Get response stream
                response = (FtpWebResponse)state.Request.EndGetResponse(ar);
                using (Stream stream = response.GetResponseStream())
                {
                    var reader = new StreamReader(stream);
                    result = reader.ReadToEnd();
                    reader.Close();
                    stream.Close();
                }
            }
            catch (Exception e)
            {
                exception = e;
            }

            if (state.CompletedCallback != null)
            {
                state.CompletedCallback(state.Request, response, result, exception);
            }
        }

        private static void OpenWrite(IAsyncResult ar)
        {
            RequestStateFTP state = (RequestStateFTP)ar.AsyncState;
            try
            {
                // Send upload data?
                if (state.Request.Method == WebRequestMethods.Ftp.UploadFile)
                {
                    using (Stream stream = state.Request.EndGetRequestStream(ar))
                    {
                        int read;
                        // Chunks are at most 1024 bytes; empty data gives a zero-length buffer, so
                        // Read returns 0 at once, nothing is written and only the final 100 is
                        // reported.
                        var buffer = new byte[Math.Min(1024, state.UploadData.Length)];
                        var data = new MemoryStream(state.UploadData);

                        int sent = 0;
                        while ((read = data.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            // This is the share of bytes sent before this chunk. For 1500 bytes
                            // the reports are 0 and 68, then 100 below.
                            int percentage = (int)Math.Floor(Math.Min(100, (double)sent / data.Length * 100));
                            stream.Write(buffer, 0, read);
                            sent += read;
                            if (state.ProgressCallback != null)
                            {
                                state.ProgressCallback(state.Request, percentage);
                            }
                        }
                        if (state.ProgressCallback != null) 
                        {
                            state.ProgressCallback(state.Request, 100);
                        }
                        data.Close();
                    }
                }

                // Start the response wait timer
                ThreadPool.RegisterWaitForSingleObject(
                    state.Request.BeginGetResponse(new AsyncCallback(GetResponse), state).AsyncWaitHandle,
                    new WaitOrTimerCallback(TimeoutCallback), state, state.MillisecondsTimeout, true);
            }
            catch (Exception exception)
            {
                // Failing to get the stream, write the data or begin the response ends the request
                // here with null response and result.
                if (state.CompletedCallback != null)
                {
                    state.CompletedCallback(state.Request, null, null, exception);
                }
            }
        }

        /// <summary>
        /// A non-FTP address makes WebRequest.Create return another request type, so the cast
        /// throws.
        /// </summary>
        private static FtpWebRequest SetupRequest(Uri address, string method)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }

            var request = (FtpWebRequest)WebRequest.Create(address);
            string user = "upload@files.example";
            string pass = "FTP_PASSWORD_PLACEHOLDER";
            // Every request logs in with the same fixed account.
            request.Credentials = new NetworkCredential(user, pass);
            request.Method = method;
            // Passive mode has the client open the data connection, binary mode keeps bytes
            // unchanged, and KeepAlive false closes the control connection after each request.
            request.UsePassive = true;
            request.UseBinary = true;
            request.KeepAlive = false;
            request.Timeout = 10000;
            return request;
        }

        /// <summary>
        /// A signalled handle gives timedOut false and nothing happens; otherwise the abort makes
        /// the pending call fail, and that failure reaches the completed callback.
        /// </summary>
        private static void TimeoutCallback(object state, bool timedOut)
        {
            if (timedOut)
            {
                var request = state as RequestStateFTP;
                if (request != null && request.Request != null)
                {
                    request.Request.Abort();
                }
            }
        }

        /// <summary>
        /// data must not be null, since its length sets ContentLength first. This timeout covers
        /// only getting the request stream; OpenWrite starts a new one for the response.
        /// </summary>
        public static FtpWebRequest UploadDataAsync(Uri address, byte[] data, int timeOut,
            RequestCompletedEventHandler completedCallback, RequestProgressEventHandler progressCallback)
        {
            FtpWebRequest request = SetupRequest(address, WebRequestMethods.Ftp.UploadFile);

            request.ContentLength = data.Length;
            var state = new RequestStateFTP(request, data, timeOut, completedCallback, progressCallback);

            ThreadPool.RegisterWaitForSingleObject(
                request.BeginGetRequestStream(
                    new AsyncCallback(OpenWrite), state).AsyncWaitHandle,
                    new WaitOrTimerCallback(TimeoutCallback), state, timeOut, true);

            return request;
        }

        #endregion

    }
}
