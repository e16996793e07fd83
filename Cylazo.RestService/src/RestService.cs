/*
 * Wraps HttpWebRequest calls: downloading a resource to a file, fetching a page with Basic
 * credentials, and sending GET or POST calls to paths under a base address. Only CallRestService
 * uses the shared state, joining BaseUrl to its path and applying the timeout and custom headers;
 * the other methods take full URLs. Each method reads the whole answer before returning and lets
 * errors reach the caller.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Collections.Specialized;

namespace Cylazo.RestService
{
    public class RestService
    {
        public string BaseUrl { get; private set; }
        public RestService(string baseUrl)
        {
            this.BaseUrl = baseUrl;
        }
       /// <summary>
       /// In milliseconds, so 60000 is one minute. Only CallRestService applies it.
       /// </summary>
       private int _timeout=60000;
        public int Timeout
        {
            set
            {
                _timeout = value;
            }
        }

        /// <summary>
        /// When set, every name and value here is copied into each CallRestService request's
        /// headers; null means none are added.
        /// </summary>
        public NameValueCollection CustomHeaders { get; set; }

        /// <summary>
        /// The whole response is buffered in memory first, so the target file is created, or
        /// truncated if it exists, only once the download has fully arrived.
        /// </summary>
        public void DownloadFile(string url, string toLocalPath)
        {
            byte[] readBuffer = new byte[4096];
            
            // Create a request.
            WebRequest request = WebRequest.Create(url);
            // Get the response.
            using WebResponse response = request.GetResponse();
            using Stream stream = response.GetResponseStream();
            using MemoryStream ms = new MemoryStream();
            int bytes = 0;
            do
            {
                bytes = stream.Read(readBuffer, 0, readBuffer.Length);

                ms.Write(readBuffer, 0, bytes);
            } while (bytes != 0);

            byte[] fileContent = ms.ToArray();
            using FileStream fs = new FileStream(toLocalPath, FileMode.Create, FileAccess.ReadWrite);
            fs.Write(fileContent, 0, fileContent.Length);
            fs.Close();
            ms.Close();
            stream.Close();


        }

        public string LoadHttpPageWithBasicAuthentication(string url, string username, string password)
        {
            Uri uri = new Uri(url);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            NetworkCredential networkCredential = new NetworkCredential(username, password);
            CredentialCache credentialCache = new CredentialCache();
            // The cache hands these credentials out only for the Basic scheme at this address, so
            // a server asking for another scheme gets none.
            credentialCache.Add(uri, "Basic", networkCredential);
            request.PreAuthenticate = true;
            request.Credentials = credentialCache;

            using WebResponse webResponse = request.GetResponse();
            using Stream stream = webResponse.GetResponseStream();
            // The page is read as UTF-8, as CallRestService reads its answers.
            using StreamReader reader = new StreamReader(stream, Encoding.UTF8);
            string textContent = reader.ReadToEnd();
            stream.Close();
            webResponse.Close();
            return textContent;
        }

        public enum MethodType { POST, GET };
        public string CallRestService(string methodUrl, string requestBody, MethodType methodType, string contentType = "application/json; charset=utf-8")
        {
            StringBuilder result = null;
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            Stream responseReader = null;
            try
            {
                request = (HttpWebRequest)WebRequest.Create(this.BaseUrl + methodUrl);
                request.Method = methodType.ToString();
               
                // Headers go on before the body is written, since opening the request stream
                // starts sending the request.
                if (CustomHeaders != null)
                {
                    request.Headers.Add(CustomHeaders);
                }
                // For GET the body and content type are ignored. For POST a null requestBody makes
                // GetBytes throw, and an empty one sends a zero-length body.
                if (methodType == MethodType.POST)
                {
                    request.ContentType = contentType;
                    byte[] requestBytes = Encoding.UTF8.GetBytes(requestBody);
                    request.ContentLength = requestBytes.Length;
                    using (Stream requestStream = request.GetRequestStream())
                    {
                        if (requestBytes.Length > 0)
                        {
                            requestStream.Write(requestBytes, 0, requestBytes.Length);
                        }
                    }
                }

                request.Timeout = _timeout;

                // Besides network failures, a status code outside the success range makes
                // GetResponse throw a WebException, which reaches the caller through the rethrow
                // below.
                response = (HttpWebResponse)request.GetResponse();
                responseReader = response.GetResponseStream();
                result = new StringBuilder();
                // If the stream is missing or unreadable, the method returns an empty string
                // rather than null.
                if (responseReader != null && responseReader.CanRead)
                {
                    using (StreamReader sr = new StreamReader(responseReader))
                    {
                        char[] buf = new char[4096];
                        int count = sr.Read(buf, 0, buf.Length);
                        while (count > 0)
                        {
                            // Dump the bytes into a string.
                            result.Append(new string(buf, 0, count));
                            count = sr.Read(buf, 0, buf.Length);
                        }
                    }
                }
               
               
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
               
                // Runs on success and on failure; if GetResponse threw, response and
                // responseReader are still null and nothing is closed.
                if (response != null)
                {
                    response.Close();
                }
                if (responseReader != null)
                {
                    responseReader.Close();
                    responseReader.Dispose();
                }
            }
            return result.ToString();

        }
    }
}
