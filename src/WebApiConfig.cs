/*
 * Sets up Web API routing, with attribute routes mapped first and then a convention route.
 */
using System.Web.Http;

namespace OCRReaderMVCWeb
{
   public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Web API routes
            config.MapHttpAttributeRoutes();

            // For example, api/ocr/5 selects the controller named ocr with id 5, while api/ocr
            // leaves id unset.
            config.Routes.MapHttpRoute(
               name: "DefaultApi",
               routeTemplate: "api/{controller}/{id}",
               defaults: new { id = RouteParameter.Optional }
           );

        }
    }
}
