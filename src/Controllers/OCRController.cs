/*
 * Serves the OCR page and a set of static pages, and handles the contact form. The GET Index fills
 * ViewBag with the supported languages and file types from OCRHelper, and the help and info
 * actions only render their views. A posted contact form passes model validation plus the
 * character rules below, and is then logged and mailed through SMTP settings read from application
 * configuration on every post. Success or failure goes back through ViewBag and model state on the
 * same view.
 */
using System;
using System.Configuration;
using System.Net;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;
using Common;
using Log4NetWrapper;
using OCRReaderMVCWeb.Models;

namespace OCRReaderMVCWeb.Controllers
{
    public class OCRController : Controller
    {
        private readonly string _uploadDirectory = "~/UploadedImages";

        public ActionResult Index()
        {
            Logger.Info(Request.ServerVariables["REMOTE_ADDR"] + " : OCR page VIEW request");
            // ViewBag carries the lists because this action passes no model to its view.
            ViewBag.SupportedLanguages = OCRHelper.SupportedLanguages;
            ViewBag.SupportedFileType = OCRHelper.FileTypes;
            return View();
        }

        /// <summary>
        /// Absolute attribute routes: the leading ~ maps this action to /Help/Chinese rather than
        /// under the OCR controller's prefix.
        /// </summary>
        [Route("~/Help/Chinese")]
        public ActionResult Chinese()
        {
          return View();
        }

        [Route("~/Help/Spanish")]
        public ActionResult Spanish()
        {
            return View();
        }

        [Route("~/Help/English")]
        public ActionResult English()
        {
            return View();
        }

        [Route("~/Software")]
        public ActionResult OCRSoftware()
        {
            return View();
        }

        [Route("~/OpenSource")]
        public ActionResult OpenSource()
        {
            return View();
        }

        [Route("~/About")]
        public ActionResult About()
        {
            return View();
        }

        [Route("~/Blog")]
        public ActionResult Blog()
        {
            return View();
        }

        [Route("~/Contact")]
        public ActionResult Contact()
        {
            return View();
        }

        /// <summary>
        /// Shares the /Contact route with the GET action; only POST requests reach this overload.
        /// </summary>
        [HttpPost]
        [Route("~/Contact")]
        public ActionResult Contact(ContactViewModel contactViewModel)
        {
            // The client address is prefixed to every log line for this request.
            var reqData = Request.ServerVariables["REMOTE_ADDR"] + " , ";

            try
            {
                // Allows one or more word characters, whitespace and ?üöä+#%$,".- only. For
                // example "Hello, world." passes while "a<b" fails. Each field is checked
                // separately so it gets its own error.
                if (!Regex.IsMatch(contactViewModel.Subject, @"^[\w\s?üöä+#%$,"".-]+$"))
                {
                    ModelState.AddModelError("Subject", "Subject should only contain letters, digits, space and the following characters: ?üöä+#%$,\".- ");
                }
                if (!Regex.IsMatch(contactViewModel.Message, @"^[\w\s?üöä+#%$,"".-]+$"))
                {
                    ModelState.AddModelError("Message", "Message should only contain letters, digits, space and the following characters: ?üöä+#%$,\".- ");
                }
            }
            catch (Exception)
            {
                // Regex.IsMatch throws ArgumentNullException when a field was left empty and bound
                // as null, so both fields are flagged here instead of failing the request.
                ModelState.AddModelError("Subject", "Subject contains invalid characters");
                ModelState.AddModelError("Message", "Message contains invalid characters");
            }
            // Covers the data-annotation errors on ContactViewModel as well as those added above;
            // nothing is logged or sent unless all pass.
            if (ModelState.IsValid)
            {
                try
                {
                    Logger.Info(reqData + "Contact Request");
                    Logger.Info(reqData + "Name: " + contactViewModel.ContactName);
                    Logger.Info(reqData + "Mail: " + contactViewModel.Email);
                    Logger.Info(reqData + "Sub: " + contactViewModel.Subject);
                    Logger.Info(reqData + "Message: " + contactViewModel.Message);

                    var smtpServer = ConfigurationManager.AppSettings["smtpServer"];
                    // Convert.ToInt32 and Convert.ToBoolean turn a missing setting into 0 and
                    // false, while malformed values throw and land in the catch below.
                    var portValue = Convert.ToInt32(ConfigurationManager.AppSettings["smtpServerPort"]);
                    var enableSsl = Convert.ToBoolean(ConfigurationManager.AppSettings["enableSSL"]);
                    var fromEmailId = ConfigurationManager.AppSettings["fromEmail"];
                    var fromEmailPassword = ConfigurationManager.AppSettings["fromEmailPassword"];
                    var toEmailId = ConfigurationManager.AppSettings["toEmail"];

                    var smtp = new SmtpClient(smtpServer, portValue)
                   {
                       EnableSsl = enableSsl,
                       UseDefaultCredentials = false,
                       Credentials = new NetworkCredential(fromEmailId, fromEmailPassword),
                       DeliveryMethod = SmtpDeliveryMethod.Network
                   };

                    // Line breaks in the message become <br> so they survive HTML rendering; the
                    // other fields are inserted as entered.
                    var body = "<html>" +
                                "<body>" +
                                "<p>Following person contacted you through website. Please take a follow-up.</p>" +
                               "<p><span><bold>Name:&nbsp;</bold></span>" + contactViewModel.ContactName + "</p>" +
                               "<p><span><bold>Email:&nbsp;</bold></span>" + contactViewModel.Email + "</p>" +
                               "<p><span><bold>Message:&nbsp;</bold></span>" + contactViewModel.Message.Replace("\r\n", "<br>") + "</p>" +
                               "</body>" +
                               "</html>";

                    var message = new MailMessage();
                    message.IsBodyHtml = true;
                    message.Body = body;
                    message.From = new MailAddress(fromEmailId);
                    // With no toEmail setting, the mail goes back to the sending address.
                    message.To.Add(new MailAddress(string.IsNullOrEmpty(toEmailId) ? fromEmailId : toEmailId));
                    message.Subject = "Someone contacted you! | Sub: " + contactViewModel.Subject;
                    // Disposing both closes the connection and releases the message, sent or not.
                    using (smtp)
                    using (message)
                    {
                        smtp.Send(message);
                    }


                    // Drops posted values and errors from model state so the returned view doesn't
                    // refill the form after a successful send.
                    ModelState.Clear();
                    ViewBag.IsSuccessfulMessageDelivery = true;
                    Logger.Info("Contact mail sent successfully!");

                }
                catch (Exception e)
                {
                    // An empty key attaches the error to the whole model rather than to a field.
                    ModelState.AddModelError(string.Empty, "Unable to send contact request. Please try again later.");
                    Logger.Error(reqData + "Error occurred when processing contact us request. Error message: " + e.Message);
                    Logger.Error(e);
                }
            }

            // The same view serves both outcomes, and no model is passed to it.
            return View();
        }

        [Route("~/Documentation")]
        public ActionResult APIDocumentation()
        {
            return View();
        }
    }
}
