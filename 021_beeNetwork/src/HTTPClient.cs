/*
 * Wraps blocking HTTP work for a WinForms UI. Get starts the GetAsync fetch and polls it once per
 * second while pumping the message loop. It can show a wait dialog after a delay and gives up
 * after an overall timeout. DownloadFile starts a WebClient async file download and polls a
 * lock-guarded completion flag every 50 ms, for at most 30 seconds. GetAsync hands back the body
 * and any error as a pair instead of throwing, so Get reads failure from Item2. WebDownload is a
 * WebClient that gives each request it creates a timeout in milliseconds.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Runtime;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace beeNetwork

{
    
    public static class HTTPClient
    {

        
        /// <summary>
        /// Returns true only when the fetch ended with no error, and response then holds the body.
        /// An operation timeout of zero or less turns that check off. A warning timeout of zero
        /// never shows the dialog; with 5, it appears on the first poll after 5 seconds.
        /// </summary>
        public static bool Get(string url, out string response, out Exception ex, double operationTimeoutMinutes = 2, double warningTimeoutSeconds = 0, string warningTitle = "", string warningMessage = "")
        {
            try

            {
                
                Form warningForm = null;
                DateTime warningStartTime = DateTime.Now;
                bool success = false;
                ex = null;
                response = string.Empty;

                var task = GetAsync(url);
                Application.DoEvents();
                // Wait(1000) blocks up to one second per pass, so both timeouts are checked about
                // once a second, and DoEvents keeps the window responsive in between.
                while (!task.Wait(1000))
                {
                    if (warningTimeoutSeconds > 0)
                    {
                        if ((DateTime.Now - warningStartTime).TotalSeconds > warningTimeoutSeconds)
                            if (warningForm == null)
                            {
                                warningTitle = string.IsNullOrEmpty(warningTitle) ? "Subscriber Data Update" : warningTitle;
                                warningMessage = string.IsNullOrEmpty(warningMessage) ? "Please be patient" : warningMessage;
                                warningForm = beeUI.beeDialogs.ShowTaskMessage(warningTitle, warningMessage, false);
                                // Closing the dialog clears the reference and restarts
                                // warningStartTime, so the dialog can show again after another
                                // full warning delay.
                                warningForm.FormClosed += (sender, e) => { warningForm = null; warningStartTime = DateTime.Now; };
                            }
                    }
                    if (operationTimeoutMinutes > 0)
                    {
                        // The overall limit counts from warningStartTime, which the close handler
                        // resets, so closing the dialog extends the time allowed. With the default
                        // 2 minutes, the call returns false just over 120 seconds in, ex stays
                        // null, and the task is left running.
                        if ((DateTime.Now - warningStartTime).TotalMinutes > operationTimeoutMinutes)
                        {
                            response = string.Empty;
                            if (warningForm != null)
                                warningForm.Invoke(new MethodInvoker(delegate () { warningForm.Close(); }));
                            return false;
                        }
                    }
                    Application.DoEvents();
                }
                // The loop only exits once the task has completed, so Result returns at once;
                // GetAsync catches its own exceptions, so any failure arrives in Item2.
                response = task.Result.Item1;
                ex = task.Result.Item2;
                success = ex == null;
                if (warningForm != null)
                    warningForm.Invoke(new MethodInvoker(delegate () { warningForm.Close(); }));
                return success;
            }
            catch (Exception iex)
            {
                ex = iex;
                response = string.Empty;
                return false;
            }
        }


        /// <summary>
        /// Returns false for blank arguments, a failed or cancelled download, or a wait over 30
        /// seconds; an existing file at destFileName is deleted before starting.
        /// </summary>
        public static bool DownloadFile(string url, string destFileName)
        {
            if (string.IsNullOrWhiteSpace(url))
                return false;
            
            if (string.IsNullOrWhiteSpace(destFileName))
                return false;

            bool isCompleted = false;
            bool isFailed = false;
            // The completion handler can run on another thread, so both flags are written and read
            // under this lock.
            object downloadLock = new object();

            if (File.Exists(destFileName))
                File.Delete(destFileName);

            WebClient request = new WebClient();
            request.DownloadFileCompleted += delegate (object sender, AsyncCompletedEventArgs e)
            {
                lock (downloadLock)
                {
                    isFailed = e.Error != null || e.Cancelled;
                    isCompleted = true;
                }
            };
            request.DownloadFileAsync(new Uri(url), destFileName);
            var startTickCount = Environment.TickCount;

            while (true)
            {
                 
                bool isLocked = false;

                try
                {
                    // The ref flag tells the finally block whether the lock was taken; breaking
                    // out of the try still runs the finally, so the lock is released.
                    Monitor.Enter(downloadLock, ref isLocked);
                    if (isCompleted)
                    {
                        break;
                    }
                }
                finally
                {

                    if (isLocked)
                        Monitor.Exit(downloadLock);
                }
                Thread.Sleep(50);
                Application.DoEvents();
                // TickCount is in milliseconds, so 30000 is 30 seconds; returning here leaves the
                // download running and may leave a partial file.
                if (Environment.TickCount - startTickCount > 30000)
                {
                    return false;
                }
            }

            // Completion also fires on error or cancel; then a partial file left behind is removed
            // and the download fails.
            if (isFailed)
            {
                if (File.Exists(destFileName))
                    File.Delete(destFileName);
                return false;
            }
            return File.Exists(destFileName);
        }   


        /// <summary>
        /// A non-success status gives an empty body and an exception whose message is the status
        /// name, such as NotFound; network errors are returned in Item2. The HttpClient, response
        /// and content made for this call are disposed in finally.
        /// </summary>
        private static async Task<Tuple<string, Exception>> GetAsync(string url)
        {

            HttpClient client = null;
            HttpResponseMessage httpResponseMessage = null;
            HttpContent content = null;
            Tuple<string, Exception> response = null;
            try
            {
                client = new HttpClient();
                httpResponseMessage = await client.GetAsync(url);
                content = httpResponseMessage.Content;
                string result = await content.ReadAsStringAsync();
                if (httpResponseMessage.IsSuccessStatusCode)
                {
                    response = new Tuple<string, Exception>(result, null);
                }
                else
                {
                    string s = string.Empty;
                    response = new Tuple<string, Exception>(s, new Exception( httpResponseMessage.StatusCode.ToString()));
                }
            }
            catch (Exception ex)
            {
                response = new Tuple<string, Exception>(string.Empty, ex);
            }
            finally
            {
                if (httpResponseMessage != null)
                    httpResponseMessage.Dispose();
                httpResponseMessage = null;
                if (content != null)
                    content.Dispose();
                content = null;
                if (client != null)
                    client.Dispose();
                client = null;
            }

            return response;
        }
    }
    public class WebDownload : WebClient
    {
        public int Timeout { get; set; }

        public WebDownload() : this(60000) { }

        public WebDownload(int timeout)
        {
            this.Timeout = timeout;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            var request = base.GetWebRequest(address);
            if (request != null)
            {
                // WebRequest.Timeout is in milliseconds, so the parameterless constructor's 60000
                // is one minute.
                request.Timeout = this.Timeout;
            }
            return request;
        }
    }
}
