/*
 * Writes an MVC action result as JSON using Json.NET instead of the framework's built-in
 * serializer. ExecuteResult first checks the context and whether GET is allowed, then sets the
 * content type and encoding, and only then serializes Data, if any.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Web;
using System.Web.Mvc;

namespace EVVEVAN.FV2016.Web.Models
{
    public class JsonNetResult : JsonResult
    {
        // Properties
        private JsonSerializerSettings _settings;
        public JsonSerializerSettings Settings
        {
            get { return _settings; }
            private set { _settings = value; }
        }

        // Constructor
        public JsonNetResult()
        {
            // With Error, Json.NET throws when the object graph refers back to itself instead of
            // writing it forever.
            Settings = new JsonSerializerSettings
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Error
            };
        }

        // Constructor
        public JsonNetResult(Object data, JsonRequestBehavior jsonRequestBehavior)
        {
            Data = data;
            JsonRequestBehavior = jsonRequestBehavior;
        }

        public override void ExecuteResult(ControllerContext context)
        {
            // Fails at once when there is no controller context.
            if (context == null)
                throw new ArgumentNullException("context");

            // The method check ignores case, so a request whose method is "get" is also refused
            // when GET is denied.
            if (JsonRequestBehavior == JsonRequestBehavior.DenyGet &&
                String.Equals(context.HttpContext.Request.HttpMethod, "GET", StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("JSON GET is not allowed");
            }

            HttpResponseBase response = context.HttpContext.Response;

            // An empty or null ContentType falls back to application/json.
            response.ContentType = String.IsNullOrEmpty(ContentType)
                ? "application/json"
                : ContentType;

            // The response encoding is only changed when one was given.
            if (ContentEncoding != null)
                response.ContentEncoding = ContentEncoding;

            // When Data is null, the headers above are already set but no body is written.
            if (Data == null)
                return;    // if there is no data, we don't need to serialize

            var serializer = JsonSerializer.Create(Settings);

            using (var stringWriter = new StringWriter())
            {
                // Serializes into memory first, then sends the whole string to the response in one
                // Write.
                serializer.Serialize(stringWriter, Data);

                response.Write(stringWriter.ToString());
            }
        }
    }
}
