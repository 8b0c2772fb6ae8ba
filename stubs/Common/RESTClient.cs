// Stand-in for the maker's REST client (EVVEVAN.Common.RESTClient): GETs a URL and deserializes
// its JSON.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Newtonsoft.Json;

namespace EVVEVAN.Common.RESTClient
{
    public interface IRESTClient
    {
        T Get<T>(string url, IDictionary<string, string> headers, IDictionary<string, string> query, bool useCache);
    }

    /// <summary>
    /// Thrown when the server answers with an error status, which it carries.
    /// </summary>
    public class RESTClientException : Exception
    {
        public RESTClientException(HttpStatusCode statusCode, string message, Exception innerException)
            : base(message, innerException)
        {
            StatusCode = statusCode;
        }

        public HttpStatusCode StatusCode { get; private set; }
    }

    /// <summary>
    /// Plain HTTP GET; this stand-in keeps no cache, so useCache is not read.
    /// </summary>
    public class RESTClient : IRESTClient
    {
        public T Get<T>(string url, IDictionary<string, string> headers, IDictionary<string, string> query, bool useCache)
        {
            if (query != null)
                foreach (var parameter in query)
                    url += (url.Contains("?") ? "&" : "?") + Uri.EscapeDataString(parameter.Key) + "=" + Uri.EscapeDataString(parameter.Value);

            var request = WebRequest.CreateHttp(url);
            request.Accept = "application/json";
            if (headers != null)
                foreach (var header in headers)
                    request.Headers[header.Key] = header.Value;

            try
            {
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
                }
            }
            catch (WebException exception) when (exception.Response is HttpWebResponse)
            {
                var statusCode = ((HttpWebResponse)exception.Response).StatusCode;
                throw new RESTClientException(statusCode, string.Format("GET {0} answered {1}", url, (int)statusCode), exception);
            }
        }
    }
}

namespace EVVEVAN.Common.Web.Mvc.Util
{
    using System.Web;

    public static class HttpRequestHelper
    {
        /// <summary>
        /// The first address of X-Forwarded-For when a proxy set it, else the connection's address.
        /// </summary>
        public static string GetClientIp(HttpContextBase context)
        {
            var forwardedFor = context.Request.Headers["X-Forwarded-For"];
            if (!string.IsNullOrWhiteSpace(forwardedFor))
                return forwardedFor.Split(',')[0].Trim();
            return context.Request.UserHostAddress;
        }
    }
}
