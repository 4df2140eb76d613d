using System.Web.Mvc;
using System.Web.Routing;

namespace OCRReaderMVCWeb
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            // Attribute routes, such as "~/Contact", are mapped before the convention route.
            routes.MapMvcAttributeRoutes();

            routes.MapRoute(
                name: "Default",
                url: "{controller}/{action}/{id}",
                defaults: new { controller = "OCR", action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
