/*
 * Sends HTTP requests to a JSON web API and keeps the latest response so callers can read it
 * afterwards. execute builds the URL by appending a resource path to the base URL. It attaches
 * credentials when both a username and a password are set, and it writes Body as JSON for POST and
 * PUT. The response is stored in LastRequestResponse. getResponseObject then deserializes that
 * stored response into the requested type. It must therefore follow a successful execute and come
 * before the next execute, which closes the previous response.
 */
using System;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Xml.Serialization;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace TrackMania
{
    internal class Client
    {
        public HttpWebResponse LastRequestResponse { get; protected set; }

        protected String username;
        protected String password;

        /// <summary>
        /// The TRACKMANIA_API_URL environment variable overrides the built-in default. The resource
        /// is appended with no separator, so resource paths must start with "/".
        /// </summary>
        protected String apiUrl = Environment.GetEnvironmentVariable("TRACKMANIA_API_URL") ?? "https://ws.trackmania.com";

        public String ApiUrl
        {
            protected get { return apiUrl; }
            set { apiUrl = value; }
        }

        protected String userAgentName = "TrackMania Web Services SDK .NET v0.1";
        protected String contentType = "application/json";
        protected String acceptType = "application/json";
        /// <summary>
        /// Request timeout in milliseconds, handed to HttpWebRequest.Timeout.
        /// </summary>
        protected int timeout = 5000;

        /// <summary>
        /// Read only for POST and PUT, where it is serialized using its runtime type. A null Body
        /// then fails and surfaces as "Fail to prepare request body".
        /// </summary>
        protected Object body;
        public Object Body
        {
            get { return body; }
            set { body = value; }
        }

        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }


        public Client(String username = null, String password = null)
        {
            this.username = username;
            this.password = password;
        }

        public void SetAuth(String username, String password)
        {
            this.username = username;
            this.password = password;
        }

        public void execute(String verb, String ressource)
        {
            Uri url = new Uri(apiUrl + ressource);

            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            request.UserAgent = userAgentName;
            request.Accept = acceptType;
            request.Timeout = timeout;

            // Credentials are set only when both values are non-null; a single missing value sends
            // the request unauthenticated.
            if (username != null && password != null)
            {
                request.Credentials = new NetworkCredential(username, password);
                request.PreAuthenticate = true;
            }

            try
            {
                switch (verb)
                {
                    case "POST":
                    case "PUT":
                        request.Method = verb;
                        request.ContentType = contentType;
                        DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(body.GetType());
                        Stream stream = request.GetRequestStream();
                        jsonSerializer.WriteObject(stream, body);
                        break;
                    case "DELETE":
                    case "GET":
                    case "HEAD":
                        request.Method = verb;
                        break;
                    // For any other verb, Method is left unchanged, so HttpWebRequest sends it as
                    // GET.
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                throw new Exception("Fail to prepare request body", e);
            }

            try
            {   
                // The previous response is closed before being replaced, which releases its
                // connection; its stream cannot be read after this.
                LastRequestResponse?.Close();
                LastRequestResponse = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e)
            {
                // An error response is closed before rethrowing, so a failed request does not keep
                // its connection open.
                e.Response?.Close();
                throw e;
            }

        }

        /// <summary>
        /// Throws NullReferenceException if no execute call has succeeded yet, because
        /// LastRequestResponse is still null.
        /// </summary>
        public Object getResponseObject(Type type)
        {
            DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(type);
            return jsonSerializer.ReadObject(LastRequestResponse.GetResponseStream());
        }
    }
}
