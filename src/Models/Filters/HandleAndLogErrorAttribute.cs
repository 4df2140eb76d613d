/*
 * Extends MVC's HandleErrorAttribute to log each exception it handles and to answer AJAX requests
 * with JSON. It does nothing when the exception is already handled or custom errors are off.
 * Otherwise AJAX calls get the exception message as JSON with status 500, and other requests fall
 * through to the base error handling.
 */
using System;
using System.Web.Mvc;
using Log4NetWrapper;

namespace OCRReaderMVCWeb.Models.Filters
{
    public class HandleAndLogErrorAttribute : HandleErrorAttribute
    {
        /// <summary>
        /// Detects AJAX by the X-Requested-With header that jQuery and similar libraries send.
        /// </summary>
        private bool IsAjax(ExceptionContext filterContext)
        {
            return filterContext.HttpContext.Request.Headers["X-Requested-With"] == "XMLHttpRequest";
        }

        public override void OnException(ExceptionContext filterContext)
        {
            if (filterContext.ExceptionHandled || !filterContext.HttpContext.IsCustomErrorEnabled )
            {
                return;
            }

            Logger.Error("Error occurred: " + filterContext.Exception.Message);
            Logger.Error(filterContext.Exception);

            if (IsAjax(filterContext))
            {
                filterContext.Result = new JsonResult
                {
                    Data = filterContext.Exception.Message,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };

                filterContext.ExceptionHandled = true;
                // Clears anything already written so only the JSON result goes out, with the error
                // status rather than a success.
                filterContext.HttpContext.Response.Clear();
                filterContext.HttpContext.Response.StatusCode = 500;
                // Stops IIS from replacing the JSON body with its own error page for the 500
                // status.
                filterContext.HttpContext.Response.TrySkipIisCustomErrors = true;
            }
            else
            {
                base.OnException(filterContext);
            }
    
           
        }
    }
}
