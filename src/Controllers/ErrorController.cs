/*
 * Serves the not-found error page, logging the client address with each request before rendering
 * the view.
 */
using System.Web.Mvc;
using Log4NetWrapper;

namespace OCRReaderMVCWeb.Controllers
{
    public class ErrorController : Controller
    {
        public ActionResult NotFound()
        {
            Logger.Error(Request.ServerVariables["REMOTE_ADDR"] + " , "+ "Some error occurred. Error page requested");
            return View();
        }
    }
}
