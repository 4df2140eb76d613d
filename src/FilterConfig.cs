/*
 * Adds HandleAndLogErrorAttribute to the global filter collection so exceptions from every MVC
 * action are logged and handled.
 */
using System.Web;
using System.Web.Mvc;
using OCRReaderMVCWeb.Models.Filters;

namespace OCRReaderMVCWeb
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleAndLogErrorAttribute());
        }
    }
}
